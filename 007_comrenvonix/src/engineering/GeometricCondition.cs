/*
 * Carries no fields: apart from a public empty constructor, it only supplies a field-by-field
 * copy, made after calling the runtime's clone helper, and the runtime's default text form.
 */
namespace com.renvonix.engineering
{
	using System;
	public class GeometricCondition
	{
		public GeometricCondition()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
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
