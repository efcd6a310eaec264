/*
 * Stores a RenvonixSketchCircle and returns that same reference from getWrappedObject, so it can
 * pass to COM code through the two interfaces the class declares.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixSketchCircle.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixSketchCircle_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Written only in the constructor; nothing else in the class reassigns it.
		/// </summary>
		private RenvonixSketchCircle _java_obj;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public RenvonixSketchCircle_NCW(RenvonixSketchCircle obj) 
		{
			// The argument is stored unchanged, null included.
			this._java_obj = obj;
		}

		/// <summary>
		/// EditorBrowsable Never keeps this method out of editor code completion, but it remains
		/// callable from COM and .NET.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getWrappedObject()
		{
			// Typed object; cast it back to RenvonixSketchCircle.
			return _java_obj;
		}
	}
}
