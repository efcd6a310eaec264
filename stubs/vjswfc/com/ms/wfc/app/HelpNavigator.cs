// Stand-in for WFC (com.ms.wfc.app), written for this project: the part of a help file to show
// (System.Windows.Forms.HelpNavigator's values).
namespace com.ms.wfc.app
{
	public class HelpNavigator : global::com.ms.wfc.core.Enum
	{
		public const int TABLEOFCONTENTS = (int)System.Windows.Forms.HelpNavigator.TableOfContents;

		public const int FIND = (int)System.Windows.Forms.HelpNavigator.Find;
	}
}
