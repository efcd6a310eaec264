/*
 * Base class giving the object web types their assert helpers, which throw ObjectWebException
 * built from the caller's runtime class, the method name, an error code and an optional extended
 * value. All overloads funnel into the four-argument form with a condition; the forms without a
 * condition always throw, and an int extended value is boxed as java.lang.Integer.
 */
namespace com.renvonix.objectWeb
{
	using System;
	public abstract class ObjectWebComponent
	{
		/// <summary>
		/// Throws only when condition is false; getClass(this) records the concrete subclass, not
		/// ObjectWebComponent.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void  assert(bool condition, System.String assertingMethodName, int error, System.Object extended)
		{
			// ...............................................
			//                                       Evaluate.
			// ...............................................
			if (!(condition))
				throw new ObjectWebException(com.ms.vjsharp.lang.ObjectImpl.getClass(this), assertingMethodName, error, extended);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  assert(bool condition, System.String assertingMethodName, int error)
		{
			assert(condition, assertingMethodName, error, null);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void  assert(bool condition, System.String assertingMethodName, int error, int extended)
		{
			assert(condition, assertingMethodName, error, new java.lang.Integer(extended));
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual void  assert(System.String assertingMethodName, int error, System.Object extended)
		{
			// Unconditional failure: passing false always throws.
			assert(false, assertingMethodName, error, extended);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  assert(System.String assertingMethodName, int error)
		{
			assert(false, assertingMethodName, error, null);
		}

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

        /// <summary>
        /// The text comes from the library's Java-style toString for this object.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
