/*
 * Runtime exception for failed ROSE operations, carrying either a literal message or a resource
 * ID, as the flag says. Only the message constructor echoes the text to standard output as the
 * exception is built.
 */
using System;

namespace com.renvonix.rose
{
	using System;
	using com.renvonix.executive.locale;
	
	public class RoseException : LRuntimeException
	{
		public RoseException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
		{
            java.lang.System.@out.println("RoseException - " + messageOrResourceID);
		}
		
		public RoseException(System.String resourceID, System.Object positionalArgument):base(resourceID, positionalArgument)
		{
		}
		
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(0x408005)]
        public override System.Object MemberwiseClone()
        {
            System.Object obj = com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
	}
}
