// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A WFC form menu bar over a System.Windows.Forms.MainMenu.</summary>
	public class MainMenu : Menu
	{
		private readonly System.Windows.Forms.MainMenu menu = new System.Windows.Forms.MainMenu();

		public MainMenu()
		{
		}

		internal override System.Windows.Forms.Menu toSystemMenu() => menu;

		public System.Windows.Forms.MainMenu toSystem() => menu;
	}
}
