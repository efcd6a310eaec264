/*
 * Builds the repository browser's menu commands and runs the work behind some of them. Each
 * MenuCommand factory method wraps the given browser in a new command object. launchEditorForItem
 * resolves an item and sorts it by its secure object type. It then opens the item in an outside
 * application, an imported engineering session or a design, drawing or BOM editor. When the item
 * is locked by another user or not writable, the user is offered a read-only open instead. The
 * properties and note-history helpers fill a dialog page from the item's profile and pass it, with
 * a result handler, to a StandardDialog.
 */
namespace com.renvonix.repository.app
{
     using System;
     using System.Windows.Forms;
     using com.renvonix.app;
     using com.renvonix.admin;
     using com.renvonix.client;
     using com.renvonix.drawing;
     using com.renvonix.design;
     using com.renvonix.engineering;
     using com.renvonix.executive;
     using com.renvonix.executive.locale;
     using com.renvonix.net;
     using com.renvonix.repository;
     using com.renvonix.repository.app;
     using com.renvonix.repository.client;
     using com.renvonix.repository.ui;
     using com.renvonix.ui;
     using com.renvonix.utils;
     using com.ms.win32;
     using com.ms.com;
     using com.ms.wfc.ui;
     using com.fenvovio.jgl;

     public abstract partial class RepositoryCommandFactory
	{
        /// <summary>
        /// Combines five single-bit flags into 0x6E (110): bits 0x02, 0x04, 0x08, 0x20 and 0x40 are
        /// set, while 0x01 and 0x10 are clear.
        /// </summary>
        public const int FULL_MASK = 0x0002 | 0x0004 | 0x0008 | 0x0020 | 0x0040;
        private static String    fileExtension;
        /// <summary>
        /// Profile keys read by the two properties dialogs; the time values are stored as strings
        /// and parsed with java.util.Date.parse.
        /// </summary>
        private const String PROPERTY_CREATION_TIME = "Creation_Time";
        private const String PROPERTY_CREATION_AUTHOR = "Creation_Author";
        private const String PROPERTY_LAST_MODIFICATION_TIME = "Last_Modification_Time";
        private const String PROPERTY_LAST_MODIFICATION_AUTHOR = "Last_Modification_Author";
        private const String PROPERTY_LAST_ACCESSED_TIME = "Last_Accessed_Time";
        private const String PROPERTY_LAST_ACCESSED_AUTHOR = "Last_Accessed_Author";
        private const String PROPERTY_TOTAL_SIZE = "TotalSize";
        /// <summary>
        /// Win32 ShowWindow command that restores a minimized window; it is passed to
        /// ShowWindowAsync when an editor for the item is already open but iconic.
        /// </summary>
        private const int SW_RESTORE = 9;

			/// <summary>
			/// Creates administrate
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand administrate(RepositoryBrowser editorIn)
        {
            // Every factory method here returns a new command on each call, bound to the browser
            // passed in; no instance is cached.
            return new AdministrateCommand(editorIn);
        }

			/// <summary>
			/// Creates backupRepository
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand backupRepository(RepositoryBrowser editorIn)
        {
            return new BackupRepositoryCommand(editorIn);
        }

			/// <summary>
			/// Creates caching
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand caching(RepositoryBrowser editorIn)
        {
            return new CachingOptionsCommand(editorIn);
        }

			/// <summary>
			/// Creates checkInItem
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand checkInItem(RepositoryBrowser editorIn)
        {
            return new CheckInCommand(editorIn);
        }

			/// <summary>
			/// Creates checkOutItem
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand checkOutItem(RepositoryBrowser editorIn)
        {
            return new CheckOutCommand(editorIn);
        }

			/// <summary>
			/// Creates copy
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand copy(RepositoryBrowser editorIn)
        {
            return new CopyCommand(editorIn);
        }

			/// <summary>
			/// Creates createRepository
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand createRepository(RepositoryBrowser editorIn)
        {
            return new CreateRepositoryCommand(editorIn);
        }

			/// <summary>
			/// Creates createFolder
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand createFolder(RepositoryBrowser editorIn)
        {
            return new NewFolderCommand(editorIn);
        }

			/// <summary>
			/// Creates newCustomToolbars
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand newCustomToolbars(RepositoryBrowser editorIn)
        {
            return new CustomizeToolbarsCommand(editorIn);
        }

			/// <summary>
			/// Creates newWhereUsedTopLevel
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand newWhereUsedTopLevel(RepositoryBrowser editorIn)
        {
            // The four where-used factories differ only in the command class, numbered mode 1 to
            // 4: top level, immediate parent, drawings and BOMs.
            return new WhereUsedMode1Command(editorIn);
        }

			/// <summary>
			/// Creates newWhereUsedImmediateParent
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand newWhereUsedImmediateParent(RepositoryBrowser editorIn)
        {
            return new WhereUsedMode2Command(editorIn);
        }

			/// <summary>
			/// Creates newWhereUsedDrawings
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand newWhereUsedDrawings(RepositoryBrowser editorIn)
        {
            return new WhereUsedMode3Command(editorIn);
        }

			/// <summary>
			/// Creates newWhereUsedBoms
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand newWhereUsedBoms(RepositoryBrowser editorIn)
        {
            return new WhereUsedMode4Command(editorIn);
        }

			/// <summary>
			/// Creates delete
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand delete(RepositoryBrowser editorIn)
        {
            return new DeleteCommand(editorIn);
        }

			/// <summary>
			/// Creates doViewNotes
			/// </summary>
			/// <returns> void
			/// </returns>
        public static void doViewNotes(ItemThumbnail thumbnail, IRepository repository, RepositoryBrowser editorIn, bool showReadOnly)
        {
            // A null thumbnail is reported as a user-facing repository exception instead of
            // opening an empty note history.
            if (thumbnail != null)
            {
                RepositoryReference repositoryItem = thumbnail.getRepositoryReference();

                // The note history is fetched for the current client user before the dialog is
                // built, so the dialog starts with the full list.
                Sequence notes = repository.getNoteHistory(ClientContext.getSingleton().getUserContext(), repositoryItem);
                NoteHistoryDialog noteHistoryDialog = new NoteHistoryDialog(repository, repositoryItem, notes, showReadOnly);

                // The note count is read before the dialog is shown and handed to the result
                // handler with the dialog itself, so the handler can compare it with the count
                // after the user closes the dialog.
                int noteCount = noteHistoryDialog.getNoteCount();

                StandardDialog standardDialog = new StandardDialog(editorIn, noteHistoryDialog, StandardDialog.CLOSE);
               // The dialog has only a Close button; what happens afterwards is left to
               // NoteHistoryResultHandler, which also gets the thumbnail and the read-only flag.
               standardDialog.showDialog(editorIn, new NoteHistoryResultHandler(showReadOnly, noteHistoryDialog, noteCount, thumbnail));

            }
            else
            {
                throw new RepositoryUserException("DLG_RepositoryCommandFactory_1280", true);
            }
        }

			/// <summary>
			/// Creates emptyRecycleBin
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand emptyRecycleBin(RepositoryBrowser editorIn)
        {
            return new EmptyRecycleBinCommand(editorIn);
        }

			/// <summary>
			/// Creates exportItem
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand exportItem(RepositoryBrowser editorIn)
        {
            return new ExportItemCommand(editorIn);
        }

			/// <summary>
			/// Creates importItem
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand importItem(RepositoryBrowser editorIn)
        {
            return new ImportItemCommand(editorIn);
        }

			/// <summary>
			/// Creates label
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand label(RepositoryBrowser editorIn)
        {
            return new LabelCommand(editorIn);
        }

			/// <summary>
			/// Creates launchEditor
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand launchEditor(RepositoryBrowser editorIn)
        {
            return new LaunchEditorCommand(editorIn);
        }

			/// <summary>
			/// Creates launchEditorForItem
			/// </summary>
			/// <returns> void
			/// </returns>
        public static void launchEditorForItem(ItemThumbnail item, int versionNumber, RepositoryReference mruItemReference, IBusyBodyContextObject busyBody, StandardBrowser editorIn, bool openReadOnly)
        {
            // Constant true; it is combined with openReadOnly by XOR when fetching the current
            // workspace, which makes that argument equal to !openReadOnly.
            bool dom = true;
            
            // look up from mru
            ItemThumbnail repoItem = null;
            // An explicit thumbnail wins over the most-recently-used reference; the reference is
            // only looked up in the repository when no thumbnail is given.
            if (item != null)
                repoItem = item;
            else if (mruItemReference != null)
                repoItem = RepositoryContext.getSingleton().getItemFromRepo(mruItemReference);
            // Throws when neither source yields an item, for example when both arguments are null
            // or the reference no longer resolves.
            if (repoItem == null)
            {
                throw new RepositoryUserException("DLG_RepositoryCommandFactory_1267", true);
            }
            
			// Pairs the item's reference with the requested version; this key is used both to find
			// an already open window and to fetch the workspace.
			RepositoryVersionReference rvr = new RepositoryVersionReference(repoItem.getRepositoryReference(), versionNumber);

            // Only the current version may be opened for update. For example, with current version
            // 5 and a request for version 3 this is false, so every later fetch is read-only.
            bool isCurrentVersion = (repoItem.getCurrentVersionID() == versionNumber);
            
            // The profile must hold a java.lang.Integer under this key, otherwise the cast or the
            // unboxing throws before any branch is taken.
            int i = ((java.lang.Integer)repoItem.getProfile().getValue("secureObjectType")).intValue();
            // As in launchEditor (LaunchEditorCommand): an item of unknown type (a foreign file) takes one of two
            // paths. If itemRenvonixSupported is false, it goes to an external application.
            // Otherwise it is imported into an engineering session here. Designs, drawings and BOM
            // tables open in their editors; any other type falls through and nothing is opened.
            if (i == com.renvonix.admin.secureObjects.SecureObjectTypes.UNKNOWN)
            {
                // Files that cannot be imported go to an outside application; the item and the
                // boxed version number are passed to the launcher.
                if (!itemRenvonixSupported(repoItem))
                {
                    try
                    {                    
						// Asks for update access only for the current version when the caller did
						// not ask for read-only; the launcher can then refuse with one of the two
						// exceptions below.
						RepositoryAppLauncher.launchApp(repoItem, new java.lang.Integer(versionNumber), isCurrentVersion && !openReadOnly);
                    }
                    catch (LockedByOtherUserException e)
                    {
                        // Someone else holds the lock: the user is told who, and on Yes the same
                        // version is launched again without update access.
                        String userName = e.getUserWithLock().getUserName();
                        int result = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_IS_CHECKED_OUT", repoItem.getName(), userName), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION);
                        if (result == com.ms.wfc.ui.DialogResult.YES)
                        {                                    
							RepositoryAppLauncher.launchApp(repoItem, new java.lang.Integer(versionNumber), false);
                        }
                    }
                    catch (DoNotHaveWritePermissionException e)
                    {
                        // Same read-only fallback as for a lock, taken when the user lacks write
                        // permission; answering No leaves nothing opened.
                        int result = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_YOU_DO_NOT"), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION);
                        if (result == com.ms.wfc.ui.DialogResult.YES)
                        {                   
							RepositoryAppLauncher.launchApp(repoItem, new java.lang.Integer(versionNumber), false);
                        }
                    }
                }
                else
                {
				    // Stays true unless the user falls back to read-only; it is then cleared, so
				    // the flags passed to the editor below become false.
				    bool bReadOnly = true;
				    // Stays null when the user declines the read-only fallback, so no editor is
				    // launched.
				    IEngineeringSession ownerSession = null;
                    try
                    {
                        // If this exact version is already open in a window, that window is
                        // brought forward instead of importing a second copy.
                        StandardBrowser openedwindow = ((ClientShell)editorIn.getCommandShell()).findIfFileIsOpen(rvr);
                        if (openedwindow != null)
                        {
                            // BringWindowToTop does not un-minimize a window, so an iconic window
                            // is restored asynchronously instead.
                            if (!User32.IsIconic(openedwindow.getHandle()))
                            {
                                User32.BringWindowToTop(openedwindow.getHandle());
                            }
                            else
                            {
                                User32.ShowWindowAsync(openedwindow.getHandle(), SW_RESTORE);
                            }
                            // Returning here skips the session creation and the editor launch
                            // below.
                            return;
                        }
                        // Imports the file into a session, for update only when it is the current
                        // version and read-only was not requested.
                        ownerSession = createImportedSession(rvr, isCurrentVersion && !openReadOnly, busyBody);
                    }
                    catch (LockedByOtherUserException e)
                    {
                        String userName = e.getUserWithLock().getUserName();
                        int result = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_IS_CHECKED_OUT", repoItem.getName(), userName), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION);
                        if (result == com.ms.wfc.ui.DialogResult.YES)
                        {
                            // Retry after the user accepts read-only: the session is imported
                            // without update access.
                            ownerSession = createImportedSession(rvr, false, busyBody);
							bReadOnly = false;
                        }
                    }
                    catch (DoNotHaveWritePermissionException e)
                    {
                        int result = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_YOU_DO_NOT"), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION);
                        if (result == com.ms.wfc.ui.DialogResult.YES)
                        {
                            ownerSession = createImportedSession(rvr, false, busyBody);
							bReadOnly = false;
                        }
                    }

                    // The editable flags passed on are true only if no fallback happened, the
                    // version is current and read-only was not asked for; a null session or one
                    // that is neither a design nor a drawing session opens nothing.
                    if (ownerSession is IDesignSession)
                    {
                        ((ClientShell)(editorIn.getCommandShell())).launchDesignEditorOnExistingSession(busyBody, (IDesignSession)ownerSession, false, bReadOnly && isCurrentVersion && !openReadOnly, bReadOnly && isCurrentVersion && !openReadOnly, null);
                    }
					else if (ownerSession is IDrawingSession)
					{
                        ((ClientShell)(editorIn.getCommandShell())).launchDrawingEditorOnExistingSession(busyBody, (IDrawingSession)ownerSession, false, bReadOnly && isCurrentVersion && !openReadOnly, null);
					}
			   }
            }
            else if ( i == com.renvonix.admin.secureObjects.SecureObjectTypes.DESIGN 
                ||  i == com.renvonix.admin.secureObjects.SecureObjectTypes.DRAWING
                ||  i == com.renvonix.admin.secureObjects.SecureObjectTypes.BOMTABLE ) 
            {
			    // Stays null when the user declines the read-only fallback, which makes the launch
			    // below a no-op.
			    ISerializedWorkspace serializedWorkspace = null;

				// Cleared on a read-only fallback; it then forces the editable argument to
				// launchEditor to false.
				bool bReadOnly = true;
                try
                {
                    // Same already-open check as in the import branch: an existing window for this
                    // version is raised or restored, and nothing new is opened.
                    StandardBrowser openedwindow = ((ClientShell)editorIn.getCommandShell()).findIfFileIsOpen(rvr);
                    if (openedwindow != null)
                    {
                        if (!User32.IsIconic(openedwindow.getHandle()))
                        {
                            User32.BringWindowToTop(openedwindow.getHandle());
                        }
                        else
                        {
                            User32.ShowWindowAsync(openedwindow.getHandle(), SW_RESTORE);
                        }                        
                        return;
                    }

                    // The current version is fetched through getCurrentWorkspace with update
                    // access equal to !openReadOnly; older versions are always fetched without
                    // update access.
                    if (isCurrentVersion)
                        serializedWorkspace = RepositoryContext.getSingleton().getCurrentWorkspace(repoItem.getRepositoryReference(), openReadOnly ^ dom);
                    else
                        serializedWorkspace = RepositoryContext.getSingleton().getSerializedWorkspace(rvr, false);
                }
                catch (LockedByOtherUserException e)
                {
                    // The lock holder's name is shown; on Yes the workspace is fetched again
                    // without update access.
                    String userName = e.getUserWithLock().getUserName();
                    int result = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_IS_CHECKED_OUT", repoItem.getName(), userName), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION);
                    if (result == com.ms.wfc.ui.DialogResult.YES)
                    {
                        bReadOnly = false;
                        // bReadOnly was just set to false, so this fetch passes false and is not
                        // for update.
                        serializedWorkspace = RepositoryContext.getSingleton().getSerializedWorkspace(rvr, bReadOnly);
                    }                    
                }
                catch (DoNotHaveWritePermissionException e)
                {
                    // Lacking write permission offers the same read-only fallback; No leaves the
                    // workspace null.
                    int result = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_YOU_DO_NOT"), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), com.ms.wfc.ui.MessageBox.YESNO | com.ms.wfc.ui.MessageBox.ICONQUESTION);
                    if (result == com.ms.wfc.ui.DialogResult.YES)
                    {
                        bReadOnly = false;
                        serializedWorkspace = RepositoryContext.getSingleton().getSerializedWorkspace(rvr, bReadOnly);
                    }                                        
                }
			    // The editable argument is isCurrentVersion && bReadOnly && !openReadOnly: for the
			    // current version with no lock and no read-only request it is true; after any
			    // fallback it is false.
			    if (serializedWorkspace != null)
                ((ClientShell)(editorIn.getCommandShell())).launchEditor(busyBody, rvr, serializedWorkspace, isCurrentVersion && bReadOnly && !openReadOnly, false);
            }            
        }

			/// <summary>
			/// Creates launchViewer
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand launchViewer(RepositoryBrowser editorIn)
        {
            return new LaunchViewerCommand(editorIn);
        }

			/// <summary>
			/// Creates move
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand move(RepositoryBrowser editorIn)
        {
            return new MoveCommand(editorIn);
        }
        public static MenuCommand openWith(RepositoryBrowser editorIn)
        {
            return new OpenWithCommand(editorIn);
        }


			/// <summary>
			/// Creates options
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand options(RepositoryBrowser editorIn)
        {
            return new OptionsCommand(editorIn);
        }

			/// <summary>
			/// Creates purge
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand purge(RepositoryBrowser editorIn)
        {
            return new PurgeCommand(editorIn);
        }

			/// <summary>
			/// Creates restoreRepository
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand restoreRepository(RepositoryBrowser editorIn)
        {
            return new RestoreRepositoryCommand(editorIn);
        }

			/// <summary>
			/// Creates viewAllTypes
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand viewAllTypes(RepositoryBrowser editorIn)
        {
            // viewAllTypes clears the type filter; the view factories below toggle single types,
            // with the number in each class name: designs 2, drawings 4, symbols 8, unknown 32,
            // bills of materials 64.
            return new FilterOffCommand(editorIn);
        }

			/// <summary>
			/// Creates viewBillOfMaterials
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand viewBillOfMaterials(RepositoryBrowser editorIn)
        {
            // Bills of materials use the 64 toggle, the highest of the five bits in FULL_MASK.
            return new FilterToggle64Command(editorIn);
        }

			/// <summary>
			/// Creates viewDesigns
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand viewDesigns(RepositoryBrowser editorIn)
        {
            return new FilterToggle2Command(editorIn);
        }

			/// <summary>
			/// Creates viewDrawings
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand viewDrawings(RepositoryBrowser editorIn)
        {
            return new FilterToggle4Command(editorIn);
        }

			/// <summary>
			/// Creates viewSymbols
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand viewSymbols(RepositoryBrowser editorIn)
        {
            return new FilterToggle8Command(editorIn);
        }

			/// <summary>
			/// Creates viewNotes
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand viewNotes(RepositoryBrowser editorIn)
        {
            return new ViewNotesCommand(editorIn);
        }

			/// <summary>
			/// Creates viewUnknown
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand viewUnknown(RepositoryBrowser editorIn)
        {
            return new FilterToggle32Command(editorIn);
        }

			/// <summary>
			/// Creates redo
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand redo(RepositoryBrowser editorIn)
        {
            return new RedoCommand(editorIn);
        }

			/// <summary>
			/// Creates refresh
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand refresh(RepositoryBrowser editorIn)
        {
            return new RefreshCommand(editorIn);
        }

			/// <summary>
			/// Creates rename
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand rename(RepositoryBrowser editorIn)
        {
            return new RenameCommand(editorIn);
        }

			/// <summary>
			/// Creates restore
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand restore(RepositoryBrowser editorIn)
        {
            return new RestoreRecycledCommand(editorIn);
        }

			/// <summary>
			/// Creates rollback
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand rollback(RepositoryBrowser editorIn)
        {
            return new RollbackCommand(editorIn);
        }

			/// <summary>
			/// Creates showConstituents
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand showConstituents(RepositoryBrowser editorIn)
        {
            return new ShowConstituentsCommand(editorIn);
        }

			/// <summary>
			/// Creates showPropertiesDialog
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand showPropertiesDialog(RepositoryBrowser editorIn)
        {
            return new ShowPropertiesCommand(editorIn);
        }

			/// <summary>
			/// Creates showPropertiesForItemThumbnail
			/// </summary>
			/// <returns> void
			/// </returns>
        public static void showPropertiesForItemThumbnail(ItemThumbnail itemThumbnail, RepositoryBrowser editorIn, bool showReadOnly)
        {
				// get standard properties
	        Profile itemProperties = itemThumbnail.getProfile();

            // parse the item name and folder path
            ReferenceParser refParser = new ReferenceParser(itemThumbnail.getReference());
            // The item name and folder path are parsed from the thumbnail's reference string, not
            // read from the profile.
            String itemName = refParser.getItemName();
            String folderPath = refParser.getFolderPath();

				// make the dialog
            RepositoryItemPropertiesPage propertiesPage = new RepositoryItemPropertiesPage(showReadOnly);

                // get all the properties written as strings
			String creationTimeString = ((String) itemProperties.getValue(PROPERTY_CREATION_TIME));
			// Any exception while parsing, including a missing or malformed value, is swallowed
			// and leaves the time null, so the page gets the author with a null time.
			java.util.Date creationTime = null;
			try
			{
				// java.util.Date.parse returns milliseconds since the epoch, which are wrapped
				// back into a Date.
				creationTime = new java.util.Date(java.util.Date.parse(creationTimeString));
			}
			catch (Exception e)
			{
			}
			
			// Creation author and time are set together; the author string comes straight from the
			// profile and may be null.
			propertiesPage.setCreationAuthorAndTime(
				((String) itemProperties.getValue(PROPERTY_CREATION_AUTHOR)),
				creationTime);	
					

            String lastModificationTimeString = ((String) itemProperties.getValue(PROPERTY_LAST_MODIFICATION_TIME));
			java.util.Date lastModificationTime = null;
			try
			{
				// Parsed the same way as the creation time; a failure leaves the modification time
				// null.
				lastModificationTime = new java.util.Date(java.util.Date.parse(lastModificationTimeString));
			}
			catch (Exception e)
			{
			}
			
			propertiesPage.setLastModificationAuthorAndTime(
				((String) itemProperties.getValue(PROPERTY_LAST_MODIFICATION_AUTHOR)),
				lastModificationTime);	
 
            String lastAccessedTimeString = ((String) itemProperties.getValue(PROPERTY_LAST_ACCESSED_TIME));
			java.util.Date lastAccessedTime = null;
			try
			{
				// Parsed here, but set on the page only after the custom properties are collected.
				lastAccessedTime = new java.util.Date(java.util.Date.parse(lastAccessedTimeString));
			}
			catch (Exception e)
			{
			}

            // Created even when no custom properties exist; the same map, possibly empty, is
            // passed to the result handler.
            HashMap customProperties = new HashMap();
			try
			{
				// The names of the repository-wide custom properties; each item's value is stored
				// in its profile under the prefix Custom_Property_ plus the name.
				Sequence customPropList = RepositoryOptions.getRepositoryCustomProperties();
				// With a null or empty list the page's custom values are never set, although the
				// map is still handed to the handler.
				if (customPropList != null && customPropList.size() > 0)
				{
	                ForwardIterator I = customPropList.start();			
					while (!I.atEnd())
					{
	                    String propName = (String) I.nextElement();
                        String propVal = (String)itemProperties.getValue("Custom_Property_" + propName);
                        // Names or values that are null or empty are skipped, so the page shows
                        // only properties the item actually has a value for.
                        if (propName != null && propName.Length > 0 && propVal != null && propVal.Length > 0)
                        {
		                    customProperties.add (propName, propVal);
		                }
					}
				// Called once, after the loop, with every collected pair; any exception in this
				// block is swallowed and leaves the map partly filled.
				propertiesPage.setCustomPropertyValues(customProperties);		
				}
			}
			catch (Exception e)
			{
			}			

			// Uses the lastAccessedTime parsed above, which is null if parsing failed.
			propertiesPage.setLastAccessedAuthorAndTime(
				((String) itemProperties.getValue(PROPERTY_LAST_ACCESSED_AUTHOR)),
				lastAccessedTime);		
			
			propertiesPage.setDescription(
				((String) itemProperties.getValue("description")));										
			
			propertiesPage.setNumber(
				((String) itemProperties.getValue("number")));					

			// A null lock user means the item is checked in; otherwise the localized status names
			// the user holding the checkout.
			BoundUser lockUser = itemThumbnail.getLockUser();
			propertiesPage.setStatus(( lockUser == null) ?
				LString.getLocalizedString("CHECKED_IN") :
				LString.getLocalizedString("CHECKED_OUT_BY", lockUser.getUserName()));

            // The item type number is turned into its display string through RepositoryReference.
            String repoItemType = RepositoryReference.getStringRepofItemType(itemThumbnail.getRepositoryReference().getItemType());
		    // The version count shown is the current version ID, and the size comes from the
		    // TotalSize profile string unchanged.
		    propertiesPage.setItemNameLocationSizeNumberOfVersionsType(itemName,folderPath,
				((String) itemProperties.getValue(PROPERTY_TOTAL_SIZE)),
				itemThumbnail.getCurrentVersionID(),
				repoItemType);			

			// The page serves both as the dialog content and as the second constructor argument,
			// with OK and Cancel buttons; the page is then given the dialog back.
			StandardDialog standardDialog  = new StandardDialog(editorIn, propertiesPage , propertiesPage, StandardDialog.OKCANCEL);
			propertiesPage.setStandardDialog(standardDialog);
			// The dialog's return-key handling is turned off before it is shown.
			standardDialog.setHandleReturn(false);

				// run the modal
			standardDialog.showDialog(editorIn, new ItemPropertiesHandler(showReadOnly, editorIn, propertiesPage, customProperties, itemThumbnail));
        }

			/// <summary>
			/// Creates showPropertiesForVersionThumbnail
			/// </summary>
			/// <returns> void
			/// </returns>
        public static void showPropertiesForVersionThumbnail(ItemThumbnail itemThumbnail, VersionThumbnail versionThumbnail, RepositoryBrowser editorIn, bool showReadOnly)
        {
	            // parse the item name and folder path
	        ReferenceParser refParser = new ReferenceParser(versionThumbnail.getReference());
            // Parsed from the version thumbnail's reference rather than the item's.
            String itemName = refParser.getItemName();
			String folderPath = refParser.getFolderPath();
										
				// make the dialog
			RepositoryVersionPropertiesPage propertiesPage = new RepositoryVersionPropertiesPage(showReadOnly);

			// Creation data for a version comes from the version's own user and timestamp, not
			// from profile strings.
			propertiesPage.setCreationAuthorAndTime(versionThumbnail.getUser().ToString(),
				versionThumbnail.getTimestamp());

			String lastAccessedTimeString = ((String) versionThumbnail.getProperty(PROPERTY_LAST_ACCESSED_TIME));
			java.util.Date lastAccessedTime = null;
			try
			{
				// As for items, a missing or unparsable time leaves lastAccessedTime null without
				// an error.
				lastAccessedTime = new java.util.Date(java.util.Date.parse(lastAccessedTimeString));
			}
			catch (Exception e)
			{
			}

			propertiesPage.setLastAccessedAuthorAndTime(
				((String) versionThumbnail.getProperty(PROPERTY_LAST_ACCESSED_AUTHOR)),
				lastAccessedTime);		
			
			BoundUser lockUser = itemThumbnail.getLockUser();
			// The type string comes from the parent item, since versions share their item's type.
			String repoItemType = RepositoryReference.getStringRepofItemType(itemThumbnail.getRepositoryReference().getItemType());
		    // Unlike the item dialog, this shows the single version ID and the version's own
		    // TotalSize property.
		    propertiesPage.setItemNameLocationSizeVersionNumberType(itemName,folderPath,
				((String) versionThumbnail.getProperty(PROPERTY_TOTAL_SIZE)),
				versionThumbnail.getVersionID(),
				repoItemType);			
    			
			propertiesPage.setComment(versionThumbnail.getComment());

			// Built with the constructor that takes no button constant, unlike the OK/Cancel item
			// dialog.
			StandardDialog standardDialog  = new StandardDialog(editorIn, propertiesPage , propertiesPage);
			propertiesPage.setStandardDialog(standardDialog);
			standardDialog.setHandleReturn(false);

				// run the modal
			standardDialog.showDialog(editorIn, new VersionPropertiesHandler(showReadOnly, editorIn, propertiesPage, versionThumbnail));
        }

			/// <summary>
			/// Creates showPropertiesWindow
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand showPropertiesWindow(RepositoryBrowser editorIn)
        {
            return new ToggleShowPropertiesCommand(editorIn);
        }

			/// <summary>
			/// Creates showRepositoryCustomPropertiesDialog
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand showRepositoryCustomPropertiesDialog(RepositoryBrowser editorIn)
        {
            return new AddCustomPropertiesCommand(editorIn);
        }

			/// <summary>
			/// Creates showSearchDialog
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand showSearchDialog(RepositoryBrowser editorIn)
        {
            return new SearchCommand(editorIn);
        }

			/// <summary>
			/// Creates showLastSearchResults
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand showLastSearchResults(RepositoryBrowser editorIn)
        {
            return new ShowLastSearchResultsCommand(editorIn);
        }

			/// <summary>
			/// Creates showVersionHistory
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand showVersionHistory(RepositoryBrowser editorIn)
        {
            return new ToggleVersionHistoryCommand(editorIn);
        }

			/// <summary>
			/// Creates undo
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand undo(RepositoryBrowser editorIn)
        {
            return new UndoCommand(editorIn);
        }

			/// <summary>
			/// Creates undoCheckOutItem
			/// </summary>
			/// <returns> MenuCommand
			/// </returns>
        public static MenuCommand undoCheckOutItem(RepositoryBrowser editorIn)
        {
            return new CheckInCommand(editorIn);
        }

			/// <summary>
			/// Creates canEnableWhereUsed
			/// </summary>
			/// <returns> bool
			/// </returns>
        public static bool canEnableWhereUsed(ItemThumbnail[] items)
        {
            // Where-used needs exactly one selection: null, an empty array or more than one item
            // all give false.
            bool result;
            if ((items==null) || (items.Length != 1))
            {
                result = false;
            }
            else 
            {
                ItemThumbnail item = items[0];
                // The single item is checked by the item overload below.
                result = canEnableWhereUsed(item);
            }
            return result;
        }

		/// <summary>
		/// Returns true only for assemblies and parts; a null item and every other item type give
		/// false.
		/// </summary>
		public static bool canEnableWhereUsed(ItemThumbnail item)
		{
			bool result;
			if (item == null)
			{
				result = false;
			}
			else 
			{
				// Uses the item type code from the thumbnail, matched against
				// RepositoryReference's type constants.
				int selectedItemType = item.getItemType();
				switch (selectedItemType)
				{
					case com.renvonix.repository.RepositoryReference.TYPE_ASSEMBLY:
					case com.renvonix.repository.RepositoryReference.TYPE_PART:
						result = true;
						break;
					default:
						result = false;
						break;
				}
			}
			return result;
		}

			/// <summary>
			/// Creates canEnableWhereUsed
			/// </summary>
			/// <returns> bool
			/// </returns>
        public static bool canEnableWhereUsed(RepositoryBrowser editorIn)
        {
            bool result;
            // Items only count when focus is on the item list; with focus elsewhere, for example
            // on versions, the command stays disabled.
            if (editorIn.isFocusOnItem())
            {
                result = canEnableWhereUsed(editorIn.getSelectedItems());
            }
            else
            {
                result = false;
            }
            return result;
        }

			/// <summary>
			/// Creates createImportedSession
			/// </summary>
			/// <returns> IEngineeringSession
			/// </returns>
        private static IEngineeringSession createImportedSession(RepositoryVersionReference rvr, bool forUpdate, IBusyBodyContextObject busyBody)
        {
            // Returns a session for one repository version, importing its serialized workspace
            // into the client.
            RepositoryContext repContext = RepositoryContext.getSingleton();
			
					// get client copy of itemData
			ISerializedWorkspace serializedWorkspace = repContext.getSerializedWorkspace(rvr, forUpdate);
            
            Orb orb = Orb.getSingleton();
            // The workspace is moved local before it is narrowed, so the cast below works on a
            // local SerializedWorkspace object.
            orb.moveObjectLocal(serializedWorkspace);
            SerializedWorkspace workspace = (SerializedWorkspace)orb.narrow(serializedWorkspace);

					// get a client session for the imported item
			IEngineeringSession aSession = getImportedSession(workspace, rvr, busyBody);

            // The session from getImportedSession is returned unchanged; launchEditorForItem
            // checks its type to choose an editor.
            return aSession;
        }

        /// <summary>
        /// Opens the repository's sharing and security pages (AdministrationPage) in a dialog that
        /// the browser keeps while it is open; a second call brings that dialog forward.
        /// </summary>
        public class AdministrateCommand : MenuCommand
        {
            /// <summary>
            /// The browser owns the dialog built here; the command only reads and stores it through
            /// the browser.
            /// </summary>
            public readonly RepositoryBrowser browser;

            public AdministrateCommand(RepositoryBrowser b)
            {
                this.browser = b;
            }

            public override void execute()
            {
                try
                {
                    // Reuses the dialog kept on the browser, so repeated execution shows the same
                    // instance instead of stacking new ones.
                    StandardDialog dialog = browser.getAdministrationDialog();
                    if (dialog == null)
                    {
                        AdministrationPage page = new AdministrationPage(browser);
                        // The page serves as both content and second argument, with OK, Cancel and
                        // Apply buttons, and is then given a link back to the dialog.
                        dialog = new StandardDialog(browser, page, page, StandardDialog.OKCANCELAPPLY);
                        page.setStandardDialog(dialog);
                        // Stored on the browser before showing, so the next execute finds it and
                        // skips construction.
                        browser.setAdministrationDialog(dialog);
                    }
                    // Shown modeless with show rather than showDialog, then raised in case it was
                    // already open behind other windows.
                    dialog.show();
                    dialog.bringToFront();
                }
                catch (Exception e)
                {
                    // Failures are reported through the application context instead of escaping
                    // execute.
                    com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }

            public override Alerter getAlerter()
            {
                // Uses the browser's alerter, so this command's alerts go wherever the browser's
                // go.
                return browser.getAlerter();
            }
        }

        /// <summary>
        /// Opens the selected item (its current version) or the selected version read-only.
        /// </summary>
        public class LaunchViewerCommand : MenuCommand
        {
            public readonly RepositoryBrowser browser;

            public LaunchViewerCommand(RepositoryBrowser b)
            {
                this.browser = b;
            }

            public override void execute()
            {
                // The current cursor is saved so the finally block can restore it whether opening
                // succeeds or fails.
                com.ms.wfc.ui.Cursor cursor = browser.getCursor();
                try
                {
                    browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                    ItemThumbnail item = browser.getSelectedItem();
                    if (item == null)
                    {
                        // Nothing selected is raised as a user exception; the catch below reports
                        // it and the cursor is still restored.
                        throw new RepositoryUserException("DLG_RepositoryCommandFactory_1267", true);
                    }
                    // A selected version is used only when focus is on the version list; otherwise
                    // the item's current version is opened.
                    HistoryThumbnail version = browser.isFocusOnVersion() ? browser.getSelectedVersion() : null;
                    // For example, with focus on version 2 of an item whose current version is 4,
                    // version 2 is opened; without version focus, version 4.
                    int versionNumber = (version != null) ? version.getVersionID() : item.getCurrentVersionID();
                    // Passes openReadOnly as true and no MRU reference, so nothing is opened for
                    // update and the selected thumbnail is used directly.
                    RepositoryCommandFactory.launchEditorForItem(item, versionNumber, null, browser.getBusyBodyContextObject(), browser, true);
                }
                catch (Exception e)
                {
                    com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
                finally
                {
                    browser.setCursor(cursor);
                }
            }

            public override Alerter getAlerter()
            {
                return browser.getAlerter();
            }
        }
	}
}
