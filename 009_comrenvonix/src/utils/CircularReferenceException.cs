/*
 * Exception type derived from LRuntimeException that passes its string to the base constructor;
 * isResourceID tells the base whether that string is a message or a resource ID.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.executive.locale;

namespace com.renvonix.utils
{
    public class CircularReferenceException : LRuntimeException
    {
        public CircularReferenceException(String messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
        {
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
return base.MemberwiseClone();
        }
    }
}
