/*
 * Keeps a RenvonixOwnedSketchEllipse behind the COM-visible interfaces the class declares; the
 * constructor stores it and getWrappedObject returns that same reference unchanged.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixOwnedSketchEllipse.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixOwnedSketchEllipse_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Assigned only in the constructor, so the wrapped object does not change after
		/// construction.
		/// </summary>
		private RenvonixOwnedSketchEllipse _java_obj;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public RenvonixOwnedSketchEllipse_NCW(RenvonixOwnedSketchEllipse obj) 
		{
			// The argument is stored without a null check, so a wrapper can be built around null.
			this._java_obj = obj;
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object getWrappedObject()
		{
			// Callers receive object and must cast it to RenvonixOwnedSketchEllipse to use it.
			return _java_obj;
		}
	}
}
