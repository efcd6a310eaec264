// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A WFC list view column over a System.Windows.Forms.ColumnHeader.</summary>
	public class ColumnHeader : global::com.ms.wfc.core.Component
	{
		private readonly System.Windows.Forms.ColumnHeader header = new System.Windows.Forms.ColumnHeader();

		public ColumnHeader()
		{
			header.Tag = this;
		}

		public ColumnHeader(string text, int width) : this()
		{
			header.Text = text;
			header.Width = width;
		}

		public ColumnHeader(string text, int width, int textAlign) : this(text, width) => setTextAlign(textAlign);

		public System.Windows.Forms.ColumnHeader toSystem() => header;

		public virtual string getText() => header.Text;

		public virtual void setText(string value) => header.Text = value;

		public virtual int getWidth() => header.Width;

		public virtual void setWidth(int value) => header.Width = value;

		/// <summary>A HorizontalAlignment value.</summary>
		public virtual int getTextAlign() => (int)header.TextAlign;

		public virtual void setTextAlign(int value) => header.TextAlign = (System.Windows.Forms.HorizontalAlignment)value;

		public virtual void setTextAlignment(int value) => setTextAlign(value);

		public virtual int getIndex() => header.Index;
	}
}
