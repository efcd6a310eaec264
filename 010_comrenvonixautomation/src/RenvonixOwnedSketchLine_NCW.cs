/*
 * Carries one RenvonixOwnedSketchLine across the COM boundary; the constructor captures the
 * reference and getWrappedObject is the only way to read it back.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixOwnedSketchLine.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixOwnedSketchLine_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Private and assigned only by the constructor, so the wrapped line is fixed for the
		/// wrapper's lifetime.
		/// </summary>
		private RenvonixOwnedSketchLine _java_obj;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public RenvonixOwnedSketchLine_NCW(RenvonixOwnedSketchLine obj) 
		{
			this._java_obj = obj;
		}

		/// <summary>
		/// EditorBrowsable Never only hides this method from editor code completion; COM and .NET
		/// callers can still invoke it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getWrappedObject()
		{
			// Returns the same reference the constructor received, typed as object, so null stays
			// null.
			return _java_obj;
		}
	}
}
