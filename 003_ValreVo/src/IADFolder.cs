using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Repository and Reference are properties because callers in part 010 read them so; the other
	/// members keep the get_X form in which part 010 implements them.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADFolder interface")]
	public interface IADFolder
	{
		[DispId(1)] IADRepository Repository { get; }
		[DispId(2)] string Reference { get; }
		[DispId(3)] ADObjectType get_Type();
		[DispId(4)] IADRoot get_Root();
		[DispId(5)] string get_Name();
		[DispId(6)] IADFolder get_ParentFolder();
		[DispId(7)] IADFolders get_SubFolders();
		[DispId(8)] IADFolderItems get_FolderItems();
		[DispId(9)] IADFolder Copy(IADFolder pDestination, string newFolderName);
		[DispId(10)] IADFolder CreateSubFolder(string folderName);
		[DispId(11)] void Delete();
		[DispId(12)] bool IsRecycleBin();
		[DispId(13)] IADFolder Move(IADFolder pDestination, string newFolderName);
		[DispId(14)] void Rename(string newName);
		[DispId(15)] void setNotification(ADSecureObjectType secureObjectType, IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles, INotificationSelector notification, bool applyToAllSubFolders, bool applyToAllItems);
		[DispId(16)] void setPermission(ADSecureObjectType secureObjectType, IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles, IPermissionSelector permission, bool applyToAllSubFolders, bool applyToExistItems, bool publishingRepository);
		[DispId(17)] void ClearNotification(ADSecureObjectType secureObjectType, IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles, bool applyToAllSubFolders, bool applyToAllItems);
		[DispId(18)] void ClearNotificationToAll(ADSecureObjectType secureObjectType, bool applyToAllSubFolders, bool applyToAllItems);
		[DispId(19)] void ClearPermission(ADSecureObjectType secureObjectType, IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles, bool applyToAllSubFolders, bool applyToAllItems, bool unPublishingRepository);
		[DispId(20)] void ClearPermissionToAll(ADSecureObjectType secureObjectType, bool applyToAllSubFolders, bool applyToAllItems, bool unPublishingRepository);
		[DispId(21)] bool IsAccessibleToRole(IADTeamRole pRole, ref IPermissionSelector ppPermissions, ref INotificationSelector ppNotifications);
		[DispId(22)] bool IsAccessibleToTeam(IADTeam pTeam, ref IPermissionSelector ppPermissions, ref INotificationSelector ppNotifications);
		[DispId(23)] bool IsAccessibleToUser(IADUser pUser, ref IPermissionSelector ppPermissions, ref INotificationSelector ppNotifications);
	}
}
