/*
 * Implements the repository browser's menu commands: caching-option dialog handlers, check-in,
 * check-out, copy, create repository, new folder, toolbar customisation and four where-used
 * variants. Each command keeps the browser it was built for and works on that browser's focus and
 * selection. Most execute methods save the current cursor, show a wait cursor, do their work, wrap
 * any exception into a Throwable for the problem reporter, and restore the cursor in a finally
 * block. Dialog-driven commands build a page, show it in a StandardDialog and pass a nested result
 * handler whose onOk does the repository work after the user confirms. isAvailable and isRequired
 * decide from the browser's focus, selection or client rights whether a command is enabled or
 * offered.
 */
using System;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.repository.client;
using com.renvonix.repository.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.win32;
using com.ms.wfc;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using Throwable = java.lang.Throwable;
using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;
using System.ComponentModel;
using com.renvonix.executive.locale;

namespace com.renvonix.repository.app 
{
    public abstract partial class RepositoryCommandFactory 
    {
        public partial class CachingOptionsCommand : MenuCommand 
        {
            /// <summary>
            /// Handles the confirmation of the folder caching dialog. It applies the page's folder
            /// cache settings and then refreshes the affected folder's image.
            /// </summary>
            public class FolderCachingResultHandler : DialogResultHandler 
            {
                [EditorBrowsable(EditorBrowsableState.Never)]
                private RepositoryCommandFactory.CachingOptionsCommand command;
                
                /// <summary>
                /// Folder whose image is refreshed once the new settings have been stored.
                /// </summary>
                public readonly FolderThumbnail folder;
            
                /// <summary>
                /// Page that holds the user's edits. Its settings are read only when OK is pressed,
                /// not when the handler is built.
                /// </summary>
                public readonly FolderCachingPage cachingPage;
            
                /// <summary>
                /// The image update runs after the settings are saved, so if saving throws, the
                /// folder image is left untouched. Any failure is reported rather than rethrown
                /// into the dialog.
                /// </summary>
                public override void onOk() 
                {
                    try 
                    {
                        RepositoryCacheManager.getSingleton().setCacheFolderSettings(cachingPage.getCacheFolderSettings());
                        RepositoryContext.getSingleton().updateFolderImage(folder);
                    }
                    catch (Exception ex) 
                    {
                        // The .NET exception is wrapped as a java.lang.Throwable because the
                        // problem reporter takes that type.
                        Throwable e = ThrowableWrapper.wrapThrowable(ex);
                        ApplicationContext.getSingleton().getProblemReporter().report(e);
                    }
                }
            
                public FolderCachingResultHandler(RepositoryCommandFactory.CachingOptionsCommand command, FolderCachingPage cachingPage, FolderThumbnail folder) : base()
                {
                    this.command = command;
                    this.folder = folder;
                    this.cachingPage = cachingPage;
                }
            }

            /// <summary>
            /// Item counterpart of FolderCachingResultHandler. It stores item cache settings and
            /// does not refresh any image.
            /// </summary>
            public class ItemCachingResultHandler : DialogResultHandler 
            {
                [EditorBrowsable(EditorBrowsableState.Never)]
                private RepositoryCommandFactory.CachingOptionsCommand command;
                
                public readonly ItemCachingPage cachingPage;
            
                /// <summary>
                /// Copies the page's item cache settings into the cache manager singleton.
                /// Exceptions are wrapped and reported, so the dialog never sees them.
                /// </summary>
                public override void onOk() 
                {
                    try 
                    {
                        RepositoryCacheManager.getSingleton().setCacheItemSettings(cachingPage.getCacheItemSettings());
                    }
                    catch (Exception ex) 
                    {
                        Throwable e = ThrowableWrapper.wrapThrowable(ex);
                        ApplicationContext.getSingleton().getProblemReporter().report(e);
                    }
                }
            
                public ItemCachingResultHandler(RepositoryCommandFactory.CachingOptionsCommand command, ItemCachingPage cachingPage) : base()
                {
                    this.command = command;
                    this.cachingPage = cachingPage;
                }
            }
        }

        /// <summary>
        /// Checks selected items back in. Which items count as checked in is decided by
        /// getCheckedOutItems, which depends on whether the current user owns the repository.
        /// </summary>
        public class CheckInCommand : MenuCommand 
        {
            public readonly RepositoryBrowser browser;
            
            /// <summary>
            /// Flow: an empty selection raises a user exception, which the catch below reports like
            /// any other error. A non-empty selection is filtered, and only the eligible items are
            /// passed to checkInItem. The original cursor is put back whether the call succeeds or
            /// fails.
            /// </summary>
            public override void execute() 
            {
                Cursor cursor = this.browser.getCursor();
                
                try 
                {
                    this.browser.setCursor(Cursor.WAIT);
                    ItemThumbnail[] itemThumbnails = this.browser.getSelectedItems();
                    // Raising here rather than returning lets the shared catch block show the
                    // message keyed by this resource name.
                    if (itemThumbnails.Length == 0) 
                    {
                        throw new RepositoryUserException("DLG_RepositoryCommandFactory_1239", true);
                    }

                    ItemThumbnail[] checkedOutItems = getCheckedOutItems(itemThumbnails);
                    // A selection with no eligible items (for example, all unlocked) ends
                    // silently, with no message, unlike the empty-selection case.
                    if (checkedOutItems.Length > 0) 
                    {
                        RepositoryContext.getSingleton().checkInItem(checkedOutItems, false);
                    }
                }
                catch (Exception ex) 
                {
                    Throwable e = ThrowableWrapper.wrapThrowable(ex);
                    ApplicationContext.report(e);
                }
                finally 
                {
                    this.browser.setCursor(cursor);
                }
            }
        
            /// <summary>
            /// Returns the browser's alerter rather than one of its own.
            /// </summary>
            public override Alerter getAlerter() 
            {
                return this.browser.getAlerter();
            }
            
            /// <summary>
            /// Enabled only when the browser's focus is on items and at least one selected item
            /// passes the same filter that execute uses. Every exception is swallowed and the
            /// method answers false, so a menu state query cannot fail.
            /// </summary>
            public override bool isAvailable() 
            {
                bool hasCheckedOutItems = false;
                
                try 
                {
                    if (this.browser.isFocusOnItem()) 
                    {
                        ItemThumbnail[] itemThumbnails = this.browser.getSelectedItems();
                        ItemThumbnail[] checkedOutItems = getCheckedOutItems(itemThumbnails);
                        hasCheckedOutItems = checkedOutItems.Length > 0;
                    }
                }
                catch (Exception) 
                {
                }
                return hasCheckedOutItems;
            }
            
            /// <summary>
            /// Picks the items the current user may check in. The repository owner may check in any
            /// locked item. Anyone else may check in only items whose lock user equals them.
            /// Example: A is locked by the user, B by someone else and C is unlocked; an owner gets
            /// [A, B] and a non-owner gets [A]. Result order follows the input order.
            /// </summary>
            private ItemThumbnail[] getCheckedOutItems(ItemThumbnail[] items) 
            {
                // Defaults to true, so if resolving the repository or its owner throws a
                // RepositoryException, every locked item is treated as eligible.
                bool ownsRepository = true;
                RepositoryContext singleton = RepositoryContext.getSingleton();
                BoundUser user = ClientContext.getSingleton().getUserContext().getUser();
                try 
                {
                    // The repository is identified from the browser's selected folder reference,
                    // not from the items themselves.
                    ReferenceParser referenceQualifier = 
                        new ReferenceParser(this.browser.getSelectedFolderReference());
                    DesignRepositoryThumbnail repositoryThumbnail = 
                        singleton.getRepositoryThumbnail(referenceQualifier.getRepositoryIdentifier());
                    BoundUser owner = repositoryThumbnail.getOwner();
                    ownsRepository = owner.Equals(user);
                }
                catch (RepositoryException) 
                {
                }
                // Eligible items are gathered in a list first because their count is not known
                // until the scan ends.
                SList sList = new SList();
                if (ownsRepository) 
                {
                    for (int i = 0; i < items.Length; i++) 
                    {
                        if (items[i].getLockUser() != null) 
                        {
                            sList.add(items[i]);
                        }
                    }
                }
                else 
                {
                    for (int j = 0; j < items.Length; j++) 
                    {
                        ItemThumbnail itemThumbnail = items[j];
                        BoundUser lockUser = itemThumbnail.getLockUser();
                        if (lockUser != null && lockUser.Equals(user)) 
                        {
                            sList.add(itemThumbnail);
                        }
                    }
                }
                int itemIndex = 0;
                
                // Sized to the list, so the returned array has no empty slots. An input with no
                // eligible items yields a zero-length array, not null.
                ItemThumbnail[] checkedOutItems = new ItemThumbnail[sList.size()];
                ForwardIterator forwardIterator = sList.start();
                while (!forwardIterator.atEnd()) 
                {
                    checkedOutItems[itemIndex] = (ItemThumbnail)forwardIterator.nextElement();
                    itemIndex++;
                }
                return checkedOutItems;
            }
            
            public CheckInCommand(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Checks out selected items that nobody holds a lock on. Items already locked by anyone,
        /// including the current user, are skipped.
        /// </summary>
        public class CheckOutCommand : MenuCommand 
        {
            public readonly RepositoryBrowser browser;
            
            /// <summary>
            /// The filter runs before the emptiness test, so an empty selection and a selection of
            /// only locked items both raise the same user exception, which is then reported.
            /// </summary>
            public override void execute() 
            {
                Cursor cursor = this.browser.getCursor();
                try 
                {
                    this.browser.setCursor(Cursor.WAIT);
                    ItemThumbnail[] itemThumbnails = this.browser.getSelectedItems();
                    ItemThumbnail[] unCheckedOutItems = getUncheckedOutItems(itemThumbnails);
                    if (unCheckedOutItems.Length == 0) 
                    {
                        throw new RepositoryUserException("DLG_RepositoryCommandFactory_1240", true);
                    }
                    // Receives only unlocked items. Locked items in the selection are left out
                    // without notice.
                    RepositoryContext.getSingleton().checkOutItem(unCheckedOutItems, false);
                }
                catch (Exception ex) 
                {
                    Throwable e = ThrowableWrapper.wrapThrowable(ex);
                    ApplicationContext.report(e);
                }
                finally 
                {
                    this.browser.setCursor(cursor);
                }
            }
            
            public override Alerter getAlerter() 
            {
                return this.browser.getAlerter();
            }
            
            /// <summary>
            /// True only when the browser's focus is on items and at least one selected item is
            /// unlocked. Unlike CheckInCommand.isAvailable, there is no try/catch here, so
            /// exceptions from the browser propagate to the caller.
            /// </summary>
            public override bool isAvailable() 
            {
                bool hasUncheckedOutItems;
                if (this.browser.isFocusOnItem()) 
                {
                    ItemThumbnail[] itemThumbnails = this.browser.getSelectedItems();
                    ItemThumbnail[] unCheckedOutItems = getUncheckedOutItems(itemThumbnails);
                    hasUncheckedOutItems = unCheckedOutItems.Length > 0;
                }
                else 
                {
                    hasUncheckedOutItems = false;
                }
                return hasUncheckedOutItems;
            }
            
            /// <summary>
            /// Keeps items whose lock user is null, in their original order. Example: [A locked, B
            /// unlocked, C unlocked] gives [B, C]; an empty input gives a zero-length array.
            /// </summary>
            private ItemThumbnail[] getUncheckedOutItems(ItemThumbnail[] items) 
            {
                SList sList = new SList();
                for (int i = 0; i < items.Length; i++) 
                {
                    if (items[i].getLockUser() == null) 
                    {
                        sList.add(items[i]);
                    }
                }
                int itemIndex = 0;
                
                // The array is sized after filtering so that it holds exactly the collected items.
                ItemThumbnail[] uncheckedOutItems = new ItemThumbnail[sList.size()];
                ForwardIterator forwardIterator = sList.start();
                while (!forwardIterator.atEnd()) 
                {
                    uncheckedOutItems[itemIndex] = (ItemThumbnail)forwardIterator.nextElement();
                    itemIndex++;
                }
                return uncheckedOutItems;
            }
            
            public CheckOutCommand(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        public class CopyCommand : MenuCommand 
        {
            /// <summary>
            /// Runs when the user confirms the destination in the copy-folder dialog. It copies the
            /// source folder reference given at construction into the folder chosen in the viewer
            /// page.
            /// </summary>
            public class CopyFolderResultHandler : DialogResultHandler 
            {
                [EditorBrowsable(EditorBrowsableState.Never)]
                private RepositoryCommandFactory.CopyCommand command;
                
                public readonly FolderViewerPage page;
            
                /// <summary>
                /// Reference of the source folder, captured when the dialog opened, so later
                /// selection changes in the browser do not alter what is copied.
                /// </summary>
                public readonly string folderReference;
            
                /// <summary>
                /// The repository passed to copyFolder is resolved from the chosen destination
                /// reference, not from the source folder. The browser's change context is passed
                /// along with it. Errors are wrapped and reported.
                /// </summary>
                public override void onOk() 
                {
                    try 
                    {
                        command.browser.setCursor(Cursor.WAIT);
                        // Read at OK time, so it reflects the user's final pick in the viewer.
                        string selectedFolderReference = this.page.folderViewer.getSelectedFolderReference();
                        ReferenceParser referenceParser = new ReferenceParser(selectedFolderReference);
                        RepositoryIdentifier repositoryIdentifier = 
                            referenceParser.getRepositoryIdentifier();
                        RepositoryContext singleton = RepositoryContext.getSingleton();
                        IRepository repository = singleton.getRepository(repositoryIdentifier);
                        SharedRepositoryCommand.copyFolder(
                            command.browser, 
                            this.folderReference, 
                            selectedFolderReference, 
                            repository,
                            command.browser.getChangeContext());
                    }
                    catch (Exception ex) 
                    {
                        Throwable e = ThrowableWrapper.wrapThrowable(ex);
                        ApplicationContext.getSingleton().getProblemReporter().report(e);
                    }
                }
            
                public CopyFolderResultHandler(RepositoryCommandFactory.CopyCommand command, FolderViewerPage page, string folderReference) : base()
                {
                    this.command = command;
                    this.page = page;
                    this.folderReference = folderReference;
                }
            }

            /// <summary>
            /// Counterpart of CopyFolderResultHandler for items. It copies the item array captured
            /// when the dialog opened.
            /// </summary>
            public class CopyItemResultHandler : DialogResultHandler 
            {
                [EditorBrowsable(EditorBrowsableState.Never)]
                private RepositoryCommandFactory.CopyCommand command;
                
                public readonly FolderViewerPage page;
            
                /// <summary>
                /// Selection snapshot taken in execute. It is known to be non-empty, because
                /// execute throws before building this handler otherwise.
                /// </summary>
                public readonly ItemThumbnail[] items;
            
                /// <summary>
                /// Same steps as the folder handler: parse the destination chosen in the viewer,
                /// look up its repository, then delegate to copyItem with the captured items and
                /// the browser's change context.
                /// </summary>
                public override void onOk() 
                {
                    try 
                    {
                        command.browser.setCursor(Cursor.WAIT);
                        string selectedFolderReference = page.folderViewer.getSelectedFolderReference();
                        ReferenceParser referenceParser = new ReferenceParser(selectedFolderReference);
                        RepositoryIdentifier repositoryIdentifier = referenceParser.getRepositoryIdentifier();
                        RepositoryContext singleton = RepositoryContext.getSingleton();
                        IRepository repository = singleton.getRepository(repositoryIdentifier);
                        SharedRepositoryCommand.copyItem(
                            command.browser, 
                            this.items, 
                            selectedFolderReference, 
                            repository,
                            command.browser.getChangeContext());
                    }
                    catch (Exception ex) 
                    {
                        Throwable e = ThrowableWrapper.wrapThrowable(ex);
                        ApplicationContext.getSingleton().getProblemReporter().report(e);
                    }
                }
            
                public CopyItemResultHandler(RepositoryCommandFactory.CopyCommand command, FolderViewerPage page, ItemThumbnail[] items) : base()
                {
                    this.command = command;
                    this.page = page;
                    this.items = items;
                }
            }
        
            public readonly RepositoryBrowser browser;
        
            /// <summary>
            /// Branches on browser focus. Folder focus opens a folder copy dialog and item focus
            /// opens an item copy dialog. With neither focus, nothing happens. The actual copy
            /// happens later, in the result handler's onOk.
            /// </summary>
            public override void execute() 
            {
                Cursor cursor = this.browser.getCursor();
                try 
                {
                    if (this.browser.isFocusOnFolder()) 
                    {
                        string selectedFolderReference = this.browser.getSelectedFolderReference();
                        // A folder focus without a selected reference raises a user exception,
                        // which the catch below reports.
                        if (selectedFolderReference == null) 
                        {
                            throw new RepositoryUserException("DLG_RepositoryCommandFactory_1241", true);
                        }

                        ReferenceParser referenceParser = new ReferenceParser(selectedFolderReference);

                        FolderViewerPage folderViewerPage = new FolderViewerPage(false);
                        folderViewerPage.setText(LString.getLocalizedString("Copy_Folder") ); 
                        folderViewerPage.setHelpID("Copy_Folder");
                        // The page is passed twice to the dialog and is then given a reference
                        // back to the dialog, so the page and dialog refer to each other.
                        StandardDialog standardDialog = new StandardDialog(this.browser, folderViewerPage, folderViewerPage);
                        folderViewerPage.setStandardDialog(standardDialog);
                        standardDialog.showDialog(this.browser, new CopyCommand.CopyFolderResultHandler(this, folderViewerPage, selectedFolderReference));
                    }
                    else if (this.browser.isFocusOnItem()) 
                    {
                        ItemThumbnail[] itemThumbnails = this.browser.getSelectedItems();
                        // An empty item selection is reported through a user exception, and no
                        // dialog is opened.
                        if (itemThumbnails.Length == 0) 
                        {
                            throw new RepositoryUserException("DLG_RepositoryCommandFactory_1243", true);
                        }

                        FolderViewerPage folderViewerPage2 = new FolderViewerPage(false);
                        folderViewerPage2.setText(LString.getLocalizedString("Copy_Item") ); 
                        folderViewerPage2.setHelpID("Copy_Item");
                        StandardDialog standardDialog2 = new StandardDialog(this.browser, folderViewerPage2, folderViewerPage2);
                        folderViewerPage2.setStandardDialog(standardDialog2);
                        standardDialog2.showDialog(this.browser, new CopyCommand.CopyItemResultHandler(this, folderViewerPage2, itemThumbnails));
                    }
                }
                catch (Exception ex) 
                {
                    Throwable e = ThrowableWrapper.wrapThrowable(ex);
                    ApplicationContext.getSingleton().getProblemReporter().report(e);
                }
                finally
                {
                    this.browser.setCursor(cursor);
                }
            }
            
            public override Alerter getAlerter() 
            {
                return this.browser.getAlerter();
            }
            
            /// <summary>
            /// For a folder, copy requires a selected folder that is not the recycle bin, not the
            /// root, and readable. For items, it requires any non-empty selection. A folder focus
            /// with no selected folder, no relevant focus, or a RepositoryException all end at
            /// false.
            /// </summary>
            public override bool isAvailable() 
            {
                bool result;
                try 
                {
                    if (this.browser.isFocusOnFolder()) 
                    {
                        FolderThumbnail selectedFolder = this.browser.getSelectedFolder();
                        if (selectedFolder != null) 
                        {
                            result = (!selectedFolder.isRecycleBin() && !selectedFolder.isRootFolder() && selectedFolder.canRead());
                            return result;
                        }
                    }
                    else if (this.browser.isFocusOnItem()) 
                    {
                        ItemThumbnail[] itemThumbnails = this.browser.getSelectedItems();
                        result = (itemThumbnails.Length != 0);
                        return result;
                    }
                }
                catch (RepositoryException) 
                {
                }
                result = false;
                return result;
            }
            
            public CopyCommand(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Creates a local repository from a name and a path entered on a page. The page is shown
        /// again until the input passes every check or the user leaves it.
        /// </summary>
        public class CreateRepositoryCommand : MenuCommand 
        {
            public readonly RepositoryBrowser browser;
            
            /// <summary>
            /// Each pass builds a new page. A displayPage result other than 1 ends the loop without
            /// creating anything. Each failed check reports or shows a message and continues to the
            /// next pass. Only a pass that clears every check reaches createLocalRepository and
            /// returns.
            /// </summary>
            public override void execute() 
            {
                Cursor cursor = this.browser.getCursor();
                String repositoryUploadDir = null;
                
                try 
                {
                    while (true) 
                    {
                        this.browser.setCursor(Cursor.WAIT);
                        CreateRepositoryPage createRepositoryPage = new CreateRepositoryPage(null);
                        if (createRepositoryPage.displayPage(this.browser) != 1) 
                        {
                            break;
                        }
                        try 
                        {
                            string repositoryName = createRepositoryPage.getRepositoryName();
                            try 
                            {
                                // isNameValid signals a bad name by throwing. The inner catch
                                // reports it and re-shows the page instead of aborting the
                                // command.
                                ReferenceParser.isNameValid(repositoryName);
                            }
                            catch (Exception ex) 
                            {
                                Throwable e = ThrowableWrapper.wrapThrowable(ex);
                                ApplicationContext.report(e);
                                continue;
                            }
                            // The trimmed path is used for the directory and the checks below.
                            repositoryUploadDir = createRepositoryPage.getPath().Trim();
                            java.io.File file = new java.io.File(repositoryUploadDir);
                            // mkdirs runs before the write, duplicate-name and character checks.
                            // The directory may therefore already exist on disk when one of those
                            // checks sends the user back to the page.
                            file.mkdirs();
                            if (!FileHelper.canWriteToDir(file)) 
                            {
                                FlatMessageBox.show(LString.getLocalizedString("DLG_CREATE_REPOSITORY_NO_CAN_WRITE"), LString.getLocalizedString("DLG_CREATE_REPOSITORY_TITLE"));
                                continue;
                            }
                            else if (RepositoryContext.getSingleton().getRepositoryThumbnailByName(repositoryName) != null) 
                            {
                                FlatMessageBox.show(LString.getLocalizedString("DLG_CREATE_REPOSITORY_ALREADY_EXISTS"), LString.getLocalizedString("DLG_CREATE_REPOSITORY_TITLE"));
                                continue;
                            }
                        }
                        catch (Exception ex2) 
                        {
                            Throwable e2 = ThrowableWrapper.wrapThrowable(ex2);
                            ApplicationContext.report(e2);
                            continue;
                        }
                        try 
                        {
                            // The path's characters are checked after the directory has been made
                            // and the name tested.
                            FileHelper.validatePath(repositoryUploadDir);
                        }
                        catch (InvalidFileNameException) 
                        {
                            // The disallowed characters are passed in as the message argument so
                            // that the user sees which ones to avoid.
                            string localizedString = LString.getLocalizedString("ERR_INVALID_PATH_CHARACTERS", "/ : * ? \" < > |");
                            FlatMessageBox.show(localizedString, LString.getLocalizedString("DLG_CREATE_REPOSITORY_TITLE"));
                            continue;
                        }
                        // Runs only after every check in this pass has succeeded. The return then
                        // leaves the loop for good.
                        RepositoryContext.getSingleton().createLocalRepository(createRepositoryPage.getRepositoryName(), createRepositoryPage.getPath());
                        return;
                    }
                }
                catch (Exception ex) 
                {
                    Throwable e4 = ThrowableWrapper.wrapThrowable(ex);
                    ApplicationContext.report(e4);
                }
                finally 
                {
                    this.browser.setCursor(cursor);
                }
            }
            
            public override Alerter getAlerter() 
            {
                return this.browser.getAlerter();
            }
            
            /// <summary>
            /// The command is offered only when the client context says the user may create
            /// repositories.
            /// </summary>
            public override bool isRequired() 
            {
                return ClientContext.getSingleton().mayCreateRepositories();
            }
            
            public CreateRepositoryCommand(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        public class NewFolderCommand : MenuCommand 
        {
            /// <summary>
            /// Creates the folder named in the single-edit dialog under the browser's selected
            /// folder, then registers the new folder with the repository context under its parent
            /// reference.
            /// </summary>
            public class NewFolderResultHandler : DialogResultHandler 
            {
                [EditorBrowsable(EditorBrowsableState.Never)]
                private RepositoryCommandFactory.NewFolderCommand command;
                
                public readonly SingleEditPage editPage;
            
                /// <summary>
                /// Steps: the name is trimmed and rejected if empty or invalid. The parent
                /// reference is extended by that name, and the folder is created in the browser's
                /// current repository for this user and browser ID. Finally it is added under the
                /// parent. A missing parent reference raises a user exception. Every failure is
                /// reported.
                /// </summary>
                public override void onOk() 
                {
                    try 
                    {
                        command.browser.setCursor(Cursor.WAIT);
                        string selectedFolderReference = command.browser.getSelectedFolderReference();
                        if (selectedFolderReference != null) 
                        {
                            // Trimming first means a name of only spaces counts as empty and is
                            // refused.
                            string enteredName = this.editPage.getEditText().Trim();
                            if (enteredName.Length == 0) 
                            {
                                throw new RepositoryUserException("DLG_DrawingCommandFactory_812", true);
                            }
                            
                            ReferenceParser.isNameValid(enteredName);
                            ReferenceParser referenceParser = new ReferenceParser(selectedFolderReference);
                            // The child reference is built by appending the entered name to the
                            // parent's parsed reference, so the new folder sits directly inside
                            // the selected one.
                            referenceParser.addFolderToPath(enteredName);
                            IRepository currentRepository = command.browser.getCurrentRepository();
                            ClientContext singleton = ClientContext.getSingleton();
                            FolderThumbnail folderThumbnail = currentRepository.createFolder(singleton.getUserContext(), command.browser.getBrowserID(), referenceParser.getReference());
                            // Registering under selectedFolderReference, the parent, lets the
                            // context place the returned thumbnail beneath that folder.
                            RepositoryContext.getSingleton().addFolder(selectedFolderReference, folderThumbnail);
                        }
                        else 
                        {
                            throw new RepositoryUserException("DLG_RepositoryCommandFactory_1248", true);
                        }
                    }
                    catch (Exception ex) 
                    {
                        Throwable e = ThrowableWrapper.wrapThrowable(ex);
                        ApplicationContext.getSingleton().getProblemReporter().report(e);
                    }
                }
                
                public NewFolderResultHandler(RepositoryCommandFactory.NewFolderCommand command, SingleEditPage editPage) : base()
                {
                    this.command = command;
                    this.editPage = editPage;
                }
            }
        
            public readonly RepositoryBrowser browser;
        
            /// <summary>
            /// Only builds and shows the name-entry dialog. The folder is created by
            /// NewFolderResultHandler when the user presses OK.
            /// </summary>
            public override void execute() 
            {
                Cursor cursor = this.browser.getCursor();
                try 
                {
                    SingleEditPage singleEditPage = new SingleEditPage(LString.getLocalizedString("DLG_RepositoryCommandFactory_1245") ); 
                    singleEditPage.setText(LString.getLocalizedString("DLG_NEW_FOLDER") ); 
                    StandardDialog standardDialog = new StandardDialog(this.browser, singleEditPage, 67);
                    // checkOk is called on the dialog before it is shown.
                    standardDialog.checkOk();
                    standardDialog.showDialog(this.browser, new NewFolderCommand.NewFolderResultHandler(this, singleEditPage));
                }
                catch (Exception exception) 
                {
                    Throwable ex = ThrowableWrapper.wrapThrowable(exception);
                    ApplicationContext.getSingleton().getProblemReporter().report(ex);
                }
                finally 
                {
                    this.browser.setCursor(cursor);
                }
            }
            
            public override Alerter getAlerter() 
            {
                return this.browser.getAlerter();
            }
            
            /// <summary>
            /// Needs folder focus and a selected folder that is not the recycle bin. Unlike
            /// CopyCommand, the root folder is allowed here.
            /// </summary>
            public override bool isAvailable() 
            {
                bool result;
                if (this.browser.isFocusOnFolder()) 
                {
                    FolderThumbnail selectedFolder = this.browser.getSelectedFolder();
                    result = (selectedFolder != null && !selectedFolder.isRecycleBin());
                }
                else 
                {
                    result = false;
                }
                return result;
            }
            
            public NewFolderCommand(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Opens the toolbar selection page for this browser, built around a mediator made from the
        /// browser's toolbar profile prefix.
        /// </summary>
        public class CustomizeToolbarsCommand : MenuCommand 
        {
            public readonly RepositoryBrowser browser;
            
            /// <summary>
            /// This command does not set a wait cursor and does not catch exceptions.
            /// </summary>
            public override void execute() 
            {
                string toolbarProfilePrefix = this.browser.getToolbarProfilePrefix();
                // Drops the prefix's last character, so a prefix such as "Browser_" becomes
                // "Browser". An empty prefix gives Substring a length of -1, which throws
                // ArgumentOutOfRangeException out of execute.
                CustomToolbarsMediator toolbarsMediator = 
                    new CustomToolbarsMediator(toolbarProfilePrefix.Substring(0, toolbarProfilePrefix.Length - 1));
                new SelectToolbarsPage(browser, toolbarsMediator).showPage();
            }
            
            public CustomizeToolbarsCommand(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Where-used search in mode 1. The four WhereUsedModeNCommand classes differ only in the
        /// mode number they pass to RepositoryCommandFactory.whereUsed.
        /// </summary>
        public class WhereUsedMode1Command : MenuCommand 
        {
            public readonly RepositoryBrowser browser;
            
            /// <summary>
            /// Shows the search wait cursor, not the plain wait cursor, during the search. The
            /// original cursor is put back in finally even if the search throws.
            /// </summary>
            public override void execute() 
            {
                Cursor cursor = this.browser.getCursor();
                try 
                {
                    this.browser.setCursor(RepositorySearchPage.getSearchWaitCursor());
                    RepositoryCommandFactory.whereUsed(this.browser, 1);
                }
                catch (Exception exception) 
                {
                    Throwable ex = ThrowableWrapper.wrapThrowable(exception);
                    ApplicationContext.getSingleton().getProblemReporter().report(ex);
                }
                finally 
                {
                    this.browser.setCursor(cursor);
                }
            }
            
            /// <summary>
            /// Availability is decided by the shared canEnableWhereUsed check, so all four
            /// where-used modes are enabled or disabled together.
            /// </summary>
            public override bool isAvailable() 
            {
                return RepositoryCommandFactory.canEnableWhereUsed(this.browser);
            }
            
            public WhereUsedMode1Command(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Where-used search in mode 2. Its structure matches WhereUsedMode1Command, with only the
        /// mode number changed.
        /// </summary>
        public class WhereUsedMode2Command : MenuCommand 
        {
            public readonly RepositoryBrowser browser;
            
            /// <summary>
            /// Passes mode 2 to the shared where-used routine, with the same search cursor handling
            /// and error reporting as the other modes.
            /// </summary>
            public override void execute() 
            {
                Cursor cursor = this.browser.getCursor();
                try 
                {
                    this.browser.setCursor(RepositorySearchPage.getSearchWaitCursor());
                    RepositoryCommandFactory.whereUsed(this.browser, 2);
                }
                catch (Exception exception) 
                {
                    Throwable ex = ThrowableWrapper.wrapThrowable(exception);
                    ApplicationContext.getSingleton().getProblemReporter().report(ex);
                }
                finally 
                {
                    this.browser.setCursor(cursor);
                }
            }
            
            public override bool isAvailable() 
            {
                return RepositoryCommandFactory.canEnableWhereUsed(this.browser);
            }
            
            public WhereUsedMode2Command(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Where-used search in mode 3. Its structure matches the other where-used commands.
        /// </summary>
        public class WhereUsedMode3Command : MenuCommand 
        {
            public readonly RepositoryBrowser browser;
            
            /// <summary>
            /// Passes mode 3 to the shared where-used routine. Exceptions are wrapped and reported,
            /// and the cursor is restored.
            /// </summary>
            public override void execute() 
            {
                Cursor cursor = this.browser.getCursor();
                try 
                {
                    this.browser.setCursor(RepositorySearchPage.getSearchWaitCursor());
                    RepositoryCommandFactory.whereUsed(this.browser, 3);
                }
                catch (Exception exception) 
                {
                    Throwable ex = ThrowableWrapper.wrapThrowable(exception);
                    ApplicationContext.getSingleton().getProblemReporter().report(ex);
                }
                finally 
                {
                    this.browser.setCursor(cursor);
                }
            }
            
            public override bool isAvailable() 
            {
                return RepositoryCommandFactory.canEnableWhereUsed(this.browser);
            }
            
            public WhereUsedMode3Command(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Where-used search in mode 4, the last of the four variants.
        /// </summary>
        public class WhereUsedMode4Command : MenuCommand 
        {
            public readonly RepositoryBrowser browser;
            
            /// <summary>
            /// Passes mode 4 to the shared where-used routine, with the same cursor and error
            /// handling as modes 1 to 3.
            /// </summary>
            public override void execute() 
            {
                Cursor cursor = this.browser.getCursor();
                try 
                {
                    this.browser.setCursor(RepositorySearchPage.getSearchWaitCursor());
                    RepositoryCommandFactory.whereUsed(this.browser, 4);
                }
                catch (Exception exception) 
                {
                    Throwable ex = ThrowableWrapper.wrapThrowable(exception);
                    ApplicationContext.getSingleton().getProblemReporter().report(ex);
                }
                finally 
                {
                    this.browser.setCursor(cursor);
                }
            }
            
            public override bool isAvailable() 
            {
                return RepositoryCommandFactory.canEnableWhereUsed(this.browser);
            }
            
            public WhereUsedMode4Command(RepositoryBrowser browser) : base()
            {
                this.browser = browser;
            }
        }

        public abstract partial class BrowserCommand : MenuCommand 
        {
            /// <summary>
            /// Browser that the command acts on. Being readonly, it can only be assigned during
            /// construction.
            /// </summary>
            public readonly RepositoryBrowser browser;
        }
    }
}
