using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.admin.server {
	/// <summary>A SecureObjectLock provides access control specificiations
	/// for objects.</summary>
	/// <deprecated> Use SecureObjectLock3 instead.
    /// </deprecated>
	[Serializable()]
	public sealed class SecureObjectLock {
		/// <summary>
		/// Holds one team's access and notification masks in the v2 format. Both masks are fixed at
		/// construction; replacing a team's policy means storing a new instance.
		/// </summary>
		[Serializable()]
		private class TeamPolicy
		{
			private long accessMask;
			private long notificationMask;

			public TeamPolicy(long accessMask, long notificationMask)
			{
				this.accessMask = accessMask;
				this.notificationMask = notificationMask;
			}

			public virtual long getAccessMask()
			{
				return accessMask;
			}

			public virtual long getNotificationMask()
			{
				return notificationMask;
			}

			/// <summary>
			/// Runs the J# clone check before the memberwise copy, so a CloneNotSupportedException
			/// from it stops the copy. The copy is shallow.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

            public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		} /* class TeamPolicy */
		
		
		[JavaFlags(24)]
		public const long serialVersionUID = 8409394694346080581L;
		
		/// <summary>
		/// Never 0 for a constructed lock, because the constructor asserts on a zero type.
		/// </summary>
		private int secureObjectType;
		
		/// <summary>
		/// A null owning team is what marks this as a null lock; isNullLock and getTeamIdsToNotify
		/// rely on that.
		/// </summary>
		private com.renvonix.utils.Guid owningTeamId;
		
		private long defaultUserAccessMask;
		
		/// <summary>
		/// Created on the first setTeamPolicy call, so null means no team policies. Readers treat
		/// null as empty.
		/// </summary>
		private HashMap teamPolicies;
		
		/// <summary>
		/// Keyed by the secure object type boxed as java.lang.Integer, so lookups must box the same
		/// way to match.
		/// </summary>
		private HashMap childDefaultLocks;
		
		/// <summary>Create a base lock which owning team access specified in the passed
		/// in owner lock.
		/// 
		/// </summary>
        [JavaFlags(0)]
        public SecureObjectLock(int secureObjectType, com.renvonix.utils.Guid owningTeamId, long defaultUserAccessMask)
		{
			// A type of 0 is rejected here, so every lock carries a real object type.
			int test = ((secureObjectType == 0) ? 0 : 1);
			com.renvonix.utils.ErrorHandling.assert(test != 0);
			
			this.secureObjectType = secureObjectType;
			this.owningTeamId = owningTeamId;
			this.defaultUserAccessMask = defaultUserAccessMask;
		}
		
		/// <summary>convenience function to create a NULL lock that has no teams set </summary>
		public static SecureObjectLock createNullLock(int secureObjectType)
		{
			// A null owner marks the lock as null. The default user mask of -1 has every bit set.
			return new SecureObjectLock(secureObjectType, null, - 1L);
		}
		
		/// <summary>checkAccess is used to determine if a particular user has the specified
		/// accessMask using the rules defined in this security lock
		/// 
		/// </summary>
		/// <param name="ownedContainerReference">should only be used when checking access on a child. This is currently PERMANENTLY unimplemented.
		/// </param>
		/// <returns>	true if access is granted, false otherwise
		/// 
		/// </returns>
        [JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public bool checkAccess(UserContext userContext, long requestedAccessMask, object ownedContainerReference)
		{
			// Always returns false, whatever the user or mask.
			return false;
		}
		
		/// <summary>get a list of the teamIds that should be notified when a specific notification mask is processed
		/// </summary>
        [JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public Sequence getTeamIdsToNotify(long requestedMessageMask)
		{
			Sequence result;
			// A null lock returns null rather than an empty sequence, so callers must check for
			// null.
			if (isNullLock())
			{
				result = null;
			}
			else
			{
				Array neededTeams = new Array();
				// The owning team is always listed first and is never filtered by the mask.
				neededTeams.add(owningTeamId);
				
				if (teamPolicies != null)
				{
					java.util.Enumeration keys = teamPolicies.keys();
					while (keys.hasMoreElements())
					{
						com.renvonix.utils.Guid curTeamId = (com.renvonix.utils.Guid) keys.nextElement();
						TeamPolicy tp = (TeamPolicy) teamPolicies.get(curTeamId);
						// Every requested bit must be set. For example, a notification mask of
						// 0b0110 matches a request of 0b0100 but not 0b0101. A request of 0
						// matches every team.
						if ((tp.getNotificationMask() & requestedMessageMask) == requestedMessageMask)
						{
							neededTeams.add(curTeamId);
						}
					}
				}
				result = neededTeams;
			}
			return result;
		}
		
		/// <summary>Retrieve the lock which specifies what default access is applied to child objects that are created in this container </summary>
		public SecureObjectLock getChildDefaultLock(int secureObjectType)
		{
			SecureObjectLock lock_;
			SecureObjectLock existingLock = null;
			if (childDefaultLocks != null)
			{
				existingLock = (SecureObjectLock) childDefaultLocks.get(new java.lang.Integer(secureObjectType));
			}
			// A missing entry gives a fresh null lock and does not store it, so later calls do not
			// share an instance.
			lock_ = (existingLock != null) ? existingLock : createNullLock(secureObjectType);
			return lock_;
		}
		
		/// <summary>check to see if this is a null lock </summary>
		/// <returns>	true if owning team is null </returns>
		public bool isNullLock()
		{
			return (owningTeamId == null) ? true : false;
		}
		
		/// <summary>Set a default lock to use when creating child objects in this container
		/// If the child object does not have a type specific default set, this one will be used
		/// Use a SecureObjectTypes or type as the first parameter
		/// REMOTE ALERT! This needs to be set through the remote interfaces to update the server cache
		/// 
		/// </summary>
		public void  setChildDefaultLock(int secureObjectType, SecureObjectLock defaultLock)
		{
			if (childDefaultLocks == null)
			{
				childDefaultLocks = new HashMap();
			}
			// Uses JGL HashMap.put, which replaces any existing entry for the key.
			childDefaultLocks.put(new java.lang.Integer(secureObjectType), defaultLock);
		}
		
		public int getSecureObjectType()
		{
			return secureObjectType;
		}
		
        [JavaFlags(0)]
        public java.util.Enumeration getChildDefaultLocks()
		{
			java.util.Enumeration result;
			if (childDefaultLocks == null)
			{
				// An empty enumeration lets callers such as convertFromV2 loop without a null
				// check.
				result = (new HashMap()).elements();
			}
			else
			{
				result = childDefaultLocks.elements();
			}
			return result;
		}
		
        [JavaFlags(0)]
        public long getDefaultUserAccess()
		{
			return defaultUserAccessMask;
		}
		
        [JavaFlags(0)]
        public com.renvonix.utils.Guid getOwningTeamId()
		{
            com.renvonix.utils.Guid result = owningTeamId;
			return result;
		}
		
        [JavaFlags(0)]
        public java.util.Enumeration getTeamIds()
		{
			java.util.Enumeration result;
			if (teamPolicies == null)
			{
				result = (new HashMap()).keys();
			}
			else
			{
				result = teamPolicies.keys();
			}
			return result;
		}
		
        [JavaFlags(0)]
        public long getTeamAccess(com.renvonix.utils.Guid teamId)
		{
			TeamPolicy tPolicy = null;
			if (teamPolicies != null)
			{
				tPolicy = (TeamPolicy) teamPolicies.get(teamId);
			}
			// An unknown team, or no policies at all, reads as a 0 mask.
			return (tPolicy != null) ? tPolicy.getAccessMask() : 0L;
		}
		
        [JavaFlags(0)]
        public long getTeamNotification(com.renvonix.utils.Guid teamId)
		{
			TeamPolicy tPolicy = null;
			if (teamPolicies != null)
			{
				tPolicy = (TeamPolicy) teamPolicies.get(teamId);
			}
			return (tPolicy != null) ? tPolicy.getNotificationMask() : 0L;
		}
		
        [JavaFlags(0)]
        public void setTeamPolicy(com.renvonix.utils.Guid teamId, long accessMask, long notificationMask)
		{
			if (teamPolicies == null)
			{
				teamPolicies = new HashMap();
			}
			// Uses put, like setChildDefaultLock, so a second call for the same team replaces the
			// earlier policy.
			teamPolicies.put(teamId, new TeamPolicy(accessMask, notificationMask));
		}
		
		[JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	} /* class SecureObjectLock */
}
