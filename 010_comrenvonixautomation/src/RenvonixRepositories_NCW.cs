/*
 * Wraps a RenvonixRepositories instance so COM clients can hold it behind the declared interfaces
 * and get the original reference back through getWrappedObject.
 */
using com.ms.com;
using com.ms.win32;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;

namespace com.renvonix.automation
{
	/// <summary>
	/// Summary description for RenvonixRepositories.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[JavaInterfaces("2;com/ms/com/ILWrappers/IUnknown;com/ms/vjsharp/com/INETCallableWrapper;")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class RenvonixRepositories_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper
	{
		/// <summary>
		/// Assigned only in the constructor and never replaced by anything else in the class.
		/// </summary>
		private RenvonixRepositories _java_obj;

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public RenvonixRepositories_NCW(RenvonixRepositories obj) 
		{
			// Stores the argument directly; null is accepted and returned later as null.
			this._java_obj = obj;
		}

		/// <summary>
		/// EditorBrowsable Never hides this method from editor code completion without stopping
		/// callers from invoking it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getWrappedObject()
		{
			// Typed object, so callers cast it to RenvonixRepositories.
			return _java_obj;
		}
	}
}
