using System.Collections;
using System.Runtime.InteropServices;
using ValreVo;
using com.renvonix.admin;
using com.renvonix.security;
using com.ms.com;
using com.ms.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;

namespace com.renvonix.automation {
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixUsers : com.ms.com.IUnknown, IADUsers {
		private const int E_NOTIMPL = -2147220729;

		private RenvonixRoot root = null;

		public RenvonixUsers(RenvonixRoot root) 
		{
			this.root = root;
		}

		/// <summary>
		/// Enumeration from COM and from .NET both fail the same way, so iteration always raises an
		/// error.
		/// </summary>
		public virtual IUnknown get_NewEnum() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual IEnumerator GetEnumerator() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual int get_Count() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual DIEnum get_Enum() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		/// <summary>
		/// Any index throws, including one that would be out of range.
		/// </summary>
		public virtual IADUser Item(object vIndex) {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		private EnumVariant getAutoEnum() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}
		int ValreVo.IADUsers.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADUsers.Enum { get { return get_Enum(); } }
	}
}
