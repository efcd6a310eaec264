/*
 * A localized runtime exception for this package that also prints its message or resource ID to
 * standard output each time one is constructed.
 */
namespace com.renvonix.acis
{
    using com.renvonix.executive.locale;
    using com.ms.vjsharp.cor;
    
    sealed public class HLMException : LRuntimeException
    {
        public HLMException(string messageOrResourceID, bool isResourceID)
            : base(messageOrResourceID, isResourceID)
        {
            java.lang.System.@out.println(new java.lang.StringBuffer().append("HLMException - ").append(messageOrResourceID).ToString());
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            // Runs the runtime clone helper before returning a shallow copy.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
