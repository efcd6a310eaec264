/*
 * Builds a main menu from MenuCommandAdapters. Each adapter with sub-adapters becomes a top-level
 * MenuCommandItem, and its submenus are refreshed every time it pops up.
 */
using System;
namespace com.renvonix.ui
{
	
	/// <version>  1.0
	/// </version>
	public class MenuBar:com.ms.wfc.ui.MainMenu
	{
		public virtual void  addAdapter(MenuCommandAdapter adapter)
		{
			
			MenuCommandAdapter[] subAdapters = adapter.getSubAdapters();
			// Adapters whose sub-adapters are null or empty are skipped without any error.
			if (subAdapters != null && subAdapters.Length > 0)
			{
				MenuCommandItem item = new MenuCommandItem(adapter);
				item.addOnPopup(new com.ms.wfc.core.EventHandler(this, "onPopup"));
				item.initializeSubMenus();
				this.add(item);
			}
		}

		private void  onPopup(System.Object sender, com.ms.wfc.core.Event event_Renamed)
		{
			// Only MenuCommandItem senders are refreshed, and other senders are ignored.
			if (sender is MenuCommandItem)
			{
				((MenuCommandItem) sender).updateSubMenus();
			}
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		override public System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
