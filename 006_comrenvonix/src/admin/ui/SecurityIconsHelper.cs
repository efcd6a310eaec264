/*
 * Maps objects shown in the security UI to indexes into the localized SECURITY_ICONS image list
 * returned by getImageList. getIconIndexForObject dispatches on the runtime type of its argument.
 * Everyone and secure-object rights map straight to a localized integer. BoundUser and
 * RenvonixAccount both go through getIconIndexForUser, which reads the user's current state from
 * the UserStatusContext singleton. Unrecognized objects and unlisted secure-object types yield -1,
 * so callers must treat that value as no icon.
 */
#region Using directives

using System;
using com.renvonix.utils;
using com.renvonix.client;
using com.renvonix.admin.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;

using com.ms.wfc.ui;

#endregion

namespace com.renvonix.admin.ui
{
public class SecurityIconsHelper
{
	/// <summary>
	/// The type tests run in order, and a null argument matches none of them, so it returns -1.
	/// </summary>
	public static int getIconIndexForObject(System.Object @object)
	{
		int iconIndex;

		if (@object is Everyone)
		{
			iconIndex = LInteger.getLocalizedInteger("EVERYONE_ICON");
		}
		else if (@object is BoundUser)
		{
			BoundUser user = (BoundUser) @object;
			iconIndex = SecurityIconsHelper.getIconIndexForUser(user);
		}
		else if (@object is RenvonixAccount)
		{
			RenvonixAccount account = (RenvonixAccount) @object;
			// An account is turned into a BoundUser from its user name and server alias, so
			// accounts and bound users get the same status-based icon.
			iconIndex = SecurityIconsHelper.getIconIndexForUser(new BoundUser(account.getUserName(), account.getServerAlias()));
		}
		else if (@object is SecureObjectRights)
		{
			SecureObjectRights secureObjectRights = (SecureObjectRights) @object;
			// The icon depends on the type of secure object.
			switch (secureObjectRights.getSecureObjectType())
			{
				case com.renvonix.admin.secureObjects.SecureObjectTypes.DESIGN:
					iconIndex = LInteger.getLocalizedInteger("DESIGN_ICON");
					break;

				case com.renvonix.admin.secureObjects.SecureObjectTypes.DRAWING:
					iconIndex = LInteger.getLocalizedInteger("DRAWING_ICON");
					break;

				case com.renvonix.admin.secureObjects.SecureObjectTypes.FEATURE:
					iconIndex = LInteger.getLocalizedInteger("FEATURE_ICON");
					break;

				case com.renvonix.admin.secureObjects.SecureObjectTypes.FOLDER:
					iconIndex = LInteger.getLocalizedInteger("FOLDER_ICON");
					break;

				case com.renvonix.admin.secureObjects.SecureObjectTypes.SYMBOL:
					iconIndex = LInteger.getLocalizedInteger("SYMBOL_ICON");
					break;

				case com.renvonix.admin.secureObjects.SecureObjectTypes.UNKNOWN:
					iconIndex = LInteger.getLocalizedInteger("UNKNOWN_ICON");
					break;

				case com.renvonix.admin.secureObjects.SecureObjectTypes.BOMTABLE:
					iconIndex = LInteger.getLocalizedInteger("BOM_ICON");
					break;

				default:
					iconIndex = -1;
					break;
			} //end switch
		}
		else
		{
			iconIndex = -1;
		}

		return iconIndex;
	}

	public static ImageList getImageList()
	{
		return LImageList.getLocalizedImageList("SECURITY_ICONS");
	}

	/// <summary>
	/// Blocked state wins over extended status, and extended status (busy, away, appear offline)
	/// wins over the plain online or offline status. Any exception while reading status is logged
	/// and gives the unknown-user icon instead of propagating.
	/// </summary>
	private static int getIconIndexForUser(BoundUser user)
	{
		int iconIndex;
		try
		{
			UserStatus userStatus = UserStatusContext.getSingleton().getUserStatus(user, false);
			// Blocked users have their own icon.
			if (userStatus.isBlocked())
			{
				string resourceID = userStatus.isOffline() ? "USER_OFFLINE_BLOCKED" : "USER_ONLINE_BLOCKED";
				iconIndex = LInteger.getLocalizedInteger(resourceID);
				return iconIndex;
			}

			int status = userStatus.getExtendedStatus();

			if (status == UserStatus.EX_STATUS_BUSY)
			{
				iconIndex = LInteger.getLocalizedInteger("USER_STATE_BUSY");
			}
			else if (status == UserStatus.EX_STATUS_AWAY)
			{
				iconIndex = LInteger.getLocalizedInteger("USER_STATE_AWAY");
			}
			else if (status == UserStatus.EX_STATUS_APPEAR_OFFLINE && !UserStatusContext.getSingleton().amIAnRenvonixAssistant(null))
			{
				// Appear-offline users show as offline unless amIAnRenvonixAssistant(null) is
				// true. In that case the check falls through to the plain status tests below.
				iconIndex = LInteger.getLocalizedInteger("USER_STATE_OFFLINE");
			}
			else if (userStatus.getStatus() == UserStatus.STATUS_ONLINE)
			{
				iconIndex = LInteger.getLocalizedInteger("USER_STATE_ONLINE");
			}
			else if (userStatus.getStatus() == UserStatus.STATUS_OFFLINE)
			{
				iconIndex = LInteger.getLocalizedInteger("USER_STATE_OFFLINE");
			}
			else
			{
				iconIndex = LInteger.getLocalizedInteger("USER_STATE_UNKNOWN");
			}
		}
		catch (System.Exception e)
		{
			ApplicationContext.logException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			iconIndex = LInteger.getLocalizedInteger("USER_STATE_UNKNOWN");
		}
		return iconIndex;
	}

}
} //com.renvonix.admin.ui
