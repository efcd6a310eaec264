/*
 * Stores the access and notification settings of one secure object: per-team, per-role and
 * per-user entries, each an immutable pair of bit masks, plus sets of principals marked as
 * explicitly removed and a default user access mask. Before storing an access mask, the setters
 * widen it with the implied-rights rule that SecureObjectTypes.getRightsForType finds for this
 * policy's type. A nonzero setting also clears the principal's removal mark. When the type lists
 * child types, the constructor builds one default child policy per child type with the same owner.
 * The getters return 0 for principals that have no entry.
 */
using ErrorHandling = com.renvonix.utils.ErrorHandling;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
using HashMap = com.fenvovio.jgl.HashMap;
using HashSet = com.fenvovio.jgl.HashSet;
using SList = com.fenvovio.jgl.SList;
using Sequence = com.fenvovio.jgl.Sequence;
using Array = com.fenvovio.jgl.Array;
using Enumeration = java.util.Enumeration;
using com.renvonix.admin.secureObjects;

namespace com.renvonix.admin
{
    [System.Serializable]
    public sealed class SecureObjectPolicy
    {
        public readonly BoundUser owner;
        public readonly int secureObjectType;
        /// <summary>
        /// True for policies made through the private constructor as default child policies,
        /// including the ones getDefaultChildPolicy creates on a miss.
        /// </summary>
        public readonly bool isChild;
        /// <summary>
        /// The three maps are keyed by team name string, Role and BoundUser, and map to Policy
        /// pairs; the setters delete an entry when both masks are 0, so a present key has at least
        /// one nonzero mask.
        /// </summary>
        private readonly HashMap teamPolicies;
        private readonly HashMap rolePolicies;
        private readonly HashMap userPolicies;
        /// <summary>
        /// These marks are independent of the maps: a zero setting leaves a mark as it is, and a
        /// nonzero setting for the same principal removes it.
        /// </summary>
        private readonly HashSet explicitlyRemovedTeams;
        private readonly HashSet explicitlyRemovedRoles;
        private readonly HashSet explicitlyRemovedUsers;
        /// <summary>
        /// Null unless the type's rights name child types; otherwise it holds one entry per child
        /// type, in the order getChildTypes returns them.
        /// </summary>
        private SList defaultChildPolicies;
        private long defaultUserAccessMask;

        public SecureObjectPolicy(BoundUser owner, int secureObjectType, long defaultUserAccessMask)
            : this(owner, secureObjectType, false, defaultUserAccessMask)
        {
        }

        private SecureObjectPolicy(BoundUser owner, int secureObjectType, bool isChild, long defaultUserAccessMask)
        {
            this.teamPolicies = new HashMap();
            this.rolePolicies = new HashMap();
            this.userPolicies = new HashMap();
            this.explicitlyRemovedTeams = new HashSet();
            this.explicitlyRemovedRoles = new HashSet();
            this.explicitlyRemovedUsers = new HashSet();
            this.defaultChildPolicies = null;
            // Checks with ErrorHandling.assert that the type code is not 0; 0 also matches no
            // entry in SecureObjectTypes.
            ErrorHandling.assert(secureObjectType != 0);
            this.owner = owner;
            this.secureObjectType = secureObjectType;
            this.isChild = isChild;
            this.defaultUserAccessMask = defaultUserAccessMask;
            // The owner gets access mask -1, which in two's complement has all 64 bits set, so
            // every right bit tests as held; it is stored as given, without implied-rights
            // expansion.
            if (owner != null)
                this.userPolicies.put(owner, new Policy(-1, 0L));
            // A type code with no rights entry gives null here and leaves defaultChildPolicies
            // null.
            SecureObjectRights type = SecureObjectTypes.getRightsForType(secureObjectType);
            if (type != null)
            {
                int[] childTypes = type.getChildTypes();
                if (childTypes != null)
                {
                    this.defaultChildPolicies = new SList();
                    // Each child has the same owner, and so its own owner entry, with isChild true
                    // and default mask 0; a folder gets six children, and their types list no
                    // child types, so construction stops one level down.
                    for (int i = 0; i < childTypes.Length; i++)
                        this.defaultChildPolicies.add(new SecureObjectPolicy(owner, childTypes[i], true, 0));
                }
            }
        }

        /// <summary>
        /// Marking a role has no effect on its stored entry or on what getRoleAccess returns.
        /// </summary>
        public void addExplicitlyRemovedRole(Role role)
        {
            this.explicitlyRemovedRoles.put(role);
        }

        public void addExplicitlyRemovedTeam(string teamName)
        {
            this.explicitlyRemovedTeams.put(teamName);
        }

        public void addExplicitlyRemovedUser(BoundUser user)
        {
            this.explicitlyRemovedUsers.put(user);
        }

        /// <summary>
        /// Drops every mark but leaves all team, role and user entries in place.
        /// </summary>
        public void clearExplictlyRemovedPrincipals()
        {
            this.explicitlyRemovedRoles.clear();
            this.explicitlyRemovedTeams.clear();
            this.explicitlyRemovedUsers.clear();
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through it change this policy; null when
        /// the type has no child types.
        /// </summary>
        public Sequence getDefaultChildPolicies()
        {
            return this.defaultChildPolicies;
        }

        /// <summary>
        /// Scans for a child of the given type; on a miss it returns a new child policy with the
        /// same owner and mask 0 that is not added to the list, so edits to it persist only if it
        /// is passed to setDefaultChildPolicy.
        /// </summary>
        public SecureObjectPolicy getDefaultChildPolicy(int secureObjectType)
        {
            for (ForwardIterator i = this.defaultChildPolicies.begin(); !i.atEnd();)
            {
                SecureObjectPolicy policy = (SecureObjectPolicy)i.get();
                if (policy.secureObjectType == secureObjectType)
                    return policy;
                i.advance();
            }
            return new SecureObjectPolicy(owner, secureObjectType, true, 0);
        }

        public long getDefaultUserAccessMask()
        {
            return this.defaultUserAccessMask;
        }

        /// <summary>
        /// Copies the set into a new Array, so the caller can change the result without touching
        /// the marks.
        /// </summary>
        public Sequence getExplicitlyRemovedRoles()
        {
            Array seq = new Array();
            Enumeration @enum = this.explicitlyRemovedRoles.elements();
            while (@enum.hasMoreElements())
                seq.add(@enum.nextElement());
            return seq;
        }

        /// <summary>
        /// Copies the same way as getExplicitlyRemovedRoles, for team name strings.
        /// </summary>
        public Sequence getExplicitlyRemovedTeams()
        {
            Array seq = new Array();
            Enumeration @enum = this.explicitlyRemovedTeams.elements();
            while (@enum.hasMoreElements())
                seq.add(@enum.nextElement());
            return seq;
        }

        public Sequence getExplicitlyRemovedUsers()
        {
            Array seq = new Array();
            Enumeration @enum = this.explicitlyRemovedUsers.elements();
            while (@enum.hasMoreElements())
                seq.add(@enum.nextElement());
            return seq;
        }

        /// <summary>
        /// Computes the widened mask without storing it; for a type code with no rights entry the
        /// mask is returned unchanged. For a folder, 4 becomes 7.
        /// </summary>
        public long getImpliedAccessRights(long accessMask)
        {
            SecureObjectRights rights = SecureObjectTypes.getRightsForType(this.secureObjectType);
            if (rights != null)
                accessMask = rights.getImpliedAccessRights(accessMask);
            return accessMask;
        }

        /// <summary>
        /// A stored mask already includes its implied rights, because the setters widen it before
        /// storing.
        /// </summary>
        public long getRoleAccess(Role role)
        {
            Policy policy = (Policy)this.rolePolicies.get(role);
            return policy != null ? policy.accessMask : 0;
        }

        /// <summary>
        /// Lists only roles that have an entry; explicitly removed roles are kept in a separate
        /// set.
        /// </summary>
        public Enumeration getRoles()
        {
            return this.rolePolicies.keys();
        }

        public long getRoleNotification(Role role)
        {
            Policy policy = (Policy)this.rolePolicies.get(role);
            return policy != null ? policy.notificationMask : 0;
        }

        public long getTeamAccess(string teamName)
        {
            Policy policy = (Policy)this.teamPolicies.get(teamName);
            return policy != null ? policy.accessMask : 0;
        }

        public Enumeration getTeamNames()
        {
            return this.teamPolicies.keys();
        }

        public long getTeamNotification(string teamName)
        {
            Policy policy = (Policy)this.teamPolicies.get(teamName);
            return policy != null ? policy.notificationMask : 0;
        }

        public long getUserAccess(BoundUser user)
        {
            Policy policy = (Policy)this.userPolicies.get(user);
            return policy != null ? policy.accessMask : 0;
        }

        public long getUserNotification(BoundUser user)
        {
            Policy policy = (Policy)this.userPolicies.get(user);
            return policy != null ? policy.notificationMask : 0;
        }

        public Enumeration getUsers()
        {
            return this.userPolicies.keys();
        }

        /// <summary>
        /// Removes the first child of the same type and appends the new one, so the replacement
        /// moves to the end of the list; the loop breaks right after the removal, so the iterator
        /// is not used once the list has changed.
        /// </summary>
        public void setDefaultChildPolicy(SecureObjectPolicy newDefaultChildPolicy)
        {
            for (ForwardIterator i = this.defaultChildPolicies.begin(); !i.atEnd();)
            {
                SecureObjectPolicy policy = (SecureObjectPolicy)i.get();
                if (policy.secureObjectType == newDefaultChildPolicy.secureObjectType)
                {
                    this.defaultChildPolicies.remove(policy);
                    break;
                }
                i.advance();
            }
            this.defaultChildPolicies.add(newDefaultChildPolicy);
        }

        /// <summary>
        /// Unlike the constructor, which stores its mask as given, this widens the mask first, so 2
        /// is stored as 3.
        /// </summary>
        public void setDefaultUserAccessMask(long accessMask)
        {
            SecureObjectRights rights = SecureObjectTypes.getRightsForType(this.secureObjectType);
            if (rights != null)
                accessMask = rights.getImpliedAccessRights(accessMask);
            this.defaultUserAccessMask = accessMask;
        }

        /// <summary>
        /// Access and notification both 0 deletes the entry, so both getters go back to 0, and any
        /// removal mark stays. Otherwise the access mask is widened (8 is stored as 15), the
        /// notification mask is kept as given, the entry is replaced and the mark is cleared;
        /// access 0 with a nonzero notification still stores an entry.
        /// </summary>
        public void setRolePolicy(Role role, long accessMask, long notificationMask)
        {
            if (accessMask == 0 && notificationMask == 0)
                this.rolePolicies.remove(role);
            else
            {
                SecureObjectRights rights = SecureObjectTypes.getRightsForType(this.secureObjectType);
                if (rights != null)
                    accessMask = rights.getImpliedAccessRights(accessMask);
                this.rolePolicies.put(role, new Policy(accessMask, notificationMask));
                this.explicitlyRemovedRoles.remove(role);
            }
        }

        /// <summary>
        /// Follows the same rules as setRolePolicy, keyed by team name.
        /// </summary>
        public void setTeamPolicy(string teamName, long accessMask, long notificationMask)
        {
            if (accessMask == 0 && notificationMask == 0)
                this.teamPolicies.remove(teamName);
            else
            {
                SecureObjectRights rights = SecureObjectTypes.getRightsForType(this.secureObjectType);
                if (rights != null)
                    accessMask = rights.getImpliedAccessRights(accessMask);
                this.teamPolicies.put(teamName, new Policy(accessMask, notificationMask));
                this.explicitlyRemovedTeams.remove(teamName);
            }
        }

        /// <summary>
        /// Follows the same rules as setRolePolicy; setting the owner to 0 and 0 deletes the
        /// owner's all-bits entry like any other user's.
        /// </summary>
        public void setUserPolicy(BoundUser user, long accessMask, long notificationMask)
        {
            if (accessMask == 0 && notificationMask == 0)
                this.userPolicies.remove(user);
            else
            {
                SecureObjectRights rights = SecureObjectTypes.getRightsForType(this.secureObjectType);
                if (rights != null)
                    accessMask = rights.getImpliedAccessRights(accessMask);
                this.userPolicies.put(user, new Policy(accessMask, notificationMask));
                this.explicitlyRemovedUsers.remove(user);
            }
        }

        /// <summary>
        /// The two masks are readonly, so a change replaces the whole Policy in its map.
        /// </summary>
        [System.Serializable]
        private class Policy
        {
            public readonly long accessMask;
            public readonly long notificationMask;

            public Policy(long accessMask, long notificationMask)
            {
                this.accessMask = accessMask;
                this.notificationMask = notificationMask;
            }
        }
    }
}
