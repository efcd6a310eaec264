// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A WFC pop-up menu over a System.Windows.Forms.ContextMenu.</summary>
	public class ContextMenu : Menu
	{
		private readonly System.Windows.Forms.ContextMenu menu = new System.Windows.Forms.ContextMenu();

		private global::com.ms.wfc.core.EventHandler popup;

		public ContextMenu()
		{
			menu.Popup += (s, e) => onPopup(global::com.ms.wfc.core.Event.EMPTY);
		}

		public ContextMenu(MenuItem[] items) : this() => setMenuItems(items);

		internal override System.Windows.Forms.Menu toSystemMenu() => menu;

		public System.Windows.Forms.ContextMenu toSystem() => menu;

		/// <summary>Shows the menu at pos, in the client coordinates of control.</summary>
		public virtual void show(Control control, Point pos) => menu.Show(control.getPeer(), new System.Drawing.Point(pos.x, pos.y));

		public virtual void addOnPopup(global::com.ms.wfc.core.EventHandler h) => popup = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.combine(popup, h);

		public virtual void removeOnPopup(global::com.ms.wfc.core.EventHandler h) => popup = (global::com.ms.wfc.core.EventHandler)global::com.ms.lang.Delegate.remove(popup, h);

		public virtual void onPopup(global::com.ms.wfc.core.Event e) => popup?.invoke(this, e);
	}
}
