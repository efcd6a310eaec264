/*
 * A menu item that shows an adapter's sub-adapters as its submenu. initializeSubMenus builds that
 * submenu once from the sub-adapters' own menu items, taking each out of any menu that already
 * holds it; updateSubMenus, which needs initializeSubMenus to have run first, updates each adapter
 * and shows a separator only where visible items stand on both sides of it.
 */
#pragma warning disable 109
using System;
namespace com.renvonix.ui
{
	public class MenuCommandItem : com.ms.wfc.ui.MenuItem
	{
		private com.renvonix.ui.MenuCommandAdapter adapter;
		private com.renvonix.ui.MenuCommandAdapter[] displayedAdapters;
		/// <summary>
		/// Makes initializeSubMenus run once, so later calls keep the first submenu.
		/// </summary>
		private bool isInitialized;
		
		public MenuCommandItem(com.renvonix.ui.MenuCommandAdapter adapter) : base()
		{
			this.adapter = adapter;
			
			setText(adapter.getMenuText());
		}
		
		public virtual com.renvonix.ui.MenuCommandAdapter getAdapter()
		{
			return this.adapter;
		}
		
		public virtual void  updateSubMenus()
		{
			com.ms.wfc.ui.MenuItem lastVisibleSeparator = null;
			
			bool previousItemWasVisible = false;
			
			com.ms.wfc.ui.MenuItem[] wfcSubMenus = getMenuItems();
			
			for (int i = 0; i < displayedAdapters.Length; i++)
			{
				com.renvonix.ui.MenuCommandAdapter adda = displayedAdapters[i];
				
				// Every separator starts hidden; one is remembered only if a visible item came
				// before it, and is shown when the next visible item arrives. Example: visible A,
				// separator, hidden B, visible C shows the separator, while a leading or trailing
				// separator stays hidden.
				if (adda == null)
				{
					com.ms.wfc.ui.MenuItem separator = wfcSubMenus[i];
					
					separator.setVisible(false);
					
					if (previousItemWasVisible)
					{
						lastVisibleSeparator = separator;
					}
				}
				else
				{
					adda.update();
					
					com.renvonix.ui.MenuCommandAdapter[] subAdapters = adda.getSubAdapters();
					
					// The submenu entry at i is this adapter's own menu item, so its visibility
					// reflects the update just made.
					bool isVisible = wfcSubMenus[i].getVisible();
					
					if (isVisible)
					{
						if (previousItemWasVisible && lastVisibleSeparator != null)
						{
							lastVisibleSeparator.setVisible(true);
							lastVisibleSeparator = null;
						}
						previousItemWasVisible = true;
					}
				}
			}
		}
		
		public virtual void  initializeSubMenus()
		{
			if (!isInitialized)
			{
				displayedAdapters = adapter.getSubAdapters();
				
				int i;
				{
					int menuItemDim = displayedAdapters.Length;
					com.ms.wfc.ui.MenuItem[] menuItems = new com.ms.wfc.ui.MenuItem[menuItemDim];
					for (i = 0; i < displayedAdapters.Length; i++)
					{
						menuItems[i] = (displayedAdapters[i] == null) ? (new com.ms.wfc.ui.MenuItem("-")) : displayedAdapters[i].getMenuItem();
						{
							com.ms.wfc.ui.Menu menu = menuItems[i].getParent();
							if (menu != null)
							{
								// Each item is detached from any menu holding it before it is
								// placed in this submenu.
								menu.remove(menuItems[i]);
							}
						}
					}
					setMenuItems(menuItems);
				}
				isInitialized = true;
			}
		}

        public override System.Object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
	}
}
