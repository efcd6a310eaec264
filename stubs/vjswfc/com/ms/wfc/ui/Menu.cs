// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The base of WFC menus over a System.Windows.Forms.Menu: holds the menu items.</summary>
	public abstract class Menu : global::com.ms.wfc.core.Component
	{
		private readonly System.Collections.Generic.List<MenuItem> items = new System.Collections.Generic.List<MenuItem>();

		internal abstract System.Windows.Forms.Menu toSystemMenu();

		public virtual void add(MenuItem item) => add(items.Count, item);

		public virtual void add(int index, MenuItem item)
		{
			if (item.getParent() != null)
			{
				item.getParent().remove(item);
			}
			items.Insert(index, item);
			toSystemMenu().MenuItems.Add(index, item.toSystem());
			item.parent = this;
		}

		public virtual void remove(MenuItem item)
		{
			if (items.Remove(item))
			{
				toSystemMenu().MenuItems.Remove(item.toSystem());
				item.parent = null;
			}
		}

		public virtual void removeAll()
		{
			foreach (MenuItem i in items)
			{
				i.parent = null;
			}
			items.Clear();
			toSystemMenu().MenuItems.Clear();
		}

		public virtual MenuItem[] getMenuItems() => items.ToArray();

		public virtual void setMenuItems(MenuItem[] value)
		{
			removeAll();
			if (value != null)
			{
				foreach (MenuItem i in value)
				{
					add(i);
				}
			}
		}

		public virtual int getItemCount() => items.Count;

		public virtual MenuItem getItem(int index) => items[index];

		private int handle;

		/// <summary>A handle of this menu in the stand-in's handle table (com.ms.wfc.win32.Windows), as User32.TrackPopupMenu takes it.</summary>
		public virtual int getHandle()
		{
			if (handle == 0)
			{
				handle = global::com.ms.wfc.win32.Windows.register(this);
			}
			return handle;
		}

		public override void dispose() => toSystemMenu().Dispose();
	}
}
