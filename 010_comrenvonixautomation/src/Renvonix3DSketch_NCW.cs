using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;



using com.ms;
using com.ms.com;

using ValreVo;
namespace com.renvonix.automation {
	/// <summary>
	/// Callable wrapper that only holds the wrapped Renvonix3DSketch and hands it back through
	/// getWrappedObject; it adds no behaviour.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Renvonix3DSketch_NCW : com.ms.com.ILWrappers.IUnknown, com.ms.vjsharp.com.INETCallableWrapper {
		private Renvonix3DSketch _java_obj;

		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32769)]
		public Renvonix3DSketch_NCW(Renvonix3DSketch obj) {
			this._java_obj = obj;
		}
		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32769)]
		public virtual object getWrappedObject() {
			return _java_obj;
		}
	}
}
