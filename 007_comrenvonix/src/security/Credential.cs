/*
 * Abstract serializable base for everything a client can present to sign in. Each kind decides
 * through getUser how it maps to a User, and subclasses add their own secret or identifier.
 */
using com.renvonix.utils;
using System;
using com.ms.vjsharp.lang;
namespace com.renvonix.security
{
	[System.Serializable]
	public abstract class Credential
	{
		public Credential()
		{
		}
		public abstract User getUser();
		/// <exception cref="java.lang.CloneNotSupportedException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}

}
