/*
 * Defines an exception derived from LRuntimeException that also implements IUserException. Its one
 * constructor passes either a message text or a resource ID, chosen by the boolean, to the base.
 */
using System;

namespace com.renvonix.utils
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/executive/IUserException;")]
	public class RepositoryVersionReferenceNotFoundException : com.renvonix.executive.locale.LRuntimeException, com.renvonix.executive.IUserException
	{
		public RepositoryVersionReferenceNotFoundException(System.String messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
