/*
 * Builds, for each user linked to a visited user, a bit mask of how the two are related, and can
 * split the result into contact, blocked and added-to-contacts sets. onPeer merges flags into
 * userStatusMap per peer user; getUsers, getUserInfo and getPersistanceSets read that map after
 * the walk.
 */
using System;
using com.renvonix.objectWeb;
namespace com.renvonix.admin.server
{
	public class GetLinkedUsersSpider : com.renvonix.objectWeb.WebSpider
	{
		/// <summary>
		/// Bit flags OR-ed into one int per user. For example, an enabled peer reached over an
		/// outgoing contact link and over a block link in another direction ends at 1 | 2 | 16 =
		/// 19.
		/// </summary>
		public const int INFO_ENABLED = 1;
		public const int INFO_CONTACT = 2;
		public const int INFO_ADDED_TO_CONTACTS = 4;
		public const int INFO_BLOCKED = 8;
		public const int INFO_BLOCKED_BY = 16;
		public const int INFO_CONTACT_OF = 32;
		/// <summary>
		/// Indices into the array returned by getPersistanceSets.
		/// </summary>
		public const int INDEX_CONTACTS = 0;
		public const int INDEX_BLOCKED = 1;
		public const int INDEX_ADDED_TO_CONTACTS = 2;
		private readonly com.fenvovio.jgl.HashMap userStatusMap = new com.fenvovio.jgl.HashMap();
		public override int onPeer(int currentObjectClassID, int currentObjectQualifier, int peerObjectClassID, int peerObjectQualifier, int linkClassID, int linkDirection, int linkQualifier)
		{
            if (currentObjectClassID == BoundUser.OBJECT_CLASS_ID && peerObjectClassID == BoundUser.OBJECT_CLASS_ID)
            {
                BoundUser user = (BoundUser)getPeerComponent(0);
                // Starts from the flags already stored for this user, so several links to the same
                // user accumulate rather than replace each other.
                var info = getUserInfo(user);
                if ((peerObjectQualifier & UserObjectClass.QUALIFIER_ENABLED) != 0)
                {
                    info |= INFO_ENABLED;
                }
                //
                switch (linkClassID)
                {
                    // The contact-of flag and the added-to-contacts flag come only from contact
                    // links in a direction other than OUT; the added flag also needs the qualifier
                    // bit.
                    case (SystemWeb.CONTACT_LINK_ID):
                        if (linkDirection == WebSpider.LINK_DIRECTION_OUT)
                        {
                            info |= INFO_CONTACT;
                        }
                        else
                        {
                            info |= INFO_CONTACT_OF;
                            if ((linkQualifier & SystemWeb.CONTACT_QUALIFIER_ADDED_TO_CONTACTS) != 0)
                                info |= INFO_ADDED_TO_CONTACTS;
                        }
                        break;
                    case (SystemWeb.BLOCKED_LINK_ID):
                        if (linkDirection == WebSpider.LINK_DIRECTION_OUT)
                        {
                            info |= INFO_BLOCKED;
                        }
                        else
                        {
                            info |= INFO_BLOCKED_BY;
                        }
                        break;
                }

                // Every user peer is stored, even over other link classes, so it still appears in
                // getUsers with only its enabled bit or with 0.
                setUserInfo(user, info);
            }
			return WebSpider.CONTINUE;
		}
		
		public virtual int getUserInfo(BoundUser user)
		{
			// A user not in the map reads as 0, with no flags set.
			java.lang.Integer value_Renamed = (java.lang.Integer) userStatusMap.get(user);
			return (value_Renamed != null?value_Renamed.intValue():0);
		}
		
		/// <summary>
		/// Copies the map keys into a new Array; the order follows the map's enumeration.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getUsers()
		{
			com.fenvovio.jgl.Array userList = new com.fenvovio.jgl.Array();
			//
			java.util.Enumeration userEnumeration = userStatusMap.keys();
			while (userEnumeration.hasMoreElements())
			{
				/* while */
				userList.add(userEnumeration.nextElement());
			}	/* while */
			return userList;
		}
		
		/// <summary>
		/// Builds new sets on each call from the stored masks. A user can land in several sets, and
		/// the enabled, contact-of and blocked-by flags are not used here.
		/// </summary>
		public virtual com.fenvovio.jgl.HashSet[] getPersistanceSets()
		{
            var sets = new com.fenvovio.jgl.HashSet[3];
            sets[0] = new com.fenvovio.jgl.HashSet();
            sets[1] = new com.fenvovio.jgl.HashSet();
            sets[2] = new com.fenvovio.jgl.HashSet();
            //
            var iter = userStatusMap.start();
            while (!iter.atEnd())
            {
                var pair = (com.fenvovio.jgl.Pair)iter.get();
                var user = (BoundUser)pair.first;
                var info = ((java.lang.Integer)pair.second).intValue();
                if ((info & GetLinkedUsersSpider.INFO_CONTACT) != 0) sets[GetLinkedUsersSpider.INDEX_CONTACTS].put(user);
                if ((info & GetLinkedUsersSpider.INFO_BLOCKED) != 0) sets[GetLinkedUsersSpider.INDEX_BLOCKED].put(user);
                if ((info & GetLinkedUsersSpider.INFO_ADDED_TO_CONTACTS) != 0) sets[GetLinkedUsersSpider.INDEX_ADDED_TO_CONTACTS].put(user);
                //
                iter.advance();
            }

            return sets;
		}
		
		private void  setUserInfo(BoundUser user, int userInfo)
		{
			userStatusMap.put(user, new java.lang.Integer(userInfo));
		}
	}
}
