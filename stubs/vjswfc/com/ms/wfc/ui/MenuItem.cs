// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A WFC menu item over a System.Windows.Forms.MenuItem ("-" is a separator); its click, popup and select events reach the J# handlers.</summary>
	public class MenuItem : Menu
	{
		private readonly System.Windows.Forms.MenuItem item = new System.Windows.Forms.MenuItem();

		internal Menu parent;

		private global::com.ms.wfc.core.EventHandler click, popup, select;

		public MenuItem()
		{
			item.Click += (s, e) => onClick(global::com.ms.wfc.core.Event.EMPTY);
			item.Popup += (s, e) => onPopup(global::com.ms.wfc.core.Event.EMPTY);
			item.Select += (s, e) => onSelect(global::com.ms.wfc.core.Event.EMPTY);
		}

		public MenuItem(string text) : this() => setText(text);

		public MenuItem(string text, global::com.ms.wfc.core.EventHandler onClick) : this(text) => addOnClick(onClick);

		public MenuItem(string text, MenuItem[] items) : this(text) => setMenuItems(items);

		/// <summary>WFC's full form: merge type and order, shortcut (a Keys value), text, click/popup/select handlers and sub-items.</summary>
		public MenuItem(int mergeType, int mergeOrder, int shortcut, string text, global::com.ms.wfc.core.EventHandler onClick, global::com.ms.wfc.core.EventHandler onPopup, global::com.ms.wfc.core.EventHandler onSelect, MenuItem[] items) : this(text)
		{
			item.MergeType = (System.Windows.Forms.MenuMerge)mergeType;
			item.MergeOrder = mergeOrder;
			setShortcut(shortcut);
			if (onClick != null) addOnClick(onClick);
			if (onPopup != null) addOnPopup(onPopup);
			if (onSelect != null) addOnSelect(onSelect);
			if (items != null) setMenuItems(items);
		}

		internal override System.Windows.Forms.Menu toSystemMenu() => item;

		public System.Windows.Forms.MenuItem toSystem() => item;

		public virtual Menu getParent() => parent;

		public virtual string getText() => item.Text;

		public virtual void setText(string value) => item.Text = value ?? "";

		public virtual bool getEnabled() => item.Enabled;

		public virtual void setEnabled(bool value) => item.Enabled = value;

		public virtual bool getVisible() => item.Visible;

		public virtual void setVisible(bool value) => item.Visible = value;

		public virtual bool getChecked() => item.Checked;

		public virtual void setChecked(bool value) => item.Checked = value;

		public virtual void setRadioCheck(bool value) => item.RadioCheck = value;

		/// <summary>The shortcut as a System.Windows.Forms.Shortcut value (0 none).</summary>
		public virtual int getShortcut() => (int)item.Shortcut;

		public virtual void setShortcut(int value)
		{
			try
			{
				item.Shortcut = (System.Windows.Forms.Shortcut)value;
			}
			catch (System.ComponentModel.InvalidEnumArgumentException)
			{
				item.Shortcut = System.Windows.Forms.Shortcut.None;
			}
		}

		public virtual int getIndex() => item.Index;

		public virtual void performClick() => item.PerformClick();

		public virtual void addOnClick(global::com.ms.wfc.core.EventHandler h) => click = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(click, h);

		public virtual void removeOnClick(global::com.ms.wfc.core.EventHandler h) => click = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(click, h);

		public virtual void addOnPopup(global::com.ms.wfc.core.EventHandler h) => popup = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(popup, h);

		public virtual void removeOnPopup(global::com.ms.wfc.core.EventHandler h) => popup = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(popup, h);

		public virtual void addOnSelect(global::com.ms.wfc.core.EventHandler h) => select = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(select, h);

		public virtual void onClick(global::com.ms.wfc.core.Event e) => click?.invoke(this, e);

		public virtual void onPopup(global::com.ms.wfc.core.Event e) => popup?.invoke(this, e);

		public virtual void onSelect(global::com.ms.wfc.core.Event e) => select?.invoke(this, e);

		public override string ToString() => "MenuItem: " + item.Text;
	}
}
