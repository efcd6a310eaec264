using System.Runtime.InteropServices;
using com.ms.com;
using ValreVo;

namespace com.renvonix.automation {
	/// <summary>
	/// A user of the obsolete users API (the root hands these out only when obsolete calls are
	/// allowed). ADObjectType names no user type, so Type is not supported, as in RenvonixTeam.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixUser : com.ms.com.IUnknown, IADUser {
		private const int E_NOTIMPL = -2147220729;

		private RenvonixRoot root = null;
		private com.renvonix.utils.User user = null;

		public RenvonixUser(RenvonixRoot root, com.renvonix.utils.User user)
		{
			this.root = root;
			this.user = user;
		}

		public virtual ADObjectType Type {
			get { throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL); }
		}

		public virtual string Name {
			get { return user.getUserName(); }
		}

		public virtual IADRoot Root {
			get { return root; }
		}
	}
}
