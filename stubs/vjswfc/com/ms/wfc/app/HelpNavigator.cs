// Stand-in for WFC (com.ms.wfc.app), written for this project: the part of a help file to show
// (System.Windows.Forms.HelpNavigator's values).
namespace com.ms.wfc.app
{
	public class HelpNavigator : global::com.ms.wfc.core.Enum
	{
		public const int TOPIC = (int)System.Windows.Forms.HelpNavigator.Topic;

		public const int TABLEOFCONTENTS = (int)System.Windows.Forms.HelpNavigator.TableOfContents;

		public const int INDEX = (int)System.Windows.Forms.HelpNavigator.Index;

		public const int FIND = (int)System.Windows.Forms.HelpNavigator.Find;
	}
}
