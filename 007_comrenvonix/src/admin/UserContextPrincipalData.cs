/*
 * Holds the users bound to a context together with the principal IDs gathered for each of them.
 * setupMap builds the user-to-IDs map lazily from the bound users, giving each one an empty ID
 * list. Every public method that reads or writes the map calls setupMap first. Those methods are
 * synchronized on the instance, so the lazy build and the list updates happen under one lock.
 * Principal IDs can be recorded only for users that were in the bound list passed to the
 * constructor.
 */
namespace com.renvonix.admin
{
	[System.Serializable]
	public sealed class UserContextPrincipalData
	{
		private const long serialVersionUID = 4L;
		public readonly long limitedAccessMask;
		private readonly com.fenvovio.jgl.Sequence boundUsers;
		private com.fenvovio.jgl.HashMap userToPrincipalIDSetMap;
		
		public UserContextPrincipalData(com.fenvovio.jgl.Sequence boundUsers, long limitedAccessMask)
		{
			this.boundUsers = boundUsers;
			this.limitedAccessMask = limitedAccessMask;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void  addPrincipalIDForUser(BoundUser user, com.renvonix.utils.Guid principalID)
		{
			// A user who was not bound at construction has no entry, so IDs added for that user
			// are dropped without notice.
			setupMap();
			com.fenvovio.jgl.Array principalIDSet = (com.fenvovio.jgl.Array) userToPrincipalIDSetMap.get(user);
			// The contains check keeps each user's list free of duplicates; adding the same GUID
			// twice leaves one entry.
			if (principalIDSet != null && !principalIDSet.contains(principalID))
				principalIDSet.add(principalID);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public com.fenvovio.jgl.Sequence getAllPrincipalIDs()
		{
			com.fenvovio.jgl.Array allPrincipalIDs = new com.fenvovio.jgl.Array();
			setupMap();
			// Merges every user's list into one and skips IDs already collected, so an ID held by
			// two users appears once, in the order first met.
			java.util.Enumeration elements = userToPrincipalIDSetMap.elements();
			while (elements.hasMoreElements())
			{
				com.fenvovio.jgl.Array principalIDSet = (com.fenvovio.jgl.Array) elements.nextElement();
				int setSize = principalIDSet.size();
				for (int i = 0; i < setSize; i++)
				{
					com.renvonix.utils.Guid principalID = (com.renvonix.utils.Guid) principalIDSet.at(i);
					if (!allPrincipalIDs.contains(principalID))
						allPrincipalIDs.add(principalID);
				}
			}
			return allPrincipalIDs;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public com.fenvovio.jgl.Sequence getPrincipalIDsForUser(BoundUser user)
		{
			setupMap();
			com.fenvovio.jgl.Array principalIDSet = (com.fenvovio.jgl.Array) userToPrincipalIDSetMap.get(user);
			com.fenvovio.jgl.Sequence returnValue;
			if (principalIDSet == null)
                returnValue = new com.fenvovio.jgl.adapters.ObjectArray(new object[new java.lang.Integer(0).intValue()]);
			else
				returnValue =  (com.fenvovio.jgl.Sequence) principalIDSet.MemberwiseClone();
			return returnValue;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public com.fenvovio.jgl.Sequence getUsers()
		{
			// Returns the MemberwiseClone result of the bound-user sequence, not the field itself.
			return (com.fenvovio.jgl.Sequence) boundUsers.MemberwiseClone();
		}
		private void  setupMap()
		{
			// Builds the map only once; later calls find it already set. The method is private and
			// is reached only from the synchronized methods.
			if (userToPrincipalIDSetMap == null)
			{
				userToPrincipalIDSetMap = new com.fenvovio.jgl.HashMap();
				java.util.Enumeration enumerator = boundUsers.elements();
				while (enumerator.hasMoreElements())
					userToPrincipalIDSetMap.put(enumerator.nextElement(), new com.fenvovio.jgl.Array());
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
