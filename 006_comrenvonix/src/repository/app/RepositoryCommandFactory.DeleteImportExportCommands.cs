/*
 * Holds the menu commands a repository browser offers for deleting, emptying the recycle bin,
 * exporting, importing, labelling and editing, plus a dialog handler that syncs an item's notes
 * flag after its note history closes. Each command keeps the browser it was built with. Its
 * isAvailable reads that browser's focus and selection to enable it, and execute branches on the
 * same focus. A typical execute saves the cursor, shows a wait cursor, asks for confirmation,
 * calls the current IRepository with the user context from ClientContext, and then updates the
 * RepositoryContext singleton to match. Folder and item deletes do not call the repository; they
 * record a change item on the browser's ChangeContext. Exceptions are wrapped as Java throwables
 * and reported, not rethrown, and a finally block puts the saved cursor back.
 */
using System;

namespace com.renvonix.repository.app
{
	
	/// <summary> Factory class for producing commands for the repository dialogs</summary>
	public abstract partial class RepositoryCommandFactory
	{
		public partial class DeleteCommand : com.renvonix.ui.MenuCommand
		{
            /// <summary>
            /// Deletes whatever the browser's focus points at: the whole repository, a folder, the
            /// selected items, or the selected recycle-bin entries. The branches are tried in that
            /// order, and only the first matching focus runs. The cursor is saved before any work,
            /// so the finally block restores it on every path, including the early returns when the
            /// user declines a prompt.
            /// </summary>
            public override void execute()
            {
                com.ms.wfc.ui.Cursor lastCursor = browser.getCursor();
                try
                {
                    browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                    if (browser.isFocusOnRepository())
                    {
                        // A null repository or an empty selection throws a
                        // RepositoryUserException. The catch block below reports it to the user,
                        // so no deletion is attempted.
                        IRepository iRepository = browser.getCurrentRepository();
                        if (iRepository == null)
                        {
                            throw new RepositoryUserException("DLG_RepositoryCommandFactory_1249", true);
                        }
                        string confirmMessage = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_DeleteRepositoryMessage");
                        string confirmTitle = com.renvonix.executive.locale.LString.getLocalizedString("Confirm_Delete_Repository");
                        // Deleting a repository needs two confirmations. This message box is the
                        // first; any result other than 6 stops here before the typed confirmation
                        // is requested.
                        if (com.renvonix.ui.FlatMessageBox.show(confirmMessage, confirmTitle, 52) != 6)
                        {
                            return;
                        }
                        // The second confirmation makes the user type a localized phrase. That
                        // same phrase is inserted into the prompt message, so the text shown and
                        // the text expected are always the same string.
                        string confirmationText = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_DeleteRepositoryConfirmationText");
                        confirmMessage = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_DeleteRepositoryConfirmationMessage", confirmationText);
                        com.renvonix.ui.SingleEditPage singleEditPage = new com.renvonix.ui.SingleEditPage(confirmMessage);
                        singleEditPage.setText(confirmTitle);
                        com.renvonix.ui.StandardDialog standardDialog = new com.renvonix.ui.StandardDialog(browser, singleEditPage, 67);
                        // A dialog result other than 1 returns without deleting anything, and the
                        // finally block still restores the cursor.
                        if (standardDialog.showDialog() != 1)
                        {
                            return;
                        }
                        string editText = singleEditPage.getEditText();
                        // The typed text is compared ignoring case. A mismatch ends silently with
                        // no deletion and no message.
                        if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(editText, confirmationText))
                        {
                            com.renvonix.repository.client.RepositoryContext.getSingleton().deleteRepository(iRepository);
                        }
                    }
                    else
                    {
                        if (browser.isFocusOnFolder())
                        {
                            string folderReference = browser.getSelectedFolderReference();
                            if (folderReference == null)
                            {
                                throw new RepositoryUserException("DLG_RepositoryCommandFactory_1249", true);
                            }
                            string message = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1250");
                            string title = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1251");
                            // The folder is not deleted here. A DeleteFolderChangeItem is recorded
                            // on the browser's ChangeContext, and the actual deletion is left to
                            // that context.
                            if (com.renvonix.ui.FlatMessageBox.show(message, title, 36) == 6)
                            {
                                // Re-applies the wait cursor after the confirmation box closes,
                                // before the change item is built.
                                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                                ReferenceParser referenceParser = new ReferenceParser(folderReference);
                                string folderName = referenceParser.getFolderName();
                                IRepository iRepository = browser.getCurrentRepository();
                                com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
                                com.renvonix.admin.UserContext userContext = clientContext.getUserContext();
                                // The two localized strings are formatted with the folder name
                                // that ReferenceParser extracts from the selected folder
                                // reference. The change item also carries the browser ID, the user
                                // context, the full folder reference and the current repository.
                                DeleteFolderChangeItem deleteFolderChangeItem = new DeleteFolderChangeItem(browser.getBrowserID(), com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1252", folderName), com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1253", folderName), userContext, folderReference, iRepository);
                                com.renvonix.utils.ChangeContext changeContext = browser.getChangeContext();
                                changeContext.recordChange(deleteFolderChangeItem);
                            }
                        }
                        else
                        {
                            if (browser.isFocusOnItem())
                            {
                                ItemThumbnail[] selectedItems = browser.getSelectedItems();
                                if (selectedItems.Length == 0)
                                {
                                    throw new RepositoryUserException("DLG_RepositoryCommandFactory_1254", true);
                                }
                                string message = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1255");
                                string title = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1251");
                                if (com.renvonix.ui.FlatMessageBox.show(message, title, 36) == 6)
                                {
                                    browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                                    com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
                                    IRepository iRepository = browser.getCurrentRepository();
                                    com.renvonix.admin.UserContext userContext = clientContext.getUserContext();
                                    // Collects a RepositoryReference for each selected thumbnail,
                                    // in selection order, for the DeleteItemChangeItem.
                                    RepositoryReference[] selectedReferences = new RepositoryReference[selectedItems.Length];
                                    int itemIndex;
                                    for (itemIndex = 0; itemIndex < selectedItems.Length; itemIndex++)
                                    {
                                        selectedReferences[itemIndex] = selectedItems[itemIndex].getRepositoryReference();
                                    }
                                    string itemLabel;
                                    // Length is at least 1 here because of the empty check above.
                                    // One selected item is labelled by its own name; two or more
                                    // use a single generic localized label, so no item names are
                                    // listed.
                                    if (selectedItems.Length <= 1)
                                    {
                                        itemLabel = selectedItems[0].getName();
                                    }
                                    else
                                    {
                                        itemLabel = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1256");
                                    }
                                    // The parent folder reference given to the change item comes
                                    // from the first selected item only.
                                    ReferenceParser referenceParser = new ReferenceParser(selectedItems[0].getReference());
                                    // As with folders, item deletion is recorded as a change on
                                    // the ChangeContext rather than sent straight to the
                                    // repository.
                                    DeleteItemChangeItem deleteItemChangeItem = new DeleteItemChangeItem(browser.getBrowserID(), com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1252", itemLabel), com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1253", itemLabel), selectedReferences, referenceParser.getFolderReference(), iRepository);
                                    com.renvonix.utils.ChangeContext changeContext = browser.getChangeContext();
                                    changeContext.recordChange(deleteItemChangeItem);
                                }
                            }
                            else
                            {
                                // Recycle-bin entries are deleted permanently and at once. This
                                // path calls the repository directly instead of recording a change
                                // item.
                                if (browser.isFocusOnRecycleBin())
                                {
                                    Thumbnail[] recycledItems = browser.getSelectedRecycledItems();
                                    if (recycledItems.Length == 0)
                                    {
                                        throw new RepositoryUserException("DLG_RepositoryCommandFactory_1254", true);
                                    }
                                    string message = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1257");
                                    string title = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1258");
                                    if (com.renvonix.ui.FlatMessageBox.show(message, title, 36) == 6)
                                    {
                                        browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                                        // sList collects recycled items and sList2 collects
                                        // recycled folders. A thumbnail that is neither a
                                        // RecycledFolderThumbnail nor a RecycledItemThumbnail goes
                                        // into neither list and is left out of the deletion.
                                        com.fenvovio.jgl.SList sList = new com.fenvovio.jgl.SList();
                                        com.fenvovio.jgl.SList sList2 = new com.fenvovio.jgl.SList();
                                        for (int k = 0; k < recycledItems.Length; k++)
                                        {
                                            Thumbnail thumbnail = recycledItems[k];
                                            if (thumbnail is RecycledFolderThumbnail)
                                            {
                                                sList2.add(thumbnail);
                                            }
                                            else
                                            {
                                                if (thumbnail is RecycledItemThumbnail)
                                                {
                                                    sList.add(thumbnail);
                                                }
                                            }
                                        }
                                        // Each array is sized from its list, and the two iterator
                                        // loops fill it exactly. For example, 2 items and 1 folder
                                        // give a 2-element reference array and a 1-element string
                                        // array.
                                        RepositoryReference[] recycledItemReferences = new RepositoryReference[sList.size()];
                                        int referenceIndex = 0;
                                        com.fenvovio.jgl.ForwardIterator forwardIterator = sList.start();
                                        while (!forwardIterator.atEnd())
                                        {
                                            RecycledItemThumbnail recycledItemThumbnail = (RecycledItemThumbnail)forwardIterator.nextElement();
                                            recycledItemReferences[referenceIndex++] = recycledItemThumbnail.getRepositoryReference();
                                        }
                                        string[] recycledFolderReferences = new string[sList2.size()];
                                        referenceIndex = 0;
                                        com.fenvovio.jgl.ForwardIterator forwardIterator2 = sList2.start();
                                        while (!forwardIterator2.atEnd())
                                        {
                                            RecycledFolderThumbnail recycledFolderThumbnail = (RecycledFolderThumbnail)forwardIterator2.nextElement();
                                            // Folders are identified by their string reference,
                                            // while items use RepositoryReference objects. This
                                            // matches the two parameters of deletePermanently.
                                            recycledFolderReferences[referenceIndex++] = recycledFolderThumbnail.getReference();
                                        }
                                        com.renvonix.utils.ChangeContext changeContext = browser.getChangeContext();
                                        // The ChangeContext is reset before the repository call.
                                        // If deletePermanently then throws, the pending changes
                                        // are already cleared but the local cache below is left
                                        // untouched.
                                        changeContext.reset();
                                        com.renvonix.admin.UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
                                        IRepository iRepository = browser.getCurrentRepository();
                                        // The server-side delete runs first. The RepositoryContext
                                        // cache is updated only after that call returns without an
                                        // exception.
                                        iRepository.deletePermanently(userContext, browser.getBrowserID(), recycledFolderReferences, recycledItemReferences);
                                        com.renvonix.repository.client.RepositoryContext repositoryContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
                                        // Removes the deleted items from the client-side cache,
                                        // then each deleted folder one by one by its reference.
                                        repositoryContext.removeItems(recycledItemReferences);
                                        referenceIndex = 0;
                                        while (referenceIndex < recycledFolderReferences.Length)
                                        {
                                            repositoryContext.removeFolder(recycledFolderReferences[referenceIndex]);
                                            referenceIndex++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // This command reports through the static ApplicationContext.report. The other
                    // commands in this file go through the singleton's problem reporter.
                    java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                    com.renvonix.utils.ApplicationContext.report(throwable);
                }
                finally
                {
                    browser.setCursor(lastCursor);
                }
            }
			public override com.renvonix.utils.Alerter getAlerter()
			{
				return browser.getAlerter();
			}
			/// <summary>
			/// Enables Delete for a repository only when RepositoryContext reports it as local. For
			/// a folder, the folder must be non-null and not the recycle bin. For items or
			/// recycle-bin entries, at least one must be selected. Any other focus returns false.
			/// </summary>
			public override bool isAvailable()
			{
				if (browser.isFocusOnRepository())
				{
					IRepository iRepository;
					try
					{
						iRepository = browser.getCurrentRepository();
						return com.renvonix.repository.client.RepositoryContext.getSingleton().isLocalRepository(iRepository);
					}
					catch (Exception exception)
					{
						java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
						com.renvonix.utils.ApplicationContext.logException(throwable);
					}
					return false;
				}
				else
				{
					if (browser.isFocusOnFolder())
					{
						FolderThumbnail selectedFolder = browser.getSelectedFolder();
						// A null selected folder falls through to the final return false.
						if (selectedFolder != null)
						{
							return selectedFolder.isRecycleBin() ? false : true;
						}
					}
					else
					{
						if (browser.isFocusOnItem())
						{
							ItemThumbnail[] selectedItems = browser.getSelectedItems();
							return selectedItems.Length > 0 ? true : false;
						}
						if (browser.isFocusOnRecycleBin())
						{
							Thumbnail[] recycledItems = browser.getSelectedRecycledItems();
							return recycledItems.Length > 0 ? true : false;
						}
					}
					return false;
				}
			}

			/// <summary>
			/// The browser this command acts on, set once in the constructor. Every query and
			/// update in the methods above goes through it.
			/// </summary>
			public readonly RepositoryBrowser browser;

			public DeleteCommand(RepositoryBrowser browser)
			{
				this.browser = browser;
			}
		}
		/// <summary>
		/// Runs when the note history dialog is cancelled and keeps the item thumbnail's has-notes
		/// flag in line with the dialog's final note count. The cache is updated only when the
		/// count moves between zero and non-zero.
		/// </summary>
		public class NoteHistoryResultHandler : com.renvonix.ui.DialogResultHandler
		{
			
			/// <summary>
			/// The note count when the dialog was opened. It is compared with the dialog's count on
			/// cancel to see whether the item gained its first notes or lost its last ones.
			/// </summary>
			public readonly int originalNoteCount;
			public readonly NoteHistoryDialog noteHistoryDialog;
			/// <summary>
			/// When true, onCancel returns at once and leaves the thumbnail and the cache
			/// unchanged.
			/// </summary>
			public readonly bool ignoreCancel;
			public readonly ItemThumbnail itemThumbnail;
			public override void onCancel()
			{
				if (ignoreCancel)
				{
					return ;
				}
				try
				{
					int noteCount = noteHistoryDialog.getNoteCount();
					// Examples: going from 0 notes to 3 sets the flag to true and updates the
					// item. Going from 2 to 0 clears it. Going from 2 to 5 or from 0 to 0 changes
					// nothing.
					if (originalNoteCount == 0 && noteCount != 0)
					{
						itemThumbnail.setHasNotes(true);
						com.renvonix.repository.client.RepositoryContext.getSingleton().updateItem(itemThumbnail);
					}
					else
					{
						if (originalNoteCount != 0 && noteCount == 0)
						{
							itemThumbnail.setHasNotes(false);
							com.renvonix.repository.client.RepositoryContext.getSingleton().updateItem(itemThumbnail);
						}
					}
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
				}
			}
			public NoteHistoryResultHandler(bool ignoreCancel, NoteHistoryDialog noteHistoryDialog, int originalNoteCount, ItemThumbnail itemThumbnail)
			{
				this.ignoreCancel = ignoreCancel;
				this.noteHistoryDialog = noteHistoryDialog;
				this.originalNoteCount = originalNoteCount;
				this.itemThumbnail = itemThumbnail;
			}
		}
		public class EmptyRecycleBinCommand : com.renvonix.ui.MenuCommand
		{
			
			public readonly RepositoryBrowser browser;
			/// <summary>
			/// After confirmation, empties the recycle bin on the server and then clears it from
			/// the local cache. Clearing the cache means removing every cached folder and item
			/// under the recycle-bin reference.
			/// </summary>
			public override void execute()
			{
				com.ms.wfc.ui.Cursor cursor = browser.getCursor();
				try
				{
					string localizedString = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1260");
					string localizedString2 = com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1261");
					if (com.renvonix.ui.FlatMessageBox.show(localizedString, localizedString2, 36) == 6)
					{
						browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
						IRepository repository = browser.getCurrentRepository();
						com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
						com.renvonix.admin.UserContext userContext = clientContext.getUserContext();
						// The server call comes first. If it throws, the change context and the
						// cache are left untouched, and the failure is reported.
						repository.emptyRecycleBin(userContext, browser.getBrowserID());
						com.renvonix.utils.ChangeContext changeContext = browser.getChangeContext();
						changeContext.reset();
						com.renvonix.repository.client.RepositoryContext repositoryContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
						// The recycle-bin reference is built by appending
						// IRepository.RECYCLE_BIN_FOLDER to the repository's reference template
						// through ReferenceParser. Everything cached under that reference is then
						// removed.
						string repositoryReference = repositoryContext.getReferenceTemplate(repository);
						ReferenceParser referenceParser = new ReferenceParser(repositoryReference);
						referenceParser.addFolderToPath(IRepository.RECYCLE_BIN_FOLDER);
						string reference = referenceParser.getReference();
						repositoryContext.removeAllFoldersAndItems(reference);
					}
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
				}
				finally
				{
					browser.setCursor(cursor);
				}
			}
			/// <summary>
			/// Available only when the selected folder is the recycle bin and it holds at least one
			/// item or subfolder. Both lists must be non-null; if either is null the command is
			/// unavailable.
			/// </summary>
			public override bool isAvailable()
			{
				FolderThumbnail selectedFolder = browser.getSelectedFolder();
				if (selectedFolder != null && selectedFolder.isRecycleBin())
				{
					if (selectedFolder.getItems() != null && selectedFolder.getFolders() != null)
					{
						return selectedFolder.getItems().size() > 0 || selectedFolder.getFolders().size() > 0 ? true : false;
					}
				}
				return false;
			}
			public EmptyRecycleBinCommand(RepositoryBrowser browser)
			{
				this.browser = browser;
			}
		}
		public class ExportItemCommand : com.renvonix.ui.MenuCommand
		{
			
			public readonly RepositoryBrowser browser;
			/// <summary>
			/// Exports through the shared exportFolderItem helper. Item focus passes a null
			/// version, and version focus passes the selected version ID as a java.lang.Integer.
			/// Any other focus does nothing.
			/// </summary>
			public override void execute()
			{
				try
				{
					IRepository repository = browser.getCurrentRepository();
					if (browser.isFocusOnItem())
					{
						RepositoryCommandFactory.exportFolderItem(browser, false, null);
						return ;
					}
					if (browser.isFocusOnVersion())
					{
						HistoryThumbnail selectedVersion = browser.getSelectedVersion();
						java.lang.Integer versionID = new java.lang.Integer(selectedVersion.getVersionID());
						RepositoryCommandFactory.exportFolderItem(browser, false, versionID);
					}
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				return browser.getAlerter();
			}
			/// <summary>
			/// Needs exactly one selected item whose secureObjectType profile value is 32. Under
			/// version focus, the selected version must also be a VersionThumbnail. Selecting none
			/// or several items returns false.
			/// </summary>
			public override bool isAvailable()
			{
				ItemThumbnail[] selectedItems;
				if (browser.isFocusOnItem())
				{
					selectedItems = browser.getSelectedItems();
					if (selectedItems.Length == 1)
					{
						// Casts the profile value straight to java.lang.Integer and reads its int
						// value, so the profile is expected to hold that key as an Integer.
						java.lang.Integer secureObjectType = (java.lang.Integer)selectedItems[0].getProfile().getValue("secureObjectType");
						return secureObjectType.intValue() == 32 ? true : false;
					}
				}
				else
				{
					if (!browser.isFocusOnVersion())
					{
						return false;
					}
					selectedItems = browser.getSelectedItems();
					if (selectedItems.Length == 1)
					{
						java.lang.Integer secureObjectType = (java.lang.Integer)selectedItems[0].getProfile().getValue("secureObjectType");
						if (secureObjectType.intValue() == 32)
						{
							HistoryThumbnail selectedVersion = browser.getSelectedVersion();
							return selectedVersion is VersionThumbnail ? true : false;
						}
					}
				}
				return false;
			}
			public ExportItemCommand(RepositoryBrowser browser)
			{
				this.browser = browser;
			}
		}
		public class ImportItemCommand : com.renvonix.ui.MenuCommand
		{
			
			public readonly RepositoryBrowser browser;
			/// <summary>
			/// Imports only when a folder has focus, through the shared importFolderItem helper.
			/// Any other focus makes execute do nothing.
			/// </summary>
			public override void execute()
			{
				try
				{
					if (browser.isFocusOnFolder())
					{
						RepositoryCommandFactory.importFolderItem(browser, false);
					}
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				return browser.getAlerter();
			}
			/// <summary>
			/// Available for any selected folder other than the recycle bin. It is unavailable when
			/// no folder is selected or another pane has focus.
			/// </summary>
			public override bool isAvailable()
			{
				if (browser.isFocusOnFolder())
				{
					FolderThumbnail selectedFolder = browser.getSelectedFolder();
					if (selectedFolder != null)
					{
						return selectedFolder.isRecycleBin() ? false : true;
					}
				}
				return false;
			}
			public ImportItemCommand(RepositoryBrowser browser)
			{
				this.browser = browser;
			}
		}
		public class LabelCommand : com.renvonix.ui.MenuCommand
		{
			
			public readonly RepositoryBrowser browser;
			/// <summary>
			/// Opens a single-field dialog asking for the label text. The labelling itself happens
			/// in LabelFolderHandler or LabelItemHandler, chosen by focus, when the dialog's OK
			/// fires. This method only restores the cursor; it does not set a wait cursor.
			/// </summary>
			public override void execute()
			{
				com.ms.wfc.ui.Cursor cursor = browser.getCursor();
				try
				{
					if (browser.isFocusOnFolder())
					{
						com.renvonix.ui.SingleEditPage singleEditPage = new com.renvonix.ui.SingleEditPage(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1262"));
						singleEditPage.setText(com.renvonix.executive.locale.LString.getLocalizedString("Label_Folder"));
						// Both branches build the same kind of dialog, with the same prompt, and
						// differ only in the title and the handler attached.
						com.renvonix.ui.StandardDialog standardDialog = new com.renvonix.ui.StandardDialog(browser, singleEditPage, 67);
						standardDialog.checkOk();
						standardDialog.showDialog(browser, new LabelFolderHandler(this, singleEditPage));
					}
					else
					{
						if (browser.isFocusOnItem())
						{
							com.renvonix.ui.SingleEditPage singleEditPage2 = new com.renvonix.ui.SingleEditPage(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryCommandFactory_1262"));
							singleEditPage2.setText(com.renvonix.executive.locale.LString.getLocalizedString("Label_Item"));
							com.renvonix.ui.StandardDialog standardDialog2 = new com.renvonix.ui.StandardDialog(browser, singleEditPage2, 67);
							standardDialog2.checkOk();
							standardDialog2.showDialog(browser, new LabelItemHandler(this, singleEditPage2));
						}
					}
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
				}
				finally
				{
					browser.setCursor(cursor);
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				return browser.getAlerter();
			}
			/// <summary>
			/// Folder labelling is refused for the recycle bin and for a null selection. Item
			/// labelling needs at least one selected item.
			/// </summary>
			public override bool isAvailable()
			{
				if (browser.isFocusOnFolder())
				{
					FolderThumbnail selectedFolder = browser.getSelectedFolder();
					if (selectedFolder != null)
					{
						return selectedFolder.isRecycleBin() ? false : true;
					}
				}
				else
				{
					if (browser.isFocusOnItem())
					{
						ItemThumbnail[] selectedItems = browser.getSelectedItems();
						return selectedItems.Length > 0 ? true : false;
					}
				}
				return false;
			}
			public LabelCommand(RepositoryBrowser browser)
			{
				this.browser = browser;
			}
			/// <summary>
			/// Applies the entered label to the selected folder. The repository is updated first,
			/// and then the RepositoryContext cache is given the same label, the current time and
			/// the current user.
			/// </summary>
			public class LabelFolderHandler : com.renvonix.ui.DialogResultHandler
			{
				public LabelFolderHandler(LabelCommand command, com.renvonix.ui.SingleEditPage editPage)
				{
					this.command = command;
					this.editPage = editPage;
				}
				public override void onOk()
				{
					try
					{
						command.browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
						string folderReference = command.browser.getSelectedFolderReference();
						// A null folder reference raises a RepositoryUserException, which the
						// catch below reports, and no label is applied.
						if (folderReference != null)
						{
							string editText = editPage.getEditText();
							com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
							com.renvonix.admin.UserContext userContext = clientContext.getUserContext();
							IRepository iRepository = command.browser.getCurrentRepository();
							iRepository.labelByFolder(userContext, folderReference, editText);
							com.renvonix.repository.client.RepositoryContext repositoryContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
							// The cache timestamp is taken on the client after the server call
							// returns, so it is set here rather than read back from the
							// repository.
							java.util.Date date = new java.util.Date(java.lang.System.currentTimeMillis());
							repositoryContext.labelFolder(folderReference, date, userContext.getUser(), editText);
						}
						else
						{
							throw new RepositoryUserException("DLG_RepositoryCommandFactory_1264", true);
						}
					}
					catch (Exception exception)
					{
						java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
						com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
					}
				}
				private LabelCommand command;
				public readonly com.renvonix.ui.SingleEditPage editPage;
			}
			/// <summary>
			/// Applies the entered label to every selected item. One repository call handles all
			/// the references, and each item's cache entry is then updated with the user and the
			/// label.
			/// </summary>
			public class LabelItemHandler : com.renvonix.ui.DialogResultHandler
			{
				public LabelItemHandler(LabelCommand command, com.renvonix.ui.SingleEditPage editPage)
				{
					this.command = command;
					this.editPage = editPage;
				}
				public override void onOk()
				{
					try
					{
						command.browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
						ItemThumbnail[] selectedItems = command.browser.getSelectedItems();
						if (selectedItems.Length == 0)
						{
							// An empty selection throws a RepositoryUserException before any
							// repository call, so nothing is labelled.
							throw new RepositoryUserException("DLG_RepositoryCommandFactory_1266", true);
						}
						string editText = editPage.getEditText();
						IRepository iRepository = command.browser.getCurrentRepository();
						com.renvonix.client.ClientContext clientContext = com.renvonix.client.ClientContext.getSingleton();
						com.renvonix.admin.UserContext userContext = clientContext.getUserContext();
						RepositoryReference[] selectedReferences = new RepositoryReference[selectedItems.Length];
						int itemIndex;
						for (itemIndex = 0; itemIndex < selectedItems.Length; itemIndex++)
						{
							selectedReferences[itemIndex] = selectedItems[itemIndex].getRepositoryReference();
						}
						iRepository.labelItem(userContext, selectedReferences, editText);
						com.renvonix.repository.client.RepositoryContext repositoryContext = com.renvonix.repository.client.RepositoryContext.getSingleton();
						itemIndex = 0;
						while (itemIndex < selectedReferences.Length)
						{
							// A new Date is created for each item inside the loop, so the cached
							// timestamps for a multi-item label can differ slightly.
							repositoryContext.labelItem(selectedReferences[itemIndex], new java.util.Date(java.lang.System.currentTimeMillis()), userContext.getUser(), editText);
							itemIndex++;
						}
					}
					catch (Exception exception)
					{
						java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
						com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
					}
				}
				private LabelCommand command;
				public readonly com.renvonix.ui.SingleEditPage editPage;
			}
		}
		public class EditItemCommand : com.renvonix.ui.MenuCommand
		{
			
			public readonly RepositoryBrowser browser;
			/// <summary>
			/// Opens the editor for the single selected item through launchEditorForItem. It passes
			/// a null repository reference together with the browser's busy-body context object.
			/// </summary>
			public override void execute()
			{
				com.ms.wfc.ui.Cursor cursor = browser.getCursor();
				try
				{
					browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					ItemThumbnail selectedItem = browser.getSelectedItem();
					RepositoryReference repositoryReference = null;
					RepositoryCommandFactory.launchEditorForItem(selectedItem, repositoryReference, browser.getBusyBodyContextObject(), browser);
				}
				catch (Exception exception)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
				}
				finally
				{
					browser.setCursor(cursor);
				}
			}
			public override com.renvonix.utils.Alerter getAlerter()
			{
				return browser.getAlerter();
			}
			/// <summary>
			/// Available only when exactly one item is selected and its secureObjectType profile
			/// value is anything other than 8.
			/// </summary>
			public override bool isAvailable()
			{
				ItemThumbnail[] selectedItems;
				if (browser.isFocusOnItem())
				{
					selectedItems = browser.getSelectedItems();
					if (selectedItems.Length == 1)
					{
						java.lang.Integer secureObjectType = (java.lang.Integer)selectedItems[0].getProfile().getValue("secureObjectType");
						return secureObjectType.intValue() != 8 ? true : false;
					}
				}
				return false;
			}
			public EditItemCommand(RepositoryBrowser browser)
			{
				this.browser = browser;
			}
		}
		
		public partial class LaunchEditorCommand : com.renvonix.ui.MenuCommand
		{
			
			/// <summary>
			/// The browser this command was created for, as in the other commands in this file.
			/// </summary>
			public readonly RepositoryBrowser browser;
        }
	}
	
}
