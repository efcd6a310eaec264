/*
 * Abstract base with no state. Cloning and string conversion go through the J# runtime object
 * helpers.
 */
using System.Runtime.CompilerServices;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java;
using java.io;
using java.lang;
using java.util;
using java.util.zip;

namespace com.renvonix.client
{
	public abstract class ClientAlert
	{
		public ClientAlert()
		{
		}

		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// ObjectImpl.clone runs before the shallow copy, which is where the declared
			// CloneNotSupportedException can arise.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
