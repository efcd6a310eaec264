/*
 * Factory sponsor registered for ConstraintSymbol that wraps each constraint symbol source in a
 * ConstraintSymbolFrameAdapter drawn on the canvas given at construction.
 */
using System;
using com.renvonix.ui.directX;
using com.renvonix.utils;

namespace com.renvonix.engineering.app
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public partial class ConstraintSymbolFrameSponsor : FactorySponsor
	{
		private GeometryCanvas canvas;

		public ConstraintSymbolFrameSponsor(GeometryCanvas canvas) : base(java.lang.Class.FromType(typeof(ConstraintSymbol)))
		{
			this.canvas = canvas;
		}
		
		public override System.Object newInstance(System.Object source)
		{
			// The source must be a ConstraintSymbol, or the cast throws.
			return new ConstraintSymbolFrameAdapter(canvas, (ConstraintSymbol) source);
		}
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1804:RemoveUnusedLocals")]
		[return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public override System.String ToString()
		{
			// Uses the vjsharp runtime's object string form.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
