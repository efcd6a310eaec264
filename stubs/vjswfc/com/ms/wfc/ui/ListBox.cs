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

		/// <summary>Adds an item at the end; returns its index.</summary>
		public virtual int addItem(object item)
		{
			return box().Items.Add(item);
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

		public virtual void setSelectedIndex(int value)
		{
			box().SelectedIndex = value;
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
	}
}
