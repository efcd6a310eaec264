using System.Collections;
using System.Runtime.InteropServices;
using ValreVo;

namespace com.renvonix.automation {
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixUsers : com.ms.com.IUnknown, IADUsers {
		private const int E_NOTIMPL = -2147220729;

		public RenvonixUsers(RenvonixRoot root) 
		{
		}

		/// <summary>
		/// Enumeration fails, so iteration always raises an error.
		/// </summary>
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

		int ValreVo.IADUsers.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADUsers.Enum { get { return get_Enum(); } }
	}
}
