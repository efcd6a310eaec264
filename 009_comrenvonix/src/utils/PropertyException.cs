/*
 * Defines the error PropertyMap.getProperty throws for a missing key. It passes either a message
 * text or a resource ID (chosen by the boolean), or a wrapped Throwable, straight to the
 * LException base.
 */
using System;

namespace com.renvonix.utils
{
	public class PropertyException : com.renvonix.executive.locale.LException
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PropertyException(string messageOrResourceID, bool isResourceID):base(messageOrResourceID, isResourceID)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PropertyException(java.lang.Throwable exception):base(exception)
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
