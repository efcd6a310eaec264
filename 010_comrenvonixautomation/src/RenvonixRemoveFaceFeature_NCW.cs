/*
 * Gives a RenvonixRemoveFaceFeature a COM-callable wrapper: the constructor captures the
 * reference, and getWrappedObject returns it through the two interfaces the class declares.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixRemoveFaceFeature.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixRemoveFaceFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Written only by the constructor, so each wrapper refers to exactly one feature object
		/// for its whole life.
		/// </summary>
		private RenvonixRemoveFaceFeature _java_obj;

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public RenvonixRemoveFaceFeature_NCW(RenvonixRemoveFaceFeature obj) 
		{
			// No null check here, so a wrapper around null can exist.
			this._java_obj = obj;
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object getWrappedObject()
		{
			// Returns that same reference as object; callers cast back to
			// RenvonixRemoveFaceFeature.
			return _java_obj;
		}
	}
}
