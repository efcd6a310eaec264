/*
 * Edits translations of the application's string resources. On construction it locates the source
 * language resource file, asks the user for a destination locale, and creates the destination file
 * from the source if it is missing. It then reads both files into a StringTable and a
 * DialogEditor, and builds the window, menus, popup, shortcuts, toolbars and status bar from the
 * user profile. The editor observes the table so every table change refreshes the
 * translated-strings count. Its dirty state combines its own flag with the table's, and
 * saveContents prompts before discarding or saving. Menus are built from profile arrays whose
 * entries are command ID strings, nested NameValuePair containers or null.
 */
#pragma warning disable 108
using System.Runtime.CompilerServices;
#pragma warning restore 108

using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using java.io;
using java.lang;


using com.renvonix.executive.locale;
using com.renvonix.resources.editor;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace   com.renvonix.resources.editor
{
	
	
	/// <summary> The String Editor
	/// </summary>
	public partial class StringEditor:StandardBrowser, IStringEditorProfileKeys, IResourceEditor, IExtendedObserver
	{
		
		
		private const int STATUS_PANEL_WIDTH = 255;
		private static readonly int STATUS_PANEL_HEIGHT = com.renvonix.ui.StatusBarPanel.STANDARD_HEIGHT;
		
		private static readonly ImageList icons = LImageList.getLocalizedImageList("DESIGN_ICONS");
		private static readonly LocaleCode sourceLocale = LocaleCode.DEFAULT_LOCALE;
        /// <summary>
        /// Static, so one export folder is shared by every editor instance; getExportDirectory
        /// fills it lazily.
        /// </summary>
        private static string exportDirectory;
        /// <summary>
        /// Static as well: each construction overwrites it with the locale the user picked, or with
        /// null if the dialog is not confirmed.
        /// </summary>
        private static LocaleCode destinationLocale;
		
		private StringGrid grid;
				 
		private StandardStatusBar statusBar;
		private StatusBarItem stringStatusItem;
		private com.renvonix.ui.StatusBarPanel statusPanel;
		
		private Profile userProfile;
		/// <summary>
		/// Consulted by wrapCommands: an entry maps a command ID to a UnaryFunction that builds
		/// that ID's menu adapter in place of the default CommandAdapter.
		/// </summary>
		private HashMap adapterMap;
		
		private Array locales;                
		
		private StringTable table;
		private DialogEditor dialogEditor;
		
		/// <summary>
		/// Editor-level dirty flag, kept in addition to the table's own flag; isDirty reports true
		/// if either is set.
		/// </summary>
		private bool dirty = false;
		
		public StringEditor():this(new StringGrid())
		{
		}
		
		/// <summary>
		/// Asks for the destination language and loads the source (English) and destination
		/// resources into the string table; with a table, the window around the grid is built and
		/// the editor serves Localizer as its resource editor.
		/// </summary>
		public StringEditor(StringGrid grid):base(grid, new Control[0], null)
		{
			// The grid is stored before initLocales runs, but it is only bound to a table in
			// initUI.
			this.grid = grid;
			this.userProfile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
			this.adapterMap = new HashMap();
			this.statusPanel = new com.renvonix.ui.StatusBarPanel();
			this.stringStatusItem = new StatusBarItem();
			
			this.initLocales();
			
			// The table stays null if the source file is missing or the locale dialog is not
			// confirmed; the window is then left unbuilt and the editor is not registered with
			// Localizer.
			if (table != null)
			{
				// Registering as observer makes every table change call update, which recomputes
				// the status text.
				table.addObserver(this);
				this.initUI();
				Localizer.setResourceEditor(this);
			}
		}
		
		public virtual Control getResourceEditorControl()
		{
			Control grid = this;

			return grid;
		}
		
		/// <summary>
		/// Requires initLocales to have created the table and dialog editor. A string record's
		/// translation takes precedence; IDs without a string record fall through to the dialog
		/// resources.
		/// </summary>
		public virtual System.Object getResourceObject(System.String resourceID)
		{
			System.Object destinationString;
			StringRecord destinationRecord = table.getRecord(resourceID);

            if (destinationRecord != null)
            {
				destinationString = destinationRecord.destinationString;
			}
            else
            {
				destinationString = dialogEditor.getDialogResource(resourceID);
			}

			return destinationString;
		}
		
		public  virtual void  update(ExtendedObservable observable, System.Object argument)
		{
			// Any table notification, whatever its argument, recomputes the "x of y strings
			// translated" text.
			this.setStatusText();
		}
		
		public  virtual bool  wantUpdate(ExtendedObservable observable, System.Object argument)
		{
			return true;
		}

        /// <summary>
        /// Clears both the editor flag and the table flag, then notifies the table's change alerter
        /// so listeners see the clean state.
        /// </summary>
        public override void clearDirty()
        {
            dirty = false;

            if (table != null)
            {
				table.clearDirty();
                table.getStandardChangeAlerter().noteChanges();
			}
		}

        /// <summary>
        /// Detaches from the table and clears Localizer's resource editor before disposing the grid
        /// and the base window, so no notification reaches a disposed editor.
        /// </summary>
        public override void dispose()
        {
            if (table != null)
            {
                table.deleteObserver(this);
            }

            Localizer.setResourceEditor(null);
            grid.dispose();
			base.dispose();
		}

        public override StandardChangeAlerter getChangeAlerter()
        {
            return table.getStandardChangeAlerter();
        }

        public virtual DialogEditor getDialogEditor()
        {
            DialogEditor editor = dialogEditor;

            return editor;
        }
		
		public virtual System.String getExportDirectory()
		{
            // Defaults to the My Documents path on first use; a value set through
            // setExportDirectory takes precedence.
            if (StringEditor.exportDirectory == null)
            {
				StringEditor.exportDirectory = ApplicationContext.getMyDocumentsDirectoryPath();
			}

            System.String path = StringEditor.exportDirectory;

			return path;
		}
		
		public  virtual StringGrid  getGrid()
		{
			StringGrid result = grid;

			return result;
		}

        public override System.String getProfilePrefix()
        {
			return IStringEditorProfileKeys.STRING_EDITOR_PREFIX;
		}
		
		public  override Alerter getSelectionAlerter()
		{
			Alerter result = grid.getSelectionAlerter();
			
			return result;
		}
		
		public  virtual StringTable  getTable()
		{
			StringTable result = table;
			
			return result;
		}
		
		public  override ImageList  getToolbarIcons()
		{
			return icons;
		}
		
		public  override System.String  getToolbarProfilePrefix()
		{
			// Toolbar settings live in a "TOOLBARS" sub-key below the editor prefix, ending with a
			// backslash separator.
			return IStringEditorProfileKeys.STRING_EDITOR_PREFIX + "TOOLBARS" + '\\';
		}
		
		public  override bool  isDirty()
		{
			// Never touches the table when it is null, so this is callable even when
			// initialization stopped early.
			return dirty || (table != null && table.isDirty());
		}
		
		public  virtual void  makeDirty()
		{
			// Besides setting the local flag, notifies the table's change alerter so listeners
			// learn of the change.
			dirty = true;
			
			if (table != null)
			{
                table.getStandardChangeAlerter().noteChanges();
			}
		}

        /// <summary>
        /// Returns true only when the user chooses Cancel, or when a save leaves changes behind,
        /// the window is not closing and allowCloseCancel agrees. Otherwise it returns false,
        /// including when nothing is dirty.
        /// </summary>
        public override bool saveContents(bool isClosing)
        {
            bool result = false;

            // Dialog edits are tracked separately by the dialog editor, so both sources are
            // checked. This requires a dialog editor, which initLocales creates.
            if (isDirty() || dialogEditor.isDirty())
            {
				System.String prompt = LString.getLocalizedString("DLG_DesignEditor_413", LocaleCode.toLocalizedLanguage(table.getDestinationLocaleCode().getThreeLetterCode()) + " language resources");
				int buttons = com.ms.wfc.ui.MessageBox.YESNOCANCEL | com.ms.wfc.ui.MessageBox.ICONQUESTION;
				
				// Loops so the prompt repeats after a save that did not clear every dirty flag.
				// For example, Yes, then a save that leaves something dirty while closing, shows
				// the prompt again.
				for (; ; )
				{
					int choice = FlatMessageBox.show(this, prompt, LString.getLocalizedString("DLG_SecureObjectPolicyPage_87"), buttons);
					
					if (choice == DialogResult.CANCEL)
					{
						result = true;
						break;
					}
					else if (choice != DialogResult.YES)
					{
						// Any answer other than Cancel or Yes (No) discards the dialog editor's
						// pending changes and returns false.
						dialogEditor.undoAllChanges();
						break;
					}
					else
					{
						new SaveCommand(this).execute();
						
						// A successful save clears both dirty sources and ends the loop.
						if (!(this.isDirty() || dialogEditor.isDirty()))
						{
							break;
						}
						
						// When not closing, a save that failed to clear the dirty state can
						// abandon the operation instead of re-prompting.
						if (!isClosing && this.allowCloseCancel())
						{
							result = true;
							break;
						}
					}
				}
			}
			
			return result;
		}

        public virtual void setExportDirectory(System.String path)
        {
            StringEditor.exportDirectory = path;
        }

        public virtual MenuCommandAdapter createMenuCommandAdapter(System.String resourceID)
        {
            return new CommandAdapter(this, resourceID);
        }

        public virtual MenuCommandAdapter createMenuCommandAdapter(System.String resourceID, MenuCommandAdapter[] subAdapters)
        {
            return new CommandAdapter(this, resourceID, subAdapters);
        }

        public virtual MenuCommandAdapter createPopupCommandAdapter(System.String resourceID)
        {
            return new PopupCommandAdapter(this, resourceID);
        }

        public virtual MenuCommandAdapter createPopupCommandAdapter(System.String resourceID, MenuCommandAdapter[] subAdapters)
        {
            return new PopupCommandAdapter(this, resourceID, subAdapters);
        }

        /// <summary>****************************************************************************
        /// Overrode implementation
        /// ****************************************************************************
        /// </summary>
        public override ProfilePrototype getProfilePrototype()
        {
			return StringEditorProfilePrototype.getSingleton();
		}

        public override void onClosed(Event event_Renamed)
        {
			base.onClosed(event_Renamed);
			
			if (dialogEditor != null)
			{
				dialogEditor.close();
			}
		}

        public override void onClosing(CancelEvent event_Renamed)
        {
			// Ends any open cell edit before the base closing handling runs.
			grid.stopEdit(true);
			base.onClosing(event_Renamed);
		}

        public override void onCreateControl()
        {
			StringEditor editor = this;

            // Query grid for cell to put cursor in
            base.onCreateControl();
			// Runs the cell-enter handler once after creation so the hint reflects the initial
			// grid cell without waiting for user navigation.
			editor.onCellEnter(this, new EnterCellEvent(0, 0, 1, 1));
		}

        public override void onResize(Event event_Renamed)
        {
			base.onResize(event_Renamed);

            // Resizes can arrive before the grid field is assigned, hence the null check.
            if (grid != null)
            {
				grid.resizeGrid(this.getSize());
			}
		}

        public override bool processCmdKey(MSG message, int keyData)
        {
            // While a grid cell is being edited, returns false without passing the key to the base
            // handling, so menu and toolbar shortcuts do not take keys meant for the cell editor.
            bool anus;
            if (grid != null && grid.getIsEditingCell())
            {
                anus = false;
            }
            else
            {
                anus = base.processCmdKey(message, keyData);
            }

			return anus;
		}

        public virtual void setCurrentPopup(PopupMenu popupMenu)
        {
            grid.setContextMenu(popupMenu);
		}

        public virtual void setCurrentMenu(MenuCommandAdapter[] menus)
        {
            // first, add entries for the normal menus
            for (int i = 0; i < menus.Length; i++)
            {
				addMenuItem(menus[i]);
			}
		}

        /// <summary>
        /// Recursively maps profile menu entries to adapters, keeping positions: null stays null, a
        /// NameValuePair becomes a container whose value array is wrapped the same way, and any
        /// other entry is treated as a command ID string.
        /// </summary>
        public virtual MenuCommandAdapter[] wrapCommands(System.Object[] commandIDs)
        {
			MenuCommandAdapter[] submenus = new MenuCommandAdapter[commandIDs.Length];
			
            for (int j = 0; j < commandIDs.Length; j++)
            {
                if (commandIDs[j] == null)
                {
					submenus[j] = null;
                }
                else if (commandIDs[j] is NameValuePair)
                {
					NameValuePair containerMenu = (NameValuePair) commandIDs[j];
					submenus[j] = createMenuCommandAdapter(containerMenu.getName(), wrapCommands((System.Object[]) containerMenu.getValue()));
                }
                else
                {
					// A factory registered in adapterMap takes precedence; it receives the command
					// ID and must return a MenuCommandAdapter.
					UnaryFunction command = (UnaryFunction) adapterMap.get(commandIDs[j]);

                    if (command != null)
                    {
						submenus[j] = (MenuCommandAdapter) command.execute(commandIDs[j]);
                    }
                    else
                    {
						submenus[j] = createMenuCommandAdapter((System.String) commandIDs[j]);
					}
				}
			}
			return submenus;
		}

        /// <summary>
        /// Popup counterpart of wrapCommands. Entries that are neither null, NameValuePair nor
        /// String are also left as null, and adapterMap is not consulted.
        /// </summary>
        public virtual MenuCommandAdapter[] wrapPopupCommands(System.Object[] commandIDs)
        {
			MenuCommandAdapter[] submenus = new MenuCommandAdapter[commandIDs.Length];
			
            for (int j = 0; j < commandIDs.Length; j++)
            {
                if (commandIDs[j] == null)
                {
					submenus[j] = null;
                }
                else if (commandIDs[j] is NameValuePair)
                {
					NameValuePair containerMenu = (NameValuePair) commandIDs[j];
					submenus[j] = createPopupCommandAdapter(containerMenu.getName(), wrapPopupCommands((System.Object[]) containerMenu.getValue()));
                }
                else if (commandIDs[j] is System.String)
                {
					submenus[j] = createPopupCommandAdapter((System.String) commandIDs[j]);
				}
			}
			return submenus;
		}
		
		/// <summary>****************************************************************************
		/// InnerClasses
		/// ****************************************************************************
		/// </summary>
        private class CommandAdapter : MenuCommandAdapter
        {
            /// <summary>
            /// Read once from the profile at construction; it stays 0 when the profile has no
            /// shortcut for this resource ID.
            /// </summary>
            private int shortcut;

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private StringEditor enclosingInstance;
			
			public CommandAdapter(StringEditor enclosingInstance, System.String resourceID):this(enclosingInstance, resourceID, null)
			{
            }
			
			public CommandAdapter(StringEditor enclosingInstance, System.String resourceID, MenuCommandAdapter[] subAdapters)
			{
				this.enclosingInstance = enclosingInstance;
				
				// The key is the editor prefix, then "DEFAULT_SHORTCUTS", a backslash and the
				// resource ID; the profile value is expected to be a java.lang.Integer.
				System.String shortcutKey = IStringEditorProfileKeys.STRING_EDITOR_PREFIX + "DEFAULT_SHORTCUTS" + '\\' + resourceID;
				System.Object shortcutValue = enclosingInstance.userProfile.getValue(shortcutKey);
				
				if (shortcutValue != null)
				{
					this.shortcut = ((java.lang.Integer) shortcutValue).intValue();
				}
				
				this.initialize(resourceID, subAdapters);
			}
			
            /// <summary>
            /// Returns the shortcut resolved at construction; the resourceID argument is ignored.
            /// </summary>
            public override int getShortcut(System.String resourceID)
            {
                return this.shortcut;
            }

            public override MenuCommand newCommand(System.String resourceID)
            {
                // Commands are resolved through the editor's command map, which buildAll sets,
                // with the editor passed as the command's context.
                MenuCommand menuCommand = enclosingInstance.getCommandMap().getCommand(enclosingInstance, resourceID);
				return menuCommand;
			}
		}
        /// <summary>
        /// Popup items never carry shortcuts and show their context text as their menu text.
        /// </summary>
        private class PopupCommandAdapter : MenuCommandAdapter
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private StringEditor enclosingInstance;
			
			public PopupCommandAdapter(StringEditor enclosingInstance, System.String resourceID):this(enclosingInstance, resourceID, null)
			{
            }
            public PopupCommandAdapter(StringEditor enclosingInstance, System.String resourceID, MenuCommandAdapter[] subAdapters)
			{
				this.enclosingInstance = enclosingInstance;
                initialize(resourceID, subAdapters);
			}
			
            public override System.String getMenuText()
            {
                return getContextText();
            }

            public override int getShortcut(System.String resourceID)
            {
                return 0;
            }

            public override MenuCommand newCommand(System.String resourceID)
            {
                return enclosingInstance.getCommandMap().getCommand(enclosingInstance, resourceID);
            }
        }
        private void  buildAll()
        {
			StringEditor editor = this;
			
			// Adds the editor's profile prototype only when its marker key is absent, so the menu,
			// popup and shortcut lookups below find their default values.
			if (userProfile.getValue(IStringEditorProfileKeys.STRING_EDITOR_PROTOTYPE_PRESENT) == null)
			{
				userProfile.addPrototype(StringEditorProfilePrototype.getSingleton());
			}
			
			// Lock the window to minimize screen flashing
			lockWindowUpdate();

			// The unlock sits in finally so the window is never left locked if any build step
			// throws.
			try
			{
				// retrieve few key items: menus, popup menu, and shortcuts
				System.Object[] menus = (System.Object[]) userProfile.getValue(IStringEditorProfileKeys.STRING_EDITOR_PREFIX + ("StringEditor.Menu"));
				System.Object[] popupMenus = (System.Object[]) userProfile.getValue(IStringEditorProfileKeys.STRING_EDITOR_PREFIX + ("StringEditor.PopupMenu"));
				Profile shortcuts = (Profile) userProfile.getValue(IStringEditorProfileKeys.STRING_EDITOR_PREFIX + ("DEFAULT_SHORTCUTS"));

				// clear the menu 
                this.removeMenuBar();
				
				this.setCurrentMenu(editor.buildMenus(menus));
				this.setCurrentPopup(editor.buildPopupMenu(popupMenus));

				this.addShortcuts(shortcuts);

                this.setCommandMap(new StringEditorCommandMap());

                this.rebuildToolbars(userProfile);

                editor.buildStatusBar();
			}
			finally
			{
				this.unlockWindowUpdate();
			}
		}
		
		/// <summary>
		/// Top-level menu entries must be NameValuePair containers; any other entry, including a
		/// plain string, leaves a null slot at that position.
		/// </summary>
		private MenuCommandAdapter[] buildMenus(System.Object[] nameValuePairs)
		{
			MenuCommandAdapter[] submenus = new MenuCommandAdapter[nameValuePairs.Length];
			
            for (int j = 0; j < nameValuePairs.Length; j++)
            {
                if (nameValuePairs[j] is NameValuePair)
                {
					NameValuePair containerMenu = (NameValuePair) nameValuePairs[j];
					submenus[j] = createMenuCommandAdapter(containerMenu.getName(), wrapCommands((System.Object[]) containerMenu.getValue()));
				}
			}
			return submenus;
		}
		
		/// <summary>
		/// Unlike buildMenus, plain strings at the top level become popup items directly; null
		/// entries and entries of other types leave null slots.
		/// </summary>
		private PopupMenu buildPopupMenu(System.Object[] menuItems)
		{
			MenuCommandAdapter[] submenus = new MenuCommandAdapter[menuItems.Length];
			
            for (int j = 0; j < menuItems.Length; j++)
            {
                if (menuItems[j] == null)
                {
					submenus[j] = null;
                }
                else if (menuItems[j] is System.String)
                {
					submenus[j] = createPopupCommandAdapter((System.String) menuItems[j]);
                }
                else if (menuItems[j] is NameValuePair)
                {
					NameValuePair entry = (NameValuePair) menuItems[j];
					submenus[j] = createPopupCommandAdapter(entry.getName(), wrapPopupCommands((System.Object[]) entry.getValue()));
				}
			}
			return new PopupMenu(submenus);
		}

        private void buildStatusBar()
        {
			StringEditor editor = this;
			
			// Scale factors relative to 96 logical units per inch. For example, a logical size of
			// 120 gives 1.25, so the 255-wide panel becomes about 318 wide.
			double xuscale = Graphics.createScreenGraphics().getLogicalSizeX(1.000000f) / 96d;
            double xyscale = Graphics.createScreenGraphics().getLogicalSizeY(1.000000f) / 96d;

            statusPanel.setSize(com.ms.vjsharp.util.Utilities.doubleToInt(255 * xuscale), com.ms.vjsharp.util.Utilities.doubleToInt(STATUS_PANEL_HEIGHT * xyscale));
            // The item is 2 units narrower than its panel before scaling, so it fits inside the
            // panel.
            stringStatusItem.setSize(com.ms.vjsharp.util.Utilities.doubleToInt(253 * xuscale), com.ms.vjsharp.util.Utilities.doubleToInt(StatusBarItem.STANDARD_HEIGHT * xyscale));

			statusPanel.addItem(stringStatusItem);
			
			editor.setStatusText();
			
			statusBar = getStatusBar();

            // The panel goes at index 1 of the shared status bar and keeps the existing panel at
            // index 0 ahead of it.
            statusBar.insertPanel(1, statusPanel);

            statusBar.invalidate();
		}

        private void initLocales()
        {
			StringEditor editor = this;
			System.String path = Localizer.getResourceDirectoryPath();
			File renvonixResourceFile = new File(path, "ObnoFen_enu.resources");
			
			// Without the source file nothing is loaded, the table stays null, and the constructor
			// skips building the UI.
			if (!renvonixResourceFile.exists())
			{
				FlatMessageBox.show(this, "Could not find the source language (English [US]) resources.", "Missing resource file", com.ms.wfc.ui.MessageBox.OK | com.ms.wfc.ui.MessageBox.ICONINFORMATION);
			}
			else
			{
				destinationLocale = editor.pickDestinationLocale();
				
                if (destinationLocale != null)
                {
					File sourceFile = new File(path, Localizer.getLocaleFileNameFromBase(new com.ms.wfc.app.Locale(sourceLocale.getLocaleID()), "ObnoFen"));
					File destinationFile = new File(path, Localizer.getLocaleFileNameFromBase(new com.ms.wfc.app.Locale(destinationLocale.getLocaleID()), "ObnoFen"));
					
					// A new destination locale starts as a copy of the source file, so every
					// string begins with its source text.
					if (!destinationFile.exists())
					{
						com.ms.wfc.io.File.copyOver(sourceFile.getAbsolutePath(), destinationFile.getAbsolutePath());
					}

                    int attributes = com.ms.wfc.io.File.getAttributes(destinationFile.getAbsolutePath());
					// Clears only the lowest attribute bit and keeps every other attribute bit as
					// it was read.
					int newAttributes = attributes & ~1;
					
					com.ms.wfc.io.File.setAttributes(destinationFile.getAbsolutePath(), newAttributes);

					HashMap sourceMap = ResourceFileHandler.readResources(sourceFile);
					HashMap destinationMap = ResourceFileHandler.readResources(destinationFile);
					int sourceVersion = ResourceFileHandler.readVersion(sourceFile);
					int destinationVersion = ResourceFileHandler.readVersion(destinationFile);
					
					// The table pairs each source string with its destination string, together
					// with the file versions read above.
					table = new StringTable(sourceLocale, sourceMap, sourceVersion, destinationLocale, destinationMap, destinationVersion);
					// The dialog editor shares the table's change alerter, so dialog edits and
					// string edits notify the same listeners.
					dialogEditor = new DialogEditor(sourceMap, destinationMap, table.getStandardChangeAlerter());
					
					// The table is given the editor's busy-body context object as its key.
					table.setBusyBodyKey((getBusyBodyContextObject()));
				}
			}
		}

        private void  initUI()
        {
			StringEditor editor = this;
			
            this.setShowInTaskbar(true);

            this.setSize(600, 450);
            this.setIcon((Icon) LImage.getLocalizedImage("RENVONIX_ICON_SMALL"));
			this.setText("Resource Editor");
			
			grid.setTabIndex(0);
			grid.setTabStop(true);
			// Binding the grid requires the table, which is why initUI runs only when initLocales
			// created one.
			grid.initialize(table);

			grid.addOnEnterCell(new EnterCellEventHandler(this, "onCellEnter"));
			
			editor.buildAll();
		}
		
		private void  onCellEnter(System.Object object_Renamed, EnterCellEvent event_Renamed)
		{
            // Grid row n maps to record n - 1; for example, row 1 shows record 0. A row without a
            // matching record leaves the hint unchanged.
            int record = event_Renamed.row - 1;
			StringRecord selectedRecord = table.getRecord(record);

            if (selectedRecord != null)
            {
				setHint(selectedRecord.resourceID);
			}
		}

        private LocaleCode pickDestinationLocale()
        {
            SelectLocalePage page = new SelectLocalePage();
            page.setIgnorePlacement(true);

            StandardDialog dialog = new com.renvonix.ui.StandardDialog(null, page, 67);

            // Anything other than OK (Cancel or closing the dialog) yields null, which stops
            // initLocales from loading resources.
            LocaleCode locale = dialog.showDialog(null, null) == DialogResult.OK ? page.getLocaleCode() : null;

            return locale;
        }
        private void  setStatusText()
        {
            if (table != null)
            {
                int totalStrings = table.getRecordCount();
				int translatedStrings = table.getTranslatedRecordCount();
                // Truncated percentage: for example, 150 of 600 translated gives 0.25 * 100 = 25,
                // shown as "[25% complete]".
                int percentDone = com.ms.vjsharp.util.Utilities.doubleToInt((translatedStrings / (double) totalStrings) * 100);

				stringStatusItem.setText(NumberFormatter.formatAsInt(translatedStrings) + " of " + NumberFormatter.formatAsInt(totalStrings) + " strings translated [" + percentDone + "% complete].");
			}
		}

		/// <summary>
		/// Requires an initialized table. Replaces the destination strings, marks the editor dirty
		/// so a save is offered, refreshes the count, and repaints the grid immediately with
		/// invalidate followed by update.
		/// </summary>
		public virtual void reloadDestinationResources(HashMap destinationMap)
        {
			StringEditor editor = this;
			table.reloadDestinationResources(destinationMap);
			
			makeDirty();
			editor.setStatusText();

            grid.invalidate();
            grid.update();
		}
    }
}
