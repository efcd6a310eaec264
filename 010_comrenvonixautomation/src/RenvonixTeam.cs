/*
 * Wraps a team thumbnail for COM as an IADTeam. Only get_Type and get_Root return values. Every
 * other member, including the private getTeam, throws the custom exception that ExceptionMap
 * builds from the E_NOTIMPL code. Callers must therefore expect that exception from the
 * membership, role and naming calls. The root and the thumbnail are stored as given.
 */
using System.Runtime.InteropServices;
using com.renvonix.admin;
using com.renvonix.system;
using com.renvonix.security;
using com.ms.com;
using com.ms.lang;
using ValreVo;

namespace com.renvonix.automation {
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixTeam : com.ms.com.IUnknown, IADTeam {
		/// <summary>
		/// Passed to ExceptionMap.getCustomException, which maps it to the exception thrown by the
		/// members below; the other team classes use the same value.
		/// </summary>
		private const int E_NOTIMPL = -2147220729;
	
		private RenvonixRoot root = null;
		private TeamThumbnail teamThumbnail = null;

		public RenvonixTeam(RenvonixRoot root, TeamThumbnail teamThumbnail) 
		{
			this.root = root;
			this.teamThumbnail = teamThumbnail;
		}

		public virtual void AddMember(IADUser pUser) {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual IADTeamRole AddRole(string roleName) {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual void AssigneRoleToMember(IADUser pUser, string roleName) {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual string get_Name() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual IADUsers get_TeamMembers() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		/// <summary>
		/// Returns a constant, so type checks succeed even though the name and member queries
		/// throw.
		/// </summary>
		public virtual ADObjectType get_Type() {
			return ADObjectType.ADTeamType;
		}

		public virtual IADTeamRoles get_Roles() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual IADRoot get_Root() {
			return root;
		}

		public virtual bool IsMember(IADUser pUser) {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		public virtual void Remove() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}

		private Team3 getTeam() {
			throw ExceptionMap.getSingleton().getCustomException(E_NOTIMPL);
		}
		string ValreVo.IADTeam.Name { get { return get_Name(); } }
		ValreVo.IADTeamRoles ValreVo.IADTeam.Roles { get { return get_Roles(); } }
		ValreVo.IADRoot ValreVo.IADTeam.Root { get { return get_Root(); } }
		ValreVo.IADUsers ValreVo.IADTeam.TeamMembers { get { return get_TeamMembers(); } }
		ValreVo.ADObjectType ValreVo.IADTeam.Type { get { return get_Type(); } }
	}
}
