using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Members that part 010 implements as get_X methods are declared in that form, so its
	/// classes implement them as they stand.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADFolderItem interface")]
	public interface IADFolderItem
	{
		[DispId(1)] ADObjectType get_Type();
		[DispId(2)] IADRoot get_Root();
		[DispId(3)] string get_Name();
		[DispId(4)] string get_Reference();
		[DispId(5)] IADFolder get_ParentFolder();
		[DispId(6)] ADObjectSubType get_ItemType();
		[DispId(7)] int get_CurrentVersionID();
		[DispId(8)] void AddNote(string subject, string description);
		[DispId(9)] void CheckIn(string comment);
		[DispId(10)] void CheckOut();
		[DispId(11)] void UndoCheckOut();
		[DispId(12)] bool IsCheckedIn();
		[DispId(13)] IADFolderItem Copy(IADFolder pDestination, string newItemName);
		[DispId(14)] IADFolderItem Move(IADFolder pDestination, string newItemName);
		[DispId(15)] void Share(IADFolder pDestination, string newItemName);
		[DispId(16)] void Rename(string newItemName);
		[DispId(17)] void Delete();
		[DispId(18)] void Label(string label);
		[DispId(19)] IADFolderItems EnumConstituents();
		[DispId(20)] IADSession Open();
		[DispId(21)] void Withdraw(string filename, bool checkOutFlag);
		[DispId(22)] void setPermission(IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles, IPermissionSelector permission, bool publishingRepository);
		[DispId(23)] void setNotification(IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles, INotificationSelector notification);
		[DispId(24)] void ClearNotification(IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles);
		[DispId(25)] void ClearNotificationToAll();
		[DispId(26)] void ClearPermission(IObjectCollector pUsers, IObjectCollector pTeams, IObjectCollector pRoles, bool unPublishingRepository);
		[DispId(27)] void ClearPermissionToAll(bool unPublishingRepository);
		[DispId(28)] bool IsAccessibleToRole(IADTeamRole pRole, ref IPermissionSelector ppPermissions, ref INotificationSelector ppNotifications);
		[DispId(29)] bool IsAccessibleToTeam(IADTeam pTeam, ref IPermissionSelector ppPermissions, ref INotificationSelector ppNotifications);
		[DispId(30)] bool IsAccessibleToUser(IADUser pUser, ref IPermissionSelector ppPermissions, ref INotificationSelector ppNotifications);
	}
}
