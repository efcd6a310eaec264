using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;



using com.ms;
using com.ms.com;

using ValreVo;

namespace com.renvonix.automation {
	/// <summary>
	/// Callable wrapper that only holds the wrapped Renvonix2DPoint and hands it back through
	/// getWrappedObject; it adds no behaviour of its own.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Renvonix2DPoint_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper 
	{
		private Renvonix2DPoint _java_obj;

		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32769)]
		public Renvonix2DPoint_NCW(Renvonix2DPoint obj) 
		{
			this._java_obj = obj;
		}

		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32769)]
		public virtual object getWrappedObject() 
		{
			return _java_obj;
		}
	}
}
