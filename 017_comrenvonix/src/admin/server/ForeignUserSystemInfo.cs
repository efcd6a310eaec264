/*
 * Serializable, immutable holder for a single com.renvonix.utils.Guid user ID, which the
 * constructor stores in the readonly userID field; apart from that the class has only the
 * runtime's clone and string helpers.
 */
using System;
using @java;
using @com.ms.vjsharp;
using @com.ms.vjsharp.lang;
using @com.renvonix.utils;

namespace com.renvonix.admin.server
{
	[System.Serializable]
	public sealed class ForeignUserSystemInfo
	{
		public ForeignUserSystemInfo(com.renvonix.utils.Guid userID)
		{
			this.userID = userID;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly com.renvonix.utils.Guid userID;
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
