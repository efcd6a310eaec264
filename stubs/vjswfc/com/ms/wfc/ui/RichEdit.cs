// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC rich text box over a System.Windows.Forms.RichTextBox.</summary>
	public class RichEdit : Control
	{
		protected override WF.Control createPeer() => new WF.RichTextBox();

		private WF.RichTextBox box() => (WF.RichTextBox)getPeer();

		public virtual void setLines(string[] value) => box().Lines = value;

		public virtual void copy() => box().Copy();

		public virtual void cut() => box().Cut();

		public virtual void paste() => box().Paste();

		public virtual string getRTF() => controlRtf(box().Rtf);

		/// <summary>
		/// The RTF in the form that the Win32 rich edit control under WFC's RichEdit writes: a default font of its font table,
		/// the table straight after the header, and no generator group. Mono's RichTextBox writes \deff-1 when the box's
		/// font is not in the table, a line break before the table and a {\*\generator Mono RichTextBox;} group before the
		/// text, which the program's RTF readers (RtfToMetafile, 017's DwgRichText) read as text.
		/// </summary>
		private static string controlRtf(string rtf) => rtf.Replace("\\deff-1", "\\deff0").Replace(System.Environment.NewLine + "{\\fonttbl", "{\\fonttbl").Replace("{\\*\\generator Mono RichTextBox;}", "");

		public virtual void setRTF(string value)
		{
			try
			{
				box().Rtf = value;
			}
			catch (System.ArgumentException)
			{
				box().Text = value;
			}
		}

		public virtual string getSelRTF() => controlRtf(box().SelectedRtf);

		public virtual void setSelRTF(string value) => box().SelectedRtf = value;

		public virtual string getSelText() => box().SelectedText;

		public virtual void setSelText(string value) => box().SelectedText = value;

		public virtual void setSelectedText(string value) => box().SelectedText = value;

		public virtual string getSelectedText() => box().SelectedText;

		public virtual bool getSelProtected() => box().SelectionProtected;

		public virtual void setSelProtected(bool value) => box().SelectionProtected = value;

		public virtual void setSelLength(int value) => box().SelectionLength = value;

		public virtual void setHideSelection(bool value) => box().HideSelection = value;

		public virtual void setAcceptsTab(bool value) => box().AcceptsTab = value;

		/// <summary>With false, Enter is left to the form (its accept button) instead of starting a new line.</summary>
		public virtual void setAcceptsReturn(bool value)
		{
			acceptsReturn = value;
			if (!keyHooked)
			{
				keyHooked = true;
				box().KeyDown += (s, e) => { if (!acceptsReturn && e.KeyCode == WF.Keys.Enter) e.SuppressKeyPress = true; };
			}
		}

		private bool acceptsReturn = true, keyHooked;

		/// <summary>HorizontalAlignment values, for the whole text.</summary>
		public virtual void setTextAlign(int value)
		{
			box().SelectAll();
			box().SelectionAlignment = (WF.HorizontalAlignment)value;
			box().Select(0, 0);
		}

		public virtual int getSelectionStart() => box().SelectionStart;

		public virtual void setSelectionStart(int value) => box().SelectionStart = value;

		public virtual int getSelectionEnd() => box().SelectionStart + box().SelectionLength;

		public virtual void setSelectionEnd(int value) => box().SelectionLength = System.Math.Max(0, value - box().SelectionStart);

		public virtual void select(int start, int length) => box().Select(start, length);

		public virtual void selectAll() => box().SelectAll();

		public virtual Color getSelColor() => new Color(box().SelectionColor);

		public virtual void setSelColor(Color value) => box().SelectionColor = value.toSystem();

		public virtual Font getSelFont() => box().SelectionFont == null ? null : new Font(box().SelectionFont);

		public virtual void setSelFont(Font value) => box().SelectionFont = value.toSystem();

		/// <summary>HorizontalAlignment values.</summary>
		public virtual int getSelAlignment() => (int)box().SelectionAlignment;

		public virtual void setSelAlignment(int value) => box().SelectionAlignment = (WF.HorizontalAlignment)value;

		public virtual bool getReadOnly() => box().ReadOnly;

		public virtual void setReadOnly(bool value) => box().ReadOnly = value;

		public virtual void setMultiline(bool value) => box().Multiline = value;

		public virtual void setWordWrap(bool value) => box().WordWrap = value;

		/// <summary>RichEditScrollBars values (NONE 0, HORIZONTAL 1, VERTICAL 2, BOTH 3, as System.Windows.Forms).</summary>
		public virtual void setScrollBars(int value) => box().ScrollBars = (WF.RichTextBoxScrollBars)value;

		public virtual void setBorderStyle(int value) => box().BorderStyle = (WF.BorderStyle)value;

		public virtual void setMaxLength(int value) => box().MaxLength = value;

		public virtual void clear() => box().Clear();

		public virtual int find(string text) => box().Find(text);
	}
}
