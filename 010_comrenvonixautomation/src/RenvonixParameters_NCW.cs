/*
 * Wraps one RenvonixParameters instance for COM clients; the constructor stores it and
 * getWrappedObject later returns the identical reference.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixParameters.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixParameters_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Only written by the constructor, so a given wrapper keeps the same target throughout its
		/// life.
		/// </summary>
		private RenvonixParameters _java_obj;

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public RenvonixParameters_NCW(RenvonixParameters obj) 
		{
			// Accepts null without complaint and stores it unchanged.
			this._java_obj = obj;
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual object getWrappedObject()
		{
			// Returned as object, so .NET code must cast it to RenvonixParameters; null comes back
			// if null was wrapped.
			return _java_obj;
		}
	}
}
