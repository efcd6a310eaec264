/*
 * Keeps one client's contact flags per user, plus the repositories, teams and collaboration
 * sessions known to it. Contact flags live in a map from BoundUser to a boxed int of OR-ed bits;
 * each public flag setter reads the value through getContactInfo, turns the absent marker -1 into
 * 0, adds one bit and writes it back through setContactInfo. The other three kinds sit in hash
 * sets that the set methods fill and the have methods test.
 */
namespace com.renvonix.admin.server
{
	
	
	public class ClientObjects
	{
		[com.ms.vjsharp.cor.JavaFlags(24)]
		/// <summary>What getContactInfo gives for a user without an entry.</summary>
		public const int NO_CONTACT_INFO = -1;
		/// <summary>
		/// The flag bits 1, 2, 4 and 8 are distinct, so one user can hold several at once: a user
		/// who is a contact and is blocked stores 1|2 = 3.
		/// </summary>
		public const int CONTACT_INFO_CONTACT = 1;
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int CONTACT_INFO_BLOCKED = 2;
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int CONTACT_INFO_BLOCKED_BY = 4;
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int CONTACT_INFO_ADDED_TO_CONTACTS = 8;
		/// <summary>
		/// Only setContactInfo writes entries, and each stored value is the OR of at least one flag
		/// bit, so it lies in 1..15 and is never -1 or 0.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap contactInfoMap;
		private readonly com.fenvovio.jgl.HashSet repositorySet;
		private readonly com.fenvovio.jgl.HashSet teamSet;
		private readonly com.fenvovio.jgl.HashSet collaborationSet;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual java.util.Enumeration enumerateCollaborationSessions()
		{
			java.util.Enumeration temp_Enumeration;
			temp_Enumeration = collaborationSet.elements();
			return temp_Enumeration;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual java.util.Enumeration enumerateContactInfos()
		{
			java.util.Enumeration temp_Enumeration;
			// A new Array is filled and enumerated, so map changes made after this call don't show
			// in the returned enumeration; each ContactInfo holds its flags as a plain int.
			com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = contactInfoMap.start();
			while (!iter.atEnd())
			{
				com.fenvovio.jgl.Pair var = (com.fenvovio.jgl.Pair) iter.get();
				BoundUser user = (BoundUser) var.first;
				java.lang.Integer temp = (java.lang.Integer) var.second;
				result.add(new ClientObjects.ContactInfo(user, temp.intValue()));
				iter.advance();
			}
			temp_Enumeration = result.elements();
			return temp_Enumeration;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual java.util.Enumeration enumerateRepositories()
		{
			java.util.Enumeration temp_Enumeration;
			temp_Enumeration = repositorySet.elements();
			return temp_Enumeration;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual java.util.Enumeration enumerateTeams()
		{
			java.util.Enumeration temp_Enumeration;
			temp_Enumeration = teamSet.elements();
			return temp_Enumeration;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual int getContactInfo(BoundUser user)
		{
			int temp_int;
			java.lang.Integer oldValue = (java.lang.Integer) contactInfoMap.get(user);
			// This -1 equals NO_CONTACT_INFO; because stored values are at least 1, callers can
			// tell a user without an entry from one that has flags.
			temp_int = (oldValue != null)?oldValue.intValue():- 1;
			return temp_int;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool haveCollaborationSession(com.renvonix.collaboration.CollaborationSessionThumbnail thumbnail)
		{
			bool temp_bool;
			int expr_03;
			// Membership is decided by whether the set's get finds a matching entry; the int step
			// only turns that into a bool.
			if (collaborationSet.get(thumbnail) == null)
			{
				expr_03 = 0;
			}
			else
			{
				expr_03 = 1;
			}
			
			temp_bool = expr_03 != 0;
			return temp_bool;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool haveRepository(com.renvonix.repository.DesignRepositoryThumbnail thumbnail)
		{
			bool temp_bool;
			temp_bool = false;
			// A hit in the set is not enough: the repository of the stored thumbnail must also
			// equal the repository behind the passed thumbnail.
			com.renvonix.repository.DesignRepositoryThumbnail item = (com.renvonix.repository.DesignRepositoryThumbnail) repositorySet.get(thumbnail);
			if (item != null)
			{
				com.renvonix.repository.IRepository tempRepository = thumbnail.getDesignRepository();
				if (tempRepository == null)
				{
					java.lang.System.@out.println("!!!!!!!!!!!!! repository = null, thumbnail is a " + com.ms.vjsharp.lang.ObjectImpl.getClass(thumbnail).getName());
					return false;
				}
				com.renvonix.repository.IRepository itemRepository = item.getDesignRepository();
				// When the passed thumbnail has no repository, the message above is printed and
				// false is returned before this call.
				temp_bool = tempRepository.Equals(itemRepository);
			}
			return temp_bool;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool haveTeam(TeamThumbnail thumbnail)
		{
			bool temp_bool;
			int expr_03;
			if (teamSet.get(thumbnail) == null)
			{
				expr_03 = 0;
			}
			else
			{
				expr_03 = 1;
			}
			
			temp_bool = expr_03 != 0;
			return temp_bool;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setAddedToContactsUser(BoundUser user)
		{
			int info = getContactInfo(user);
			// A user without an entry starts from 0 so that the all-ones bits of -1 don't enter
			// the OR; without this step -1|8 would stay -1.
			if (info == - 1)
				info = 0;
			// 8 is CONTACT_INFO_ADDED_TO_CONTACTS; bits that are already set stay, so a stored 2
			// becomes 10.
			info |= 8;
			setContactInfo(user, info);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setBlockedByUser(BoundUser user)
		{
			int info = getContactInfo(user);
			if (info == - 1)
				info = 0;
			// 4 is CONTACT_INFO_BLOCKED_BY.
			info |= 4;
			setContactInfo(user, info);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setBlockedUser(BoundUser user)
		{
			int info = getContactInfo(user);
			if (info == - 1)
				info = 0;
			// 2 is CONTACT_INFO_BLOCKED.
			info |= 2;
			setContactInfo(user, info);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setCollaborationSession(com.renvonix.collaboration.CollaborationSessionThumbnail collaborationSessionThumbnail)
		{
			collaborationSet.put(collaborationSessionThumbnail);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setContactUser(BoundUser user)
		{
			int info = getContactInfo(user);
			if (info == - 1)
				info = 0;
			// 1 is CONTACT_INFO_CONTACT: a user with no entry gets 2 from setBlockedUser, then 3
			// from this call.
			info |= 1;
			setContactInfo(user, info);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setRepository(com.renvonix.repository.DesignRepositoryThumbnail repositoryThumbnail)
		{
			repositorySet.put(repositoryThumbnail);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setTeam(TeamThumbnail teamThumbnail)
		{
			teamSet.put(teamThumbnail);
		}
		
		/// <summary>
		/// Replaces the whole entry; the callers read the old value and merge the bits before
		/// calling.
		/// </summary>
		private void  setContactInfo(BoundUser user, int info)
		{
			contactInfoMap.put(user, new java.lang.Integer(info));
		}
		/// <summary>
		/// All four collections are made here and the fields are readonly, so the other methods
		/// never see them as null.
		/// </summary>
		public ClientObjects()
		{
			contactInfoMap = new com.fenvovio.jgl.HashMap();
			repositorySet = new com.fenvovio.jgl.HashSet();
			teamSet = new com.fenvovio.jgl.HashSet();
			collaborationSet = new com.fenvovio.jgl.HashSet();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			System.Object temp_ojb;
			temp_ojb = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String temp_string;
			temp_string = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return temp_string;
		}
		
		/// <summary>
		/// Immutable pair of a user and its flag value, built by enumerateContactInfos.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(40)]
		public class ContactInfo
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly BoundUser user;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int info;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ContactInfo(BoundUser user, int info)
			{
				this.user = user;
				this.info = info;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				System.Object temp_ojb;
				temp_ojb = com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String temp_string;
				temp_string = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return temp_string;
			}
		}
	}
}
