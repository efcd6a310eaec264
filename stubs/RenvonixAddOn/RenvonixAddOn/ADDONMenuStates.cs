// Stand-in for the add-on COM interop library (RenvonixAddOn), written for this project: the state of an add-on's menu.
namespace RenvonixAddOn
{
	public enum ADDONMenuStates
	{
		ADDON_MENUSTATE_MENUENABLED = 1,
	}
}
