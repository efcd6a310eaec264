/*
 * Holds a RenvonixRevolutionFeature so it can be carried through the IUnknown and
 * INETCallableWrapper interfaces, and returns the same reference from getWrappedObject on request.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixRevolutionFeature.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixRevolutionFeature_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Set once by the constructor; no other member of this class assigns it.
		/// </summary>
		private RenvonixRevolutionFeature _java_obj;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public RenvonixRevolutionFeature_NCW(RenvonixRevolutionFeature obj) 
		{
			// Stored without validation, so a null argument gives a wrapper that returns null.
			this._java_obj = obj;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getWrappedObject()
		{
			// Typed object; callers must cast it to RenvonixRevolutionFeature, and they receive
			// the original reference rather than a copy.
			return _java_obj;
		}
	}
}
