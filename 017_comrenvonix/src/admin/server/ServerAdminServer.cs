using System;
using com.renvonix.executive.locale;
using com.renvonix.messaging;
using com.renvonix.repository;

namespace com.renvonix.admin.server
{
    using com.fenvovio.jgl;

    /**
    * A spider to find the owner of an object and the users, teams and roles it is published to.
    */
    public sealed class GetPublishingSpider : com.renvonix.objectWeb.WebSpider
    {
        private readonly int objectClassID;
        private readonly int permiscuousObjectClassID;
        private readonly bool wantPolicy;
        private readonly bool wantPublishing;
        private readonly bool canPublishToAll;
        /// <summary>
        /// This holds the union of the IDs of users, teams and roles that the item is published to.
        /// It is filled only when wantPublishing is set.
        /// </summary>
        private readonly HashSet principalIDSet = new HashSet();
        private readonly HashSet userSet = new HashSet();
        private readonly HashSet teamNameSet = new HashSet();
        private readonly HashSet roleSet = new HashSet();
        /// <summary>
        /// The owner and ownerPrincipalID are filled separately, one under wantPolicy and one under
        /// wantPublishing, so either may be null while the other is set.
        /// </summary>
        private BoundUser ownerUser = null;
        private com.renvonix.utils.Guid ownerPrincipalID = null;
        private bool isPublishedToAll = false;

        /**
        * Creates a new <code>GetPublishingSpider</code> instance.
        *
        * @param objectClassID an <code>int</code> value
        * @param permiscuousObjectClassID an <code>int</code> value
        * @param wantPolicy a <code>boolean</code> value
        * @param wantPublishing a <code>boolean</code> value
        * @param canPublishToAll a <code>boolean</code> value
        */
        public GetPublishingSpider(int objectClassID,
                                   int permiscuousObjectClassID,
                                   bool wantPolicy,
                                   bool wantPublishing,
                                   bool canPublishToAll)
        {
            // The spider keeps no state between walks. A new instance is needed for each object
            // queried, because the sets only ever grow.
            this.objectClassID = objectClassID;
            this.permiscuousObjectClassID = permiscuousObjectClassID;
            this.wantPolicy = wantPolicy;
            this.wantPublishing = wantPublishing;
            this.canPublishToAll = canPublishToAll;
        }

        /**
        * Method onPeer
        *
        * @param currentObjectClassID an <code>int</code> value
        * @param currentObjectQualifier an <code>int</code> value
        * @param peerObjectClassID an <code>int</code> value
        * @param peerObjectQualifier an <code>int</code> value
        * @param linkClassID an <code>int</code> value
        * @param linkDirection an <code>int</code> value
        * @param linkQualifier an <code>int</code> value
        * @return an <code>int</code> value
        * @exception com.renvonix.objectWeb.ObjectWebException if an error occurs
        */
        public override int onPeer(int currentObjectClassID, int currentObjectQualifier,
                                   int peerObjectClassID, int peerObjectQualifier,
                                   int linkClassID, int linkDirection, int linkQualifier)
        {
            // Only links that leave the object this spider was built for are considered. Links met
            // while on any other object are ignored.
            if (currentObjectClassID == objectClassID)
            {
                switch (peerObjectClassID)
                {
                    case 0:
                        switch (linkClassID)
                        {
                            case 1:
                                // Only direction 0 counts. The same link class seen in the other
                                // direction is skipped.
                                if (linkDirection == 0)
                                {
                                    // wantPolicy and wantPublishing are independent choices.
                                    // Component 0 feeds the policy view and component 1 the
                                    // principal-ID view, so if both flags are false nothing is
                                    // collected for this peer.
                                    if (wantPolicy)
                                    {
                                        // As with the other owners, a later owner link overwrites
                                        // an earlier one. Without wantPolicy this stays null.
                                        this.ownerUser = (BoundUser)getPeerComponent(0);
                                    }
                                    if (wantPublishing)
                                    {
                                        // Without wantPublishing this stays null, and
                                        // getPublishing then builds with a null owner ID.
                                        this.ownerPrincipalID = (com.renvonix.utils.Guid)getPeerComponent(1);
                                    }
                                }
                                break;

                            case 4:
                                if (linkDirection == 0)
                                {
                                    if (wantPolicy)
                                    {
                                        BoundUser user = (BoundUser)getPeerComponent(0);
                                        // These are sets, so a user reached by more than one link
                                        // is kept only once.
                                        this.userSet.put(user);
                                    }
                                    if (wantPublishing)
                                    {
                                        com.renvonix.utils.Guid id = (com.renvonix.utils.Guid)getPeerComponent(1);
                                        // One ID set gathers the IDs of users, teams and roles
                                        // together. They are not kept apart by kind.
                                        this.principalIDSet.put(id);
                                    }
                                }
                                break;
                        }
                        break;

                    case 1:
                        if (linkClassID == 4)
                        {
                            if (linkDirection == 0)
                            {
                                if (wantPolicy)
                                {
                                    TeamThumbnail teamThumbnail = (TeamThumbnail)getPeerComponent(0);
                                    // Only the team's name is kept here, not the thumbnail, so two
                                    // thumbnails with the same name become one entry.
                                    this.teamNameSet.put(teamThumbnail.getTeamName());
                                }
                                if (wantPublishing)
                                {
                                    com.renvonix.utils.Guid id = (com.renvonix.utils.Guid)getPeerComponent(1);
                                    this.principalIDSet.put(id);
                                }
                            }
                        }
                        break;

                    case 2:
                        if (linkClassID == 4)
                        {
                            if (linkDirection == 0)
                            {
                                if (wantPolicy)
                                {
                                    Role role = (Role)getPeerComponent(0);
                                    this.roleSet.put(role);
                                }
                                if (wantPublishing)
                                {
                                    com.renvonix.utils.Guid id = (com.renvonix.utils.Guid)getPeerComponent(1);
                                    this.principalIDSet.put(id);
                                }
                            }
                        }
                        break;

                    // This case reads no component and ignores both flags. Unlike the other cases
                    // it needs direction 1 and link class 0.
                    default:
                        if (peerObjectClassID == permiscuousObjectClassID && linkClassID == 0)
                        {
                            if (linkDirection == 1)
                            {
                                // The flag only ever goes from false to true, never back, so a
                                // single matching link is enough.
                                this.isPublishedToAll = true;
                            }
                        }
                        break;
                }
            }
            // Returning 0 for every link means this spider never asks the walker to go into a
            // peer. Only direct links of the object are seen.
            return 0;
        }

        /**
        * Method getIsPublishedToAll
        *
        * @return an <code>boolean</code>
        */
        public bool getIsPublishedToAll()
        {
            return this.isPublishedToAll;   
        }

        /**
        * Method getOwner
        *
        * @return a <code>BoundUser</code>
        */
        public BoundUser getOwner()
        {
            return this.ownerUser;
        }

        /**
        * Method getOwnerPrincipalID
        *
        * @return a <code>com.renvonix.utils.Guid</code>
        */
        public com.renvonix.utils.Guid getOwnerPrincipalID()
        {
            return this.ownerPrincipalID;
        }

        /**
        * Method getPolicy
        *
        * @return a <code>PublishingPolicy</code>
        */
        public PublishingPolicy getPolicy()
        {
            // canPublishToAll comes from the constructor, while isPublishedToAll comes from the
            // walk. If wantPolicy was false the sets are empty, and the policy holds only the
            // owner and these flags.
            PublishingPolicy policy =
                new PublishingPolicy(this.ownerUser,
                                     this.canPublishToAll,
                                     this.isPublishedToAll);
            java.util.Enumeration teamNameEnum = this.teamNameSet.elements();
            while (teamNameEnum.hasMoreElements())
            {
                String teamName = (String)teamNameEnum.nextElement();
                policy.addTeamName(teamName);
            }
            java.util.Enumeration roleEnum = this.roleSet.elements();
            while (roleEnum.hasMoreElements())
            {
                Role role = (Role)roleEnum.nextElement();
                policy.addRole(role);
            }
            java.util.Enumeration userEnum = this.userSet.elements();
            while (userEnum.hasMoreElements())
            {
                BoundUser user = (BoundUser)userEnum.nextElement();
                policy.addUser(user);
            }

            return policy;
        }

        /**
        * Method getPublishing
        *
        * @return a <code>Publishing3</code>
        */
        public Publishing3 getPublishing()
        {
            // This should be called after the walk. The owner ID is null unless wantPublishing was
            // set and an owner link was found.
            Publishing3 publishing = new Publishing3(this.ownerPrincipalID,
                                                     this.isPublishedToAll);
            java.util.Enumeration enumeration = this.principalIDSet.elements();
            while (enumeration.hasMoreElements())
            {
                com.renvonix.utils.Guid principalID = (com.renvonix.utils.Guid)enumeration.nextElement();
                publishing.addPrincipalID(principalID);
            }
            return publishing;
        }

        /**
        * Method getPrincipalIDSet
        *
        * @return a <code>HashSet</code>
        */
        public HashSet getPrincipalIDSet()
        {
            // MemberwiseClone is used so that the caller gets a different HashSet object from this
            // field.
            return (HashSet)this.principalIDSet.MemberwiseClone();
        }

        /**
        * Method getRoleSet
        *
        * @return a <code>HashSet</code>
        */
        public HashSet getRoleSet()
        {
            return (HashSet)this.roleSet.MemberwiseClone();
        }

        /**
        * Method getTeamSet
        *
        * @return a <code>HashSet</code>
        */
        public HashSet getTeamSet()
        {
            return (HashSet)this.teamNameSet.MemberwiseClone();
        }

        /**
        * Method getUserSet
        *
        * @return a <code>HashSet</code>
        */
        public HashSet getUserSet()
        {
            return (HashSet)this.userSet.MemberwiseClone();
        }
    }//end GetPublishingSpider

    /**
    * A spider to find the identifiers of the known repositories, optionally
    * only those whose server is alive.
    */
    public sealed class GetRepositoriesSpider : com.renvonix.objectWeb.WebSpider
    {
        private readonly bool serverOnly;
        private readonly HashSet repositoryIdentifierSet = new HashSet();

        /**
        * Creates a new <code>GetRepositoriesSpider</code> instance.
        *
        * @param serverOnly a <code>boolean</code> value
        */
        public GetRepositoriesSpider(bool serverOnly)
        {
            this.serverOnly = serverOnly;
        }

        /**
        * Method onPeer
        *
        * @param currentObjectClassID an <code>int</code> value
        * @param currentObjectQualifier an <code>int</code> value
        * @param peerObjectClassID an <code>int</code> value
        * @param peerObjectQualifier an <code>int</code> value
        * @param linkClassID an <code>int</code> value
        * @param linkDirection an <code>int</code> value
        * @param linkQualifier an <code>int</code> value
        * @return an <code>int</code> value
        * @exception com.renvonix.objectWeb.ObjectWebException if an error occurs
        */
        public override int onPeer(int currentObjectClassID, int currentObjectQualifier,
                                   int peerObjectClassID, int peerObjectQualifier,
                                   int linkClassID, int linkDirection, int linkQualifier)
        {
            // Only links from class 0 to class 3 of link class 1 are looked at, and then only in
            // direction 1.
            if (currentObjectClassID == 0 &&
                peerObjectClassID == 3 &&
                linkClassID == 1)
            {
                if (linkDirection == 1)
                {
                    // Bit 1 of the peer qualifier marks a live server. For example, a qualifier of
                    // 3 counts as alive and 2 does not.
                    bool serverIsAlive = (peerObjectQualifier & 1) != 0;
                    // When serverOnly is false, every repository is taken whatever its liveness
                    // bit says.
                    if (serverIsAlive || !this.serverOnly)
                    {
                        RepositoryIdentifier repositoryIdentifier = (RepositoryIdentifier)this.getPeerComponent(0);
                        // Repeated identifiers collapse to one entry because the store is a set.
                        this.repositoryIdentifierSet.put(repositoryIdentifier);
                    }
                }
            }
            return 0;
        }

        /**
        * Method getRepositoryIdentifiers
        *
        * @return a <code>RepositoryIdentifier[]</code>
        */
        public RepositoryIdentifier[] getRepositoryIdentifiers()
        {
            // The array is sized from the set before it is filled, so it holds exactly one entry
            // per identifier. An empty walk gives an empty array, never null.
            RepositoryIdentifier[] repositoryIdentifiers = new RepositoryIdentifier[this.repositoryIdentifierSet.size()];
            java.util.Enumeration enumeration = this.repositoryIdentifierSet.elements();
            int i = 0;
            while (enumeration.hasMoreElements())
            {
                repositoryIdentifiers[i] = (RepositoryIdentifier)enumeration.nextElement();
                i++;
            }
            return repositoryIdentifiers;
        }
    }//end GetRepositoriesSpider

    /**
    * A spider to find the owner, the members and the roles of a team.
    */
    public sealed class GetTeamSpider : com.renvonix.objectWeb.WebSpider
    {
        private readonly String teamName;
        /// <summary>
        /// This maps each member user to the qualifier boxed from its member link.
        /// </summary>
        private readonly HashMap memberMap = new HashMap();
        /// <summary>
        /// This maps each role to the HashSet of users linked from that role.
        /// </summary>
        private readonly HashMap roleMap = new HashMap();
        private BoundUser owner = null;
        /// <summary>
        /// This is the cursor that links the role branch to the member branch across separate
        /// onPeer calls.
        /// </summary>
        private Role currentRole = null;

        /**
        * Creates a new <code>GetTeamSpider</code> instance.
        *
        * @param teamName a <code>String</code> value
        */
        public GetTeamSpider(String teamName)
        {
            this.teamName = teamName;
        }

        /**
        * Method onPeer
        *
        * @param currentObjectClassID an <code>int</code> value
        * @param currentObjectQualifier an <code>int</code> value
        * @param peerObjectClassID an <code>int</code> value
        * @param peerObjectQualifier an <code>int</code> value
        * @param linkClassID an <code>int</code> value
        * @param linkDirection an <code>int</code> value
        * @param linkQualifier an <code>int</code> value
        * @return an <code>int</code> value
        * @exception com.renvonix.objectWeb.ObjectWebException if an error occurs
        */
        public override int onPeer(int currentObjectClassID, int currentObjectQualifier,
                                   int peerObjectClassID, int peerObjectQualifier,
                                   int linkClassID, int linkDirection, int linkQualifier)
        {
            // Two kinds of current object are handled: class 1 for the team, and class 2 for a
            // role entered by returning 1 above. Any other class is ignored, and the walk goes on
            // by returning 0.
            switch (currentObjectClassID)
            {
                case 1:
                    switch (peerObjectClassID)
                    {
                        case 0:
                            switch (linkClassID)
                            {
                                case 1:
                                    if (linkDirection == 0)
                                    {
                                        // Only one owner is kept. If several owner links are seen,
                                        // the last one visited wins.
                                        this.owner = (BoundUser)this.getPeerComponent(0);
                                    }
                                    break;

                                case 0:
                                    if (linkDirection == 0)
                                    {
                                        BoundUser user = (BoundUser)this.getPeerComponent(0);
                                        // The link qualifier is kept as the member's value. If the
                                        // same user is reached twice, the later qualifier replaces
                                        // the earlier one.
                                        this.memberMap.put(user, new java.lang.Integer(linkQualifier));
                                    }
                                    break;
                            }
                            break;

                        case 2:
                            if (linkClassID == 0)
                            {
                                if (linkDirection == 0)
                                {
                                    // currentRole stays set until the next role link replaces it.
                                    // Every member seen while this role is current is filed under
                                    // it.
                                    this.currentRole = (Role)this.getPeerComponent(0);
                                    // The role's user set is created here, before any of its
                                    // members are visited. The class 2 branch looks the set up by
                                    // currentRole and adds to it straight away.
                                    this.roleMap.put(this.currentRole, new HashSet());
                                    // Returning 1 instead of 0 tells the walker to follow this
                                    // role link, so the next calls arrive with class 2 as the
                                    // current object. The role-member branch below relies on that
                                    // order.
                                    return 1;
                                }
                            }
                            break;
                    }
                    break;

                case 2:
                    switch (peerObjectClassID)
                    {
                        case 0:
                            if (linkClassID == 0)
                            {
                                if (linkDirection == 0)
                                {
                                    BoundUser user = (BoundUser)this.getPeerComponent(0);
                                    // The set is looked up by the role most recently reached from
                                    // the team, not by anything passed to this call. This only
                                    // works because the walk visits a role's members right after
                                    // the role itself.
                                    HashSet userSet = (HashSet)this.roleMap.get(this.currentRole);
                                    userSet.put(user);
                                }
                            }
                            break;
                    }
                    break;
            }
            return 0;
        }

        /**
        * Method getTeam
        *
        * @return a <code>Team3</code>
        */
        public Team3 getTeam()
        {
            // The owner passed here is null if no owner link was visited.
            Team3 team = new Team3(this.teamName, this.owner);
            ForwardIterator it_members = this.memberMap.start();
            while (!it_members.atEnd())
            {
                Pair pair = (Pair)it_members.get();
                BoundUser user = (BoundUser)pair.first;
                // This unboxes the link qualifier that was stored when the member was visited.
                int memberQualifier = ((java.lang.Integer)pair.second).intValue();
                team.addMember(user, memberQualifier);
                it_members.advance();
            }
            // Roles go in before their members are bound to them, so addRoleToMember always finds
            // a role that has already been added. A role with no members still gets added, with an
            // empty set.
            ForwardIterator it_roles = this.roleMap.start();
            while (!it_roles.atEnd())
            {
                Pair pair = (Pair)it_roles.get();
                Role role = (Role)pair.first;
                team.addRole(role.roleName);
                HashSet userSet = (HashSet)pair.second;
                java.util.Enumeration e = userSet.elements();
                while (e.hasMoreElements())
                {
                    BoundUser user = (BoundUser)e.nextElement();
                    team.addRoleToMember(user, role.roleName);
                }
                it_roles.advance();
            }
            return team;
        }
    }//end GetTeamSpider

    /**
    * A <code>WebObjectKeyProducer</code> that can derive the key for a <code>com.renvonix.utils.Guid</code> object.
    */
    public sealed class GuidKeyProducer : com.renvonix.objectWeb.WebObjectKeyProducer
    {
        /**
        * Creates a new <code>GuidKeyProducer</code> instance.
        *
        */
        public GuidKeyProducer()
            : base(java.lang.Class.FromType(typeof(com.renvonix.utils.Guid)))
        {
        }

        /**
        * Method makeKeyFor
        *
        * @param object an <code>Object</code>
        * @return a <code>Key</code>
        */
        public override com.renvonix.objectWeb.WebObjectKey makeKeyFor(Object @object)
        {
            // The cast throws if the object is not a com.renvonix.utils.Guid. The key pairs
            // keyClass, set in the constructor, with the ID itself.
            com.renvonix.utils.Guid id = (com.renvonix.utils.Guid)@object;
            return new com.renvonix.objectWeb.WebObjectKey(this.keyClass, id);
        }
    }//end GuidKeyProducer

    /// <summary>
    /// Contract for a store of mailboxes and messages, where each message carries a reference count
    /// that domain and mailbox references move up and down. Its error types all derive from
    /// MessageRepositoryException, so callers can catch that one type for any failure raised here.
    /// </summary>
    public interface IMessageRepository
    {
        /**
        * Creates a backup of the message repository in a specified directory.
        *
        * @param backupDir The directory to which the messages and XML files will be back up to. If the directory does not exist, it will be created.
        * @param users An array of users whose mailbox and messages should be back up. If it is <code>null</code> or empty, all users are considered.
        * @param backupLog An <code>Array</code> object for storing log messages. If it is <code>null</code>, or empty, no log messages will be shown.
        */
        void backup(java.io.File backupDir, com.renvonix.utils.User[] users, com.fenvovio.jgl.Array backupLog);

        /**
        * Begins a transaction.
        */
        void beginTransaction();

        /**
        * Decrements the reference count of a specified message. If the reference count of the message reaches zero, the message is deleted.
        *
        * @param messageId The ID of the message that should be decremented.
        * @exception MessageNotFoundException if the message specified by <code>messageId</code> no longer exists.
        * @exception MessageRepositoryIOException if a database I/O error occurs.
        */
        void decrementMessageReferenceCountAndDeleteIfNecessary(long messageId);

        /**
        * Deletes a mailbox, including the messages contained within it.
        *
        * @param userName The name of the user who owns the mailbox.
        * @param mailboxName The name of the mailbox to delete.
        * @exception MailboxNotFoundException if the specified mailbox name cannot be found.
        * @exception MailboxNotEmptyException if the mailbox contains messages. To delete a non-empty mailbox, use <a href=#deleteMessageReferenceInMailbox(java.lang.String, java.lang.String, long)><code>deleteMessageReferenceInMailbox(java.lang.String, java.lang.String, long)</code></a> to remove each message reference from a mailbox.
        */
        void deleteMailbox(String userName, String mailboxName);

        /**
        * Deletes a message reference from a specified domain. The reference count of the message is decremented. If the message reference is not found, this method simply returns without taking any action.
        *
        * @param domainName The name of the domain whose message reference set to modify. If <code>null</code>, the default domain is used.
        * @param messageId The ID of the message to delete.
        * @exception DomainNotFoundException if the domain specified by <code>domainName</code> does not exist.
        * @exception MessageReferenceNotFoundException if the message reference that should be deleted cannot be found.
        */
        void deleteMessageReferenceInDomain(String domainName, long messageId);

        /**
        * Deletes a message reference from a specified mailbox. The reference count of the message is decremented. If the message reference is not found, this method simply returns without taking any action.
        *
        * @param userName The name of the user.
        * @param mailboxName The name of the mailbox that contains the message.
        * @param messageId The ID of the message to delete.
        * @exception MailboxNotFoundException if the specified mailbox cannot be found.
        * @exception MessageReferenceNotFoundException if the message reference that should be deleted cannot be found.
        */
        void deleteMessageReferenceInMailbox(String userName, String mailboxName, long messageId);

        /**
        * Ends a transaction. Any changes made since calling <a href=#beginTransaction><code>beginTransaction()</code></a> will be committed to the database.
        */
        void endTransaction();

        /**
        * Increments the reference count of a specified message.
        *
        * @param messageId The ID of the message that should be incremented.
        * @exception MessageNotFoundException if the message specified by <code>messageId</code> no longer exists.
        * @exception MessageRepositoryIOException if a database I/O error occurs.
        */
        void incrementMessageReferenceCount(long messageId);

        /**
        * Creates a new mailbox.
        *
        * @param userName The name of the user.
        * @param parentMailboxName The name of the parent mailbox. If <code>null</code> or empty, the mailbox is created as a child the root mailbox.
        * @param newMailboxName The name of the new mailbox. This value cannot be <code>null</code> or empty.
        * @exception MailboxNotFoundException if the parent mailbox cannot be found.
        */
        void insertMailbox(String userName, String parentMailboxName, String newMailboxName);

        /**
        * Inserts a new message into the database with a referenceCount. If the reference count is zero, this method merely inserts the message so that it can be referenced later by other methods in this class. However, the message will not be deleted by the repository during maintenance unless it is never referenced within a specified amount of time.
        *
        * @param message The message to add.
        * @param referenceCount The reference count of the message, or <code>0</code> if the reference count is undefined.
        * @exception DuplicateMessageException if a message with the specified ID already exists in the repository.
        * @exception MessageRepositoryIOException if a database I/O error occurs.
        */
        void insertMessage(com.renvonix.messaging.Message message, long referenceCount);

        /**
        * Inserts a message reference in a specified domain. The reference count of the message is incremented appropriately.
        *
        * @param domainName The name of the domain to which the message reference should be added. If <code>null</code>, the default domain is used.
        * @param messageId The ID of the message.
        * @exception DomainNotFoundException if the domain specified by<code>domainName</code> does not exist.
        * @exception DuplicateMessageException if the message already exists in the domain.
        */
        void insertMessageReferenceInDomain(String domainName, long messageId);

        /**
        * Inserts a message reference in a specified mailbox. The reference count of the message is incremented appropriately.
        *
        * @param userName The name of the user.
        * @param mailboxName The name of the mailbox to which the message reference should be added.
        * @param messageId The ID of the message.
        * @exception MailboxNotFoundException if the mailbox cannot be found.
        * @exception DuplicateMessageException if the message already exists in the mailbox.
        */
        void insertMessageReferenceInMailbox(String userName, String mailboxName, long messageId);

        /**
        * Gets a boolean value indicating whether a specified mailbox exists.
        *
        * @param userName The name of the user whose mailbox to retrieve.
        * @param mailboxName The name of the mailbox to search for. If <code>null</code> or empty, the root mailbox is assumed. This method will return <code>false</code> if the root mailbox does not exist or cannot be found for the user.
        * @returns <code>true</code> if the mailbox exists; else <code>false</code>.
        */
        bool mailboxExists(String userName, String mailboxName);

        /**
        * Moves a mailbox from one parent mailbox to another.
        *
        * @param userName The name of the user.
        * @param mailboxNameToMove The name of the mailbox to move.
        * @param newParentMailboxname The name of the new parent mailbox. If <code>null</code> or empty, the root mailbox is assumed.
        * @exception MailboxNotFoundException if the specified mailbox name cannot be found.
        */
        void moveMailbox(String userName, String mailboxNameToMove, String newParentMailboxname);

        /**
        * Gets the next message ID to be used when inserting a new message into the repository.
        *
        * @return The next message ID.
        */
        long nextMessageId();

        /**
        * Reads mailboxes for a given user, using a recursive search algorithm. If <code>mailboxName</code> is non-empty, the result may be a root mailbox whose name is non-empty.
        *
        * @param userName The name of the user to search.
        * @param mailboxName The name of the mailbox to search for. If <code>null</code> or empty, the root mailbox is searched for.
        * @return A <code>com.renvonix.messaging.Mailbox</code> object containing the mailbox data, or <code>null</code> if the mailbox could not be found.
        * @exception MailboxNotFoundException if the specified mailbox name cannot be found.
        */
        Mailbox readMailboxesForUser(String userName, String mailboxName);

        /**
        * Retrieves the message with the specified ID.
        *
        * @param messageId The id of the message to retrieve.
        * @return A <code>com.renvonix.messaging.Message</code> object containing the message data.
        * @exception MessageNotFoundException if the message can not be found.
        */
        Message readMessage(long messageId);

        /**
        * Reads all the message references that are contained in the default domain. Note that any message references used only in mailboxes are not retrieved. To retrieve those message references, use <a href=#readMessageReferencesInMailbox(java.lang.String, java.lang.String)><code>readMessageReferencesInMailbox(java.lang.String, java.lang.String)</code></a>.
        *
        * @param domainName The name of the domain to search for message references.
        * @return An array of message ID values, or if none are found, an array of size zero (never <code>null</code>).
        * @exception DomainNotFoundException if the specified domain name cannot be found.
        */
        long[] readMessageReferencesInDomain(String domainName);

        /**
        * Reads all the message references that are inside a specified mailbox.
        *
        * @param userName The name of the user.
        * @param mailboxName The name of the mailbox to search for. If <code>null</code> or empty, the root mailbox is assumed.
        * @return A number of message reference values (wtih of size zero if none are found).
        * @exception MailboxNotFoundException if the specified mailbox name cannot be found.
        */
        long[] readMessageReferencesInMailbox(String userName, String mailboxName);

        /**
        * Renames a mailbox.
        *
        * @param userName The name of the user.
        * @param oldMailboxName The name of the mailbox to rename. If <code>null</code> or empty, the root mailbox is assumed.
        * @param newMailboxName The new name of the mailbox. If <code>null</code> or empty, the root mailbox is assumed.
        * @exception MailboxNotFoundException if the mailbox cannot be found.
        */
        void renameMailbox(String userName, String oldMailboxName, String newMailboxName);

        /**
        * Rolls back a transaction. Any changes made since calling <a href=#beginTransaction><code>beginTransaction()</code></a> will be undone.
        */
        void rollback();

        /**
        * A generistic <code>Exception</code> class for the repository. All exception sub-classes thrown within the method of an <code>IMessageRepository</code> should extend from this class.
        */
        public class MessageRepositoryException : LException
        {
            /**
            * Creates a new <code>MessageRepositoryException</code> instance.
            *
            * @param messageOrResourceID a <code>String</code> value
            * @param isResourceID a <code>boolean</code> value
            */
            public MessageRepositoryException(String messageOrResourceID, bool isResourceID)
                : base(messageOrResourceID, isResourceID)
            {
            }
        }

        /**
        * An <code>Exception</code> that is thrown when the mailbox of a user cannot be found.
        */
        public class MailboxNotFoundException : MessageRepositoryException
        {
            /**
            * Creates a new <code>MailboxNotFoundException</code> instance.
            *
            * @param userName a <code>String</code> value
            * @param mailboxName a <code>String</code> value
            */
            public MailboxNotFoundException(String userName, String mailboxName)
                : base("The mailbox \"" + mailboxName + "\" does not exist for user \"" + userName + "\".", false)
            {
            }
        }

        /**
        * An <code>Exception</code> that is thrown when a domain cannot be found.
        */
        public class DomainNotFoundException : MessageRepositoryException
        {
            /**
            * Creates a new <code>DomainNotFoundException</code> instance.
            *
            * @param domainName a <code>String</code> value
            */
            public DomainNotFoundException(String domainName)
                : base("The domain \"" + domainName + "\" was not found.", false)
            {
            }
        }

        /**
        * An <code>Exception</code> that is thrown when a specified message cannot be found.
        */
        public class MessageNotFoundException : MessageRepositoryException
        {
            /**
            * Creates a new <code>MessageNotFoundException</code> instance.
            *
            */
            public MessageNotFoundException()
                : base("The message no longer exists.", false)
            {
            }
        }

        /**
        * An <code>Exception</code> that is thrown when a specified message reference cannot be found.
        */
        public class MessageReferenceNotFoundException : MessageRepositoryException
        {
            /**
            * Creates a new <code>MessageReferenceNotFoundException</code> instance.
            *
            */
            public MessageReferenceNotFoundException()
                : base("The message reference no longer exists.", false)
            {
            }
        }

        /**
        * An <code>Exception</code> that is thrown when a specified mailbox is not empty.
        */
        public class MailboxNotEmptyException : MessageRepositoryException
        {
            /**
            * Creates a new <code>MailboxNotEmptyException</code> instance.
            *
            * @param mailboxName a <code>String</code> value
            */
            public MailboxNotEmptyException(String mailboxName)
                : base("The mailbox \"" + mailboxName + "\" is not empty.", false)
            {
            }
        }

        /**
        * An <code>Exception</code> that is thrown when a specified message duplicates an existing message.
        */
        public class DuplicateMessageException : MessageRepositoryException
        {

            /**
            * Creates a new <code>DuplicateMessageException</code> instance.
            *
            * @param messageId a <code>long</code> value
            */
            public DuplicateMessageException(long messageId)
                : base("A message already exists with the ID " + messageId + ".", false)
            {
            }

        }

        /**
        * An <code>Exception</code> that is thrown when an input-output error occurs in the message repository.
        */
        public class MessageRepositoryIOException : MessageRepositoryException
        {
            /**
            * Creates a new <code>MessageRepositoryIOException</code> instance.
            *
            * @param messageOrResourceID a <code>String</code> value
            * @param isResourceID a <code>boolean</code> value
            */
            public MessageRepositoryIOException(String messageOrResourceID, bool isResourceID)
                : base(messageOrResourceID, isResourceID)
            {
            }
        }
    }
}
