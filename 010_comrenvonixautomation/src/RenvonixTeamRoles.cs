/*
 * Holds a root and a Sequence of roles for COM as an IADTeamRoles collection. Every member throws
 * the custom exception that ExceptionMap builds from E_NOTIMPL. This includes Count, Item, both
 * enumerator entry points and the private getAutoEnum. As a result, counting, indexing or
 * iterating roles from COM ends in that exception.
 */
using System.Collections;
using System.Runtime.InteropServices;
using ValreVo;
using com.renvonix.security;
using com.ms.com;
using com.ms.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;

namespace com.renvonix.automation {
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixTeamRoles : com.ms.com.IUnknown, IADTeamRoles {
		private const int E_NOTIMPL = -2147220729;

		private RenvonixRoot root = null;
		private com.fenvovio.jgl.Sequence roles = null;

		public RenvonixTeamRoles(RenvonixRoot root, Sequence roles) 
		{
			this.root = root;
			this.roles = roles;
		}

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

		public virtual ValreVo.IADTeamRole Item(object vIndex) {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		private EnumVariant getAutoEnum() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}
		/// <summary>
		/// Reading Count or Enum through the interface forwards to the getters that throw.
		/// </summary>
		int ValreVo.IADTeamRoles.Count { get { return get_Count(); } }
		ValreVo.DIEnum ValreVo.IADTeamRoles.Enum { get { return get_Enum(); } }
	}
}
