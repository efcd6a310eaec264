// Stand-in for WFC (com.ms.wfc.ui), written for this project: a list of items over System.Windows.Forms.ListBox.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class ListBox : Control
	{
		private global::com.ms.wfc.core.EventHandler selectedIndexChanged;

		public ListBox()
		{
			box().SelectedIndexChanged += (s, e) => onSelectedIndexChanged(global::com.ms.wfc.core.Event.EMPTY);
		}

		protected override WF.Control createPeer()
		{
			return new WF.ListBox();
		}

		private WF.ListBox box()
		{
			return (WF.ListBox)getPeer();
		}

		/// <summary>Adds an item at the end (a null item as an empty entry); returns its index.</summary>
		public virtual int addItem(object item)
		{
			return box().Items.Add(item ?? "");
		}

		public virtual void insertItem(int index, object item)
		{
			box().Items.Insert(index, item);
		}

		public virtual void removeItem(int index)
		{
			box().Items.RemoveAt(index);
		}

		public virtual void removeAll()
		{
			box().Items.Clear();
		}

		public virtual object getItem(int index)
		{
			return box().Items[index];
		}

		public virtual int getItemCount()
		{
			return box().Items.Count;
		}

		public virtual object[] getItems()
		{
			object[] items = new object[box().Items.Count];
			box().Items.CopyTo(items, 0);
			return items;
		}

		public virtual int getSelectedIndex()
		{
			return box().SelectedIndex;
		}

		/// <summary>Selects the item at the index (-1: none); an index past the items is an invalid argument.</summary>
		public virtual void setSelectedIndex(int value)
		{
			if (value < -1 || value >= box().Items.Count)
			{
				throw new global::com.ms.wfc.core.WFCInvalidArgumentException(value.ToString());
			}
			box().SelectedIndex = value;
		}

		/// <summary>Selects the item; its index, or -1 when the list does not hold it.</summary>
		public virtual int setSelectedItem(object item)
		{
			int index = box().Items.IndexOf(item);
			box().SelectedIndex = index;
			return index;
		}

		public virtual void removeItem(object item)
		{
			box().Items.Remove(item);
		}

		public virtual object getSelectedItem()
		{
			return box().SelectedItem;
		}

		public virtual void setSorted(bool value)
		{
			box().Sorted = value;
		}

		public virtual void setIntegralHeight(bool value)
		{
			box().IntegralHeight = value;
		}

		public virtual void setScrollAlwaysVisible(bool value)
		{
			box().ScrollAlwaysVisible = value;
		}

		public virtual int getBorderStyle()
		{
			return (int)box().BorderStyle;
		}

		/// <summary>One of BorderStyle's values (NONE 0, FIXED_SINGLE 1, FIXED_3D 2).</summary>
		public virtual void setBorderStyle(int value)
		{
			box().BorderStyle = (WF.BorderStyle)value;
		}

		public virtual void addOnSelectedIndexChanged(global::com.ms.wfc.core.EventHandler value)
		{
			selectedIndexChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(selectedIndexChanged, value);
		}

		public virtual void removeOnSelectedIndexChanged(global::com.ms.wfc.core.EventHandler value)
		{
			selectedIndexChanged = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(selectedIndexChanged, value);
		}

		public virtual void onSelectedIndexChanged(global::com.ms.wfc.core.Event e)
		{
			if (selectedIndexChanged != null)
			{
				selectedIndexChanged.invoke(this, e);
			}
		}

		private WF.ListBox list()
		{
			return (WF.ListBox)getPeer();
		}

		public virtual void setUseTabStops(bool value)
		{
			list().UseTabStops = value;
		}

		/// <summary>A SelectionMode value.</summary>
		public virtual void setSelectionMode(int value)
		{
			list().SelectionMode = (WF.SelectionMode)value;
		}

		public virtual int[] getSelectedIndices()
		{
			int[] r = new int[list().SelectedIndices.Count];
			list().SelectedIndices.CopyTo(r, 0);
			return r;
		}

		public virtual object[] getSelectedItems()
		{
			object[] r = new object[list().SelectedItems.Count];
			list().SelectedItems.CopyTo(r, 0);
			return r;
		}

		public virtual bool getSelected(int index)
		{
			return list().GetSelected(index);
		}

		public virtual void setSelected(int index, bool value)
		{
			list().SetSelected(index, value);
		}

		public virtual int indexFromPoint(int x, int y)
		{
			return list().IndexFromPoint(x, y);
		}

		public virtual Rectangle getItemRect(int index)
		{
			System.Drawing.Rectangle r = list().GetItemRectangle(index);
			return new Rectangle(r.X, r.Y, r.Width, r.Height);
		}

		public virtual int getItemHeight()
		{
			return list().ItemHeight;
		}

		public virtual void setItemHeight(int value)
		{
			list().ItemHeight = value;
		}

		public virtual void setItems(object[] items)
		{
			list().Items.Clear();
			list().Items.AddRange(items);
		}

		public virtual void setItem(int index, object item)
		{
			list().Items[index] = item;
		}

		public virtual int indexOf(object item)
		{
			return list().Items.IndexOf(item);
		}

		public virtual void beginUpdate()
		{
			list().BeginUpdate();
		}

		public virtual void endUpdate()
		{
			list().EndUpdate();
		}

		public virtual void setMultiColumn(bool value)
		{
			list().MultiColumn = value;
		}

		private DrawItemEventHandler drawItemHandler;

		private MeasureItemEventHandler measureItemHandler;

		private bool drawHooked;

		private void hookDraw()
		{
			if (drawHooked)
			{
				return;
			}
			drawHooked = true;
			list().DrawItem += (s, e) =>
			{
				Graphics g = new Graphics(e.Graphics);
				onDrawItem(new DrawItemEvent(e, g));
			};
			list().MeasureItem += (s, e) =>
			{
				MeasureItemEvent m = new MeasureItemEvent(new Graphics(e.Graphics), e.Index, e.ItemHeight);
				m.itemWidth = e.ItemWidth;
				onMeasureItem(m);
				e.ItemHeight = m.itemHeight;
				e.ItemWidth = m.itemWidth;
			};
		}

		/// <summary>A DrawMode value; owner-drawn lists raise onDrawItem (and onMeasureItem when variable).</summary>
		public virtual void setDrawMode(int value)
		{
			hookDraw();
			list().DrawMode = (WF.DrawMode)value;
		}

		public virtual void addOnDrawItem(DrawItemEventHandler value)
		{
			hookDraw();
			drawItemHandler = (DrawItemEventHandler)global::com.ms.lang.Delegate.combine(drawItemHandler, value);
		}

		public virtual void onDrawItem(DrawItemEvent e)
		{
			drawItemHandler?.invoke(this, e);
		}

		public virtual void onMeasureItem(MeasureItemEvent e)
		{
			measureItemHandler?.invoke(this, e);
		}

	}
}
