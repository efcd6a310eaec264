// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC status bar over a System.Windows.Forms.StatusBar (docked at the bottom).</summary>
	public class StatusBar : Control
	{
		protected override WF.Control createPeer() => new WF.StatusBar();

		private WF.StatusBar bar() => (WF.StatusBar)getPeer();

		public virtual void setPanels(StatusBarPanel[] panels)
		{
			bar().Panels.Clear();
			foreach (StatusBarPanel p in panels)
			{
				bar().Panels.Add(p.toSystem());
			}
		}

		public virtual void addPanel(StatusBarPanel panel) => bar().Panels.Add(panel.toSystem());
	}
}
