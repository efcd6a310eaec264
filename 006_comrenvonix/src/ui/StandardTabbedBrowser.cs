/*
 * Provides a browser whose main control is a tab control, with a menu bar built from a profile and
 * rebuilt on every tab switch. Each added page sits in its own TabPage, and tabPageToInfoMap keeps
 * that tab's command map and menu layout. buildMenu walks the profile's main menu. Nested arrays
 * become submenus via wrapCommands. One placeholder expands to a VIEW menu with an entry per tab,
 * and the other to the selected tab's own menu. Nothing is built until setBrowserMenuInfo supplies
 * both a profile and a prefix.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.win32;
using com.ms.com;
using com.renvonix.utils;

using TabPage = com.ms.wfc.ui.TabPage;

using java.lang;
using com.fenvovio.jgl;

using Math = java.lang.Math;

namespace com.renvonix.ui {
	/** Allows tabbed browsing */
	public abstract partial class StandardTabbedBrowser : StandardBrowser {
	
		/// <summary>
		/// Menu adapter that resolves commands by ID through a CommandMap. Leaf adapters get the
		/// map; submenu adapters get null and carry their children in subAdapters.
		/// </summary>
		private class CommandAdapter : MenuCommandAdapter {
			private readonly CommandMap commandMap;
			private readonly StandardTabbedBrowser owner;
			
			public CommandAdapter(StandardTabbedBrowser owner, string resourceID, CommandAdapter[] subAdapters, CommandMap commandMap) {
				this.owner = owner;
				this.commandMap = commandMap;
				initialize(resourceID, subAdapters);
			}
			/// <summary>
			/// Constructor for subclasses. It skips initialize and leaves commandMap null, and the
			/// subclasses call initialize with their own resource ID.
			/// </summary>
			protected CommandAdapter(StandardTabbedBrowser owner)	{
				this.owner = owner;
				commandMap = null;
			}
			/// <summary>
			/// No keyboard shortcut is assigned to any menu command built here.
			/// </summary>
			public override int getShortcut(string resourceID) {
				return 0;
			}
			public override MenuCommand newCommand(string resourceID) {
				return commandMap.getCommand(owner, resourceID);
			}
		}//private class CommandAdapter extends MenuCommandAdapter 
 
		
		/** Object used for wrapping tab page lists in menu profiles. */
		public static readonly Object TAB_PAGE_LIST_PLACEHOLDER = new Object();
		
		/** Object used for wrapping tab page menus in menu profiles. */
		public static readonly Object TAB_PAGE_MENU_PLACEHOLDER = new Object();
		
		
		private readonly FlatTabControl tabControl;
		/// <summary>
		/// Keys are the TabPage objects created in addTabPage, not the pages inside them. If either
		/// half of a pair is null, that tab adds no menu of its own.
		/// </summary>
		private readonly HashMap tabPageToInfoMap = new HashMap(); // maps: TabPage -> Pair(<CommandMap> , <Object[]>)

		private ProfilePrototype browserProfile = null;
		private string mainMenuPrefix = null;
		
		
		/** Constructor. */
		public StandardTabbedBrowser(int tabAlignment) : this(new FlatTabControl(tabAlignment)) { }
		
		/** The tab control is the browser's primary control; switching tabs rebuilds the menu. */
		private StandardTabbedBrowser(FlatTabControl tabControl) : base(tabControl, new Control[0], null) {
			this.tabControl = tabControl;
			// The handler is bound by method name, so the string must match the private
			// onTabChanged method.
			tabControl.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTabChanged"));
		}
		
		
		/** Add a tab page. */
		public virtual void addTabPage(StandardTabbedBrowserPage page, CommandMap pageCommandMap, Object[] pageMenu) {
            // The page fills its new TabPage, whose label is the page's text at this moment.
            // addTabPage does not call buildMenu, so the VIEW list reflects the tabs present at
            // the last rebuild.
            page.setDock(com.ms.wfc.ui.DockStyle.FILL);
			TabPage tabPage = new TabPage(page.getText());
			
			tabPageToInfoMap.put(tabPage, new Pair(pageCommandMap, pageMenu));

            tabPage.add(page);
			tabControl.add(tabPage);
		}
		
		/** Set menu info for specifying the menu for the 'File' menu of this browser. */
		public virtual void setBrowserMenuInfo(ProfilePrototype browserProfile, String mainMenuPrefix) {
			this.browserProfile = browserProfile;
			this.mainMenuPrefix = mainMenuPrefix;
			
			buildMenu();
		}				

		/** If a menu profile is specified, this will set the browser's
		 *	menu based on the profile specifications. */
		private void buildMenu() {
			
			// Does nothing until both the profile and the prefix are set. With prefix "BROWSER_",
			// the layout is read from key "BROWSER_MAIN_MENU".
			if ((browserProfile != null) && (mainMenuPrefix != null)) {
				// Window updates stay locked while the old menu bar is removed and the new one
				// built. The finally block unlocks them even if building throws.
				lockWindowUpdate();
				try {
					removeMenuBar();
					CommandMap commandMap = getCommandMap();
					TabPage tabPage = tabControl.getSelectedTab();
					Object[] mainMenu = (Object[]) browserProfile.getValue(mainMenuPrefix + "MAIN_MENU");
					for (int i = 0; (i < mainMenu.Length); i++) {
						// Entries that are not NameValuePair are skipped. An array value becomes a
						// menu tree, and the placeholder objects are matched by reference.
						if (mainMenu[i] is NameValuePair) {
							NameValuePair mainMenuEntry = (NameValuePair) mainMenu[i];
							if (mainMenuEntry.getValue() is Object[])
								// menu tree
								addMenuItem(new CommandAdapter(this, mainMenuEntry.getName(), wrapCommands((Object[]) mainMenuEntry.getValue(), commandMap), null));
							else {
								if (mainMenuEntry.getValue() == TAB_PAGE_LIST_PLACEHOLDER) {
									TabPage[] tabPages = tabControl.getTabs();
									CommandAdapter[] subCommands = new CommandAdapter[tabPages.Length];
									for (int j = 0; (j < tabPages.Length); j++)
										subCommands[j] = new ViewCommandAdapter(this, tabPages[j]);
									addMenuItem(new CommandAdapter(this, "VIEW", subCommands, null));
								} else if (mainMenuEntry.getValue() == TAB_PAGE_MENU_PLACEHOLDER) {
									// The selected tab's menu is added only when its entry holds
									// both a command map and a menu.
									Pair commandMapAndMenu = (Pair) tabPageToInfoMap.get(tabPage);
									if ((commandMapAndMenu != null) && (commandMapAndMenu.first != null) && (commandMapAndMenu.second != null)) {
										CommandMap pageCommandMap = (CommandMap) commandMapAndMenu.first;
										Object[] pageMenu = (Object[]) commandMapAndMenu.second;
										addMenuItem(new TabCommandAdapter(this, tabPage, wrapCommands(pageMenu, pageCommandMap)));
									}
								}
							}
						}
					}
				} finally {
					unlockWindowUpdate();
				}
			}
		}
		
		private void onTabChanged(Object sender, Event e) {
			buildMenu();
		}
		
		private CommandAdapter[] wrapCommands(Object[] commandIDs, CommandMap commandMap) {
			CommandAdapter[] commandAdapters = new CommandAdapter[commandIDs.Length];
			// Slots map one for one: null stays null, a NameValuePair becomes a recursively built
			// submenu, and any other entry is taken as a command ID string. For {"OPEN", null,
			// ("EXPORT", {"CSV"})}, the result is a leaf, a null and a one-item submenu.
			for (int j = 0; (j < commandIDs.Length); j++) {
				if (commandIDs[j] == null)
					commandAdapters[j] = null;
				else if (commandIDs[j] is NameValuePair) {
					NameValuePair commandIDEntry = (NameValuePair) commandIDs[j];
					commandAdapters[j] = new CommandAdapter(this, commandIDEntry.getName(), wrapCommands((Object[]) commandIDEntry.getValue(), commandMap), null);
				} else
					commandAdapters[j] = new CommandAdapter(this, (String) commandIDs[j], null, commandMap);
			}
			return commandAdapters;
		}
		
		
		
		private class ViewCommandAdapter : CommandAdapter {
			private readonly TabPage tabPage;
			private readonly StandardTabbedBrowser owner;
			
			public ViewCommandAdapter(StandardTabbedBrowser parent, TabPage tabPage) : base(parent) {
				this.owner = parent;
				this.tabPage = tabPage;
				// The resource ID is built from the tab's hash code so each tab gets its own
				// adapter ID. The menu text comes from the tab's current label through
				// getMenuText.
				initialize("ViewCommandAdapter" + tabPage.GetHashCode(), null);
			}
			public override String getMenuText() {
				return tabPage.getText();
			}
			public override MenuCommand newCommand(String resourceID) {
				// Every command from this adapter selects its tab, whatever resource ID is asked
				// for.
				return new SelectTabCommand(this);
			}

			public class SelectTabCommand : MenuCommand {
				private readonly ViewCommandAdapter adapter;

				public SelectTabCommand(ViewCommandAdapter adapter) {
					this.adapter = adapter;
				}

				public override void execute() {
					// When the selection actually changes, the selection-changed event fires and
					// onTabChanged rebuilds the menu.
					adapter.owner.tabControl.setSelectedTab(adapter.tabPage);
				}

				/// <summary>
				/// Marks the entry as active for the currently selected tab.
				/// </summary>
				public override bool isActive() {
					return (adapter.owner.tabControl.getSelectedTab() == adapter.tabPage);
				}
			}
		}
		
		private class TabCommandAdapter : CommandAdapter {
			private readonly TabPage tabPage;
			
			public TabCommandAdapter(StandardTabbedBrowser parent, TabPage tabPage, CommandAdapter[] subAdapters) : base(parent) {
				this.tabPage = tabPage;
				// Groups the selected tab's own commands under a menu titled with the tab's label.
				initialize("TabCommandAdapter" + tabPage.GetHashCode(), subAdapters);
			}
			public override String getMenuText() {
				return tabPage.getText();
			}
		}
 
	}
}
