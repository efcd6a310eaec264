// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A WFC list view row over a System.Windows.Forms.ListViewItem (whose Tag leads back here); sub-items are the other columns.</summary>
	public class ListItem
	{
		private readonly System.Windows.Forms.ListViewItem item;

		private object data;

		public ListItem() : this("") { }

		public ListItem(string text)
		{
			item = new System.Windows.Forms.ListViewItem(text ?? "");
			item.Tag = this;
		}

		public ListItem(string text, int imageIndex) : this(text) => item.ImageIndex = imageIndex;

		public ListItem(string text, int imageIndex, string[] subItems) : this(text, imageIndex) => setSubItems(subItems);

		public System.Windows.Forms.ListViewItem toSystem() => item;

		public static ListItem fromSystem(System.Windows.Forms.ListViewItem i) => i == null ? null : i.Tag as ListItem;

		public virtual string getText() => item.Text;

		public virtual void setText(string value) => item.Text = value ?? "";

		public virtual void setData(object value) => data = value;

		public virtual int getImageIndex() => item.ImageIndex;

		public virtual void setImageIndex(int value) => item.ImageIndex = value;

		public virtual void setStateImageIndex(int value) => item.StateImageIndex = value;

		public virtual bool getChecked() => item.Checked;

		public virtual void setChecked(bool value) => item.Checked = value;

		public virtual bool getSelected() => item.Selected;

		public virtual void setSelected(bool value) => item.Selected = value;

		public virtual bool getFocused() => item.Focused;

		public virtual void setFocused(bool value) => item.Focused = value;

		public virtual int getIndex() => item.Index;

		public virtual Color getForeColor() => new Color(item.ForeColor);

		public virtual void setForeColor(Color value) => item.ForeColor = value.toSystem();

		public virtual Color getBackColor() => new Color(item.BackColor);

		public virtual void setBackColor(Color value) => item.BackColor = value.toSystem();

		public virtual void setFont(Font value) => item.Font = value.toSystem();

		/// <summary>The text of column index + 1 (sub-item 0 is the first column after the item's own).</summary>
		public virtual string getSubItem(int index) => index + 1 < item.SubItems.Count ? item.SubItems[index + 1].Text : "";

		public virtual void setSubItem(int index, string text)
		{
			while (item.SubItems.Count <= index + 1)
			{
				item.SubItems.Add("");
			}
			item.SubItems[index + 1].Text = text ?? "";
		}

		public virtual string[] getSubItems()
		{
			string[] r = new string[System.Math.Max(0, item.SubItems.Count - 1)];
			for (int i = 0; i < r.Length; i++)
			{
				r[i] = item.SubItems[i + 1].Text;
			}
			return r;
		}

		public virtual void setSubItems(string[] values)
		{
			while (item.SubItems.Count > 1)
			{
				item.SubItems.RemoveAt(1);
			}
			foreach (string v in values)
			{
				item.SubItems.Add(v ?? "");
			}
		}

		public virtual Rectangle getBounds()
		{
			System.Drawing.Rectangle b = item.Bounds;
			return new Rectangle(b.X, b.Y, b.Width, b.Height);
		}

		public virtual void ensureVisible() => item.EnsureVisible();

		public virtual void beginEdit() => item.BeginEdit();

		public virtual void remove() => item.Remove();

		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public override string ToString() => "ListItem: " + item.Text;
	}
}
