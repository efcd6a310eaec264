/*
 * Holds a root, a team name and a role name for COM as an IADTeamRole. get_Type and get_Root
 * answer directly. get_RoleName and get_TeamName throw the ExceptionMap custom exception for
 * E_NOTIMPL instead of returning the stored names.
 */
using System.Runtime.InteropServices;
using ValreVo;

using com.renvonix.security;

using com.ms.com;
using com.ms.lang;

namespace com.renvonix.automation {
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixTeamRole : com.ms.com.IUnknown, IADTeamRole {
		private const int E_NOTIMPL = -2147220729;
	
		private RenvonixRoot root = null;
		private string teamName;
		private string roleName;

		public RenvonixTeamRole(RenvonixRoot root, string teamName, string roleName) 
		{
			this.root = root;
			this.teamName = teamName;
			this.roleName = roleName;
		}

		public virtual string get_RoleName() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual string get_TeamName() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual ADObjectType get_Type() {
			return ADObjectType.ADTeamRoleType;
		}

		public virtual IADRoot get_Root() {
			return root;
		}
		/// <summary>
		/// The explicit properties forward to the virtual getters, so reading RoleName or TeamName
		/// from COM throws as well.
		/// </summary>
		string ValreVo.IADTeamRole.RoleName { get { return get_RoleName(); } }
		ValreVo.IADRoot ValreVo.IADTeamRole.Root { get { return get_Root(); } }
		string ValreVo.IADTeamRole.TeamName { get { return get_TeamName(); } }
		ValreVo.ADObjectType ValreVo.IADTeamRole.Type { get { return get_Type(); } }
	}
}
