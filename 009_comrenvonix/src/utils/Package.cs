/*
 * Abstract base that gathers Class objects: the constructor creates an empty Array, and addMember
 * appends each given Class to it.
 */
using System;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.utils
{
    public abstract class Package
    {
        private com.fenvovio.jgl.Array members;

        public virtual void addMember(Class member)
        {
            this.members.add(member);
        }

        public Package()
        {
            this.members=new com.fenvovio.jgl.Array();
        }

        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
