/*
 * Declares an abstract restore() that each concrete subclass must supply. MemberwiseClone and
 * ToString delegate to the ObjectImpl helpers, as the other classes here do.
 */
using System;

namespace com.renvonix.utils
{
	
	public abstract class Restorer
	{
		public Restorer()
		{
		}
		
		public abstract void  restore();
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
