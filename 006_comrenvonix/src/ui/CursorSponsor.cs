/*
 * A factory sponsor that returns the localized image for the cursor name given at construction;
 * newInstance ignores its argument.
 */
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui
{
    public class CursorSponsor : FactorySponsor
    {
		public string cursorName;

        public CursorSponsor(java.lang.Class sponsorClass, string cursorName) : base(sponsorClass)
        {
            this.cursorName = cursorName;
        }

        public override object newInstance(object instance)
        {
            return LImage.getLocalizedImage(cursorName);
        }
    }
}
