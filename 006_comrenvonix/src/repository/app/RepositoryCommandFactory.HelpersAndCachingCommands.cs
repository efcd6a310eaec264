/*
 * Implements static repository-browser commands for showing cached search results, running
 * where-used queries, importing and exporting files between disk and repository folders, and
 * opening repository items in editors, plus menu command classes for caching options, selection
 * editing and repository backup. To open an item, launchEditorForItem branches on the item's
 * secureObjectType and either hands the file to RepositoryAppLauncher or builds an engineering
 * session. Building a session takes the path itemRenvonixSupported, then createImportedSession,
 * then getImportedSession. These calls share the static fileExtension field, so the extension
 * check must run for the same item before a session is imported. Each menu command keeps the
 * RepositoryBrowser it was built with, reads the selection through it and decides its enabled
 * state in isAvailable, where failures turn into false rather than exceptions.
 */
using System;
using Kernel32 = com.ms.win32.Kernel32;
using User32 = com.ms.win32.User32;
namespace com.renvonix.repository.app
{
	
	using com.fenvovio.jgl;
	
	using ClientShell = com.renvonix.app.ClientShell;
	using ClientContext = com.renvonix.client.ClientContext;
	
	using ImportFileMediator = com.renvonix.engineering.ImportFileMediator;
	using ImportFileOperationOptions = com.renvonix.engineering.ImportFileOperationOptions;
	using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
	
	using IDesignSession = com.renvonix.design.IDesignSession;
	using IDrawingSession = com.renvonix.drawing.IDrawingSession;
	
	using Orb = com.renvonix.net.Orb;
	using RemoteFile = com.renvonix.net.RemoteFile;
	
	using RepositoryCache = com.renvonix.repository.client.RepositoryCache;
	using RepositoryContext = com.renvonix.repository.client.RepositoryContext;
	
	using app = com.renvonix.repository.app;
	using ui = com.renvonix.repository.ui;
	using client = com.renvonix.repository.client;
	
	using FlatMessageBox = com.renvonix.ui.FlatMessageBox;
	using MenuCommand = com.renvonix.ui.MenuCommand;
	using StandardBrowser = com.renvonix.ui.StandardBrowser;
	using StandardDialog = com.renvonix.ui.StandardDialog;
	using StandardPage = com.renvonix.ui.StandardPage;
	
	using Alerter = com.renvonix.utils.Alerter;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using IBusyBodyContextObject = com.renvonix.utils.IBusyBodyContextObject;
	using ISerializedWorkspace = com.renvonix.utils.ISerializedWorkspace;
	using SerializedWorkspace = com.renvonix.utils.SerializedWorkspace;
	using TemporaryFile = com.renvonix.utils.TemporaryFile;
	
	using UserContext = com.renvonix.admin.UserContext;
	
	using Control = com.ms.wfc.ui.Control;
	using Cursor = com.ms.wfc.ui.Cursor;
	using File = com.ms.wfc.io.File;
	using Form = com.ms.wfc.ui.Form;
	
	using IRepository = com.renvonix.repository.IRepository;
	using ItemThumbnail = com.renvonix.repository.ItemThumbnail;
	using FolderThumbnail = com.renvonix.repository.FolderThumbnail;
	using RepositoryIdentifier = com.renvonix.repository.RepositoryIdentifier;
	using RepositoryReference = com.renvonix.repository.RepositoryReference;
	using RepositoryVersionReference = com.renvonix.repository.RepositoryVersionReference;
	using DesignRepositoryThumbnail = com.renvonix.repository.DesignRepositoryThumbnail;
	using Thumbnail = com.renvonix.repository.Thumbnail;
	
	using RepositorySearchItemViewer = com.renvonix.repository.ui.RepositorySearchItemViewer;
	using RepositorySearchPage = com.renvonix.repository.ui.RepositorySearchPage;
	using DoNotHaveWritePermissionException = com.renvonix.repository.DoNotHaveWritePermissionException;
	using LockedByOtherUserException = com.renvonix.repository.LockedByOtherUserException;
	using RepositoryAppLauncher = com.renvonix.repository.client.RepositoryAppLauncher;
	using RepositoryCacheManager = com.renvonix.repository.client.RepositoryCacheManager;
	using CacheFolderSettings = com.renvonix.repository.client.CacheFolderSettings;
	using GenericListItem = com.renvonix.repository.ui.GenericListItem;
	using LString = com.renvonix.executive.locale.LString;
	using BackupRepositoryPage = com.renvonix.repository.ui.BackupRepositoryPage;
	
	public abstract partial class RepositoryCommandFactory
	{
		// -----------------------------------------------------------------------
		/// <summary> Shows cached results
		/// 
		/// </summary>
		public static void  doShowLastSearchResults(RepositoryBrowser editorIn)
		{
			// Any failure while reading the cache or showing the viewer goes to the application's
			// problem reporter, so the command never throws to its caller.
			try
			{
				// The cache is returned untyped and cast to an array of list items; a cached value
				// of another type lands in the catch below rather than reaching the viewer.
				ui.GenericListItem[] returnArray = (ui.GenericListItem[]) client.RepositoryContext.getSingleton().getCachedSearchResults();
				
				// A null cache and an empty cache are treated the same way, so both show the "no
				// items" message instead of an empty viewer.
				if (returnArray != null && returnArray.Length > 0)
				{
					// The viewer is given the browser so actions taken on listed items can act
					// back on it; showPageModal blocks until the viewer closes.
					ui.RepositorySearchItemViewer viewer = new RepositorySearchItemViewer(returnArray, editorIn);
					viewer.showPageModal();
				}
				else
				{
					com.ms.wfc.ui.MessageBox.show(LString.getLocalizedString("DLG_RepositorySearchPage_LastSearchNoItems"));
				}
			}
			catch (System.Exception exception)
            {
                {
                    // Exceptions are wrapped as throwables because the problem reporter takes that
                    // type.
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
                }
            }
		}
		
		// -----------------------------------------------------------------------
		//
		
		/**
		* Given a reference createImportedSession will
		* return a session.  The session  can be an IDesignSession or an
		* IDrawingSession.
		*/
		private static IEngineeringSession createImportedSession(RepositoryReference repoReference, bool forUpdate, IBusyBodyContextObject busyBody)
		{
			// forUpdate is passed straight through, so a true value can raise the lock and
			// permission exceptions that launchEditorForItem catches before it retries with false.
			ISerializedWorkspace workspace = RepositoryContext.getSingleton().getCurrentWorkspace(repoReference, forUpdate);
			
			Orb orb = Orb.getSingleton();
			// The workspace may be a remote object, so it is first moved into this process and
			// then narrowed to the concrete SerializedWorkspace, which is the only type here that
			// exposes the storage file.
			orb.moveObjectLocal(workspace);
			SerializedWorkspace sworkspace = (SerializedWorkspace) orb.narrow(workspace);
			
			// The item is fetched again so the version reference carries the repository's current
			// version ID rather than anything cached in a caller's thumbnail.
			ItemThumbnail currentVersionItem = RepositoryContext.getSingleton().getItemFromRepo(repoReference);
			RepositoryVersionReference repoVersionReference = new RepositoryVersionReference(currentVersionItem.getRepositoryReference(), currentVersionItem.getCurrentVersionID());
			
			// The import also reads the static fileExtension, which launchEditorForItem sets by
			// calling itemRenvonixSupported on the same item first.
			IEngineeringSession session = getImportedSession(sworkspace, repoVersionReference, busyBody);
			
			return session;
		}

        // -----------------------------------------------------------------------
        /// <summary>
        /// Imports the stored file of a workspace into a new engineering session
        /// bound to the given version.
        /// </summary>
        private static IEngineeringSession getImportedSession(SerializedWorkspace workspace, RepositoryVersionReference version, IBusyBodyContextObject busyBody)
        {
            ClientContext clientContext = ClientContext.getSingleton();
            // The mediator is assembled from the client context's user, profile and both session
            // factories, so one import can produce either a design session or a drawing session
            // depending on the file.
            ImportFileMediator mediator = new ImportFileMediator(clientContext.getUserContext(), clientContext.getUserProfile(), clientContext.getClientDesignSessionFactory(), clientContext.getClientDrawingSessionFactory(), busyBody);

            // give the stored file a temporary name carrying the original extension
            java.io.File storageFile = workspace.getStorageFile();
            // fileExtension is a static field set by itemRenvonixSupported, so this method depends
            // on that check having run for the same item just before. The importer picks its
            // reader by extension, which is why the temporary name keeps it.
            System.String temporaryName = TemporaryFile.getTemporaryFileName(fileExtension);
            java.io.File temporaryFile = new java.io.File(temporaryName);
            // After the rename the workspace's storage file now lives under the temporary name,
            // and the import reads it from there.
            storageFile.renameTo(temporaryFile);

            RemoteFile remoteFile = new RemoteFile(temporaryFile, true, true);
            com.renvonix.net.Out importResult = new com.renvonix.net.Out();
            ImportFileOperationOptions options = new ImportFileOperationOptions();
            // Healing is switched off so the imported geometry is kept as stored.
            options.setHealOnImport(false);

            // A null extension skips the unit lookup and later also skips the name assignment.
            if (fileExtension != null)
            {
                // Only .dxf and .dwg files carry a drawing unit; the match ignores case, so ".DWG"
                // is treated the same as ".dwg".
                if (System.String.Equals(fileExtension, ".dxf", System.StringComparison.OrdinalIgnoreCase)
                    || System.String.Equals(fileExtension, ".dwg", System.StringComparison.OrdinalIgnoreCase))
                {
                    // The unit is read from the file named by the RemoteFile and copied into the
                    // options before the import, because the mediator takes its unit only from
                    // those options.
                    int unit = ClientContext.getSingleton().getClientDrawingSessionFactory().getAcadUnit(remoteFile.sourceName);
                    options.setUnit(unit);
                }
            }

            // importResult is an out holder that the mediator fills in; this method never reads
            // it.
            IEngineeringSession session = mediator.importFile(remoteFile, options, importResult);
            // Every extension except .stp gets the workspace name set from the version; for
            // example ".step" and ".dwg" are renamed, while ".stp" keeps whatever name the import
            // produced.
            if (fileExtension != null && !System.String.Equals(fileExtension, ".stp", System.StringComparison.OrdinalIgnoreCase))
            {
                session.getEngineeringWorkspace().setProperty("name", version.getName());
            }
            // The session is flagged as a repository I/O operation and bound to the version, so it
            // is tied to that repository version rather than to the temporary file.
            session.setRepositoryIOOperation(true);
            session.setCurrentVersion(version);

            return session;
        }

        // -----------------------------------------------------------------------
        //
        private static bool itemRenvonixSupported(ItemThumbnail item)
        {
            // The extension comes only from the item's display name, so an item named "bracket"
            // with no dot returns false here.
            System.String name = item.getName();
            System.String extension = File.getExtension(name);
            // When there is no extension the method returns before writing fileExtension, so the
            // field keeps the value from the previous item.
            if (extension == null)
                return false;

            // save this for later
            fileExtension = extension;

            // The field is written even when the method later returns false, for example ".pdf",
            // so it always reflects the most recently checked item that has an extension.
            if (System.String.Equals(".dwg", extension, System.StringComparison.OrdinalIgnoreCase) || System.String.Equals(".dxf", extension, System.StringComparison.OrdinalIgnoreCase))
                return true;

            else
            {
                // Apart from .dwg and .dxf, which are accepted for every user, a file counts as
                // supported only if the client may use 3D import/export and the extension is one
                // of the listed 3D types. For example "part.STEP" with that right returns true,
                // and without it returns false.
                return (ClientContext.getSingleton().mayUse3DImportExport() &&
                                (System.String.Equals(".stp", extension, System.StringComparison.OrdinalIgnoreCase)
                                    || System.String.Equals(".step", extension, System.StringComparison.OrdinalIgnoreCase)
                                    || System.String.Equals(".ste", extension, System.StringComparison.OrdinalIgnoreCase)
                                    || System.String.Equals(".sat", extension, System.StringComparison.OrdinalIgnoreCase)
                                    || System.String.Equals(".igs", extension, System.StringComparison.OrdinalIgnoreCase)
                                    || System.String.Equals(".dxf", extension, System.StringComparison.OrdinalIgnoreCase)
                                 ));
            }
        }

        /// <summary>
        /// Puts files chosen on disk into the selected folder as new items, each kept as the
        /// file it is (secure object type 32, as RepositoryAppLauncher saves an edited copy).
        /// With checkOut the new items stay checked out.
        /// </summary>
        private static void importFolderItem(RepositoryBrowser editor, bool checkOut)
        {
            // The folder is read before the dialog, but the dialog is still shown when no folder
            // is selected; nothing is imported in either case unless a folder exists and the user
            // confirms.
            FolderThumbnail folder = editor.getSelectedFolder();
            com.ms.wfc.ui.OpenFileDialog requester = new com.ms.wfc.ui.OpenFileDialog();
            requester.setInitialDir(editor.getImportExportDirectory());
            requester.setMultiselect(true);
            requester.setRestoreDirectory(true);
            if (folder == null || requester.showDialog() != com.ms.wfc.ui.DialogResult.OK)
            {
                return;
            }
            // The cursor is saved before the wait cursor is set, so the finally block can restore
            // it even when an item fails to be created; that exception still reaches the caller.
            Cursor currentCursor = editor.getCursor();
            try
            {
                editor.setCursor(Cursor.WAIT);
                IRepository repository = editor.getCurrentRepository();
                UserContext userContext = ClientContext.getSingleton().getUserContext();
                System.String[] paths = requester.getFileNames();
                // Each file is created, registered and optionally checked out before the next file
                // starts, so an error partway through leaves the earlier files in the repository.
                for (int i = 0; i < paths.Length; i++)
                {
                    java.io.File file = new java.io.File(paths[i]);
                    // The item reference is the folder reference with the file's name as the item
                    // name, so the repository item is named exactly like the file on disk.
                    ReferenceParser parser = new ReferenceParser(folder.getReference());
                    parser.setItemName(file.getName());
                    com.renvonix.utils.Profile workspaceProfile = new com.renvonix.utils.Profile();
                    workspaceProfile.setValue("secureObjectType", 32);
                    // The workspace wraps the local file with a profile holding the type, and the
                    // item is created with an empty description.
                    ItemThumbnail item = repository.createItem(userContext, parser.getReference(), new SerializedWorkspace(file, workspaceProfile), "");
                    // Adding the item to RepositoryContext under its folder gives the client-side
                    // view of the folder the new item without a reload.
                    RepositoryContext.getSingleton().addItem(folder.getReference(), item);
                    if (checkOut)
                    {
                        // Checkout is done one item at a time, right after that item is created.
                        RepositoryContext.getSingleton().checkOutItem(new ItemThumbnail[] { item }, false);
                    }
                    // The remembered directory is updated for every file; since a multi-select
                    // dialog picks from one directory, the last write leaves that directory in
                    // place for the next dialog.
                    editor.setImportExportDirectory(file.getParent());
                }
            }
            finally
            {
                // This runs on both normal completion and exceptions.
                editor.setCursor(currentCursor);
            }
        }

        /// <summary>
        /// Writes the selected item's stored file to a path the user picks. A null version exports
        /// the current version, while a given number exports that version. checkOut is passed as
        /// the for-update flag of either workspace lookup.
        /// </summary>
        private static void exportFolderItem(RepositoryBrowser editor, bool checkOut, java.lang.Integer version)
        {
            // get the selected item and its id
            ItemThumbnail item = editor.getSelectedItem();
            // The selected item is used without a null check, so callers are expected to enable
            // this only when an item is selected.
            RepositoryReference reference = item.getRepositoryReference();

            // setup the file name requester
            com.ms.wfc.ui.SaveFileDialog requester = new com.ms.wfc.ui.SaveFileDialog();
            requester.setTitle(LString.getLocalizedString("DLG_RepositoryCommandFactory_1302"));
            requester.setInitialDir(editor.getImportExportDirectory());
            requester.setFilter(LString.getLocalizedString("DLG_RepositoryCommandFactory_1303"));
            requester.setOverwritePrompt(true);
            requester.setRestoreDirectory(true);
            requester.setFileName(item.getName());

            // A cancelled dialog returns at once, without touching the cursor or the repository.
            if (requester.showDialog() == com.ms.wfc.ui.DialogResult.OK)
            {
                // record the existing cursor and replace it with the wait cursor during save
                Cursor currentCursor = editor.getCursor();
                try
                {
                    editor.setCursor(Cursor.WAIT);

                    // get the path
                    System.String exportPath = requester.getFileName();

                    // get the proper workspace containing the item
                    IRepository repository = editor.getCurrentRepository();
                    ISerializedWorkspace workspace = null;
                    UserContext userContext = ClientContext.getSingleton().getUserContext();

                    // A version number asks the repository itself for that version's workspace,
                    // while the null case goes through RepositoryContext for the current
                    // workspace.
                    if (version != null)
                    {
                        workspace = repository.getItemVersionWorkspace(userContext, reference, version.intValue(), checkOut);
                    }
                    else
                    {
                        workspace = client.RepositoryContext.getSingleton().getCurrentWorkspace(reference, checkOut);
                    }

                    // get the current execution file handle
                    Orb orb = Orb.getSingleton();
                    // As in createImportedSession, the workspace is made local and narrowed before
                    // its storage file can be read.
                    orb.moveObjectLocal(workspace);
                    SerializedWorkspace sworkspace = (SerializedWorkspace)orb.narrow(workspace);

                    // copy the file out to the external location
                    java.io.File sourceFile = sworkspace.getStorageFile();
                    // copyOver replaces an existing file at the target path; the dialog has
                    // already asked the user to confirm overwriting.
                    File.copyOver(sourceFile.getAbsolutePath(), exportPath);

                    //remember the location for next time
                    java.io.File exportFile = new java.io.File(exportPath);
                    // Both the directory and the file name are remembered on the browser for the
                    // next import or export dialog.
                    editor.setImportExportDirectory(exportFile.getParent());
                    editor.setImportExportFilename(exportFile.getName());
                }
                finally
                {
                    editor.setCursor(currentCursor);
                }
            }
        }

        // -----------------------------------------------------------------------
        /// <summary>
        /// Query for where-used results for a particular item.
        /// </summary>
        public static void whereUsed(RepositoryBrowser editorIn, int whereUsedID)
        {
            // Nothing happens unless the browser's focus is on the item list and exactly one
            // selected item is available.
            if (!editorIn.isFocusOnItem())
            {
                return;
            }

            ItemThumbnail selectedItem = editorIn.getSelectedItem();
            if (selectedItem == null)
            {
                return;
            }

            // The query is made against the item's current version, and the same reference is
            // handed to the result viewer.
            RepositoryVersionReference versionReference = new RepositoryVersionReference(selectedItem.getRepositoryReference(), selectedItem.getCurrentVersionID());

            // The search page is shown inside a StandardDialog only so the user can pick which
            // repositories to search.
            RepositorySearchPage searchPage = new RepositorySearchPage(null, true);
            com.renvonix.ui.StandardDialog dialog = new StandardDialog(editorIn, searchPage);

            // receives the search criteria chosen in the dialog
            Sequence[] searchHolder = new Sequence[] { null };

            searchPage.setParentDialog(dialog);
            // If the dialog is cancelled or nothing is chosen, the slot stays null or empty and
            // the method ends without querying.
            dialog.showDialog(editorIn, new SelectRepositoriesHandler(searchHolder, searchPage));

            if (searchHolder[0] != null && searchHolder[0].size() > 0)
            {
                Cursor savedCursor = editorIn.getCursor();
                editorIn.setCursor(RepositorySearchPage.getSearchWaitCursor());
                try
                {
                    // whereUsedID selects the kind of where-used search; the cases below map IDs 1
                    // to 4 to their strings.
                    Sequence queryResults = client.RepositoryContext.getSingleton().whereUsed(searchHolder[0], versionReference, -1, false, true, whereUsedID);

                    if (queryResults != null && queryResults.size() > 0)
                    {
                        // The count string starts as the number plus a space and is later finished
                        // with a phrase and the item name.
                        System.String numResults = queryResults.size() + " ";
                        System.String titleString = selectedItem.getName() + " ";
                        // A single result picks the singular phrase and any larger count picks the
                        // plural one.
                        bool plural = queryResults.size() > 1 ? true : false;
                        // For example, two results for ID 3 on "Bracket" give a title of "Bracket
                        // " plus the drawings phrase, and a count line of "2 " plus the plural
                        // drawings phrase plus " Bracket". IDs outside 1 to 4 add no phrase.
                        switch (whereUsedID)
                        {
                            case 1: // top-level assemblies
                                titleString += LString.getLocalizedString("RepositorySearch_WhereUsed_IsUsedInFollowing_TopLevel");
                                numResults += (plural == false ? LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_TopLevelAsm_Contains") : LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_TopLevelAsms_Contain"));
                                break;
                            case 2: // immediate parent assemblies
                                titleString += LString.getLocalizedString("RepositorySearch_WhereUsed_IsUsedInFollowing_ImmediateAsm");
                                numResults += (plural == false ? LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_PrimaryParentAssembly_Contains") : LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_PrimaryParentAssemblies_Contain"));
                                break;
                            case 3: // drawings
                                titleString += LString.getLocalizedString("RepositorySearch_WhereUsed_IsUsedInFollowing_Drawings");
                                numResults += (plural == false ? LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Drawing_Contains") : LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Drawings_Contain"));
                                break;
                            case 4: // bills of materials
                                titleString += LString.getLocalizedString("RepositorySearch_WhereUsed_IsUsedInFollowing_BOMs");
                                numResults += (plural == false ? LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_BOM_Contains") : LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_BOMs_Contain"));
                                break;
                        }

                        // The item name is appended after the switch so every case ends the count
                        // line the same way.
                        numResults += " " + selectedItem.getName();

                        // The viewer receives the count line and the version reference so it can
                        // show what was searched for.
                        ui.RepositorySearchItemViewer viewer = new ui.RepositorySearchItemViewer(queryResults, editorIn, numResults, versionReference);
                        viewer.setText(titleString);
                        viewer.showPageModal();
                    }
                    else
                    {
                        System.String errorMessage = null;
                        // Empty results show a message chosen by the same ID.
                        switch (whereUsedID)
                        {
                            case 1:
                                errorMessage = LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_TopLevel_Error");
                                break;
                            case 2:
                                errorMessage = LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_ImmediateParents_Error");
                                break;
                            case 3:
                                errorMessage = LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Drawings_Error");
                                break;
                            case 4:
                                errorMessage = LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Boms_Error");
                                break;
                        }

                        // The final argument gives the message box its button and icon style.
                        com.ms.wfc.ui.MessageBox.show(errorMessage, LString.getLocalizedString("DLG_RepositorySearchItemViewer_WhereUsed_Error_Title"), 0);
                    }
                }
                finally
                {
                    // The saved cursor is restored whether the query succeeded, found nothing, or
                    // threw.
                    editorIn.setCursor(savedCursor);
                }
            }
        }

        // -----------------------------------------------------------------------
        // Does the work necessary to open ObnoFen or RenvonixDrawing apps.
        //
        public static void launchEditorForItem(ItemThumbnail item, RepositoryReference mruItemReference, IBusyBodyContextObject busyBody, StandardBrowser editorIn)
        {
            // if we didn't find an item (supplied or looked up), we only have to throw an exception, since there's nothing further to do
            ItemThumbnail itemToUse = null;
            // A supplied item takes priority; the MRU reference is looked up only when no item is
            // given.
            if (item != null)
            {
                itemToUse = item;
            }
            else if (mruItemReference != null)
            {
                // A lookup that does not return an item, such as for a folder the user cannot
                // read, leaves itemToUse null and ends in the exception below.
                itemToUse = client.RepositoryContext.getSingleton().getItemFromRepo(mruItemReference);
            }

            // Do not allow MRU start for documents that are sitting in folders the user does not have read access on. KJA-1154
            if (itemToUse == null)
            {
                // The exception carries a localized message key, and the true flag is passed
                // through to the exception.
                throw new RepositoryUserException("DLG_RepositoryCommandFactory_1267", true);
            }

            // The item's profile decides the launch path; types other than 32, 2, 4 and 64 fall
            // through and nothing is launched.
            java.lang.Integer itemType = (java.lang.Integer)itemToUse.getProfile().getValue("secureObjectType");

            // plain document
            if (itemType.intValue() == 32)
            {
                // -----------------------------------
                // for non-Renvonix files, launch the system app
                if (!itemRenvonixSupported(itemToUse))
                {
                    // For type-32 items that itemRenvonixSupported rejects, the file is handed to
                    // RepositoryAppLauncher with the third argument true first; a lock by another
                    // user or a lack of write permission then offers a retry with false, which the
                    // comments below call read-only.
                    try
                    {
                        // No already-open check is made on this path, unlike the two editor paths
                        // below.
                        client.RepositoryAppLauncher.launchApp(itemToUse, null, true);
                    }
                    catch (LockedByOtherUserException le)
                    {
                        // Item is checked out and already locked by another user.
                        com.renvonix.admin.BoundUser lockedBy = le.getUserWithLock();
                        // The lock owner's user name is inserted into the localized "checked out"
                        // message with the item name.
                        System.String lockOwner = lockedBy.getUserName();
                        // Style 36 is passed to the message box, and only a return value of 6
                        // continues with the read-only launch; any other answer ends the method.
                        int userResponse = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_IS_CHECKED_OUT", itemToUse.getName(), lockOwner), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), 36);

                        if (userResponse == 6)
                        {
                            // Open the item in read-only mode.
                            client.RepositoryAppLauncher.launchApp(itemToUse, null, false);
                        }
                    }
                    catch (DoNotHaveWritePermissionException)
                    {
                        // User does not have write premissions to the selected item.
                        int userResponse = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_YOU_DO_NOT"), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), 36);

                        if (userResponse == 6)
                        {
                            // Open the item in read-only mode.
                            client.RepositoryAppLauncher.launchApp(itemToUse, null, false);
                        }
                    } 
                }
                // -----------------------------------
                // for Renvonix supported files (dwg,dxf,3d), launch the Renvonix apps
                else
                {
                    // readWrite starts true and is cleared only when a read-only retry happens,
                    // and it then controls the editable flags passed to the editor launch.
                    bool readWrite = true;

                    IEngineeringSession session = null;
                    try
                    {
                        // First check if the Renvonix app is already open - KJA 926
                        StandardBrowser renvonixBrowser = ((com.renvonix.app.ClientShell)editorIn.getCommandShell()).findIfFileIsOpen(client.RepositoryContext.getSingleton().getCurrentVersion(itemToUse.getRepositoryReference()));
                        // The open-file lookup uses the item's current version, so an editor
                        // already showing that version is brought forward instead of opening a
                        // second copy.
                        if (renvonixBrowser != null)
                        {
                            // A window that is not minimized is brought to the top; a minimized
                            // one is shown through ShowWindowAsync with command 9.
                            if (!User32.IsIconic(renvonixBrowser.getHandle()))
                            {
                                User32.BringWindowToTop(renvonixBrowser.getHandle());
                            }
                            else
                            {
                                User32.ShowWindowAsync(renvonixBrowser.getHandle(), 9);
                            }

                            // Returning here skips the import entirely, so no new session is
                            // created for an item that is already open.
                            return;
                        }

                        // This call reads the static fileExtension that itemRenvonixSupported set
                        // for this item just above.
                        session = createImportedSession(itemToUse.getRepositoryReference(), true, busyBody);
                    }
                    catch (LockedByOtherUserException le)
                    {
                        // The item is checked out and already locked by another user.
                        com.renvonix.admin.BoundUser lockedBy = le.getUserWithLock();
                        System.String lockOwner = lockedBy.getUserName();
                        int userResponse = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_IS_CHECKED_OUT", itemToUse.getName(), lockOwner), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), 36);

                        // If the user declines, session stays null and neither launch branch below
                        // runs, so the method ends without opening anything.
                        if (userResponse == 6)
                        {
                            // Open the item in read-only mode.
                            session = createImportedSession(itemToUse.getRepositoryReference(), false, busyBody);
                            // readWrite is cleared only after the read-only session is created, so
                            // an exception from that retry leaves the flag unchanged as it
                            // propagates.
                            readWrite = false;
                        }
                    }
                    catch (DoNotHaveWritePermissionException)
                    {
                        // User does not have write premissions to the selected item.
                        int userResponse = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_YOU_DO_NOT"), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), 36);

                        if (userResponse == 6)
                        {
                            // Open the item in read-only mode.
                            session = createImportedSession(itemToUse.getRepositoryReference(), false, busyBody);
                            readWrite = false;
                        }
                    }

                    // The session's runtime type picks the editor: design sessions go to the
                    // design editor and drawing sessions to the drawing editor, with readWrite
                    // deciding whether they are editable.
                    if (session is IDesignSession)
                    {
                        ((ClientShell)editorIn.getCommandShell()).launchDesignEditorOnExistingSession(busyBody, (IDesignSession)session, false, readWrite, readWrite, null);
                    }
                    else if (session is IDrawingSession)
                    {
                        ((ClientShell)editorIn.getCommandShell()).launchDrawingEditorOnExistingSession(busyBody, (IDrawingSession)session, false, readWrite, null);
                    }
                }
            }
            // -----------------------------------
            // for renvonix standard files (design session, drawing session, stp file), re-launch the last version with a trusted workspace
            else if (itemType.intValue() == 2
                || itemType.intValue() == 4
                || itemType.intValue() == 64)
            {
                // These types open their stored workspace directly in launchEditor, with no file
                // import step.
                ISerializedWorkspace workspace = null;

                bool readWrite = true;
                try
                {
                    // As on the supported-file path, an editor already showing the current version
                    // is raised or restored and the method returns.
                    StandardBrowser renvonixBrowser = ((com.renvonix.app.ClientShell)editorIn.getCommandShell()).findIfFileIsOpen(client.RepositoryContext.getSingleton().getCurrentVersion(itemToUse.getRepositoryReference()));
                    if (renvonixBrowser != null)
                    {
                        if (!User32.IsIconic(renvonixBrowser.getHandle()))
                        {
                            User32.BringWindowToTop(renvonixBrowser.getHandle());
                        }
                        else
                        {
                            User32.ShowWindowAsync(renvonixBrowser.getHandle(), 9);
                        }

                        return;
                    }

                    // The first attempt asks for the workspace for update; the catch blocks below
                    // may retry with false.
                    workspace = RepositoryContext.getSingleton().getCurrentWorkspace(itemToUse.getRepositoryReference(), true);
                }
                catch (LockedByOtherUserException le)
                {
                    com.renvonix.admin.BoundUser lockedBy = le.getUserWithLock();
                    System.String lockOwner = lockedBy.getUserName();
                    int userResponse = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_IS_CHECKED_OUT", itemToUse.getName(), lockOwner), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), 36);

                    // On a yes answer the flag is cleared before the retry, so the workspace is
                    // requested with false.
                    if (userResponse == 6)
                    {
                        readWrite = false;
                        workspace = RepositoryContext.getSingleton().getCurrentWorkspace(itemToUse.getRepositoryReference(), readWrite);
                    }
                }
                catch (DoNotHaveWritePermissionException)
                {
                    // User does not have write premissions to the selected item.
                    int userResponse = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_YOU_DO_NOT"), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), 36);

                    if (userResponse == 6)
                    {
                        readWrite = false;
                        workspace = RepositoryContext.getSingleton().getCurrentWorkspace(itemToUse.getRepositoryReference(), readWrite);
                    }
                }

                // A declined prompt leaves workspace null, and nothing is launched.
                if (workspace != null)
                {
                    // adjust the item thumbnail object if we go ahead with the launch
                    item = RepositoryContext.getSingleton().getItemFromRepo(itemToUse.getRepositoryReference());
                    // The item is looked up again so the editor is bound to the repository's
                    // current version ID; this replaces the item parameter for the rest of the
                    // method.
                    RepositoryVersionReference versionReference = new RepositoryVersionReference(item.getRepositoryReference(), item.getCurrentVersionID());

                    ((ClientShell)editorIn.getCommandShell()).launchEditor(busyBody, versionReference, workspace, readWrite, false);
                }
            }
        }
        // -----------------------------------------------------------------------

        public RepositoryCommandFactory()
        {
        }
        
                
        public partial class CachingOptionsCommand : com.renvonix.ui.MenuCommand
        {
            /// <summary>
            /// Holds the browser whose selection drives both execute and isAvailable.
            /// </summary>
            public CachingOptionsCommand(RepositoryBrowser b)
            {
                this.browser = b;
            }
            public readonly RepositoryBrowser browser;
            /// <summary>
            /// A selected folder takes priority; the item page is shown only when no folder
            /// qualifies and exactly one item is selected.
            /// </summary>
            public override void  execute()
            {
                RepositoryCommandFactory.CachingOptionsCommand command = this;
                try
                {
                    com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
                    FolderThumbnail folder = command.getSelectedFolder();
                    ItemThumbnail item = command.getSelectedItem();
                    if (folder != null)
                    {
                        // The folder's current cache settings come from RepositoryCacheManager and
                        // seed the page, and the result handler also receives the folder so it can
                        // act on that folder.
                        client.CacheFolderSettings cfs = client.RepositoryCacheManager.getSingleton().getCacheFolderSettings(folder.getReference());
                        ui.FolderCachingPage fcp = new ui.FolderCachingPage(cfs);
                        com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(browser, fcp);
                        dialog.showDialog(browser, new CachingOptionsCommand.FolderCachingResultHandler(this, fcp, folder));
                    }
                    else if (item != null)
                    {
                        ui.ItemCachingPage fcp = new ui.ItemCachingPage(item);
                        com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(browser, fcp);
                        // Any failure building or showing either dialog is reported rather than
                        // thrown.
                        dialog.showDialog(browser, new CachingOptionsCommand.ItemCachingResultHandler(this, fcp));
                    }
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }
            public override com.renvonix.utils.Alerter getAlerter()
            {
                return browser.getAlerter();
            }
            /// <summary> Enable/Disable Command
            /// 
            /// </summary>
            /// <returns> boolean
            /// </returns>
            public override bool isAvailable()
            {
                RepositoryCommandFactory.CachingOptionsCommand command = this;
                try
                {
                    RepositoryIdentifier id = null;
                    // The command can be enabled only while the Orb reports mode 1; in any other
                    // mode id stays null and the method returns false.
                    if (com.renvonix.net.Orb.getSingleton().getMode() == 1)
                    {
                        FolderThumbnail fi = command.getSelectedFolder();
                        ItemThumbnail ii = command.getSelectedItem();
                        if (fi != null)
                        {
                            id = fi.getRepositoryIdentifier();
                        }
                        else if (ii != null)
                        {
                            id = ii.getRepositoryReference().getRepositoryIdentifier();
                        }
                    }
                    // The repository owning the selected folder or item must be a RepositoryCache
                    // instance for caching options to apply.
                    if (id != null)
                    {
                        IRepository rep = client.RepositoryContext.getSingleton().getRepository(id);
                        return rep is client.RepositoryCache;
                    }
                }
                catch (System.Exception e)
                {
                    // Exceptions are wrapped but not reported here, and the method falls through
                    // to return false, leaving the menu entry disabled.
                    java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                }
                return false;
            }
            private FolderThumbnail getSelectedFolder()
            {
                // A folder counts only while the browser's focus is on folders and the folder is
                // not the recycle bin.
                if (browser.isFocusOnFolder())
                {
                    FolderThumbnail folder = browser.getSelectedFolder();
                    if (folder != null && !folder.isRecycleBin())
                    {
                        return folder;
                    }
                }
                return null;
            }
            private ItemThumbnail getSelectedItem()
            {
                ItemThumbnail[] items = browser.getSelectedItems();
                // Zero or several selected items both give null, so caching options are per item
                // only for a single selection.
                return (items.Length == 1)?items[0]:null;
            }
        }
        
        /// <summary>
        /// Base class for commands that act on the browser's current selection. It supplies the
        /// shared enable rule and leaves execute to subclasses.
        /// </summary>
        public abstract class SelectionEditCommand : com.renvonix.ui.MenuCommand
        {
            public SelectionEditCommand(RepositoryBrowser b)
            {
                this.browser = b;
            }
            public readonly RepositoryBrowser browser;
            public override com.renvonix.utils.Alerter getAlerter()
            {
                return browser.getAlerter();
            }

            /// <summary>
            /// Enabled only when the client is online and the selected folder's repository
            /// thumbnail exists and is not read-only; the further rule depends on whether the focus
            /// is on items or on folders.
            /// </summary>
            public override bool isAvailable()
            {
                RepositoryCommandFactory.SelectionEditCommand command = this;
                try
                {
                    if (command.browser.isFocusOnItem())
                    {
                        com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
                        if (!clientContext.isOnline())
                        {
                            return false;
                        }
                        FolderThumbnail folder = command.browser.getSelectedFolder();
                        if (folder != null)
                        {
                            RepositoryIdentifier idIn = folder.getRepositoryIdentifier();
                            DesignRepositoryThumbnail baseRepository = client.RepositoryContext.getSingleton().getRepositoryThumbnail(idIn);
                            if (baseRepository == null || baseRepository.isReadOnly())
                            {
                                return false;
                            }
                            ItemThumbnail[] items = command.browser.getSelectedItems();
                            // With more than one item selected, only the repository owner may use
                            // the command; exactly one item is enough for anyone, and zero items
                            // disable it. For example, three items in a repository owned by
                            // another user give false.
                            return (items.Length > 1 ? baseRepository.getOwner().Equals(clientContext.getUserContext().getUser()) : items.Length == 1);
                        }
                    }
                    else if (command.browser.isFocusOnFolder())
                    {
                        com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
                        if (!clientContext.isOnline())
                        {
                            return false;
                        }
                        // With focus on folders, the same online and writable-repository checks
                        // apply, and a selected folder reference must also exist.
                        FolderThumbnail folder = command.browser.getSelectedFolder();
                        if (folder != null)
                        {
                            RepositoryIdentifier idIn = folder.getRepositoryIdentifier();
                            DesignRepositoryThumbnail baseRepository = client.RepositoryContext.getSingleton().getRepositoryThumbnail(idIn);
                            if (baseRepository == null || baseRepository.isReadOnly())
                            {
                                return false;
                            }
                            System.String folderReference = command.browser.getSelectedFolderReference();
                            return (folderReference != null);
                        }
                    }
                    return false;
                }
                catch (System.Exception e)
                {
                    // Unlike CachingOptionsCommand, this class reports exceptions from the
                    // availability check before returning false.
                    java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(th);
                }
                return false;
            }
        }
        
        /// <summary>
        /// Opens the backup page for the repository currently selected in the browser.
        /// </summary>
        public class BackupRepositoryCommand : com.renvonix.ui.MenuCommand
        {
            public BackupRepositoryCommand(RepositoryBrowser b)
            {
                this.browser = b;
            }
            public readonly RepositoryBrowser browser;
            /// <summary> Execute command
            /// 
            /// </summary>
            public override void  execute()
            {
                try
                {
                    // The identifier is read when the command runs, so it is the repository
                    // selected at that moment.
                    RepositoryIdentifier identifier = browser.getCurrentRepositoryIdentifier();
                    BackupRepositoryPage backupRepositoryPage = new BackupRepositoryPage(identifier);
                    // The same page object is passed twice to StandardDialog.
                    com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(browser, backupRepositoryPage, backupRepositoryPage);
                    dialog.showDialog();
                }
                catch (System.Exception e)
                {
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
                }
            }
            /// <summary> Get Alerter
            /// 
            /// </summary>
            /// <returns> Alerter
            /// </returns>
            public override com.renvonix.utils.Alerter getAlerter()
            {
                return browser.getAlerter();
            }
            /// <summary> Enable/Disable Command
            /// 
            /// </summary>
            /// <returns> boolean
            /// </returns>
            public override bool isAvailable()
            {
                // all users can back up their repositories
                try
                {
                    // Enabled only while the focus is on a repository and RepositoryContext
                    // reports that repository as local.
                    return browser.isFocusOnRepository() && client.RepositoryContext.getSingleton().isLocalRepository(browser.getCurrentRepositoryIdentifier());
                }
                catch (System.Exception e)
                {
                    // Any exception, such as one from the context lookup, disables the command
                    // without being reported.
                    java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    return false;
                }
            }
        }
        // -----------------------------------------------------------------------
    }
}
