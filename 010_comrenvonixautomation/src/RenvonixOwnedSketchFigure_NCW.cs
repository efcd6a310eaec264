/*
 * Wraps a RenvonixOwnedSketchFigure for COM: AutoDual exposes getWrappedObject through a dual
 * class interface, so clients can call it either by late binding or through the vtable.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixOwnedSketchFigure.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixOwnedSketchFigure_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Written only in the constructor, so each wrapper is tied to exactly one figure object.
		/// </summary>
		private RenvonixOwnedSketchFigure _java_obj;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public RenvonixOwnedSketchFigure_NCW(RenvonixOwnedSketchFigure obj) 
		{
			// No validation happens here; null is accepted and stored as given.
			this._java_obj = obj;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getWrappedObject()
		{
			// Callers must cast the object result back to RenvonixOwnedSketchFigure.
			return _java_obj;
		}
	}
}
