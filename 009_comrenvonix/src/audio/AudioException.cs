/*
 * Signals audio failures. It is built either from a string plus a flag saying whether that string
 * is a resource ID, or around another Throwable. Both forms pass their arguments unchanged to
 * LException.
 */
#pragma warning disable 108
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using com.renvonix.executive.locale;

namespace com.renvonix.audio
{

    public class AudioException : LException
    {
        [JavaFlags(0)]
        public AudioException(System.String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
        {}

        [JavaFlags(0)]
        public AudioException(Throwable innerException) : base(innerException)
        {}

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override System.Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

    }
}
#pragma warning restore 108
