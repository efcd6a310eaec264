/*
 * Wraps a RenvonixSketchEllipse behind the declared IUnknown and INETCallableWrapper interfaces;
 * the constructor keeps it and getWrappedObject gives back the identical reference.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixSketchEllipse.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixSketchEllipse_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Set only by the constructor and never changed by anything else in the class.
		/// </summary>
		private RenvonixSketchEllipse _java_obj;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public RenvonixSketchEllipse_NCW(RenvonixSketchEllipse obj) 
		{
			// The argument is stored without validation; wrapping null is allowed.
			this._java_obj = obj;
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object getWrappedObject()
		{
			// Typed object, so .NET callers cast it to RenvonixSketchEllipse; null comes back if
			// null was wrapped.
			return _java_obj;
		}
	}
}
