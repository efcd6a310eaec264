// Stand-in for WFC (com.ms.wfc.ui), written for this project: a button of a toolbar, with its text and style.
namespace com.ms.wfc.ui
{
	public class ToolBarButton : global::com.ms.wfc.core.Component
	{
		private string text;

		private int style;

		public virtual string getText()
		{
			return text;
		}

		public virtual void setText(string value)
		{
			text = value;
		}

		/// <summary>A ToolBarButtonStyle value.</summary>
		public virtual int getStyle()
		{
			return style;
		}

		public virtual void setStyle(int value)
		{
			style = value;
		}
	}
}
