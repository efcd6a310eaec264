// Stand-in for WFC (com.ms.wfc.ui), written for this project: the enumeration of menu shortcut keys (a value the
// resource builder may store; no caller names one of its constants).
namespace com.ms.wfc.ui
{
	public class Shortcut : global::com.ms.wfc.core.Enum
	{
	}
}
