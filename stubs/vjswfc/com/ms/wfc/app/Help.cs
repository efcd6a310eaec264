// Stand-in for WFC (com.ms.wfc.app), written for this project: showing a help file, handing on to
// System.Windows.Forms.Help.
namespace com.ms.wfc.app
{
	public class Help
	{
		/// <summary>Shows the part of the help file that <paramref name="navigator"/> (a HelpNavigator value) names.</summary>
		public static void showHelp(global::com.ms.wfc.ui.Control parent, string url, int navigator, object param)
		{
			System.Windows.Forms.Help.ShowHelp(parent == null ? null : parent.getPeer(), url, (System.Windows.Forms.HelpNavigator)navigator, param);
		}

		public static void showHelpIndex(global::com.ms.wfc.ui.Control parent, string url)
		{
			System.Windows.Forms.Help.ShowHelpIndex(parent == null ? null : parent.getPeer(), url);
		}
	}
}
