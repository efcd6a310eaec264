// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC list box with a check box per item over a System.Windows.Forms.CheckedListBox.</summary>
	public class CheckedListBox : ListBox
	{
		private ItemCheckEventHandler itemCheck;

		private bool adding;

		public CheckedListBox()
		{
			box().ItemCheck += (s, e) =>
			{
				if (adding) return;
				ItemCheckEvent c = new ItemCheckEvent(e.Index, (int)e.NewValue, (int)e.CurrentValue);
				onItemCheck(c);
				e.NewValue = (WF.CheckState)c.newValue;
			};
		}

		protected override WF.Control createPeer() => new WF.CheckedListBox();

		private WF.CheckedListBox box() => (WF.CheckedListBox)getPeer();

		public virtual void setItems(object[] items)
		{
			box().Items.Clear();
			box().Items.AddRange(items);
		}

		/// <summary>Adds the item, checked or not; returns its index. The add raises no item check, as WFC's does not
		/// (SelectionFilterPage's check handler fills the list again).</summary>
		public virtual int addItem(object item, bool isChecked)
		{
			adding = true;
			try
			{
				return box().Items.Add(item, isChecked);
			}
			finally
			{
				adding = false;
			}
		}

		public virtual bool getItemChecked(int index) => box().GetItemChecked(index);

		public virtual void setItemChecked(int index, bool value) => box().SetItemChecked(index, value);

		/// <summary>The item's CheckState.</summary>
		public virtual int getItemCheck(int index) => (int)box().GetItemCheckState(index);

		public virtual int[] getCheckedIndices()
		{
			int[] r = new int[box().CheckedIndices.Count];
			box().CheckedIndices.CopyTo(r, 0);
			return r;
		}

		public virtual object[] getSelectedItems()
		{
			object[] r = new object[box().SelectedItems.Count];
			box().SelectedItems.CopyTo(r, 0);
			return r;
		}

		public virtual void setCheckOnClick(bool value) => box().CheckOnClick = value;

		public virtual void setThreeDCheckBoxes(bool value) => box().ThreeDCheckBoxes = value;

		public virtual void addOnItemCheck(ItemCheckEventHandler h) => itemCheck = (ItemCheckEventHandler)global::com.ms.lang.Delegate.combine(itemCheck, h);

		public virtual void removeOnItemCheck(ItemCheckEventHandler h) => itemCheck = (ItemCheckEventHandler)global::com.ms.lang.Delegate.remove(itemCheck, h);

		public virtual void onItemCheck(ItemCheckEvent e) => itemCheck?.invoke(this, e);
	}
}
