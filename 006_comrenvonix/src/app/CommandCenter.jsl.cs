/*
 * Builds and runs the main application window. The constructor loads the user profile, creates the
 * docked panel, builds the menu bar from profile data and measures it for the minimum window size.
 * It then hands this window to the network and repository layers. Alerts go through a map from
 * alert class to handler object, and menus go through adapters, some of which come from a second
 * map keyed by command ID. Editors and browsers registered through addBrowser feed a
 * most-recently-used list, and the window's size limits, closing prompt, offline handling and
 * display-device check all hang off this one instance, which is kept as a static singleton.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.renvonix.app
{
	/// <summary>Command Center is the application shell that starts up the program and
	/// orchestrates most of its general health and functions</summary>
	public partial class CommandCenter : ClientShell, ICommandCenterProfileKeys
	{
		private readonly ITrayIconHost trayIconHost;
		/// <summary>
		/// Maps the java Class of an alert to the UnaryFunction that handles it;
		/// registerAlertHandlers fills it once, and getAlertHandler reads it with the alert's exact
		/// runtime class.
		/// </summary>
		private readonly com.fenvovio.jgl.HashMap alertHandlerMap;
		private readonly PointOfContact pointOfContact;
        private static com.ms.wfc.ui.ImageList icons;
		private com.renvonix.utils.Profile profile;
		/// <summary>Used to map menu names to adapters for dynamically
		/// creating submenus</summary>
		private com.fenvovio.jgl.HashMap adapterMap;
		private bool processSelectedItemChange;
		private com.renvonix.utils.MRUHelper mruHelper;
		private com.renvonix.utils.NameValuePair[] mruList;
		private CommandCenterPanel commandCenterPanel;
		/// <summary>
		/// Measured menu bar size: x is the summed width of the top-level menu texts plus 50, and y
		/// is the system menu height. The constructor sets it and computeMinSize reads it.
		/// </summary>
		private com.ms.wfc.ui.Point menuSize;
		private bool ignoreNextResize;
		private com.ms.wfc.ui.Point toolbarSize;
		private com.ms.wfc.ui.Point statusBarSize;
		/// <summary>
		/// Stays false until the constructor has measured the menu and the status bar, so size
		/// queries made during construction get a zero minimum instead of reading a status bar size
		/// that is still null.
		/// </summary>
		private bool initialized;

		private static int captionHeight;
		private static int dlgFrameHeight;
		private static int borderHeight;
		private static int framesizeHeight;
		/// <summary>
		/// Computed once when the type is initialized rather than per window, so later changes to
		/// these system metrics are not picked up.
		/// </summary>
		private static int windowElementHeights = com.ms.wfc.win32.Windows.GetSystemMetrics(4) + 2 * com.ms.wfc.win32.Windows.GetSystemMetrics(33); // SM_CYCAPTION, SM_CYFRAME
		/// <summary>
		/// Holds the most recently constructed instance; getSingleton returns null until a
		/// constructor reaches its assignment.
		/// </summary>
		private static CommandCenter singleton;
		/// <summary>
		/// Separator between an item name and its repository type string in MRU entry names, for
		/// example "Bracket - " followed by the type string.
		/// </summary>
		private const String DELIMITOR = " - ";
		/// <summary>
		/// Keeps validateDisplayDevice from opening the options page again while it is already
		/// open.
		/// </summary>
		private bool isShowingOptionsDialog = false;
		private readonly AssemblyImportInvoker assemblyImportInvoker;

		/// <summary>
		/// Order matters here. The profile must be loaded before setMenus reads the main menu from
		/// it, and the command map is set before the menus build their adapters. The panel from
		/// initForm and the status bar must exist before the sizes are measured and initialized is
		/// set.
		/// </summary>
		public CommandCenter(ITrayIconHost trayIconHost, bool isService)
		{
			this.alertHandlerMap = new com.fenvovio.jgl.HashMap();
			this.profile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
			this.adapterMap = new com.fenvovio.jgl.HashMap();
			this.processSelectedItemChange = true;
			this.mruHelper = new com.renvonix.repository.RepositoryMRUHelper(
                com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
			menuSize = new com.ms.wfc.ui.Point(0,0);
            ignoreNextResize = false;
            toolbarSize = null;
			statusBarSize = null;
			initialized = false;
			assemblyImportInvoker = new AssemblyImportInvoker(importTutorialAssemblyFile);
			// The wait cursor covers the whole setup, and the saved cursor is put back only after
			// initialization is flagged.
			com.ms.wfc.ui.Cursor oldCursor = getCursor();
			setCursor(com.ms.wfc.ui.Cursor.WAIT);
			registerAlertHandlers();
			this.trayIconHost = trayIconHost;
			setCommandShell(this);
			initForm();
			addBrowser(this);
            singleton = this;
			setProfileDefaults();
			// The prototype is added only when the marker key is missing from the profile.
			if (profile.getValue(ICommandCenterProfileKeys.COMMAND_CENTER_PROTOTYPE_PRESENT) ==
				null)
			{
				profile.addPrototype(CommandCenterProfilePrototype.getSingleton());
			}
			setCommandMap(new CommandCenterCommandMap());
			setMenus();

			// icons
            setIcon((com.ms.wfc.ui.Icon)(Object)com.renvonix.executive.locale.LImage.getLocalizedImage("RENVONIX_ICON_SMALL"));

            // Sums the rendered width of each top-level menu title and skips items with null text.
            // For titles 28 and 30 pixels wide the sum is 58, and adding 50 gives a menu width of
            // 108.
            int totalMenuWidth = 0;
			com.ms.wfc.ui.Graphics gfx = createGraphics();
			foreach (com.ms.wfc.ui.MenuItem menu in getMenu().getMenuItems())
			{
				String menuText = menu.getText();
				if (menuText != null)
				{
				    totalMenuWidth += gfx.getTextSize(menuText).x;
				}
			}
            menuSize.x = totalMenuWidth + 50;			
			menuSize.y = com.ms.wfc.app.SystemInformation.getMenuHeight();
            // The status bar size is captured once here; later changes to the status bar are not
            // tracked by computeMinSize.
            statusBarSize = getStatusBar().getSize();

            // Caps the MRU list at 4 entries; this runs after the constructor's own addBrowser
            // call.
            mruHelper.setMaxMRUCount(4);
			// From here on, getMinTrackSize and computeMinSize use the measured sizes instead of
			// returning zero.
			initialized = true;
			setCursor(oldCursor);
			// The PointOfContact and the repository manager each get their own UIThreadBroker, and
			// dispose later clears the Orb's reference again.
			pointOfContact = new PointOfContact(new com.renvonix.ui.UIThreadBroker());
			com.renvonix.net.Orb.getSingleton().setPointOfContact(this.pointOfContact);
			com.renvonix.repository.RepositoryProviderManager.getSingleton().setUIThreadBroker(
				new com.renvonix.ui.UIThreadBroker());
			// Passes the native window handle, so it runs last, once the form has been built.
			com.renvonix.repository.VaultManager.initializeClass(getHandle());
		}
		
        public static CommandCenter getSingleton()
		{
			return singleton;
		}
		
        public override void dispose()
        {
        	// Make the PointOfContact code unavailable since
        	// we are about to go away. Setting it to null
        	// replaces it with the default block-all code
        	com.renvonix.net.Orb.getSingleton().setPointOfContact(null);
            base.dispose();
        }

		/// <summary>
		/// Looks up the handler by the alert's exact runtime class, so an alert whose class is only
		/// a subclass of a registered type finds no handler and null is returned. Collaboration
		/// alerts get extra handling below.
		/// </summary>
		public virtual com.fenvovio.jgl.UnaryFunction getAlertHandler(com.renvonix.client.ClientAlert forAlert)
		{
			com.fenvovio.jgl.UnaryFunction uf = (com.fenvovio.jgl.UnaryFunction)this.alertHandlerMap.get(
                com.ms.vjsharp.lang.ObjectImpl.getClass(forAlert));

			// allow custom alert handling based on the user's preferences..
			// eventually this should be obsoleted by changes to user profiles themselves
			if (forAlert is com.renvonix.collaboration.client.CollaborationAlert)
			{
				com.renvonix.utils.Profile collaborationProfile = (com.renvonix.utils.Profile)
					com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue("Collaboration.Options");
                if (collaborationProfile != null)
                {
                    // Beeps when the user's Collaboration.Options profile holds Boolean.TRUE under
                    // "Alert by Beep". This happens whether or not a handler is returned
                    // afterwards.
                    Object alertByBeep = collaborationProfile.getValue("Alert by Beep");
                    if (java.lang.Boolean.TRUE.Equals(alertByBeep))
                    {
                        com.ms.win32.User32.MessageBeep(64);
                    }
                }

                com.renvonix.collaboration.client.CollaborationAlert ca = (com.renvonix.collaboration.client.CollaborationAlert)forAlert;
				int extendedStatus = com.renvonix.admin.client.UserStatusContext.getSingleton().getExtendedStatus();
				// The alert counts as shown only when none of the bits in mask 80 are set in the
				// user's extended status. A shown alert whose thumbnail property IsChat is
				// Boolean.TRUE then gets no handler.
				bool showAlert = ((extendedStatus & 80) == 0);
				if (showAlert && java.lang.Boolean.TRUE.Equals(ca.thumbnail.properties.get("IsChat")))
				{
					uf = null;
				}
			}
			return uf;
		}

		public virtual com.renvonix.home.app.RenvonixCommunityPage getRenvonixCommunityPage()
		{
			return commandCenterPanel.getRenvonixCommunityPage();
		}

		public virtual com.ms.wfc.ui.Point getCompactSize()
		{
			return computeMinSize();
		}

		public virtual com.renvonix.utils.MRUHelper getMruHelper()
		{
			return mruHelper;
		}

		/// <summary>
		/// Builds the profile path for toolbar settings: the Command Center prefix, then TOOLBARS
		/// and a backslash. The features prefix below follows the same pattern with FEATURES.
		/// </summary>
		public override String getToolbarProfilePrefix()
		{
        	return ICommandCenterProfileKeys.COMMAND_CENTER_PREFIX + "TOOLBARS" + '\\';
		}

		public override String getFeaturesProfilePrefix()
		{
			return ICommandCenterProfileKeys.COMMAND_CENTER_PREFIX + "FEATURES" + '\\';
		}

		/// <summary>
		/// Called on connection changes. In mode 0 it calls closeAllOnlineWindows with false,
		/// whereas queryCanGoOffline passes true and returns the outcome. It then forwards the
		/// change to every entry from getAllBrowsers(true), skipping null entries.
		/// </summary>
		public virtual void noteStateChange()
		{
			// if we're now offline, shut down any outstanding browsers
			//
			if (com.renvonix.net.Orb.getSingleton().getMode() == 0)
			{
				closeAllOnlineWindows(false);
			}

			// forward to any open browser windows..
			//
			com.fenvovio.jgl.Sequence browsers = getAllBrowsers(true);
			for (com.fenvovio.jgl.ForwardIterator i = browsers.start(); !i.atEnd(); i.advance())
			{
				com.renvonix.ui.StandardBrowser browser = (com.renvonix.ui.StandardBrowser)i.get();
				if (browser != null)
				{
					browser.noteConnectionStatusChange();
				}
			}
		}

		/// <summary>
		/// Returns the result of closeAllOnlineWindows(true); noteStateChange calls the same method
		/// with false once the mode is 0.
		/// </summary>
		public virtual bool queryCanGoOffline()
		{
			return closeAllOnlineWindows(true);
		}

		/// <summary>
		/// When cancelling is allowed, closing goes through onClosing, where the user may refuse.
		/// Success is reported only if the native handle is gone afterwards; otherwise the base
		/// shell terminates.
		/// </summary>
		public override bool terminate(bool allowCloseCancel)
		{
			if (allowCloseCancel)
			{
				close(allowCloseCancel);
				return !getHandleCreated();
			}
			return base.terminate(allowCloseCancel);
		}

		/// <summary>
		/// Restores the window and raises it by switching top-most on and repositioning. It then
		/// switches top-most off again so the window does not stay above other windows.
		/// </summary>
		public virtual void showNormal()
		{
            setWindowState(com.ms.wfc.ui.FormWindowState.NORMAL);
			setTopMost(true);
			com.ms.wfc.win32.Windows.SetWindowPos(getHandle(), 0, 0, 0, 0, 0, 3);
			setTopMost(false);
		}

		/// <summary>
		/// Accepts every observable update regardless of its source or argument.
		/// </summary>
		public virtual bool wantUpdate(com.renvonix.utils.ExtendedObservable observable, Object argument)
		{
			return true;
		}

		public virtual CommandCenterPanel getCommandCenterPanel()
		{
			return commandCenterPanel;
		}

        public override object getSelectedObject()
        {
            return null;
        }
		
		/// <summary>
		/// Synchronized on the instance so that calls from different threads do not interleave
		/// around the flag. The options page is shown only when a preferred device is named, its
		/// validation returns an error message, the page is not already showing and at least one
		/// device name exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void validateDisplayDevice()
		{
			String devName = com.renvonix.ui.directX.GeometryContext.getPreferredDeviceName();

			if (devName != null)
			{
				String errorMessage = com.renvonix.ui.directX.GeometryContext.validateDevice(devName);

				if (errorMessage != null && ! isShowingOptionsDialog &&
				    com.renvonix.ui.directX.GeometryContext.getDeviceNames().Length > 0)
				{
					isShowingOptionsDialog = true;
					CommandCenterOptionsPage.show(this, true);
					isShowingOptionsDialog = false;
				}
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		// event handlers
		////////////////////////////////////////////////////////////////////////////////
		private void onOptionsClosed(System.Object sender, com.ms.wfc.core.Event e)
		{
			isShowingOptionsDialog = false;
		}

		/// <summary>
		/// After registering with the base shell, records an MRU entry for design editors, drawing
		/// browsers and BOM editors that have a session and a non-temporary version with an item
		/// reference. The entry name is the item name, DELIMITOR and the type string, and its value
		/// is the item reference's archivable string.
		/// </summary>
		public override void addBrowser(com.renvonix.ui.StandardBrowser browser)
		{
			// save MRU information for common file types..
			base.addBrowser(browser);
			if (browser is com.renvonix.design.app.DesignEditor)
			{
				com.renvonix.design.client.DesignContext context = ((com.renvonix.design.app.DesignEditor)browser).getContext();
				com.renvonix.design.IDesignSession session = context.getRootSession();
				if (session != null)
				{
					com.renvonix.repository.RepositoryVersionReference ref_Renamed = context.getCurrentVersion();
					if (!ref_Renamed.isTemporaryReference())
					{
						if(ref_Renamed.getRepositoryItemReference() != null)
						{
							String name = ref_Renamed.getRepositoryItemReference().getItemName();
							int itemType = ref_Renamed.getRepositoryItemReference().getItemType();
							String repoName =
								com.renvonix.repository.RepositoryReference.getStringRepofItemType(itemType);
							name = name + DELIMITOR + repoName;
							mruHelper.addMRUFile(name, (ref_Renamed.getRepositoryItemReference().toArchivableString()));
						}
					}
				}
			}
			else if (browser is com.renvonix.drawing.app.DrawingBrowser)
			{
				com.renvonix.drawing.client.DrawingContext context = ((com.renvonix.drawing.app.DrawingBrowser)browser).getContext();
				com.renvonix.drawing.IDrawingSession session = context.getSession();
				if (session != null)
				{
					com.renvonix.repository.RepositoryVersionReference ref_Renamed = context.getCurrentVersion();
					// A restore item is swapped for its original reference before the temporary
					// check, so the MRU entry points at the original item. Only the drawing branch
					// does this.
					if (ref_Renamed.IsRestoreItem())
					{
						ref_Renamed = ref_Renamed.getOriginalReference();
					}
					if (!ref_Renamed.isTemporaryReference())
					{
						if(ref_Renamed.getRepositoryItemReference() != null)
						{
							String name = ref_Renamed.getRepositoryItemReference().getItemName();
							int itemType = ref_Renamed.getRepositoryItemReference().getItemType();
							String repoName =
								com.renvonix.repository.RepositoryReference.getStringRepofItemType(itemType);
							name = name + DELIMITOR + repoName;
							mruHelper.addMRUFile(name, (ref_Renamed.getRepositoryItemReference().toArchivableString()));
						}
					}
				}
			}
			else if (browser is com.renvonix.BOM.app.BOMEditor)
			{
				com.renvonix.BOM.client.BOMContext context = ((com.renvonix.BOM.app.BOMEditor)browser).getContext();
				com.renvonix.BOM.IBOMTableSession session = context.getSession();
				if (session != null)
				{
					com.renvonix.repository.RepositoryVersionReference ref_Renamed = context.getCurrentVersion();
					if (!ref_Renamed.isTemporaryReference())
					{
						if(ref_Renamed.getRepositoryItemReference() != null)
						{
							String name = ref_Renamed.getRepositoryItemReference().getItemName();
							int itemType = ref_Renamed.getRepositoryItemReference().getItemType();
							String repoName =
								com.renvonix.repository.RepositoryReference.getStringRepofItemType(itemType);
							name = name + DELIMITOR + repoName;
							mruHelper.addMRUFile(name, (ref_Renamed.getRepositoryItemReference().toArchivableString()));
						}
					}
				}
			}
		}

		public override void defWndProc(com.ms.wfc.app.Message message)
		{
			base.defWndProc(
				message);
		}

		public override bool disablePopupToolbarCommand()
		{
			return true;
		}

		/// <summary>
		/// Fixed 767 by 331 area, which fits inside the 775 by 385 client size set in initForm.
		/// </summary>
		public override com.ms.wfc.ui.Rectangle getBrowserSize()
		{
			return new com.ms.wfc.ui.Rectangle(0, 0, 767, 331);
		}

		/// <summary>
		/// Equals the client size set in initForm, so together with the disabled maximize box the
		/// window cannot grow beyond its initial size.
		/// </summary>
		public override com.ms.wfc.ui.Point getMaxTrackSize()
		{
			return new com.ms.wfc.ui.Point(775, 385);
		}

		public override com.ms.wfc.ui.Point getMinTrackSize()
		{
			// Returns a zero minimum before initialization, when the menu and status bar sizes
			// computeMinSize needs are not yet measured.
			return (initialized ? computeMinSize() : new com.ms.wfc.ui.Point(0,0));
		}

		/// <summary>
		/// When closing can be cancelled and external sessions are open or local copies are in
		/// progress, the user is asked whether to exit anyway. A result of 7 cancels the close, and
		/// any other result continues with the base handling. Both lists are queried even when
		/// cancelling is not allowed.
		/// </summary>
		public override void onClosing(com.ms.wfc.core.CancelEvent e)
		{
			com.fenvovio.jgl.Sequence openSessions = com.renvonix.utils.ExternalAppLauncher.getOpenSessions();
            int openSessionsCount = openSessions.size();
            com.fenvovio.jgl.Sequence busyUsers = com.renvonix.repository.client.RepositoryContext.getSingleton().areLocalCopiesInProgress();
            int busyUsersCount = busyUsers.size();
            if (allowCloseCancel())
            {
                if (openSessionsCount > 0 || busyUsersCount > 0)
                {
                    String openSessionsString = "";
                    //the following if condition tests for whether there are open sessions and
                    //then gets the prompt string for the sessions if necessary
                    if (openSessionsCount > 0)
                    {
                        String openSessionsList = "";
                        // nextElement advances the iterator, so the loop has no step clause. Each
                        // session becomes a tab-indented line, for example "\tA\n\tB\n" for two
                        // sessions A and B.
                        for (com.fenvovio.jgl.ForwardIterator i = openSessions.start();!i.atEnd();)
                        {
                        	openSessionsList = openSessionsList + "\t" + i.nextElement() + '\n';
                        }
                        openSessionsString = com.renvonix.executive.locale.LString.getLocalizedString(
                            "MSG_SESSIONS_ARE_OPEN", openSessionsList);
                    }

                    String busyUsersString = "";
                    //the following if condition tests for whether there are busy users and
                    //then gets the prompt string for the users if necessary
                    if (busyUsersCount > 0)
                    {
                        String busyUsersList = "";
                        for (com.fenvovio.jgl.ForwardIterator i = busyUsers.start();!i.atEnd();)
                        {
                        	com.renvonix.admin.BoundUser user = (com.renvonix.admin.BoundUser)i.nextElement();
                            busyUsersList = busyUsersList + "\t" + user.getUserName() + '\n';
                        }
                        busyUsersString = com.renvonix.executive.locale.LString.getLocalizedString(
                            "MSG_TRANSFERS_IN_PROGRESS", busyUsersList);
                    }
                    
                    // Both parts go into the exit message, and a part stays empty when its list
                    // was empty.
                    String _s = com.renvonix.executive.locale.LString.getLocalizedString(
                        "MSG_EXIT_ANYWAY", openSessionsString, busyUsersString);
                    String _s2 = com.renvonix.executive.locale.LString.getLocalizedString(
                        "MSG_SESSIONS_ARE_OPEN_CAPTION");
                    int _result = com.renvonix.ui.FlatMessageBox.show(_s, _s2, 36);
                    if ((_result) == 7)
                    {
                        e.cancel = true;
                    }
                    else
                    {
                        base.onClosing(e);
                    }
                }
                else
                {
                    base.onClosing(e);
                }
            }
            else
            {
                base.onClosing(e);
            }
		}
		
		/// <summary>
		/// Locks window updates around the base resize only when the handle exists. The stored flag
		/// decides the unlock too, so lock and unlock stay paired.
		/// </summary>
		public override void onResize(com.ms.wfc.core.Event e)
		{
			bool created = getHandleCreated();
			if (created)
			{
				lockWindowUpdate();
			}
			base.onResize(e);
			if (created)
			{
				unlockWindowUpdate();
			}
		}
		
		public override com.renvonix.utils.ProfilePrototype getProfilePrototype()
		{
			return CommandCenterProfilePrototype.getSingleton();
		}

		/// <summary>
		/// Width is the measured menu width. Height adds the panel minimum, one menu line, the
		/// status bar and the caption and frame heights, for example panel 300, menu 20, status bar
		/// 22 and window elements 27 give 369.
		/// </summary>
		private com.ms.wfc.ui.Point computeMinSize()
		{
			if (! initialized)
				return new com.ms.wfc.ui.Point(0,0);

			// my own components
			com.ms.wfc.ui.Point panelSize = commandCenterPanel.getMinSize();

			int width = menuSize.x; // the menu can span multiple lines, so this isn't quite right..
			int height =  panelSize.y // the centre pane
				+ menuSize.y // one line for the menuBar
				+ statusBarSize.y
				+ windowElementHeights; // a fudge factor for 3D borders and the title bar..
			return new com.ms.wfc.ui.Point(width, height);
		}

		/// <summary>
		/// Each handler is keyed by the java Class of its alert type and keeps a reference to this
		/// window.
		/// </summary>
		private void registerAlertHandlers()
		{
			this.alertHandlerMap.put(java.lang.Class.FromType(typeof(com.renvonix.collaboration.client.CollaborationAlert)),
				new CollaborationAlertHandler(this));
			
            this.alertHandlerMap.put(java.lang.Class.FromType(typeof(com.renvonix.repository.client.RepositoryAlert)),
				new RepositoryAlertHandler(this));
			this.alertHandlerMap.put(java.lang.Class.FromType(typeof(com.renvonix.admin.client.CalendarReminderAlert)),
				new CalendarReminderAlertHandler(this));
		}
		
		public override void rebuildToolbars(com.renvonix.utils.Profile profile) {}
		
		/// <summary>
		/// The adapter factory is registered before the menus are read, because wrapCommands looks
		/// factories up by command ID. Each NameValuePair in the profile's MAIN_MENU array becomes
		/// a top-level menu whose value is wrapped as its submenu, and other entries are skipped.
		/// Default shortcuts are then added from the DEFAULT_SHORTCUTS subprofile.
		/// </summary>
		private void setMenus()
		{
			adapterMap.put("LOADED_ADDONS",
				new LoadedAddOnsAdapterFactory(this));
			Object[] menus = ((Object[])profile.getValue(ICommandCenterProfileKeys.COMMAND_CENTER_PREFIX + "MAIN_MENU"));
			for (int i = 0; i < menus.Length; i++)
			{
				if (menus[i] is com.renvonix.utils.NameValuePair)
				{
					com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)menus[i];
					addMenuItem(
                        new CommandCenterCommandAdapter(
                            this,
                            pair.getName(),
						    wrapCommands((Object[])pair.getValue())));
				}
			}
			String defaultShortcutsPath =
				ICommandCenterProfileKeys.COMMAND_CENTER_PREFIX + "DEFAULT_SHORTCUTS";
			addShortcuts((com.renvonix.utils.Profile)profile.getValue(defaultShortcutsPath));
		}
		
		private void setProfileDefaults()
		{
			if (profile.getValue(ICommandCenterProfileKeys.COMMAND_CENTER_PROTOTYPE_PRESENT) ==
				null)
			{
				profile.addPrototype(CommandCenterProfilePrototype.getSingleton());
			}
		}
			
		/// <summary>
		/// Returns one adapter per input slot, in the same order. A null stays null, and a
		/// NameValuePair recurses into a submenu. Any other ID is first looked up in adapterMap, so
		/// "LOADED_ADDONS" goes to LoadedAddOnsAdapterFactory, and otherwise becomes a plain
		/// adapter with the ID cast to String.
		/// </summary>
		private com.renvonix.ui.MenuCommandAdapter[] wrapCommands(Object[] commandIDs)
		{
			com.renvonix.ui.MenuCommandAdapter[] wrapped = new com.renvonix.ui.MenuCommandAdapter[commandIDs.Length];
			for (int i = 0; i < commandIDs.Length; i++)
			{
				if (commandIDs[i] == null)
				{
					wrapped[i] = null;
				}
				else if (commandIDs[i] is com.renvonix.utils.NameValuePair)
				{
					com.renvonix.utils.NameValuePair pair = (com.renvonix.utils.NameValuePair)commandIDs[i];
					wrapped[i] =
						new CommandCenterCommandAdapter(
                            this,
                            pair.getName(),
						    wrapCommands((Object[])pair.getValue()));
				}
				else
				{
					com.fenvovio.jgl.UnaryFunction uf =
						(com.fenvovio.jgl.UnaryFunction)this.adapterMap.get(commandIDs[i]);
					if (uf != null)
					{
						wrapped[i] = (com.renvonix.ui.MenuCommandAdapter)uf.execute(commandIDs[i]);
					}
					else
					{
						wrapped[i] =
							new CommandCenterCommandAdapter(
                                this,
                                (String)commandIDs[i]);
					}
				}
			}
			return wrapped;
		}

		/// <summary>
		/// Realign the controls onto the singleton form
		/// </summary>
		private void initForm()
		{
			// Sets the title, a 775 by 385 client size with no maximize box, and docks the panel
			// to fill the content area. The panel must exist before the constructor measures
			// sizes.
			setTitle(com.renvonix.executive.locale.LString.getLocalizedString(
                "COMMANDCENTER_TITLE",
                com.renvonix.ui.StandardBrowser.getProductTitle()));

			// form properties
            setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
            setClientSize(new com.ms.wfc.ui.Point(775, 385));
            setMaximizeBox(false);

			// command center panel properties
			commandCenterPanel = new CommandCenterPanel(this);
			commandCenterPanel.setDock(com.ms.wfc.ui.ControlDock.FILL);
			commandCenterPanel.setLocation(new com.ms.wfc.ui.Point(0, 100));
			commandCenterPanel.setSize(new com.ms.wfc.ui.Point(775, 385));
			commandCenterPanel.setTabIndex(0);
			commandCenterPanel.setBorderStyle(com.ms.wfc.ui.FormBorderStyle.NONE);
			commandCenterPanel.setParent(getContents());

			// add controls to form
			setNewControls(
				new com.ms.wfc.ui.Control[]
				{
					commandCenterPanel
				});
		}

		////////////////////////////////////////////////////////////////////////////////
		//
		// Adapters and helper classes
		//
		////////////////////////////////////////////////////////////////////////////////
		private delegate void ImportInvoker(System.String fileName);
		private delegate void AssemblyImportInvoker(System.String fileName);

		// A tutorial's assembly file opens as a new assembly holding that file.
		private void importTutorialAssemblyFile(System.String fileName)
		{
			launchAssemblyWithFile(getBusyBodyContextObject(), fileName, null);
		}

		private class BrowserWrapper
		{
			private com.renvonix.ui.StandardBrowser browser;
			private CommandCenter outerInstance;

			public BrowserWrapper(CommandCenter outerInstance, com.renvonix.ui.StandardBrowser browser)
			{
				this.outerInstance = outerInstance;
				this.browser = browser;
			}

			public virtual com.renvonix.ui.StandardBrowser getBrowser()
			{
				return browser;
			}

			public override String ToString()
			{
				return browser.getTitle();
			}
		}

		public class CollaborationAlertHandler : com.fenvovio.jgl.UnaryFunction
		{
			private CommandCenter outerInstance;

			public CollaborationAlertHandler(CommandCenter outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			/// <summary>
			/// Compares the alert's thumbnail with each session returned for filter 63; a match
			/// means the session still exists, and nothing is shown. Otherwise the user is told the
			/// session leader has ended it. Null is returned either way.
			/// </summary>
			public virtual Object execute(Object alert)
			{
				com.renvonix.collaboration.client.CollaborationAlert request = (com.renvonix.collaboration.client.CollaborationAlert)alert;
				com.fenvovio.jgl.Sequence sessionList =
                    com.renvonix.admin.client.CollaborationSessionContext.getSingleton().getCollaborationSessions(
                        63);
				for (com.fenvovio.jgl.ForwardIterator i = sessionList.start(); !i.atEnd(); i.advance())
				{
					com.renvonix.collaboration.CollaborationSessionThumbnail thumb =
						(com.renvonix.collaboration.CollaborationSessionThumbnail)i.get();
					if (thumb.Equals(request.thumbnail))
					{
						return null;
					}
				}
				String _s = com.renvonix.executive.locale.LString.getLocalizedString(
                    "RENVONIX_USER_HAS_ENDED", request.thumbnail.leaderUser.toShortestString());
                com.renvonix.ui.FlatMessageBox.show(
                    _s,
                    com.renvonix.executive.locale.LString.getLocalizedString(
                        "RENVONIX_CANT_JOIN_SESSION"),
				    64);
				return null;
			}
		}
		
		public class RepositoryAlertHandler : com.fenvovio.jgl.UnaryFunction
		{
			private CommandCenter outerInstance;

			public RepositoryAlertHandler(CommandCenter outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			/// <summary>
			/// Ignores the alert's content and brings up the repository browser with the shell's
			/// busy-body context.
			/// </summary>
			public virtual Object execute(Object alert)
			{
				outerInstance.activateRepositoryBrowser(outerInstance.getBusyBodyContextObject());
				return null;
			}
		}
		
		public class CalendarReminderAlertHandler : com.fenvovio.jgl.UnaryFunction
		{
			private CommandCenter outerInstance;

			public CalendarReminderAlertHandler(CommandCenter outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			/// <summary>
			/// Exits silently for a reminderIndex of -1. Otherwise it puts the quoted Subject and
			/// the reminder's minutes into a localized message. Any exception is reported and
			/// swallowed, and null is always returned.
			/// </summary>
			public virtual Object execute(Object alert)
			{
				try
				{
					com.renvonix.admin.client.CalendarReminderAlert cal = (com.renvonix.admin.client.CalendarReminderAlert)alert;

					// if this is set to -1, the same event as we already processed..
					if (cal.reminderIndex == -1)
					{
						return null;
					}
					String _s = "\"" + ((String)cal.@event.getProperty("Subject")) + "\"";
					String _s2 = "" + cal.getReminder().getMinutes();
                    String _s3 = com.renvonix.executive.locale.LString.getLocalizedString(
                        "DLG_CommandCenter_ReminderEvent",
					    _s,
					    _s2);
                    com.renvonix.ui.FlatMessageBox.show(
                        _s3,
                        com.renvonix.executive.locale.LString.getLocalizedString(
                            "DLG_CommandCenter_Reminder"),
					    64);
					return null;
				}
				catch (System.Exception e)
				{
					com.renvonix.utils.ApplicationContext.report(
						com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), false, false);
				}
				return null;
			}
		}

		public class LoadedAddOnsAdapterFactory : com.fenvovio.jgl.UnaryFunction
		{
			private CommandCenter outerInstance;

			public LoadedAddOnsAdapterFactory(CommandCenter outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			/// <summary>
			/// Each call creates a new menu adapter that uses this window as its browser, a null
			/// context and the command ID as its string argument.
			/// </summary>
			public virtual Object execute(Object argument)
			{
				return new LoadedAddOnsMenuAdapter(
                    this,
                    outerInstance,
                    null,
                    (String)argument);
			}

            ////////////////////////////////////////////////////////////////////////////
            // helper/wrapper classes
            ////////////////////////////////////////////////////////////////////////////
			public class LoadedAddOnsMenuAdapter : com.renvonix.addon.app.LoadedAddOnMenuAdapter
			{
				private LoadedAddOnsAdapterFactory factory;

				/// <summary>
				/// Lists only the add-ons that report they are shown in the command center.
				/// </summary>
				public override bool mustShowAddOn(com.renvonix.addon.client.AddOn addOn)
				{
					return addOn.showInCommandCenter();
				}

				public LoadedAddOnsMenuAdapter(LoadedAddOnsAdapterFactory factory, com.renvonix.ui.StandardBrowser dummyBrowser, com.renvonix.engineering.client.EngineeringContext dummyContext,
					System.String dummyProps) : base(dummyBrowser, dummyContext, dummyProps)
				{
					this.factory = factory;
				}
			}
		}
							
		private class CommandCenterCommandAdapter : com.renvonix.ui.MenuCommandAdapter
		{
			/// <summary>
			/// Stays 0 when the profile holds no default shortcut for this command.
			/// </summary>
			private int shortcut = 0;
			private CommandCenter outerInstance;

			public CommandCenterCommandAdapter(
                CommandCenter outerInstance,
                String resourceID) : this(outerInstance, resourceID, null)
			{
			}

			public CommandCenterCommandAdapter(
                CommandCenter outerInstance,
                String resourceID,
			    com.renvonix.ui.MenuCommandAdapter[] subAdapters)
			{
				this.outerInstance = outerInstance;
				// Reads the shortcut from the DEFAULT_SHORTCUTS subpath for this resource ID; a
				// stored value must be a java Integer or the cast fails.
				Object shortcutObj = outerInstance.profile.getValue(
                    ICommandCenterProfileKeys.COMMAND_CENTER_PREFIX +
                        "DEFAULT_SHORTCUTS" + '\\' + resourceID);
				if (shortcutObj != null)
				{
					this.shortcut = ((java.lang.Integer)shortcutObj).intValue();
				}
				initialize(resourceID, subAdapters);
			}

			/// <summary>
			/// Ignores its argument and returns the shortcut read at construction.
			/// </summary>
			public override int getShortcut(String resourceID)
			{
				return this.shortcut;
			}

			/// <summary>
			/// Resolves the command through the command map that the constructor set before
			/// building the menus.
			/// </summary>
			public override com.renvonix.ui.MenuCommand newCommand(String resourceID)
			{
				return outerInstance.getCommandMap().getCommand(outerInstance, resourceID);
			}
		}
	}
}
