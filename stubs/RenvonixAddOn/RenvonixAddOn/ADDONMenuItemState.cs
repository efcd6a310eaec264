// Stand-in for the add-on COM interop library (RenvonixAddOn), written for this project: the state an add-on gives one of its menu items.
namespace RenvonixAddOn
{
	public enum ADDONMenuItemState
	{
		ADDON_MIS_ENABLED = 0,
		ADDON_MIS_DISABLED = 1,
		ADDON_MIS_CHECKED = 2,
		ADDON_MIS_DOWN = 3,
	}
}
