// Stand-in for WFC (com.ms.wfc.ui), written for this project: a combo box over System.Windows.Forms.ComboBox.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class ComboBox : Control
	{
		private global::com.ms.wfc.core.EventHandler selectedIndexChangedHandler;

		public ComboBox()
		{
			box().SelectedIndexChanged += (s, e) => onSelectedIndexChanged(global::com.ms.wfc.core.Event.EMPTY);
		}

		protected override WF.Control createPeer()
		{
			return new WF.ComboBox();
		}

		private WF.ComboBox box()
		{
			return (WF.ComboBox)getPeer();
		}

		public virtual bool getDroppedDown()
		{
			return box().DroppedDown;
		}

		public virtual void setDroppedDown(bool value)
		{
			box().DroppedDown = value;
		}

		public virtual int getItemHeight()
		{
			return box().ItemHeight;
		}

		public virtual void setItemHeight(int value)
		{
			if (value > 0)
			{
				box().ItemHeight = value;
			}
		}

		/// <summary>The selected (highlighted) part of the edit field's text.</summary>
		public virtual string getSelectedText()
		{
			return box().SelectedText;
		}

		public virtual int getSelectedIndex()
		{
			return box().SelectedIndex;
		}

		/// <summary>Selects the item; an index past the items selects nothing (as the list control's own
		/// CB_SETCURSEL fails, e.g. a designer's index 0 on a list still empty).</summary>
		public virtual void setSelectedIndex(int value)
		{
			box().SelectedIndex = value < box().Items.Count ? value : -1;
		}

		/// <summary>Adds the item; its index in the list.</summary>
		public virtual int addItem(object item)
		{
			return box().Items.Add(item);
		}

		/// <summary>Called each time the list drops down.</summary>
		public virtual void addOnDropDown(global::com.ms.wfc.core.EventHandler value)
		{
			box().DropDown += (s, e) => value.invoke(this, global::com.ms.wfc.core.Event.EMPTY);
		}

		public virtual void addOnSelectedIndexChanged(global::com.ms.wfc.core.EventHandler value)
		{
			selectedIndexChangedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(selectedIndexChangedHandler, value);
		}

		public virtual void removeOnSelectedIndexChanged(global::com.ms.wfc.core.EventHandler value)
		{
			selectedIndexChangedHandler = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(selectedIndexChangedHandler, value);
		}

		public virtual void onSelectedIndexChanged(global::com.ms.wfc.core.Event e)
		{
			if (selectedIndexChangedHandler != null)
			{
				selectedIndexChangedHandler.invoke(this, e);
			}
		}

		private WF.ComboBox list()
		{
			return (WF.ComboBox)getPeer();
		}

		/// <summary>A ComboBoxStyle value.</summary>
		public virtual void setStyle(int value)
		{
			list().DropDownStyle = (WF.ComboBoxStyle)value;
		}

		public virtual int getStyle()
		{
			return (int)list().DropDownStyle;
		}

		public virtual void setMaxDropDownItems(int value)
		{
			list().MaxDropDownItems = value;
		}

		public virtual void setMaxLength(int value)
		{
			list().MaxLength = value;
		}

		public virtual void setSorted(bool value)
		{
			list().Sorted = value;
		}

		public virtual void setIntegralHeight(bool value)
		{
			list().IntegralHeight = value;
		}

		public virtual object getSelectedItem()
		{
			return list().SelectedItem;
		}

		/// <summary>Selects the item; its index, or -1 when the list does not hold it.</summary>
		public virtual int setSelectedItem(object value)
		{
			int index = list().Items.IndexOf(value);
			list().SelectedItem = value;
			return index;
		}

		public virtual object getItem(int index)
		{
			return list().Items[index];
		}

		public virtual int getItemCount()
		{
			return list().Items.Count;
		}

		public virtual object[] getItems()
		{
			object[] r = new object[list().Items.Count];
			list().Items.CopyTo(r, 0);
			return r;
		}

		public virtual void setItems(object[] items)
		{
			list().Items.Clear();
			list().Items.AddRange(items);
		}

		public virtual void insertItem(int index, object item)
		{
			list().Items.Insert(index, item);
		}

		/// <summary>Removes the item, when the list holds it.</summary>
		public virtual void removeItem(object item)
		{
			list().Items.Remove(item);
		}

		public virtual void removeItem(int index)
		{
			list().Items.RemoveAt(index);
		}

		public virtual void removeAll()
		{
			list().Items.Clear();
		}

		public virtual int indexOf(object item)
		{
			return list().Items.IndexOf(item);
		}

		public virtual int findString(string s)
		{
			return list().FindString(s);
		}

		public virtual void selectAll()
		{
			list().SelectAll();
		}

		public virtual int getSelectionStart()
		{
			return list().SelectionStart;
		}

		public virtual void setSelectionStart(int value)
		{
			list().SelectionStart = value;
		}

		/// <summary>Where the selection ends: the text from the selection start to here is selected.</summary>
		public virtual void setSelectionEnd(int value)
		{
			list().SelectionLength = System.Math.Max(0, value - list().SelectionStart);
		}

		public virtual void beginUpdate()
		{
			list().BeginUpdate();
		}

		public virtual void endUpdate()
		{
			list().EndUpdate();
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
