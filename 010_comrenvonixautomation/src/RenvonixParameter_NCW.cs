/*
 * Gives a RenvonixParameter a COM-visible wrapper: the constructor keeps the reference, and
 * getWrappedObject returns it through the dual interface that AutoDual generates.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixParameter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixParameter_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Set once in the constructor and never reassigned inside this class.
		/// </summary>
		private RenvonixParameter _java_obj;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public RenvonixParameter_NCW(RenvonixParameter obj) 
		{
			// There is no null check, so the stored value is exactly what the caller passed.
			this._java_obj = obj;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getWrappedObject()
		{
			// Callers get object and cast back to RenvonixParameter; no copy is made.
			return _java_obj;
		}
	}
}
