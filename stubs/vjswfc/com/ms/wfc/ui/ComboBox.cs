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

		public virtual int getSelectedIndex()
		{
			return box().SelectedIndex;
		}

		public virtual void setSelectedIndex(int value)
		{
			box().SelectedIndex = value;
		}

		public virtual void addItem(object item)
		{
			box().Items.Add(item);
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
	}
}
