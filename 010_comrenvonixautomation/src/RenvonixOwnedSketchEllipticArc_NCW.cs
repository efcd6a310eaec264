/*
 * Stores one RenvonixOwnedSketchEllipticArc when constructed and returns it from getWrappedObject,
 * letting COM clients reach the instance through the two interfaces named both in the class
 * declaration and in the JavaInterfaces string.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixOwnedSketchEllipticArc.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixOwnedSketchEllipticArc_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Set once by the constructor; no other member of this class writes it.
		/// </summary>
		private RenvonixOwnedSketchEllipticArc _java_obj;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public RenvonixOwnedSketchEllipticArc_NCW(RenvonixOwnedSketchEllipticArc obj) 
		{
			this._java_obj = obj;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getWrappedObject()
		{
			// Returns the stored reference itself, not a copy, typed as object; null here means
			// the constructor was given null.
			return _java_obj;
		}
	}
}
