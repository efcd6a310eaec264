// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC list view over a System.Windows.Forms.ListView; rows are ListItems, columns ColumnHeaders.</summary>
	public class ListView : Control
	{
		private ImageList smallImages, largeImages, stateImages;

		private ColumnClickEventHandler columnClick;

		private ItemCheckEventHandler itemCheck;

		private global::com.ms.wfc.core.EventHandler selectedIndexChanged, itemActivate;

		private ItemDragEventHandler itemDrag;

		public ListView()
		{
			WF.ListView l = list();
			l.View = WF.View.Details;
			l.ColumnClick += (s, e) => onColumnClick(new ColumnClickEvent(e.Column));
			l.ItemCheck += (s, e) =>
			{
				ItemCheckEvent c = new ItemCheckEvent(e.Index, (int)e.NewValue, (int)e.CurrentValue);
				onItemCheck(c);
				e.NewValue = (WF.CheckState)c.newValue;
			};
			l.SelectedIndexChanged += (s, e) => onSelectedIndexChanged(global::com.ms.wfc.core.Event.EMPTY);
			l.ItemActivate += (s, e) => onItemActivate(global::com.ms.wfc.core.Event.EMPTY);
			l.ItemDrag += (s, e) => onItemDrag(new ItemDragEvent((int)e.Button, ListItem.fromSystem(e.Item as WF.ListViewItem)));
			l.AfterLabelEdit += (s, e) =>
			{
				LabelEditEvent a = new LabelEditEvent(e.Item, e.Label);
				onAfterLabelEdit(a);
				e.CancelEdit = a.cancelEdit;
			};
		}

		protected override WF.Control createPeer() => new WF.ListView();

		private WF.ListView list() => (WF.ListView)getPeer();

		public virtual void setView(int value) => list().View = (WF.View)value;

		public virtual void setAutoArrange(bool value) => list().AutoArrange = value;

		public virtual void setHoverSelection(bool value) => list().HoverSelection = value;

		/// <summary>The bounds of the item, in the list view's client coordinates.</summary>
		public virtual Rectangle getItemRect(int index)
		{
			System.Drawing.Rectangle r = list().GetItemRect(index);
			return new Rectangle(r.X, r.Y, r.Width, r.Height);
		}

		/// <summary>One of ListViewAlignment's values.</summary>
		public virtual void setAlignment(int value) => list().Alignment = (WF.ListViewAlignment)value;

		public virtual int getView() => (int)list().View;

		public virtual ColumnHeader addColumn(string text, int width)
		{
			ColumnHeader c = new ColumnHeader(text, width);
			list().Columns.Add(c.toSystem());
			return c;
		}

		public virtual ColumnHeader addColumn(string text, int width, int textAlign)
		{
			ColumnHeader c = new ColumnHeader(text, width, textAlign);
			list().Columns.Add(c.toSystem());
			return c;
		}

		public virtual void setColumns(ColumnHeader[] columns)
		{
			list().Columns.Clear();
			foreach (ColumnHeader c in columns)
			{
				list().Columns.Add(c.toSystem());
			}
		}

		public virtual ColumnHeader[] getColumns()
		{
			ColumnHeader[] r = new ColumnHeader[list().Columns.Count];
			for (int i = 0; i < r.Length; i++)
			{
				r[i] = list().Columns[i].Tag as ColumnHeader;
			}
			return r;
		}

		public virtual ColumnHeader getColumn(int index) => list().Columns[index].Tag as ColumnHeader;

		public virtual int getColumnCount() => list().Columns.Count;

		public virtual void removeAllColumns() => list().Columns.Clear();

		public virtual ListItem addItem(string text)
		{
			ListItem i = new ListItem(text);
			list().Items.Add(i.toSystem());
			return i;
		}

		public virtual ListItem addItem(string text, int imageIndex)
		{
			ListItem i = new ListItem(text, imageIndex);
			list().Items.Add(i.toSystem());
			return i;
		}

		public virtual ListItem addItem(string text, int imageIndex, string[] subItems)
		{
			ListItem i = new ListItem(text, imageIndex, subItems);
			list().Items.Add(i.toSystem());
			return i;
		}

		public virtual ListItem addItem(ListItem item)
		{
			// As WFC, the list shows what the item answers (a subclass may answer its text and image itself).
			item.toSystem().Text = item.getText() ?? "";
			item.toSystem().ImageIndex = item.getImageIndex();
			list().Items.Add(item.toSystem());
			return item;
		}

		public virtual void insertItem(int index, ListItem item) => list().Items.Insert(index, item.toSystem());

		public virtual void setItems(ListItem[] items)
		{
			list().Items.Clear();
			foreach (ListItem i in items)
			{
				list().Items.Add(i.toSystem());
			}
		}

		public virtual ListItem[] getItems()
		{
			ListItem[] r = new ListItem[list().Items.Count];
			for (int i = 0; i < r.Length; i++)
			{
				r[i] = ListItem.fromSystem(list().Items[i]);
			}
			return r;
		}

		public virtual ListItem getItem(int index) => ListItem.fromSystem(list().Items[index]);

		public virtual int getItemCount() => list().Items.Count;

		public virtual void removeItem(int index) => list().Items.RemoveAt(index);

		public virtual void removeItem(ListItem item) => list().Items.Remove(item.toSystem());

		public virtual void removeAllItems() => list().Items.Clear();

		public virtual void clear() => list().Clear();

		public virtual ListItem[] getSelectedItems()
		{
			WF.ListView.SelectedListViewItemCollection s = list().SelectedItems;
			ListItem[] r = new ListItem[s.Count];
			for (int i = 0; i < r.Length; i++)
			{
				r[i] = ListItem.fromSystem(s[i]);
			}
			return r;
		}

		public virtual int[] getSelectedIndices()
		{
			WF.ListView.SelectedIndexCollection s = list().SelectedIndices;
			int[] r = new int[s.Count];
			s.CopyTo(r, 0);
			return r;
		}

		public virtual ListItem getFocusedItem() => ListItem.fromSystem(list().FocusedItem);

		public virtual ListItem getItemAt(int x, int y) => ListItem.fromSystem(list().GetItemAt(x, y));

		public virtual void setMultiSelect(bool value) => list().MultiSelect = value;

		public virtual void setHideSelection(bool value) => list().HideSelection = value;

		public virtual void setFullRowSelect(bool value) => list().FullRowSelect = value;

		public virtual void setGridLines(bool value) => list().GridLines = value;

		public virtual void setCheckBoxes(bool value) => list().CheckBoxes = value;

		public virtual void setLabelEdit(bool value) => list().LabelEdit = value;

		public virtual void setLabelWrap(bool value) => list().LabelWrap = value;

		public virtual void setScrollable(bool value) => list().Scrollable = value;

		public virtual void setHeaderStyle(int value) => list().HeaderStyle = (WF.ColumnHeaderStyle)value;

		public virtual void setSorting(int value) => list().Sorting = (WF.SortOrder)value;

		public virtual void setBorderStyle(int value) => list().BorderStyle = (WF.BorderStyle)value;

		/// <summary>WFC ItemActivation values equal System.Windows.Forms.ItemActivation's (STANDARD 0, ONECLICK 1, TWOCLICK 2).</summary>
		public virtual void setActivation(int value) => list().Activation = (WF.ItemActivation)value;

		public virtual void setSmallImageList(ImageList value)
		{
			smallImages = value;
			list().SmallImageList = value == null ? null : value.toSystem();
		}

		public virtual void setLargeImageList(ImageList value)
		{
			largeImages = value;
			list().LargeImageList = value == null ? null : value.toSystem();
		}

		public virtual void setStateImageList(ImageList value)
		{
			stateImages = value;
			list().StateImageList = value == null ? null : value.toSystem();
		}

		public virtual void beginUpdate() => list().BeginUpdate();

		public virtual void endUpdate() => list().EndUpdate();

		public virtual void addOnColumnClick(ColumnClickEventHandler h) => columnClick = (ColumnClickEventHandler)global::com.ms.lang.Delegate.combine(columnClick, h);

		public virtual void addOnItemCheck(ItemCheckEventHandler h) => itemCheck = (ItemCheckEventHandler)global::com.ms.lang.Delegate.combine(itemCheck, h);

		public virtual void removeOnItemCheck(ItemCheckEventHandler h) => itemCheck = (ItemCheckEventHandler)global::com.ms.lang.Delegate.remove(itemCheck, h);

		public virtual void addOnSelectedIndexChanged(global::com.ms.wfc.core.EventHandler h) => selectedIndexChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(selectedIndexChanged, h);

		public virtual void removeOnSelectedIndexChanged(global::com.ms.wfc.core.EventHandler h) => selectedIndexChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(selectedIndexChanged, h);

		public virtual void addOnItemActivate(global::com.ms.wfc.core.EventHandler h) => itemActivate = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(itemActivate, h);

		public virtual void addOnItemDrag(ItemDragEventHandler h) => itemDrag = (ItemDragEventHandler)global::com.ms.lang.Delegate.combine(itemDrag, h);

		public virtual void removeOnItemDrag(ItemDragEventHandler h) => itemDrag = (ItemDragEventHandler)global::com.ms.lang.Delegate.remove(itemDrag, h);

		public virtual void onColumnClick(ColumnClickEvent e) => columnClick?.invoke(this, e);

		public virtual void onItemCheck(ItemCheckEvent e) => itemCheck?.invoke(this, e);

		public virtual void onSelectedIndexChanged(global::com.ms.wfc.core.Event e) => selectedIndexChanged?.invoke(this, e);

		public virtual void onItemActivate(global::com.ms.wfc.core.Event e) => itemActivate?.invoke(this, e);

		public virtual void onItemDrag(ItemDragEvent e) => itemDrag?.invoke(this, e);

		private LabelEditEventHandler afterLabelEdit;

		public virtual void addOnAfterLabelEdit(LabelEditEventHandler h) => afterLabelEdit = (LabelEditEventHandler)global::com.ms.lang.Delegate.combine(afterLabelEdit, h);

		public virtual void onAfterLabelEdit(LabelEditEvent e) => afterLabelEdit?.invoke(this, e);
	}
}
