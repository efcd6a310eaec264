/*
 * Holds the two profile types that one transition joins, set at construction and read through two
 * getters.
 */
using System.Security;

using com.renvonix.design.SM;

namespace com.renvonix.design.app.SM
{
    public class TransitionTypeInfo
    {
        private java.lang.Integer profileType1;
        private java.lang.Integer profileType2;
        private string description;
        private com.ms.wfc.ui.Icon commandIcon;

        public TransitionTypeInfo(java.lang.Integer profileType1,
                                  java.lang.Integer profileType2)
        {
            // Both values are stored as given, and null is accepted.
            this.profileType1 = profileType1;
            this.profileType2 = profileType2;
        }

        public virtual java.lang.Integer getProfileType1()
        {
            return profileType1;
        }

        public virtual java.lang.Integer getProfileType2()
        {
            return profileType2;
        }

    }
}
