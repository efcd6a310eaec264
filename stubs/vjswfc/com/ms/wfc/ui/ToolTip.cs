// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A WFC tool tip provider over a System.Windows.Forms.ToolTip.</summary>
	public class ToolTip : global::com.ms.wfc.core.Component
	{
		private readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();

		public ToolTip()
		{
		}

		public ToolTip(global::com.ms.wfc.core.Container container) => container.add(this);

		public virtual string getToolTip(Control control) => tip.GetToolTip(control.getPeer());

		public virtual void setToolTip(Control control, string text) => tip.SetToolTip(control.getPeer(), text);

		public virtual void setActive(bool value) => tip.Active = value;

		public virtual void setAutomaticDelay(int value) => tip.AutomaticDelay = value;

		public virtual void setInitialDelay(int value) => tip.InitialDelay = value;

		public virtual void setAutoPopDelay(int value) => tip.AutoPopDelay = value;

		public virtual void setReshowDelay(int value) => tip.ReshowDelay = value;

		public virtual void setShowAlways(bool value) => tip.ShowAlways = value;

		public virtual void removeAll() => tip.RemoveAll();

		public virtual int getInitialDelay() => tip.InitialDelay;

		/// <summary>The System.Windows.Forms tool tip that shows the tips.</summary>
		public System.Windows.Forms.ToolTip getPeer() => tip;

		public override void dispose() => tip.Dispose();
	}
}
