// Stand-in for the add-on COM interop library (RenvonixAddOn), written for this project: the mouse buttons the client reports to an add-on command.
namespace RenvonixAddOn
{
	public enum ADDONMouseButtons
	{
		ADDON_MB_NONE = 0,
		ADDON_MB_LEFT = 1,
		ADDON_MB_RIGHT = 2,
		ADDON_MB_BOTH = 3,
		ADDON_MB_MIDDLE = 4,
	}
}
