/*
 * Holds one RenvonixOwnedSketchCircularArc and hands the same reference back through
 * getWrappedObject, so COM callers can carry it behind the IUnknown and INETCallableWrapper
 * interfaces the class declares.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixOwnedSketchCircularArc.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixOwnedSketchCircularArc_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Only the constructor writes this field, so one wrapper always refers to the same object.
		/// </summary>
		private RenvonixOwnedSketchCircularArc _java_obj;

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public RenvonixOwnedSketchCircularArc_NCW(RenvonixOwnedSketchCircularArc obj) 
		{
			this._java_obj = obj;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getWrappedObject()
		{
			// The result is typed object, so .NET callers cast it back to
			// RenvonixOwnedSketchCircularArc; a null given to the constructor comes back here as
			// null.
			return _java_obj;
		}
	}
}
