/*
 * Holds a RenvonixOwnedSketchPoint so it can be passed to COM clients through the declared
 * IUnknown and INETCallableWrapper interfaces, and returns it through getWrappedObject.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixOwnedSketchPoint.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixOwnedSketchPoint_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Only the constructor assigns this field; nothing in the class replaces or clears it
		/// later.
		/// </summary>
		private RenvonixOwnedSketchPoint _java_obj;

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public RenvonixOwnedSketchPoint_NCW(RenvonixOwnedSketchPoint obj) 
		{
			// Stores the argument directly, so a null argument produces a wrapper whose
			// getWrappedObject returns null.
			this._java_obj = obj;
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object getWrappedObject()
		{
			// Typed object; cast it to RenvonixOwnedSketchPoint before use.
			return _java_obj;
		}
	}
}
