/*
 * Wraps an AddOnMenuCommand in a menu item. When the item's AddOnMenuInfo is not a separator and
 * has sub-entries, it builds a nested adapter for each entry, recursing through the whole menu
 * tree. Keyboard shortcuts are always 0, and the tooltip comes from the menu description.
 */
using System;

using com.renvonix.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.addon.client;
using com.ms.wfc.core;
using com.fenvovio.jgl;
using com.ms.wfc.ui;

namespace com.renvonix.addon.app
{
	
	public class AddOnMenuCommandAdapter:MenuCommandAdapter
	{
		public const System.String ADDONMENU_SEPARATOR = "-";
		
		private AddOn.AddOnMenuInfo menuInfo;
		
		public AddOnMenuCommandAdapter(AddOn addOn, StandardBrowser parent, EngineeringContext context):this(addOn, parent, context, null)
		{
		}
		
		public AddOnMenuCommandAdapter(AddOn addOn, StandardBrowser parent, EngineeringContext context, AddOn.AddOnMenuInfo menuInfo):base()
		{
			setCommand(new AddOnMenuCommand(addOn, parent, context, menuInfo));
			// The menu item's text comes from the command created on the previous line, so
			// setCommand has to be called first. getShortcut is overridden to return 0, so no
			// entry gets a shortcut.
			setMenuItem(new com.ms.wfc.ui.MenuItem(0, 0, ((menuInfo != null)?0:getShortcut(getResourceId())), this.getMenuText(), new com.ms.wfc.core.EventHandler(this.onClick), new com.ms.wfc.core.EventHandler(this.onPopup), null, null));
			if (menuInfo != null)
			{
				// The text is compared after trimming, so a separator padded with spaces gets no
				// submenu built under it.
				if ((ADDONMENU_SEPARATOR != menuInfo.menuText.Trim()) && menuInfo.subMenuItems != null && menuInfo.subMenuItems.size() > 0)
				{
					com.renvonix.ui.MenuCommandAdapter[] tempSubAdapters = wrapCommands(addOn, parent, context, menuInfo.subMenuItems);
					this.initialize(menuInfo.menuText, tempSubAdapters);
				}
				this.menuInfo = menuInfo;
			}
		}
		
		/// <summary>
		/// The array is sized to every entry in the sequence, so any entry that is not an
		/// AddOnMenuInfo leaves a null slot at its index.
		/// </summary>
		public virtual com.renvonix.ui.MenuCommandAdapter[] wrapCommands(AddOn addOn, StandardBrowser parent, EngineeringContext context, Sequence menuInfos)
		{
			com.renvonix.ui.MenuCommandAdapter[] adapters = new com.renvonix.ui.MenuCommandAdapter[menuInfos.size()];
			for (int i = 0; i < menuInfos.size(); i++)
			{
				if (menuInfos.at(i) is AddOn.AddOnMenuInfo)
				{
					adapters[i] = new AddOnMenuCommandAdapter(addOn, parent, context, (AddOn.AddOnMenuInfo) menuInfos.at(i));
				}
			}
			return adapters;
		}
		
		
		public override System.String getMenuText()
		{
			return getCommand().getMenuText();
		}
		
		public override System.String getContextText()
		{
			// Entries built without menuInfo have an empty tooltip; during the constructor
			// menuInfo is still unset, so this also returns empty until the last step.
			return menuInfo == null ? "" : menuInfo.menuToolTip;
		}
		
		public override int getShortcut(System.String resourceID)
		{
			return 0;
		}
		
		/// <summary>
		/// Hands back the command created in the constructor rather than building a new one from a
		/// resource ID.
		/// </summary>
		public override MenuCommand newCommand(System.String resourceID)
		{
			return getCommand();
		}
	}
}
