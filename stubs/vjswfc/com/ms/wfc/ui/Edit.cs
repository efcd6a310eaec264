// Stand-in for WFC (com.ms.wfc.ui), written for this project: a text box over System.Windows.Forms.TextBox.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class Edit : Control
	{
		protected override WF.Control createPeer()
		{
			return new WF.TextBox();
		}

		private WF.TextBox box()
		{
			return (WF.TextBox)getPeer();
		}

		public virtual void setAutoSize(bool value)
		{
			box().AutoSize = value;
		}

		/// <summary>WFC BorderStyle values equal System.Windows.Forms.BorderStyle's (NONE 0, FIXED_SINGLE 1, FIXED_3D 2).</summary>
		public virtual void setBorderStyle(int value)
		{
			box().BorderStyle = (WF.BorderStyle)value;
		}

		/// <summary>WFC HorizontalAlignment values equal System.Windows.Forms.HorizontalAlignment's (LEFT 0, RIGHT 1, CENTER 2).</summary>
		public virtual void setTextAlign(int value)
		{
			box().TextAlign = (WF.HorizontalAlignment)value;
		}

		public virtual int getTextAlign()
		{
			return (int)box().TextAlign;
		}

		public virtual bool getMultiline()
		{
			return box().Multiline;
		}

		public virtual void setMultiline(bool value)
		{
			box().Multiline = value;
		}

		public virtual bool getReadOnly()
		{
			return box().ReadOnly;
		}

		public virtual void setReadOnly(bool value)
		{
			box().ReadOnly = value;
		}

		public virtual int getSelectionStart()
		{
			return box().SelectionStart;
		}

		public virtual void setSelectionStart(int value)
		{
			box().SelectionStart = value;
		}

		public virtual void selectAll()
		{
			box().SelectAll();
		}

		/// <summary>One of ScrollBars' values (NONE 0, HORIZONTAL 1, VERTICAL 2, BOTH 3).</summary>
		public virtual void setScrollBars(int value)
		{
			((WF.TextBox)getPeer()).ScrollBars = (WF.ScrollBars)value;
		}

		public virtual void setMaxLength(int value)
		{
			((WF.TextBox)getPeer()).MaxLength = value;
		}

		/// <summary>One of CharacterCasing's values (NORMAL 0, UPPER 1, LOWER 2).</summary>
		public virtual void setCharacterCasing(int value)
		{
			((WF.TextBox)getPeer()).CharacterCasing = (WF.CharacterCasing)value;
		}

		public virtual void setAcceptsReturn(bool value)
		{
			box().AcceptsReturn = value;
		}

		public virtual int getSelectionEnd() => box().SelectionStart + box().SelectionLength;

		public virtual void setSelectionEnd(int value) => box().SelectionLength = System.Math.Max(0, value - box().SelectionStart);

		public virtual void setLines(string[] value) => box().Lines = value;

		public virtual void setAcceptsTab(bool value)
		{
			box().AcceptsTab = value;
		}

		public virtual void setPasswordChar(char value)
		{
			box().PasswordChar = value;
		}

		public virtual void setWordWrap(bool value)
		{
			box().WordWrap = value;
		}

		public virtual void setHideSelection(bool value)
		{
			box().HideSelection = value;
		}

		public virtual string getSelectedText()
		{
			return box().SelectedText;
		}

		public virtual void setSelectedText(string value)
		{
			box().SelectedText = value;
		}

		public virtual void select(int start, int length)
		{
			box().Select(start, length);
		}

		public virtual void clear()
		{
			box().Clear();
		}

	}
}
