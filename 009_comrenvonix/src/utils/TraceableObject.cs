/*
 * Empty serializable base class whose only members are a default constructor, a MemberwiseClone
 * override that returns the base shallow copy, and a ToString override that delegates to
 * ObjectImpl.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.utils
{
	[Serializable]
	public class TraceableObject
	{
		public TraceableObject()
		{
		}

		[JavaFlags(0x4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
