/*
 * Exception for this package that carries either a message text or a resource identifier, as
 * isResourceID says, and hands both to LException.
 */
namespace com.renvonix.dcm
{
	using System;
	
	using com.ms.vjsharp.cor;
	using java.lang;
	
	using com.renvonix.executive.locale;
	
	public class DCMException : LException
	{
		public DCMException(string messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			// ObjectImpl.clone runs before the memberwise copy and is declared to throw
			// CloneNotSupportedException.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			global::System.Object tempObject6 = base.MemberwiseClone();
			return tempObject6;
		}
	}
}
