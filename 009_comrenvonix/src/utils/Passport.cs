/*
 * Serializable, immutable holder pairing a puid string with an EmailAddress. The one-argument
 * constructor chains to the two-argument one with a null address, so emailAddress may be null.
 */
using System;
using com.renvonix.email;
using com.ms.vjsharp.lang;

namespace com.renvonix.utils
{
    [Serializable]
    public class Passport
    {
        public readonly String puid;
        public readonly EmailAddress emailAddress;

        public Passport(String puid):this(puid,null)
        {
        }

        public Passport(String puid, EmailAddress emailAddress)
        {
            this.puid = puid;
            this.emailAddress = emailAddress;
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
