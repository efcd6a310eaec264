/*
 * Wraps a per-canvas action as a UnaryFunction: subclasses supply executeCanvas, and execute casts
 * each argument to GeometryCanvas and hands it on.
 */
using System;

namespace com.renvonix.ui.directX
{
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	abstract public partial class GeometryCanvasFunction : com.fenvovio.jgl.UnaryFunction
	{
		/// <summary>What the function does to each canvas it is applied to.</summary>
		public abstract void executeCanvas(GeometryCanvas canvas);

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public System.Object execute(System.Object @object)
		{
			// An argument that is not a GeometryCanvas makes this cast throw InvalidCastException;
			// a null passes through to executeCanvas.
			executeCanvas((GeometryCanvas) @object);
			// Returns the argument itself, unchanged, as the function's result.
			return @object;
		}
		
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
