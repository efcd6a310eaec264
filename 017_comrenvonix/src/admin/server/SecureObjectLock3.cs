using System;
using com.renvonix.server;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;

namespace com.renvonix.admin.server {
    /// <summary>A SecureObjectLock3 provides access control specificiations
    /// for SecureObjects (e.g. VOB, RepositoryFolder, File, Part, etc).</summary>
	[Serializable()]
	public sealed class SecureObjectLock3 {
		/// <summary>
		/// Per-principal masks, immutable once built. A zero/zero pair is never stored, because
		/// setPrincipalPolicy removes the principal instead.
		/// </summary>
		[Serializable()]
		private class Policy
		{
			public readonly long accessMask;
			public readonly long notificationMask;

			public Policy(long accessMask, long notificationMask)
			{
				this.accessMask = accessMask;
				this.notificationMask = notificationMask;
			}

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
		} // class Policy
		
		/// <summary>
		/// One server's slice of the lock. Either map stays null until its first write, and readers
		/// treat null as empty.
		/// </summary>
		[Serializable()] // class ServerPolicy
		private class ServerPolicy {
			public long defaultUserAccess;
		    public HashMap principalPolicyMap;
			public HashMap childDefaultLocks;

		    public ServerPolicy() {
		    }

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
		} // class ServerPolicy

        /// <summary>
        /// Lets the enumeration getters return something non-null when a map was never created.
        /// </summary>
        [JavaInterfaces("1;java/util/Enumeration;")]
        private class EmptyEnumeration : java.util.Enumeration {

            public virtual bool hasMoreElements() {
                return false;
            }

            [JavaFlags(2)] public EmptyEnumeration() {
		    }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }

            public virtual object nextElement() {
		        return null;
		    }
        } // class EmptyEnumeration

        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        public class NotificationCollector : UnaryFunction {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private SecureObjectLock3 outer;

            [JavaFlags(16)]
            public readonly Array principalIDs;

            [JavaFlags(16)]
            public readonly long requestedMessageMask;

		    public virtual object execute(object @object) {
		        Pair pair = (Pair) @object;
		        Policy policy = (Policy) pair.second;
		        // Subset test: every requested bit must be present, so a request of 0 collects
		        // every principal.
		        if ((policy.notificationMask & requestedMessageMask) == requestedMessageMask)
		            principalIDs.add(pair.first);
		        return null;
		    }

		    public NotificationCollector(SecureObjectLock3 outerLock, long requestedMessageMask, Array principalIDs) {
		        outer = outerLock;
		        // Calls getClass on a null outer lock, which throws, so a collector cannot be
		        // built without an outer lock.
		        if (outerLock == null)
		            ObjectImpl.getClass(outerLock);
		        this.requestedMessageMask = requestedMessageMask;
		        this.principalIDs = principalIDs;
		    }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone() {
		        ObjectImpl.clone(this);
		        return base.MemberwiseClone();
		    }

            public override string ToString()
		    {
		        return ObjectImpl.jloToString(this);
		    }
		} // class NotificationCollector


		[JavaFlags(24)]
		public const long serialVersionUID = 1L;
		
		public readonly int secureObjectType;
		
		/// <summary>
		/// Maps server alias to ServerPolicy. Created lazily and filled by getServerPolicy as
		/// aliases are first used.
		/// </summary>
		private HashMap serverPolicyMap;

		/// <summary>
		/// Only ever added to here. setPrincipalPolicy neither reads nor changes it.
		/// </summary>
		private readonly HashSet explicitlyRemovedPrincipalIDSet;
		
		/// <summary>Create a SecureObjectLock of the given secureObjectType (SecureObjectTypes.AD, SecureObjectTypes.File, etc).</summary>
		public SecureObjectLock3(int secureObjectType)
		{
		    explicitlyRemovedPrincipalIDSet = new HashSet();
			int test = ((secureObjectType == 0) ? 0 : 1);
			// Rejects type 0, as the v2 lock does.
			ErrorHandling.assert(test != 0);
			
			this.secureObjectType = secureObjectType;
		}
		
		/// <summary> Converts a (deprecated) SecureObjectLock to a SecureObjectLock3. </summary>
		public static SecureObjectLock3 convertFromV2(SecureObjectLock v2Lock)
		{
			SecureObjectLock3 result;
			// A v2 null lock has no owner, so it converts to an empty v3 lock and drops any child
			// defaults it held.
			if (v2Lock.isNullLock())
			{
				result = createDefaultLock(v2Lock.getSecureObjectType());
			}
			else
			{
				SecureObjectLock3 v3Lock = new SecureObjectLock3(v2Lock.getSecureObjectType());
				// Every write during conversion goes to the alias from ServerContext, or to a
				// throwaway policy when ServerContext is not initialised.
				v3Lock.setDefaultUserAccess(v2Lock.getDefaultUserAccess());

				// The v2 owning team gets every access bit (-1) and no notifications. A
				// team-policy entry for the same team then overwrites this.
				v3Lock.setPrincipalPolicy(v2Lock.getOwningTeamId(), - 1L, 0L);
				java.util.Enumeration teamIDs = v2Lock.getTeamIds();
				while (teamIDs.hasMoreElements())
				{
				    Guid principalID = (Guid) teamIDs.nextElement();
				    long access = v2Lock.getTeamAccess(principalID);
				    long notification = v2Lock.getTeamNotification(principalID);
				    v3Lock.setPrincipalPolicy(principalID, access, notification);
				}

				java.util.Enumeration childDefaultLocks = v2Lock.getChildDefaultLocks();
				while (childDefaultLocks.hasMoreElements())
				{
				    SecureObjectLock v2ChildLock = (SecureObjectLock) childDefaultLocks.nextElement();
				    // Converts child locks recursively, each under its own type.
				    v3Lock.setChildDefaultLock(v2ChildLock.getSecureObjectType(), convertFromV2(v2ChildLock));
				}

				result = v3Lock;
			}
			return result;
		}
		
		/// <summary>convenience function to create a default lock that has no principals listed. </summary>
		public static SecureObjectLock3 createDefaultLock(int secureObjectType)
		{
		    return new SecureObjectLock3(secureObjectType);
		}
		
		public void  addExplicitlyRemovedPrincipalID(Guid principalID)
		{
		    explicitlyRemovedPrincipalIDSet.put(principalID);
		}
		
		/// <summary>Retrieve the lock which specifies what default access is applied to child objects that are created. </summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		public SecureObjectLock3 getChildDefaultLock(string serverAlias, int secureObjectType)
		{
		    SecureObjectLock3 result;
		    // All per-server reads and writes lock on this instance, because getServerPolicy can
		    // insert into serverPolicyMap.
		    lock (this) {
    			ServerPolicy serverPolicy = getServerPolicy(serverAlias);
                SecureObjectLock3 lock_ = null;
    			if (serverPolicy.childDefaultLocks != null) {
    			    lock_ = (SecureObjectLock3) serverPolicy.childDefaultLocks.get(new java.lang.Integer(secureObjectType));
    			}
    			// A missing child default gives a fresh, unstored default lock.
    			result = lock_ != null ? lock_ : createDefaultLock(secureObjectType);
            }
            return result;
		}
		
		/// <summary>Retrieve the lock which specifies what default access is applied to child objects that are created. </summary>
		public SecureObjectLock3 getChildDefaultLock(int secureObjectType)
		{
		    return getChildDefaultLock(null, secureObjectType);
		}

		/// <summary>Returns the number of default child locks contained in the specified server's policy,
		/// including locks which may be references to a child lock in the current server's policy.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		public int getChildDefaultLockCount(string serverAlias)
		{
		    int result;
		    lock (this) {
    			ServerPolicy serverPolicy = getServerPolicy(serverAlias);
    			result = (serverPolicy.childDefaultLocks != null) ? serverPolicy.childDefaultLocks.size() : 0;
    		}
            return result;
		}
		
		/// <summary>Enumerates the default child locks of the specified server's policy,
		/// including locks which may be references to a child lock in the current server's policy.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		public java.util.Enumeration getChildDefaultLocks(string serverAlias)
		{
		    java.util.Enumeration result;
		    lock (this) {
    			ServerPolicy serverPolicy = getServerPolicy(serverAlias);
    			// The enumeration is live over the map and is returned after the lock is released,
    			// so a concurrent write can change what it yields.
    			result = (serverPolicy.childDefaultLocks != null) ? serverPolicy.childDefaultLocks.elements() : new EmptyEnumeration();
    		}
            return result;
		}
		
		/// <summary>Enumerates the default child locks of the specified server's policy,
		/// including locks which may be references to a child lock in the current server's policy.</summary>
		public java.util.Enumeration getChildDefaultLocks()
		{
		    return getChildDefaultLocks(null);
		}
		
		/// <summary>Returns the default user access specified by the specified server's policy.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		public long getDefaultUserAccess(string serverAlias)
		{
		    long result;
		    lock (this) {
		        ServerPolicy serverPolicy = getServerPolicy(serverAlias);
		        result = serverPolicy.defaultUserAccess;
		    }
			return result;
		}
		
		/// <summary>Returns the default user access using the current server's policy.</summary>
		public long getDefaultUserAccess()
		{
		    return getDefaultUserAccess(null);
		}
		
		public Sequence getExplicitlyRemovedPrincipalIDs()
		{
		    Array result = new Array();
		    java.util.Enumeration enumeration = explicitlyRemovedPrincipalIDSet.elements();
		    while (enumeration.hasMoreElements()) {
		        result.add(enumeration.nextElement());
			}
			return result;
		}
		
		/// <summary>Returns the access mask specified for the principal (team/user) in the specified server's policy.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		/// <param name="principalID">should be the Guid of a combined user (including TEAM_EVERYONE and TEAM_SUBSCRIPTION) or team.</param>
		public long getPrincipalAccess(string serverAlias, Guid principalID)
		{
		    long result;
		    lock (this) {
    		    ServerPolicy serverPolicy = getServerPolicy(serverAlias);
    			Policy policy = null;
    			if (serverPolicy.principalPolicyMap != null) {
    				policy = (Policy) serverPolicy.principalPolicyMap.get(principalID);
    			}
    			// An unlisted principal reads as 0 access. The server's defaultUserAccess is not
    			// applied here.
    			result = (policy != null) ? policy.accessMask : 0L;
    		}
			return result;
		}

		/// <summary>Returns the access mask specified for the principal (team/user) using the current server's policy.</summary>
		/// <param name="principalID">should be the Guid of a combined user (including TEAM_EVERYONE and TEAM_SUBSCRIPTION) or team.</param>
		public long getPrincipalAccess(Guid principalID)
		{
		    return getPrincipalAccess(null, principalID);
		}

		/// <summary>Returns the number of principals in the specified server's policy.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		public int getPrincipalIDCount(string serverAlias)
		{
		    int result;
		    lock (this) {
    			ServerPolicy serverPolicy = getServerPolicy(serverAlias);
    			result = (serverPolicy.principalPolicyMap != null) ? serverPolicy.principalPolicyMap.size() : 0;
    		}
			return result;
		}
		
		/// <summary>Enumerates the principals for the specified server's policy.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		public java.util.Enumeration getPrincipalIDs(string serverAlias)
		{
		    java.util.Enumeration result;
		    lock (this) {
    			ServerPolicy serverPolicy = getServerPolicy(serverAlias);
    			result = (serverPolicy.principalPolicyMap != null) ? serverPolicy.principalPolicyMap.keys() : new EmptyEnumeration();
    		}
            return result;
		}

		/// <summary>Enumerates the principals for the specified server's policy.</summary>
		public java.util.Enumeration getPrincipalIDs()
		{
		    return getPrincipalIDs(null);
		}
		
		/// <summary>Returns a list of principals (by Guid) that should be notified when the specified message mask is active.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		/// <param name="requestedMessageMask">specifies the requested notification types</param>
		/// <returns>	A Sequence (object) containing principal Guids.</returns>
        [JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public Sequence getPrincipalIDsToNotify(string serverAlias, long requestedMessageMask)
		{
		    Sequence result;
		    lock (this) {
    			ServerPolicy serverPolicy = getServerPolicy(serverAlias);
    			Array principalIDs = new Array();
    			if (serverPolicy.principalPolicyMap != null) {
    				// Results follow the map's iteration order. Principals are not sorted and do
    				// not repeat, since they are map keys.
    				Applying.forEach(serverPolicy.principalPolicyMap, new NotificationCollector(this, requestedMessageMask, principalIDs));
    			}
    			result = principalIDs;
    		}
		    return result;
		}
		
		/// <summary>Returns a list of principals (by Guid) that should be notified when the specified message mask is active.</summary>
		/// <param name="requestedMessageMask">specifies the requested notification types</param>
		/// <returns>	A Sequence (object) containing principal Guids.</returns>
        [JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public Sequence getPrincipalIDsToNotify(long requestedMessageMask)
		{
		    return getPrincipalIDsToNotify(null, requestedMessageMask);
		}

		/// <summary>Returns the notification mask specified for the principal in the specified server's policy.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		/// <param name="principalID">should be the Guid of a combined user (including TEAM_EVERYONE and TEAM_SUBSCRIPTION) or team.</param>
		public long getPrincipalNotification(string serverAlias, Guid principalID)
		{
		    long result;
		    lock (this) {
    			ServerPolicy serverPolicy = getServerPolicy(serverAlias);
    			Policy policy = null;
    			if (serverPolicy.principalPolicyMap != null) {
    			    policy = (Policy) serverPolicy.principalPolicyMap.get(principalID);
    			}
    			result = (policy != null) ? policy.notificationMask : 0L;
    		}
			return result;
		}
		
		/// <summary>Returns the notification mask specified for the principal using the current server's policy.</summary>
		/// <param name="principalID">should be the Guid of a combined user (including TEAM_EVERYONE and TEAM_SUBSCRIPTION) or team.</param>
		public long getPrincipalNotification(Guid principalID)
		{
		    return getPrincipalNotification(null, principalID);
		}
		
        [JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
        public Sequence getServerAliases()
		{
		    Sequence result;
		    lock (this) {
    			Array serverAliases = new Array();
    			if (serverPolicyMap != null) {
    				java.util.Enumeration keysIterator = serverPolicyMap.keys();
    				while (keysIterator.hasMoreElements()) {
    					serverAliases.add(keysIterator.nextElement());
    				}
    			}
    			result = serverAliases;
    		}
		    return result;
		}
		
		/// <summary>Sets a default lock to use when creating child objects in this container
		/// If the child object does not have a type specific default set, this one will be used
		/// Use a SecureObjectTypes or type as the first parameter
		/// NOTE: This needs to be set through the remote interfaces to update the server cache.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		public void setChildDefaultLock(string serverAlias, int secureObjectType, SecureObjectLock3 defaultLock)
		{
		    lock (this) {
    			ServerPolicy serverPolicy = getServerPolicy(serverAlias);
    			if (serverPolicy.childDefaultLocks == null) {
    				serverPolicy.childDefaultLocks = new HashMap();
    			}
    			// put replaces any existing default for this type. v2 used add.
    			serverPolicy.childDefaultLocks.put(new java.lang.Integer(secureObjectType), defaultLock);
    		}
		}
		
		/// <summary>Sets a default lock to use when creating child objects in this container
		/// If the child object does not have a type specific default set, this one will be used
		/// Use a SecureObjectTypes or type as the first parameter
		/// NOTE: This needs to be set through the remote interfaces to update the server cache.</summary>
		public void setChildDefaultLock(int secureObjectType, SecureObjectLock3 defaultLock)
		{
		    lock (this) {
		        // The monitor is re-entrant, so the nested lock in the alias overload does not
		        // deadlock.
		        setChildDefaultLock(null, secureObjectType, defaultLock);
		    }
		}

		/// <summary>Specifies what default access is applied to principals that have not been explicitly specified i.e. added to this lock.
		/// The defaultUserAccess is based on the user access rights defined in
		/// SecureObjectRights. Access defaults should then be logically
		/// ored interats.
		/// NOTE: This needs to be set through the remote interfaces to update the server cache.
		/// </summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		public void setDefaultUserAccess(string serverAlias, long defaultUserAccess)
		{
		    lock (this) {
		        ServerPolicy serverPolicy = getServerPolicy(serverAlias);
		        serverPolicy.defaultUserAccess = defaultUserAccess;
		    }
		}
		
		/// <summary>Specifies what default access is applied to a token that has not been explicitly specified i.e. added to this lock.
		/// The defaultUserAccess is based on the user access rights defined in
		/// SecureObjectRights. Access defaults should then be logically
		/// ored interats.
		/// NOTE: This needs to be set through the remote interfaces to update the server cache.
		/// </summary>
		public void setDefaultUserAccess(long defaultUserAccess)
		{
		    setDefaultUserAccess(null, defaultUserAccess);
		}

		/// <summary>If both the accessMask and notificationMask are zero, the specified principalID is removed
		/// from the specified server's policy.
		/// NOTE: This needs to be set through the remote interfaces to update the server cache.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		/// <param name="principalID">should be the Guid of a combined user (including TEAM_EVERYONE and TEAM_SUBSCRIPTION) or team.</param>
		public void setPrincipalPolicy(string serverAlias, Guid principalID, long accessMask, long notificationMask)
		{
		    lock (this) {
    			ServerPolicy serverPolicy = getServerPolicy(serverAlias);
    			if (serverPolicy.principalPolicyMap == null) {
    			    serverPolicy.principalPolicyMap = new HashMap();
    			}
    			// Zero access and zero notification means removal. The principal then reads back
    			// as 0/0 and drops out of enumerations and counts.
    			if (accessMask == 0L && notificationMask == 0L) {
    			    serverPolicy.principalPolicyMap.remove(principalID);
    			} else {
    				serverPolicy.principalPolicyMap.put(principalID, new Policy(accessMask, notificationMask));
    			}
    		}
		}
		
		/// <summary>If both the accessMask and notificationMask are zero, the specified principalID is removed
		/// from the current server's policy.
		/// NOTE: This needs to be set through the remote interfaces to update the server cache.</summary>
		/// <param name="principalID">should be the Guid of a combined user (including TEAM_EVERYONE and TEAM_SUBSCRIPTION) or team.</param>
		public void setPrincipalPolicy(Guid principalID, long accessMask, long notificationMask)
		{
		    lock (this) {
		        setPrincipalPolicy(null, principalID, accessMask, notificationMask);
		    }
		}

		/// <summary>Returns the server policy (within this lock) associated with the specified alias.
		/// A new serverPolicy (within this lock) is created if it does not exist for the specified alias.</summary>
		/// <param name="serverAlias">Specifies the server that created the lock.
		/// This alias is used to access that server's access policy map.
		/// If the specified serverAlias is null, the alias is taken from the current ServerContext.</param>
		private ServerPolicy getServerPolicy(string serverAlias)
		{
		    // Even a read creates the map and, below, an entry for the alias, so getters change
		    // the lock's contents.
		    if (serverPolicyMap == null) {
		        serverPolicyMap = new HashMap();
			}
			ServerPolicy serverPolicy = null;
			if (serverAlias == null) {
				if (ServerContext.isClassInitialized()) {
					serverAlias = ServerContext.getSingleton().getServerAlias();
				} else {
					// With no alias and no initialised ServerContext, a detached policy is
					// returned and not stored. Writes made through it are lost, and reads see
					// defaults.
					serverPolicy = new ServerPolicy();
				}
			}
			if (serverPolicy == null) {
    			serverPolicy = (ServerPolicy)serverPolicyMap.get(serverAlias);
    			if (serverPolicy == null) {
    			    serverPolicy = new ServerPolicy();
    			    // A null alias from ServerContext would be stored under a null key here.
    			    serverPolicyMap.put(serverAlias, serverPolicy);
    			}
            }
			return serverPolicy;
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
	} /* class SecureObjectLock3 */
}
