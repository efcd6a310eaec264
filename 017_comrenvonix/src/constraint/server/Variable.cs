/*
 * Declares the contract of a serializable numeric variable: a current value, an initial value that
 * can be set, an integer flag, and a dimensionality value with a getter and setter.
 */
using System;

namespace com.renvonix.constraint.server
{
	[Serializable]
	public abstract class Variable
	{
		public abstract double getCurrentValue();
		public abstract double getInitialValue();
		public abstract bool getIsInteger();
		public abstract void setInitialValue(double initialValue);
		public abstract double getDimensionalityValue();
		public abstract void setDimensionalityValue(double value);
        
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
