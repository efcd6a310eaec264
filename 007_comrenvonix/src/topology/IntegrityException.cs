/*
 * Exception type that passes either a literal message or a resource identifier, as chosen by
 * isResourceID, straight to LRuntimeException and adds no state of its own.
 */
using System;
using com.renvonix.executive.locale;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.topology
{
	

	public class IntegrityException:LRuntimeException
	{
		public IntegrityException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
		{	
		}
		
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
