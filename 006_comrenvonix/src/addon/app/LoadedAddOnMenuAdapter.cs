/*
 * Keeps a menu listing the loaded add-ons that have no submenu of their own. It watches the add-on
 * context; a change only marks the menu as stale, and the next update() call rebuilds the items.
 * It stops watching when the parent window is disposed.
 */
using System;
using com.renvonix.addon.client;
using com.renvonix.client;
using com.renvonix.ui;
using com.renvonix.engineering.client;
using com.fenvovio.jgl;
using com.ms.wfc.ui;

namespace com.renvonix.addon.app
{
	public class LoadedAddOnMenuAdapter:MenuCommandAdapter, java.util.Observer
	{
		private bool needToUpdate;
		private StandardBrowser parent;
		private EngineeringContext context;
		
		public LoadedAddOnMenuAdapter(StandardBrowser parent, EngineeringContext context, System.String resourceID)
		{
			this.parent = parent;
			this.context = context;
			// Starts with no sub-entries and a stale flag, so the first update() call builds the
			// list.
			this.initialize(resourceID, new com.renvonix.ui.MenuCommandAdapter[0]);
			ClientContext.getSingleton().getAddOnContext().addObserver(this);
			if (parent != null)
			{
				parent.addOnDispose(new com.ms.wfc.core.EventHandler(this.onParentDisposed));
			}
			needToUpdate = true;
		}
		
		
		/// <summary>
		/// Observer callback from the add-on context; it only sets the flag, which defers the
		/// costly rebuild until the menu is next updated.
		/// </summary>
		public virtual void  update(java.util.Observable observable, System.Object ignored)
		{
			needToUpdate = true;
		}
		
		/// <summary>
		/// The rebuild runs only when the flag is set, and the flag is cleared before the work
		/// starts. The menu is hidden unless at least one add-on passes the filter.
		/// </summary>
		public override void  update()
		{
			if (needToUpdate)
			{
				needToUpdate = false;
				bool someAddOnWillShowUp = false;
				AddOnContext addOnContext = ClientContext.getSingleton().getAddOnContext();
				this.getMenuItem().removeAll();
				if (addOnContext.getSize() > 0)
				{
					AddOn[] loadedAddOns = addOnContext.getLoadedAddOns();
					com.fenvovio.jgl.Array subAdapters = new com.fenvovio.jgl.Array();
					for (int i = 0; i < loadedAddOns.Length; i++)
					{
						AddOn addOn = loadedAddOns[i];
						bool hasSubMenu = false;
						// Every loaded add-on is cast to DllAddOn here, so any other AddOn type
						// throws at this point.
						if (((DllAddOn) addOn).getMenuInfo() != null && ((DllAddOn) addOn).getMenuInfo().subMenuItems != null)
						{
							hasSubMenu = ((DllAddOn) addOn).getMenuInfo().subMenuItems.size() > 0;
						}
						// An add-on is listed when it asks to be shown, passes mustShowAddOn and
						// has no sub-entries; add-ons with submenus are left out of this list.
						if (false != addOn.getShowMenu() && mustShowAddOn(addOn) && (false == hasSubMenu))
						{
							someAddOnWillShowUp = true;
							AddOnMenuCommandAdapter adapter = new AddOnMenuCommandAdapter(addOn, parent, context);
							this.getMenuItem().add(adapter.getMenuItem());
							subAdapters.add(adapter);
						}
					}
					com.renvonix.ui.MenuCommandAdapter[] newSubAdapters = new com.renvonix.ui.MenuCommandAdapter[subAdapters.size()];
					subAdapters.copyTo(newSubAdapters);
					setSubAdapters(newSubAdapters);
				}
				getMenuItem().setVisible(someAddOnWillShowUp);
			}
		}
		
		public override int getShortcut(System.String resourceID)
		{
			return 0;
		}
		
		public override MenuCommand newCommand(System.String resourceID)
		{
			return null;
		}
		
		/// <summary>
		/// Filter hook for subclasses; here every add-on passes.
		/// </summary>
		public virtual bool mustShowAddOn(AddOn addOn)
		{
			return true;
		}
		
		/// <summary>
		/// Unsubscribes from the shared add-on context, so the context does not keep notifying this
		/// adapter after its window is gone.
		/// </summary>
		private void  onParentDisposed(Object sender, com.ms.wfc.core.Event @event)
		{
			ClientContext.getSingleton().getAddOnContext().deleteObserver(this);
		}
	}
}
