/*
 * Keeps a named team with an owner, a list of TeamMember entries (each holding a user, an integer
 * privilege mask and that member's role names) and a list of role names the team defines. Every
 * member lookup goes through getMemberForUser, which matches users with BoundUser.Equals, and
 * addMember adds a user only once. A role must first be defined with addRole before
 * addRoleToMember will give it to a member, and removeRole strips it from the team and from every
 * member. The array properties and no-argument constructors let XML serialization rebuild the
 * object, and most public members lock on the instance through MethodImplOptions.Synchronized.
 */
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.xml;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.admin
{
    /** @brief
    * This class is used for persistence, so avoid changing member var/method names unless
    * you know what you're doing!
    */
    [System.Serializable]
    [System.Xml.Serialization.XmlType("Team")]
    public sealed class Team3 : IXmlSerializable
    {
        ////////////////////////////////////////////////////////////////////////////
        ///
        /// VARIABLES
        ///
        public const int PRIVILEGE_ADMIN = 1;

        private const long serialVersionUID = 1L;

        private string name;
        private BoundUser owner;
        private readonly Array members = new Array();
        /// <summary>
        /// Role names defined on the team; addRoleToMember checks this list before giving a role to
        /// a member.
        /// </summary>
        private readonly Array roles = new Array();

        ////////////////////////////////////////////////////////////////////////////
        ///
        /// CONSTRUCTORS
        ///
        public Team3(string name, BoundUser owner)
        {
            this.name = name;
            this.owner = owner;
            // A new team starts with the owner as a member holding the admin bit, so
            // isMember(owner) is true and getPrivileges(owner) returns 1.
            members.add(new Team3.TeamMember(owner, PRIVILEGE_ADMIN));
        } //Team3()

        public Team3()
        {
            // no-op -> here to support persistence
        } //Team3()

        /// <summary>
        /// Debug entry point that reads a serialized Team3 from the file path in args[0] and prints
        /// it with dump. Any failure, such as a missing argument or a file holding another type
        /// (the cast fails), is caught and printed rather than thrown.
        /// </summary>
        public static void main(string[] args)
        {
            try
            {
                Team3 team3 = (Team3) FileHelper.readObjectFromFile(args[0]);

                team3.dump();
            }
            catch (System.Exception e)
            {
                java.lang.System.@out.println(e);
            }
        } //main()

        /// <summary>
        /// Null or empty names fail with the DOM_TEAM_NAME_MUST key, and every other name must also
        /// pass FileHelper.validateFileName. Any exception from that call is rethrown wrapped in
        /// InvalidTeamNameException, so callers need to catch only that type.
        /// </summary>
        public static void validateTeamName(string name)
        {
            if (name == null || name.Length == 0)
                throw new InvalidTeamNameException("DOM_TEAM_NAME_MUST", true);

            try
            {
                FileHelper.validateFileName(name);
            }
            catch (System.Exception e)
            {
                throw new InvalidTeamNameException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        } //validateTeamName()

        public static string getInvalidTeamNameCharacters()
        {
            return "\\ / : * ? \" < > |";
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return this.name; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this.name = value; }
        }

        /// <summary>
        /// Converts between the stored BoundUser and its XML wrapper on every get or set, so a null
        /// owner, as left by the no-argument constructor, throws here.
        /// </summary>
        public BoundUserXmlWrapper Owner
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return this.owner.toXmlWrapper(); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { this.owner = value.toWrappedObject(); }
        }

        public TeamMember[] Members
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                // Fills a new array sized to the current count, so changing the returned array
                // leaves the team's list as it was; Roles does the same.
                TeamMember[] memberArray = new TeamMember[members.size()];
                members.copyTo(memberArray);
                return memberArray;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Replaces the whole list with the entries as given, with no duplicate check and
                // no owner entry added.
                this.members.clear();
                for (int i = 0; i < value.Length; i++)
                    this.members.add(value[i]);
            }
        } //Members

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Sequence getMembers()
        {
            UnaryFunction bf = new Team3.MemberToUser();
            return (Sequence) Transforming.collect(members, bf);
        } //getMembers()

        public void onXmlSerializedClassRegistration()
        {
            XmlSerialization.registerXmlSerializableClass(java.lang.Class.FromType(typeof(Team3.TeamMember)));
        }

        public string[] Roles
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                string[] roleArray = new string[roles.size()];
                roles.copyTo(roleArray);
                return roleArray;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Replaces the team's role list as given, without addRole's case-insensitive
                // duplicate check, and leaves members' own roles as they are.
                this.roles.clear();
                for (int i = 0; i < value.Length; i++)
                    this.roles.add(value[i]);
            }
        } //Roles

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Sequence getRoles()
        {
            return (Sequence) roles.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addMember(BoundUser user, int privilegeMask)
        {
            // Only users not yet present are added; for an existing member, including the owner,
            // the given mask is ignored, and setPrivileges is the way to change it.
            if (getMemberForUser(user) == null)
                members.add(new TeamMember(user, privilegeMask));
        } //addMember()

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addRoleToMember(BoundUser user, string role)
        {
            TeamMember teamMember = getMemberForUser(user);
            // Both conditions must hold: the role is already defined on the team and the member
            // does not hold it yet, so repeated calls add a role once. Otherwise the call does
            // nothing and raises no error.
            if (teamMember != null)
            if (roles.contains(role) && !teamMember.roles.contains(role))
                teamMember.roles.add(role);
        } //addRoleToMember()

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void addRole(string newRole)
        {
            bool alreadyHasRole = false;
            // Compares ignoring case and stops at the first match, so with roles ["Dev"],
            // addRole("dev") leaves the list unchanged and addRole("QA") appends.
            for (int i = 0; !alreadyHasRole && i < roles.size(); i++) {
                string role = (string) roles.at(i);
                if (role.Equals(newRole, System.StringComparison.OrdinalIgnoreCase))
                    alreadyHasRole = true;
            }

            if (!alreadyHasRole)
                roles.add(newRole);
        } //addRole()

        /// <summary>
        /// Builds a new team with the given name and the same owner, then replays roles, members,
        /// masks and per-member roles through the public add methods. The constructor already made
        /// the owner a member of the copy, so addMember skips the owner, whose mask stays
        /// PRIVILEGE_ADMIN, while the owner's roles are still copied. The lock is taken separately
        /// by each called method, not across the whole copy.
        /// </summary>
        public Team3 copy(string copyTeamName)
        {
            Team3 userTeamCopy = new Team3(copyTeamName, owner);

            // Roles are added before members so that addRoleToMember below finds each role already
            // defined on the copy.
            java.util.Enumeration rolesEnum = getRoles().elements();
            while (rolesEnum.hasMoreElements())
            {
                string role = (string) rolesEnum.nextElement();
                userTeamCopy.addRole(role);
            }

            java.util.Enumeration membersEnum = getMembers().elements();
            while (membersEnum.hasMoreElements())
            {
                BoundUser member = (BoundUser) membersEnum.nextElement();
                userTeamCopy.addMember(member, getPrivileges(member));

                // The member comes from this team's own list, so getRolesForMember gives a
                // sequence here, not null.
                java.util.Enumeration rolesForMemberEnum = getRolesForMember(member).elements();
                while (rolesForMemberEnum.hasMoreElements())
                {
                    string role = (string) rolesForMemberEnum.nextElement();
                    userTeamCopy.addRoleToMember(member, role);
                }
            }

            return userTeamCopy;
        } //copy();

        /// <summary>
        /// Teams are equal by name alone, ignoring case; owner, members and roles are not compared.
        /// </summary>
        public override bool Equals(object that)
        {
            if (!(that is Team3))
                return false;
            Team3 team = (Team3) that;
            return (name.Equals(team.name, System.StringComparison.OrdinalIgnoreCase));
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Sequence getMembersOfRole(string role)
        {
            // Keeps the members whose own role list contains the role (HasRole), then maps each
            // one to its BoundUser.
            Sequence useMembers = (Sequence) Filtering.select(members, new Team3.HasRole(role));
            return (Sequence) Transforming.collect(useMembers, new Team3.RoleMemberToUser());
        } //getMembersOfRole()

        [MethodImpl(MethodImplOptions.Synchronized)]
        public BoundUser getOwner() {return owner;}

        [MethodImpl(MethodImplOptions.Synchronized)]
        public int getPrivileges(BoundUser user)
        {
            TeamMember teamMember = getMemberForUser(user);
            // A non-member gets 0, the same value as a member with no bits set, so isMember is
            // needed to tell the two apart.
            return (teamMember == null) ? 0 : teamMember.privilegeMask;
        } //getPrivileges()

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Sequence getRolesForMember(BoundUser user)
        {
            TeamMember teamMember = getMemberForUser(user);
            // Returns null rather than a sequence for a user who is not a member, so callers must
            // check before enumerating.
            return (teamMember == null) ? null : (Sequence) teamMember.roles.MemberwiseClone();
        }

        public override int GetHashCode()
        {
            // Lower-casing before hashing keeps the hash in step with Equals: "Sales" and "SALES"
            // both hash as "sales".
            return name.ToLowerInvariant().GetHashCode();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool isMember(BoundUser user)
        {
            return (getMemberForUser(user) != null);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool isRole(string role)
        {
            // Linear scan ignoring case, the same rule addRole uses, so isRole("DEV") is true when
            // "Dev" is defined.
            for (int i = 0; i < roles.size(); i++) {
                string r = (string) roles.at(i);
                if (r.Equals(role, System.StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }

            return false;
        } //isRole()

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void removeRoleFromMember(BoundUser user, string role)
        {
            TeamMember teamMember = getMemberForUser(user);
            if (teamMember != null) {
                teamMember.roles.remove(role);
            }
        } //removeRoleFromMember()

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void removeRole(string role)
        {
            // Removes the name from the team's list, then RemoveRole removes it from each member's
            // list as well.
            roles.remove(role);
            Applying.forEach(members, new Team3.RemoveRole(role));
        } //removeRole()

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setPrivileges(BoundUser user, int privilegeMask)
        {
            TeamMember teamMember = getMemberForUser(user);
            if (teamMember != null) {
                // The owner's admin bit cannot be cleared: setPrivileges(owner, 6) stores 6 | 1 =
                // 7, and setPrivileges(owner, 0) stores 1. Calls for non-members do nothing.
                if (user.Equals(owner))
                    privilegeMask |= PRIVILEGE_ADMIN;
                teamMember.privilegeMask = privilegeMask;
            }

        } //setPrivileges()

        public override string ToString()
        {
            return name;
        }

        private void dump()
        {
            java.lang.System.@out.println("name=" + name);
            java.lang.System.@out.println("owner=" + owner);

            java.lang.System.@out.println("members:");
            for (int i = 0; i < members.size(); i++) {
                TeamMember teamMember = (TeamMember) members.at(i);
                java.lang.System.@out.println("  teamMember.user=" + teamMember.user);
                java.lang.System.@out.println("  teamMember.privilegeMask=" + teamMember.privilegeMask);

                java.lang.System.@out.println("  teamMember.roles:");
                for (int j = 0; j < teamMember.roles.size(); j++)
                    java.lang.System.@out.println("    " + teamMember.roles.at(j));
            }

            java.lang.System.@out.println("roles:");
            for (int i = 0; i < roles.size(); i++)
                java.lang.System.@out.println("  " + roles.at(i));
        } //dump();

        private TeamMember getMemberForUser(BoundUser user)
        {
            // Finding.detect with DetectUser picks a member whose user Equals the given one; every
            // caller treats a null result as not a member.
            return (TeamMember) Finding.detect(members, new Team3.DetectUser(user));
        } //getMemberForUser()

        [System.Serializable]
        public class TeamMember : IXmlSerializable
        {
            private const long serialVersionUID = 4134860433026950393L;

            /// <summary>
            /// The raw fields are XmlIgnore; the User, PrivilegeMask and Roles properties below
            /// carry the data instead, with User going through BoundUserXmlWrapper.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public BoundUser user;
            [System.Xml.Serialization.XmlIgnore]
            public int privilegeMask;
            [System.Xml.Serialization.XmlIgnore]
            public Array roles = new Array();

            public TeamMember(BoundUser user, int privilegeMask)
            {
                this.user = user;
                this.privilegeMask = privilegeMask;
            } //TeamMember()

            public TeamMember()
            {
                // no-op -> here to support persistence
            } //TeamMember()

            public virtual BoundUserXmlWrapper User
            {
                get { return user.toXmlWrapper(); }
                set { user = value.toWrappedObject(); }
            }

            public virtual int PrivilegeMask
            {
                get { return privilegeMask; }
                set { privilegeMask = value; }
            }

            public virtual string[] Roles
            {
                get
                {
                    string[] roleArray = new string[roles.size()];
                    roles.copyTo(roleArray);
                    return roleArray;
                }
                set
                {
                    roles.clear();
                    for (int i = 0; i < value.Length; i++)
                        roles.add(value[i]);
                }
            } //Roles

            public virtual void onXmlSerializedClassRegistration()
            {
            }

            /// <summary>
            /// Entries are equal by user only, ignoring mask and roles, in line with GetHashCode
            /// below.
            /// </summary>
            public override bool Equals(object that)
            {
                if (!(that is TeamMember))
                    return false;
                TeamMember member = (TeamMember) that;
                return member.user.Equals(user);
            }

            public override int GetHashCode()
            {
                return user.GetHashCode();
            }
        } //TeamMember

        /// <summary>
        /// Maps a TeamMember to its BoundUser for Transforming.collect in getMembers;
        /// RoleMemberToUser does the same for getMembersOfRole.
        /// </summary>
        public class MemberToUser : UnaryFunction
        {
            public virtual object execute(object @object)
            {
                TeamMember teamMember = (TeamMember) @object;
                return teamMember.user;
            } //execute()
        }

        public class HasRole : UnaryPredicate
        {
            public readonly string role;

            public HasRole(string role)
            {
                this.role = role;
            }

            public virtual bool execute(object @object)
            {
                TeamMember teamMember = (TeamMember) @object;
                return teamMember.roles.contains(role);
            } //execute()
        }

        public class RoleMemberToUser : UnaryFunction
        {
            public virtual object execute(object @object)
            {
                TeamMember teamMember = (TeamMember) @object;
                return teamMember.user;
            } //execute()
        }

        /// <summary>
        /// Applied to each member by Applying.forEach in removeRole; it changes the member in
        /// place, and its null return value is not used.
        /// </summary>
        public class RemoveRole : UnaryFunction
        {
            public readonly string role;

            public RemoveRole(string role)
            {
                this.role = role;
            }

            public virtual object execute(object @object)
            {
                TeamMember teamMember = (TeamMember) @object;
                teamMember.roles.remove(role);
                return null;
            } //execute()
        }

        /// <summary>
        /// Predicate behind getMemberForUser: it matches a member whose stored user Equals the
        /// searched user, so every lookup rests on BoundUser.Equals.
        /// </summary>
        public class DetectUser : UnaryPredicate
        {
            public readonly BoundUser user;

            public DetectUser(BoundUser user)
            {
                this.user = user;
            }

            public virtual bool execute(object @object)
            {
                TeamMember teamMember = (TeamMember) @object;
                return teamMember.user.Equals(user);
            } //execute()
        }
    } //Team3
}
