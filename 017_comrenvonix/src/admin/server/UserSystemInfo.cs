/*
 * Holds a user's server-side profile: type, GUID, privileges, owned team and repository names,
 * owned repository identifiers, contacts, blocked users, added-to-contacts users, properties and
 * calendar. The Java-style get and set methods are synchronized on the instance. For the three
 * user sets and the properties getter, they hand out or store a MemberwiseClone rather than the
 * field itself. The PascalCase properties form the XML serialization view; they are not
 * synchronized and convert IDs, repository identifiers and contacts to and from their XmlWrapper
 * types. readObject replaces null collections after Java deserialization, and main prints an
 * instance read from a file.
 */
using System.Runtime.CompilerServices;
using com.renvonix.repository;
using com.renvonix.utils;
using com.renvonix.os;
using com.renvonix.xml;
using com.fenvovio.jgl;

namespace com.renvonix.admin.server
{
    [System.Serializable]
    public class UserSystemInfo : IXmlSerializable
    {
        public const int TYPE_NORMAL = 0x0;
        public const int TYPE_PROMISCUOUS = 0x1;

        public const long serialVersionUID = -8034543962187226963L;

        /// <summary>
        /// Starts as 0, which equals TYPE_NORMAL, unless the int constructor or a setter supplies
        /// another value.
        /// </summary>
        private int userType = 0;
        /// <summary>
        /// Each constructor assigns a fresh GUID from OSAdapter; setUserID and the UserID property
        /// can replace it.
        /// </summary>
        private Guid userID;
        private readonly Deque ownedTeamNames = new Deque();
        /// <summary>
        /// ownedRepositoryNames has no XML property, so only the Java serialization path and the
        /// live deque returned by getOwnedRepositoryNames reach it.
        /// </summary>
        private readonly Deque ownedRepositoryNames = new Deque();
        private HashSet ownedRepositoryIdentifierSet = new HashSet();
        private HashSet contactSet = new HashSet();
        private UserProperties userProperties = new UserProperties();
        private SystemUserCalendar calendar = new SystemUserCalendar();
        private long userPrivileges = 0x0;
        private HashSet blockedUserSet = new HashSet();
        private HashSet addedToContactsSet = new HashSet();

        public UserSystemInfo(int userType)
        {
            userID = OSAdapter.getSingleton().createNewGuid();
            this.userType = userType;
        }

        public UserSystemInfo()
        {
            userID = OSAdapter.getSingleton().createNewGuid();
        }

        public virtual void onXmlSerializedClassRegistration()
        {
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void addOwnedTeamName(string teamName)
        {
            // Keeps team names unique: adding "Design" twice leaves one entry. The OwnedTeams
            // setter does not apply this check.
            if (ownedTeamNames.contains(teamName) == false)
            {
                ownedTeamNames.add(teamName);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void clearOwnedRepositoryNames()
        {
            ownedRepositoryNames.clear();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual HashSet getAddedToContactSet()
        {
            // The caller gets a MemberwiseClone of the set rather than the field reference, unlike
            // the calendar and the two name deques, which are returned as they are.
            return (HashSet)addedToContactsSet.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual HashSet getBlockedUserSet()
        {
            return (HashSet)blockedUserSet.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual SystemUserCalendar getCalendar()
        {
            return calendar;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual HashSet getContactSet()
        {
            return (HashSet)contactSet.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Sequence getOwnedRepositoryIdentifiers()
        {
            // Builds a new Array from the set's enumeration, so its order is whatever order the
            // set enumerates in.
            com.fenvovio.jgl.Array s = new com.fenvovio.jgl.Array();
            java.util.Enumeration e = ownedRepositoryIdentifierSet.elements();
            while (e.hasMoreElements())
            {
                s.add(e.nextElement());
            }
            return s;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Sequence getOwnedRepositoryNames()
        {
            // Returns the live deque, so a caller's later changes to it bypass this instance's
            // lock.
            return ownedRepositoryNames;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Sequence getOwnedTeamNames()
        {
            return ownedTeamNames;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual UserProperties getProperties()
        {
            // setProperties ignores null, whereas the UserProperties property setter stores null
            // as given.
            return (UserProperties)userProperties.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Guid getUserID()
        {
            return userID;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual long getUserPrivileges()
        {
            return userPrivileges;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual long getUserType()
        {
            // The int field is widened to long here, while the UserType property exposes it as
            // int.
            return userType;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void removeOwnedRepositoryIdentifier(RepositoryIdentifier identifier)
        {
            ownedRepositoryIdentifierSet.remove(identifier);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void removeOwnedTeamName(string teamName)
        {
            ownedTeamNames.remove(teamName);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void setAddedToContactSet(HashSet addedToContactSet)
        {
            // Calling MemberwiseClone on a null argument throws a NullReferenceException before
            // the field changes.
            this.addedToContactsSet = (HashSet)addedToContactSet.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void setBlockedUserSet(HashSet blockedUserSet)
        {
            this.blockedUserSet = (HashSet)blockedUserSet.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void setCalendar(SystemUserCalendar calendar)
        {
            this.calendar = calendar;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void setContactSet(HashSet contactSet)
        {
            this.contactSet = (HashSet)contactSet.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void setOwnedRepositoryIdentifier(RepositoryIdentifier identifier)
        {
            ownedRepositoryIdentifierSet.put(identifier);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void setProperties(UserProperties userProperties)
        {
            if (userProperties != null)
            {
                this.userProperties = userProperties;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void setUserID(Guid userID)
        {
            this.userID = userID;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void setUserPrivileges(long userPrivileges)
        {
            this.userPrivileges = userPrivileges;
        }

        /// <summary>
        /// These PascalCase properties are the XML-serialized members. They read and write the
        /// fields without the instance lock that the methods above take.
        /// </summary>
        public virtual int UserType
        {
            get
            {
                return userType;
            }
            set
            {
                this.userType = value;
            }
        }

        public virtual GuidXmlWrapper UserID
        {
            get
            {
                return userID.toXmlWrapper();
            }
            set
            {
                this.userID = value.toWrappedObject();
            }
        }

        public virtual long UserPrivileges
        {
            get
            {
                return userPrivileges;
            }
            set
            {
                this.userPrivileges = value;
            }
        }

        public virtual RepositoryIdentifierXmlWrapper[] OwnedRepositories
        {
            get
            {
                java.util.Enumeration repos;
                // The array is sized from the set's count and then filled in enumeration order; an
                // empty set yields an empty array.
                int count = ownedRepositoryIdentifierSet.size();
                RepositoryIdentifierXmlWrapper[] ownedRepositories = new RepositoryIdentifierXmlWrapper[count];
                repos = ownedRepositoryIdentifierSet.elements();
                for (int j = 0; j < ownedRepositories.Length; ++j)
                {
                    ownedRepositories[j] = ((RepositoryIdentifier)repos.nextElement()).toXmlWrapper();
                }

                return ownedRepositories;
            }
            set
            {
                // Clears the current identifiers before unwrapping each element of value into the
                // set.
                ownedRepositoryIdentifierSet.clear();
                for (int i = 0; i < value.Length; ++i)
                {
                    ownedRepositoryIdentifierSet.put(value[i].toWrappedObject());
                }
            }
        }

        public virtual string[] OwnedTeams
        {
            get
            {
                java.util.Enumeration teamEnum;
                int count = ownedTeamNames.size();
                string[] ownedTeams = new string[count];
                teamEnum = ownedTeamNames.elements();
                for (int j = 0; teamEnum.hasMoreElements(); ++j)
                {
                    ownedTeams[j] = (string)teamEnum.nextElement();
                }

                return ownedTeams;
            }
            set
            {
                // Adds values in array order with no uniqueness check, so a duplicate name in
                // value is kept twice.
                ownedTeamNames.clear();
                for (int i = 0; i < value.Length; ++i)
                {
                    ownedTeamNames.add(value[i]);
                }
            }
        }

        public virtual BoundUserXmlWrapper[] Contacts
        {
            get
            {
                java.util.Enumeration contactEnum;
                int count = contactSet.size();
                BoundUserXmlWrapper[] contacts = new BoundUserXmlWrapper[count];
                contactEnum = contactSet.elements();
                for (int j = 0; contactEnum.hasMoreElements(); ++j)
                {
                    contacts[j] = ((BoundUser)contactEnum.nextElement()).toXmlWrapper();
                }

                return contacts;
            }
            set
            {
                contactSet.clear();
                for (int i = 0; i < value.Length; ++i)
                {
                    contactSet.put(value[i].toWrappedObject());
                }
            }
        }

        public virtual UserProperties UserProperties
        {
            get
            {
                // Returns the live object, unlike getProperties, which returns a MemberwiseClone.
                return this.userProperties;
            }
            set
            {
                this.userProperties = value;
            }
        }

        public virtual SystemUserCalendar Calendar
        {
            get
            {
                return this.calendar;
            }
            set
            {
                this.calendar = value;
            }
        }

        /// <summary>
        /// Prints every field to standard output, including ownedRepositoryNames, which the XML
        /// view leaves out.
        /// </summary>
        private void dump()
        {
            int i;
            java.lang.System.@out.println("userType = " + userType);
            java.lang.System.@out.println("userID = " + userID);
            java.lang.System.@out.println("userPrivileges = " + userPrivileges);

            java.lang.System.@out.println("ownedTeamNames:");
            for (i = 0; i < ownedTeamNames.size(); ++i)
            {
                java.lang.System.@out.println("    " + ownedTeamNames.at(i));
            }

            java.lang.System.@out.println("ownedRepositoryNames:");
            for (i = 0; i < ownedRepositoryNames.size(); ++i)
            {
                java.lang.System.@out.println("    " + ownedRepositoryNames.at(i));
            }

            java.lang.System.@out.println("ownedRepositoryIdentifierSet:");
            java.util.Enumeration repIds = ownedRepositoryIdentifierSet.elements();
            while (repIds.hasMoreElements())
            {
                java.lang.System.@out.println("    " + repIds.nextElement());
            }

            java.lang.System.@out.println("contacts:");
            java.util.Enumeration boundUsers = contactSet.elements();
            while (boundUsers.hasMoreElements())
            {
                java.lang.System.@out.println("    " + boundUsers.nextElement());
            }

            java.lang.System.@out.println("properties:");
            java.util.Enumeration properties = userProperties.getProperties().elements();
            while (properties.hasMoreElements())
            {
                java.lang.System.@out.println("    " + properties.nextElement());
            }

            java.lang.System.@out.println("calendar:");
            SystemCalendarEvent2[] events = calendar.CalendarEvents;
            for (i = 0; i < events.Length; ++i)
            {
                java.lang.System.@out.println("    " + events[i]);
            }

            java.lang.System.@out.println("userPrivileges:" + userPrivileges);
            java.lang.System.@out.println("blockedUsers:");
            java.util.Enumeration userElements = blockedUserSet.elements();
            while (userElements.hasMoreElements())
            {
                java.lang.System.@out.println("    " + userElements.nextElement());
            }

            java.lang.System.@out.println("addedToContactUsers:");
            userElements = addedToContactsSet.elements();
            while (userElements.hasMoreElements())
            {
                java.lang.System.@out.println("    " + userElements.nextElement());
            }
        }

        /// <summary>
        /// This is the Java deserialization hook. After the default field read, any collection,
        /// properties or calendar field that came back null is replaced with an empty instance. The
        /// two readonly name deques are not checked.
        /// </summary>
        private void readObject(java.io.ObjectInputStream stream)
        {
            stream.defaultReadObject();

            if (contactSet == null)
            {
                this.contactSet = new HashSet();
            }

            if (userProperties == null)
            {
                this.userProperties = new UserProperties();
            }

            if (calendar == null)
            {
                this.calendar = new SystemUserCalendar();
            }

            if (ownedRepositoryIdentifierSet == null)
            {
                this.ownedRepositoryIdentifierSet = new HashSet();
            }

            if (blockedUserSet == null)
            {
                this.blockedUserSet = new HashSet();
            }

            if (addedToContactsSet == null)
            {
                this.addedToContactsSet = new HashSet();
            }
        }

        /// <summary>
        /// Reads a serialized UserSystemInfo from the file path in args[0] and dumps it. Any
        /// exception, including one from a missing argument, is caught and printed rather than
        /// rethrown.
        /// </summary>
        public static void main(string[] args)
        {
            try
            {
                UserSystemInfo info = (UserSystemInfo)FileHelper.readObjectFromFile(args[0]);
                info.dump();
            }
            catch (System.Exception e)
            {
                java.lang.System.@out.println(e);
            }
        }
    }
}
