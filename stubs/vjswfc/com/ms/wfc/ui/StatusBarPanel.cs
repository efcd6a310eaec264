// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A panel of a WFC status bar over a System.Windows.Forms.StatusBarPanel.</summary>
	public class StatusBarPanel : global::com.ms.wfc.core.Component
	{
		private readonly System.Windows.Forms.StatusBarPanel panel = new System.Windows.Forms.StatusBarPanel();

		public StatusBarPanel()
		{
			panel.Tag = this;
		}

		public System.Windows.Forms.StatusBarPanel toSystem() => panel;

		public virtual string getText() => panel.Text;

		public virtual void setText(string value) => panel.Text = value ?? "";

		public virtual string getToolTipText() => panel.ToolTipText;

		public virtual void setToolTipText(string value) => panel.ToolTipText = value;

		public virtual int getWidth() => panel.Width;

		public virtual void setWidth(int value) => panel.Width = value;

		/// <summary>HorizontalAlignment values.</summary>
		public virtual void setAlignment(int value) => panel.Alignment = (System.Windows.Forms.HorizontalAlignment)value;

		/// <summary>StatusBarPanelAutoSize values (NONE 1, SPRING 2, CONTENTS 3, as System.Windows.Forms).</summary>
		public virtual void setAutoSize(int value) => panel.AutoSize = (System.Windows.Forms.StatusBarPanelAutoSize)value;

		/// <summary>StatusBarPanelBorderStyle values (NONE 1, RAISED 2, SUNKEN 3, as System.Windows.Forms).</summary>
		public virtual void setBorderStyle(int value) => panel.BorderStyle = (System.Windows.Forms.StatusBarPanelBorderStyle)value;

		public virtual void setIcon(Icon value) => panel.Icon = value == null ? null : value.toSystemIcon();
	}
}
