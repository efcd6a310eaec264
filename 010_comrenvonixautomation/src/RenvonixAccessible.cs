/*
 * Translates between selector objects and long bit masks for access and notification policies, and
 * applies those masks to the teams, users and roles of a secure object policy. getAccessMask and
 * getNotificationMask build masks from selectors through grant and deny. The IsAccessibleTo
 * methods read masks back into selectors and ask the subclass's two abstract checks whether
 * anything non-trivial is set. The set and clear methods each rewrite one mask per principal and
 * read the other mask first, so the untouched half of every team, user or role policy is written
 * back unchanged.
 */
using System;

using ValreVo;

namespace com.renvonix.automation
{
	abstract public class RenvonixAccessible : RenvonixPublishable
	{
		/// <summary>
		/// Implemented by subclasses; the IsAccessibleTo methods call it on a selector just filled
		/// from a notification mask.
		/// </summary>
		abstract public bool isNotificationNonTrival(INotificationSelector notification);

		/// <summary>
		/// Counterpart to isNotificationNonTrival, applied to the selector filled from an access
		/// mask.
		/// </summary>
		abstract public bool isPermissionNonTrival(IPermissionSelector permission);
		
        /// <exception cref="com.renvonix.repository.RepositoryException">
        /// </exception>
		public virtual void ClearNotificationToAllPolicy(com.renvonix.admin.SecureObjectPolicy secureObjectPolicy)
		{
			// Zero is written as the notification mask for every principal, while each one's
			// current access mask is read and written back, so only notifications are cleared.
			long nonTrivialPolicy = 0L;
			{
				// Teams are keyed by name string, while users and roles below are keyed by
				// BoundUser and Role objects; a cast fails if the enumeration yields another type.
				java.util.Enumeration en = secureObjectPolicy.getTeamNames();
				while (en.hasMoreElements())
				{
					String teamName = ((String) en.nextElement());
					long accessMask = secureObjectPolicy.getTeamAccess(teamName);
					secureObjectPolicy.setTeamPolicy(teamName, accessMask, nonTrivialPolicy);
				}
			}
			{
				java.util.Enumeration en = secureObjectPolicy.getUsers();
				while (en.hasMoreElements())
				{
					com.renvonix.admin.BoundUser user = (com.renvonix.admin.BoundUser) en.nextElement();
					long accessMask = secureObjectPolicy.getUserAccess(user);
					secureObjectPolicy.setUserPolicy(user, accessMask, nonTrivialPolicy);
				}
			}
			{
				java.util.Enumeration en = secureObjectPolicy.getRoles();
				while (en.hasMoreElements())
				{
					com.renvonix.admin.Role role = (com.renvonix.admin.Role) en.nextElement();
					long accessMask = secureObjectPolicy.getRoleAccess(role);
					secureObjectPolicy.setRolePolicy(role, accessMask, nonTrivialPolicy);
				}
			}
		}
		
        /// <exception cref="com.renvonix.repository.RepositoryException">
        /// </exception>
		virtual public void ClearPermissionToAllPolicy(com.renvonix.admin.SecureObjectPolicy secureObjectPolicy, bool unPublishingRepository)
		{
			// Mirror of ClearNotificationToAllPolicy: access masks become zero and each
			// principal's existing notification mask is preserved.
			long nonTrivialPolicy = 0L;
			{
				java.util.Enumeration en = secureObjectPolicy.getTeamNames();
				while (en.hasMoreElements())
				{
					String teamName = ((String) en.nextElement());
					long notificationMask = secureObjectPolicy.getTeamNotification(teamName);
					secureObjectPolicy.setTeamPolicy(teamName, nonTrivialPolicy, notificationMask);
				}
			}
			{
				java.util.Enumeration en = secureObjectPolicy.getUsers();
				while (en.hasMoreElements())
				{
					com.renvonix.admin.BoundUser user = (com.renvonix.admin.BoundUser) en.nextElement();
					long notificationMask = secureObjectPolicy.getUserNotification(user);
					secureObjectPolicy.setUserPolicy(user, nonTrivialPolicy, notificationMask);
				}
			}
			{
				java.util.Enumeration en = secureObjectPolicy.getRoles();
				while (en.hasMoreElements())
				{
					com.renvonix.admin.Role role = (com.renvonix.admin.Role) en.nextElement();
					long notificationMask = secureObjectPolicy.getRoleNotification(role);
					secureObjectPolicy.setRolePolicy(role, nonTrivialPolicy, notificationMask);
				}
			}
			// Unpublishing happens only after all three principal kinds have had their access
			// masks zeroed.
			if (unPublishingRepository)
			{
				
				UnPublishToAll();
			}
		}
		/// <summary>
		/// Each of the five selector flags sets or clears one bit of the incoming mask, and bits
		/// outside 0x08, 0x40, 0x04, 0x01 and 0x02 are kept. Example: mask 0x80 with only Read and
		/// Write true gives 0x80 | 0x01 | 0x02 = 0x83.
		/// </summary>
		virtual public long getAccessMask(long accessMask, IPermissionSelector permission)
		{
			long tmpMask = 0x08L; //"Administrate"
			if (permission.Administrate)
				accessMask = grant(accessMask, tmpMask);
			else
				accessMask = deny(accessMask, tmpMask);
			tmpMask = 0x40L; //"ViewOnly"
			if (permission.ViewOnly)
				accessMask = grant(accessMask, tmpMask);
			else
				accessMask = deny(accessMask, tmpMask);
			tmpMask = 0x4L; //"Delete"
			if (permission.Delete)
				accessMask = grant(accessMask, tmpMask);
			else
				accessMask = deny(accessMask, tmpMask);
			tmpMask = 0x1L; //"Read"
			if (permission.Read)
				accessMask = grant(accessMask, tmpMask);
			else
				accessMask = deny(accessMask, tmpMask);
			tmpMask = 0x2L; //"Write"
			if (permission.Write)
				accessMask = grant(accessMask, tmpMask);
			else
				accessMask = deny(accessMask, tmpMask);
			return accessMask;
		}
		/// <summary>
		/// Same scheme as getAccessMask over bits 0x08, 0x20, 0x10, 0x04 and 0x02, so bit 0x01 and
		/// higher bits pass through. Example: mask 0x3F with only CheckIn true clears 0x08, 0x10,
		/// 0x04 and 0x02, leaving 0x21.
		/// </summary>
		virtual public long getNotificationMask(long notificationMask, INotificationSelector notification)
		{
			long tmpMask = 0x08L; //"Administrate"
			if (notification.Administrate)
				notificationMask = grant(notificationMask, tmpMask);
			else
				notificationMask = deny(notificationMask, tmpMask);
			tmpMask = 0x20L; //"NotifyCheckIn"
			if (notification.CheckIn)
				notificationMask = grant(notificationMask, tmpMask);
			else
				notificationMask = deny(notificationMask, tmpMask);
			tmpMask = 0x10L; //"NotifyCheckOut"
			if (notification.CheckOut)
				notificationMask = grant(notificationMask, tmpMask);
			else
				notificationMask = deny(notificationMask, tmpMask);
			tmpMask = 0x4L; //"NotifyDelete"
			if (notification.Delete)
				notificationMask = grant(notificationMask, tmpMask);
			else
				notificationMask = deny(notificationMask, tmpMask);
			tmpMask = 0x2L; //"NotifyWrite"
			if (notification.Write)
				notificationMask = grant(notificationMask, tmpMask);
			else
				notificationMask = deny(notificationMask, tmpMask);
			return notificationMask;
		}
		/// <summary>
		/// Fills the caller's selectors in place from the team's stored masks, then returns true
		/// when either abstract check finds a non-trivial setting; the filled selectors stay
		/// available to the caller either way.
		/// </summary>
		virtual public bool IsAccessibleToTeam(com.renvonix.admin.SecureObjectPolicy secureObjectPolicy, IADTeam pTeam, ref IPermissionSelector ppPermissions, ref INotificationSelector ppNotifications)
		{
			long accessMask = secureObjectPolicy.getTeamAccess(pTeam.Name);
			accessToPermissionSelector(accessMask, ref ppPermissions);
			
			long notificationMask = secureObjectPolicy.getTeamNotification(pTeam.Name);
			notificationToNotificationSelector(notificationMask, ref ppNotifications);
			
			if (isPermissionNonTrival(ppPermissions) || isNotificationNonTrival(ppNotifications))
				return true;
			return false;
		}
		virtual public bool IsAccessibleToUser(com.renvonix.admin.SecureObjectPolicy secureObjectPolicy, IADUser pUser, ref IPermissionSelector ppPermissions, ref INotificationSelector ppNotifications)
		{
			// A new BoundUser is built from the user's name to look up the policy, so the lookup
			// key comes from the name alone.
			com.renvonix.admin.BoundUser boundUser = new com.renvonix.admin.BoundUser(pUser.Name);
			long accessMask = secureObjectPolicy.getUserAccess(boundUser);
			accessToPermissionSelector(accessMask, ref ppPermissions);
			
			long notificationMask = secureObjectPolicy.getUserNotification(boundUser);
			notificationToNotificationSelector(notificationMask, ref ppNotifications);
			
			if (isPermissionNonTrival(ppPermissions) || isNotificationNonTrival(ppNotifications))
				return true;
			return false;
		}
		virtual public bool IsAccessibleToRole(com.renvonix.admin.SecureObjectPolicy secureObjectPolicy, IADTeamRole pRole, ref IPermissionSelector ppPermissions, ref INotificationSelector ppNotifications)
		{
			// The policy key is a Role built from the team name and role name pair.
			com.renvonix.admin.Role role = new com.renvonix.admin.Role(pRole.TeamName, pRole.RoleName);
			long accessMask = secureObjectPolicy.getRoleAccess(role);
			accessToPermissionSelector(accessMask, ref ppPermissions);
			
			long notificationMask = secureObjectPolicy.getRoleNotification(role);
			notificationToNotificationSelector(notificationMask, ref ppNotifications);
			
			if (isPermissionNonTrival(ppPermissions) || isNotificationNonTrival(ppNotifications))
				return true;
			return false;
		}
		
        /// <exception cref="com.renvonix.repository.RepositoryException">
        /// </exception>
		virtual public void setNotificationPolicy(com.renvonix.admin.SecureObjectPolicy secureObjectPolicy, long notificationMask, ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles)
		{
			// Writes the same notification mask to every team, user and role in the three
			// collectors, in that order, keeping each one's current access mask; principals absent
			// from the collectors are not touched.
			ValreVo.DIEnum teams = pTeams.Enum;
			while (teams.HasMoreElements())
			{
				ValreVo.IADTeam team = (ValreVo.IADTeam) teams.NextElement();
				long accessMask = secureObjectPolicy.getTeamAccess(team.Name);
				secureObjectPolicy.setTeamPolicy(team.Name, accessMask, notificationMask);
			}
			
			ValreVo.DIEnum users = pUsers.Enum;
			while (users.HasMoreElements())
			{
				ValreVo.IADUser user = (ValreVo.IADUser) users.NextElement();
				// Same BoundUser-by-name key as IsAccessibleToUser.
				com.renvonix.admin.BoundUser boundUser = new com.renvonix.admin.BoundUser(user.Name);
				long accessMask = secureObjectPolicy.getUserAccess(boundUser);
				secureObjectPolicy.setUserPolicy(boundUser, accessMask, notificationMask);
			}
			
			
			ValreVo.DIEnum roles = pRoles.Enum;
			while (roles.HasMoreElements())
			{
				ValreVo.IADTeamRole role = (ValreVo.IADTeamRole) roles.NextElement();
				com.renvonix.admin.Role frole = new com.renvonix.admin.Role(role.TeamName, role.RoleName);
				long accessMask = secureObjectPolicy.getRoleAccess(frole);
				secureObjectPolicy.setRolePolicy(frole, accessMask, notificationMask);
			}
		}
		
        /// <exception cref="com.renvonix.repository.RepositoryException">
        /// </exception>
		public virtual void setPermissionPolicy(com.renvonix.admin.SecureObjectPolicy secureObjectPolicy, long perminsonMask, ValreVo.IObjectCollector pUsers, ValreVo.IObjectCollector pTeams, ValreVo.IObjectCollector pRoles)
		{
			// Counterpart of setNotificationPolicy: perminsonMask replaces the access mask, while
			// each principal's notification mask is read first and written back.
			ValreVo.DIEnum teams = pTeams.Enum;
			while (teams.HasMoreElements())
			{
				ValreVo.IADTeam team = (ValreVo.IADTeam) teams.NextElement();
				long notificationMask = secureObjectPolicy.getTeamNotification(team.Name);
				secureObjectPolicy.setTeamPolicy(team.Name, perminsonMask, notificationMask);
			}
			
			ValreVo.DIEnum users = pUsers.Enum;
			while (users.HasMoreElements())
			{
				ValreVo.IADUser user = (ValreVo.IADUser) users.NextElement();
				com.renvonix.admin.BoundUser boundUser = new com.renvonix.admin.BoundUser(user.Name);
				long notificationMask = secureObjectPolicy.getUserNotification(boundUser);
				secureObjectPolicy.setUserPolicy(boundUser, perminsonMask, notificationMask);
			}
			
			
			ValreVo.DIEnum roles = pRoles.Enum;
			while (roles.HasMoreElements())
			{
				ValreVo.IADTeamRole role = (ValreVo.IADTeamRole) roles.NextElement();
				com.renvonix.admin.Role frole = new com.renvonix.admin.Role(role.TeamName, role.RoleName);
				long notificationMask = secureObjectPolicy.getRoleNotification(frole);
				secureObjectPolicy.setRolePolicy(frole, perminsonMask, notificationMask);
			}
		}

        private void accessToPermissionSelector(
            long access, 
             ref IPermissionSelector ppPermissions)
        {
            // Only sets flags to true: a clear bit leaves the matching property as it was, so a
            // selector that arrives with a flag already true keeps it.
            if ((0x08L & access) != 0)
                ppPermissions.Administrate = true;
            if ((0x40L & access) != 0)
                ppPermissions.ViewOnly = true;
            if ((0x04L & access) != 0)
                ppPermissions.Delete = true;
            if ((0x01L & access) != 0)
                ppPermissions.Read = true;
            if ((0x02L & access) != 0)
                ppPermissions.Write = true;
        }

        private long deny(long mask, long accessBit)
        {
            // XOR with -1 inverts every bit, so this clears accessBit and keeps the rest. Example:
            // mask 0x4B with bit 0x08 gives 0x4B & ~0x08 = 0x43.
            return mask & (accessBit ^ (-1));
        }

        private long grant(long mask, long accessBit)
        {
            // Sets accessBit; if the bit is already set, the mask is unchanged.
            return mask | accessBit;
        }

        private void notificationToNotificationSelector(
            long notification, 
             ref INotificationSelector ppNotifications)
        {
            // Same one-way rule as accessToPermissionSelector, with 0x20 and 0x10 mapping to
            // CheckIn and CheckOut.
            if ((0x08L & notification) != 0)
                ppNotifications.Administrate = true;
            if ((0x20L & notification) != 0)
                ppNotifications.CheckIn = true;
            if ((0x10L & notification) != 0)
                ppNotifications.CheckOut = true;
            if ((0x04L & notification) != 0)
                ppNotifications.Delete = true;
            if ((0x02L & notification) != 0)
                ppNotifications.Write = true;
        }
	}
}
