/*
 * Edits the server-side publishing policy of the repository named by repositoryIdentifier, through
 * the admin service of the ClientContext singleton and the current user context. Publish reads the
 * current policy, adds the given teams, users and roles, and writes it back. UnPublish and
 * UnPublishToAll instead build a new policy that keeps the current owner and copy in only what
 * should stay. The identifier must be set, by constructor or setRepositoryIdentifier, before any
 * of these calls. Each public operation wraps a failure as a Java Throwable and hands it to
 * ExceptionMap for handling.
 */
using System;
using ValreVo;
using com.renvonix.admin;
using com.renvonix.client;
using ExceptionMap = com.renvonix.automation.ExceptionMap;
using RepositoryIdentifier = com.renvonix.repository.RepositoryIdentifier;

namespace com.renvonix.automation
{
    using System;
    using ValreVo;
    using com.renvonix.admin;
    using com.renvonix.client;
    using RepositoryIdentifier = com.renvonix.repository.RepositoryIdentifier;

    /// <summary> A publishable item.
    /// Is implemented by repository.
    /// 
    /// </summary>
    public abstract class RenvonixPublishable
    {
        /// <summary> A repository identifier, used when wishing to identify a repository </summary>
        private RepositoryIdentifier repositoryIdentifier;

        /// <summary>
        /// Leaves repositoryIdentifier null, so setRepositoryIdentifier has to be called before any
        /// publishing call.
        /// </summary>
        public RenvonixPublishable()
        {
        }

        public RenvonixPublishable(RepositoryIdentifier repositoryIdentifier)
        {
            this.repositoryIdentifier = repositoryIdentifier;
        }

        /// <summary> Publish the object to specific users</summary>
        ///	<param name="pUsers">the users to which this object should be published</param>
        ///	<param name="pTeams">the teams which this object should be published</param>
        ///	<param name="pRoles">the roles which this object should be published</param>
        public virtual void Publish(IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles)
        {
            try
            {
                // The current policy is extended rather than replaced, so entries that are already
                // published stay published.
                PublishingPolicy publicationPolicy = getPublishingPolicy();
                
                // Teams are recorded by name only, while users become BoundUser entries and roles
                // become Role entries keyed by team name and role name.
                DIEnum enm1 = pTeams.Enum;
                while (enm1.HasMoreElements())
                {
                    IADTeam team = (IADTeam) enm1.NextElement();
                    publicationPolicy.addTeamName(team.Name);
                }

                DIEnum enm2 = pUsers.Enum;
                while (enm2.HasMoreElements())
                {
                    IADUser user = (IADUser) enm2.NextElement();
                    BoundUser publicationUser = new BoundUser(user.Name);
                    publicationPolicy.addUser(publicationUser);
                }

                DIEnum enm3 = pRoles.Enum;
                while (enm3.HasMoreElements())
                {
                    IADTeamRole role = (IADTeamRole) enm3.NextElement();
                    // Role takes the team name first and then the role name, the same pair that
                    // isRoleInList compares.
                    Role publicationRole = new Role(role.TeamName, role.RoleName);
                    publicationPolicy.addRole(publicationRole);
                }

                // Nothing changes on the server until this single write; if any cast or add above
                // fails, the call is abandoned and the stored policy is left as it was.
                getClientContext().getAdmin().setRepositoryPublishingPolicy(getClientContext().getUserContext(), this.repositoryIdentifier, publicationPolicy);
            }
            catch (Exception ex)
            {
                // The .NET exception is wrapped as a Java Throwable so it can be passed to
                // ExceptionMap, which takes a Throwable.
                java.lang.Throwable ex1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                ExceptionMap.getSingleton().handleException(ex1);
            }
        }

        /// <summary> Unpublish the object from specific users</summary>
        ///	<param name="pRoles">the roles from which this object should be unpublished</param>
        ///	<param name="pTeams">the teams from which this object should be unpublished</param>
        ///	<param name="pUsers">the users from which this object should be unpublished</param>
        public virtual void UnPublish(IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles)
        {
            try
            {
                PublishingPolicy currentPolicy = getPublishingPolicy();
                // The fresh policy keeps only the owner; each current team, user and role is
                // copied into it unless it appears in the matching removal list. For example,
                // teams {A, B} with pTeams holding B leave {A}.
                PublishingPolicy newPolicy = new PublishingPolicy(currentPolicy.owner);
                for (com.fenvovio.jgl.ForwardIterator teamNames = currentPolicy.getTeamNames().start();
                     !teamNames.atEnd();
                    )
                {
                    String teamName = (String) teamNames.nextElement();
                    // Each membership test takes a new enumerator from the collector, so a
                    // collector is scanned once per policy entry.
                    if (!isTeamNameInList(teamName, pTeams))
                    {
                        newPolicy.addTeamName(teamName);
                    }
                }
                for (com.fenvovio.jgl.ForwardIterator users = currentPolicy.getUsers().start(); !users.atEnd();)
                {
                    BoundUser user = (BoundUser) users.nextElement();
                    if (!isUserInList(user, pUsers))
                    {
                        newPolicy.addUser(user);
                    }
                }
                for (com.fenvovio.jgl.ForwardIterator roles = currentPolicy.getRoles().start(); !roles.atEnd();)
                {
                    Role role = (Role) roles.nextElement();
                    // A role is removed only when both its team name and its role name match one
                    // entry in pRoles.
                    if (!isRoleInList(role, pRoles))
                    {
                        newPolicy.addRole(role);
                    }
                }
                ClientContext.getSingleton().getAdmin().setRepositoryPublishingPolicy(getUserContext(), this.repositoryIdentifier, newPolicy);
            }
            catch (Exception ex)
            {
                java.lang.Throwable ex1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                ExceptionMap.getSingleton().handleException(ex1);
            }
        }

        /// <summary> Unpublish the object for everyone including the creator!</summary>
        public virtual void UnPublishToAll()
        {
            try
            {
                PublishingPolicy currentPolicy = getPublishingPolicy();
                // The replacement policy carries over the owner and has no teams, users or roles.
                PublishingPolicy newPolicy = new PublishingPolicy(currentPolicy.owner);
                getClientContext().getAdmin().setRepositoryPublishingPolicy(getUserContext(), this.repositoryIdentifier, newPolicy);
            }
            catch (Exception ex)
            {
                java.lang.Throwable ex1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                ExceptionMap.getSingleton().handleException(ex1);
            }
        }

        public virtual ClientContext getClientContext()
        {
            return ClientContext.getSingleton();
        }

        /// <summary>
        /// Queried from the admin service on every call, so callers see the server's current policy
        /// rather than a cached copy.
        /// </summary>
        public virtual PublishingPolicy getPublishingPolicy()
        {
            return getClientContext().getAdmin().getRepositoryPublishingPolicy(getUserContext(), this.repositoryIdentifier);
        }

        public virtual UserContext getUserContext()
        {
            return ClientContext.getSingleton().getUserContext();
        }

        /// <summary> Mechanism for setting the repository identifier.</summary>
        ///	<param name="repositoryIdentifier">repository identifier
        ///	</param>
        public virtual void setRepositoryIdentifier(RepositoryIdentifier repositoryIdentifier)
        {
            // Changing the identifier retargets all later publishing calls at another repository.
            this.repositoryIdentifier = repositoryIdentifier;
        }

        /// <summary>
        /// Matches team names by exact, case-sensitive string equality; an empty collector gives
        /// false.
        /// </summary>
        private bool isTeamNameInList(String name, IObjectCollector pTeams)
        {
            DIEnum enm = pTeams.Enum;
            while (enm.HasMoreElements())
            {
                IADTeam team = (IADTeam) enm.NextElement();
                if (team.Name.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the bound user's name with each IADUser name in turn.
        /// </summary>
        private bool isUserInList(BoundUser user, IObjectCollector pUsers)
        {
            DIEnum enm = pUsers.Enum;
            while (enm.HasMoreElements())
            {
                IADUser compareUser = (IADUser) enm.NextElement();
                if (user.getUserName().Equals(compareUser.Name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both names must match within the same IADTeamRole entry for a true result.
        /// </summary>
        private bool isRoleInList(Role role, IObjectCollector pRoles)
        {
            DIEnum enm = pRoles.Enum;
            while (enm.HasMoreElements())
            {
                IADTeamRole compareRole = (IADTeamRole) enm.NextElement();
                if (compareRole.RoleName.Equals(role.roleName) && compareRole.TeamName.Equals(role.teamName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
