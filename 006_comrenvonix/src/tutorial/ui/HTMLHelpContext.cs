using com.ms.vjsharp;

namespace com.renvonix.tutorial.ui
{
	using TUTORIALUTILSLib;
	
	/// <summary> Command and notification constants of the Microsoft HTML Help API, and access to the
	/// single HTML Help context of this session.
	/// </summary>
	public class HTMLHelpContext
	{
		public static readonly uint HH_DISPLAY_TOPIC = 0x0000;
		/// <summary>
		/// Shares the value 0 with HH_DISPLAY_TOPIC.
		/// </summary>
		public static readonly uint HH_HELP_FINDER = 0x0000; // WinHelp equivalent
		public static readonly uint HH_DISPLAY_TOC = 0x0001; // not currently implemented
		public static readonly uint HH_DISPLAY_INDEX = 0x0002; // not currently implemented
		public static readonly uint HH_DISPLAY_SEARCH = 0x0003; // not currently implemented
		public static readonly uint HH_SET_WIN_TYPE = 0x0004;
		public static readonly uint HH_GET_WIN_TYPE = 0x0005;
		public static readonly uint HH_GET_WIN_HANDLE = 0x0006;
		public static readonly uint HH_ENUM_INFO_TYPE = 0x0007; // Get Info type name, call repeatedly to enumerate, -1 at end
		public static readonly uint HH_SET_INFO_TYPE = 0x0008; // Add Info type to filter.
		public static readonly uint HH_SYNC = 0x0009;
		public static readonly uint HH_RESERVED1 = 0x000A;
		public static readonly uint HH_RESERVED2 = 0x000B;
		public static readonly uint HH_RESERVED3 = 0x000C;
		public static readonly uint HH_KEYWORD_LOOKUP = 0x000D;
		public static readonly uint HH_DISPLAY_TEXT_POPUP = 0x000E; // display string resource id or text in a popup window
		public static readonly uint HH_HELP_CONTEXT = 0x000F; // display mapped numeric value in dwData
		public static readonly uint HH_TP_HELP_CONTEXTMENU = 0x0010; // text popup help, same as WinHelp HELP_CONTEXTMENU
		public static readonly uint HH_TP_HELP_WM_HELP = 0x0011; // text popup help, same as WinHelp HELP_WM_HELP
		public static readonly uint HH_CLOSE_ALL = 0x0012; // close all windows opened directly or indirectly by the caller
		public static readonly uint HH_ALINK_LOOKUP = 0x0013; // ALink version of HH_KEYWORD_LOOKUP
		public static readonly uint HH_GET_LAST_ERROR = 0x0014; // not currently implemented // See HHERROR.h
		public static readonly uint HH_ENUM_CATEGORY = 0x0015; // Get category name, call repeatedly to enumerate, -1 at end
		public static readonly uint HH_ENUM_CATEGORY_IT = 0x0016; // Get category info type members, call repeatedly to enumerate, -1 at end
		public static readonly uint HH_RESET_IT_FILTER = 0x0017; // Clear the info type filter of all info types.
		public static readonly uint HH_SET_INCLUSIVE_FILTER = 0x0018; // set inclusive filtering method for untyped topics to be included in display
		public static readonly uint HH_SET_EXCLUSIVE_FILTER = 0x0019; // set exclusive filtering method for untyped topics to be excluded from display
		public static readonly uint HH_INITIALIZE = 0x001C; // Initializes the help system.
		public static readonly uint HH_UNINITIALIZE = 0x001D; // Uninitializes the help system.
		/// <summary>
		/// These two values are out of numeric order; 0xfc is the global property command and 0xfd
		/// the pretranslate command.
		/// </summary>
		public static readonly uint HH_PRETRANSLATEMESSAGE = 0x00fd; // Pretranslate Message
		public static readonly uint HH_SET_GLOBAL_PROPERTY = 0x00fc; // Set Global Property
		
		
		public const int HH_MAX_TABS = 19;
		// Notifications from HTML Help
		public const int HHN_NAVCOMPLETE = - 860;
		public const int HHN_TRACK = - 861;
		public const int HHN_WINDOW_CREATE = - 862;
		
		static private TUTORIALUTILSLib.IHHContext singleton;
		private HTMLHelpContext()
		{
		}
		
		/// <summary> Returns the singleton for this htmlhelp session.
		/// 
		/// @WARNING This method is NOT a factory, since there is only one singleton object.
		/// </summary>
		public static TUTORIALUTILSLib.IHHContext getSingleton()
		{
			// Lazy creation is not synchronized; two threads calling first at the same moment
			// could each create a context.
			if (singleton == null)
			{
				initializeClass();
			}
			return singleton;
		} // end getSingleton

		/// <summary>
		/// Calling this again replaces the singleton with a new context, and earlier callers keep
		/// the old one.
		/// </summary>
		public static void  initializeClass()
		{
			singleton = new HHContextClass();
		}
	}
}
