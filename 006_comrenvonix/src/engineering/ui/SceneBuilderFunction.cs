/*
 * Adapts an action on a single scene builder to the com.fenvovio.jgl UnaryFunction interface, so
 * it can be handed to code that takes such a function.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.ui
{
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[Serializable()]
	public abstract partial class SceneBuilderFunction : UnaryFunction
	{
		/// <summary>What the function does to each scene builder it is applied to.</summary>
		public abstract void executeBuilder(SceneBuilder builder);

		/// <summary>
		/// Casts the argument to SceneBuilder, runs executeBuilder on it and returns the same
		/// object unchanged; an argument of any other type fails the cast with an
		/// InvalidCastException.
		/// </summary>
		[JavaFlags(0x11)]
		public Object execute(Object object_Renamed)
		{
			this.executeBuilder((SceneBuilder) object_Renamed);
			return object_Renamed;
		}


		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}


		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
