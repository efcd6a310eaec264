/*
 * Menu commands for the repository browser that open an item or version in an editor or outside
 * application, move a local repository, folder or items, change the overwrite-on-save option, and
 * purge an item. Each command keeps the browser it was built with and checks the browser's focus
 * and selection count in isAvailable. In execute, each command switches the cursor to WAIT and
 * restores the saved cursor in a finally block. A command that needs user input builds a page and
 * dialog and passes a nested DialogResultHandler holding the command, the page and the selection;
 * that handler's onOk does the repository work once the user confirms. Failures are wrapped as
 * java Throwables and reported or logged rather than thrown onward.
 */
namespace com.renvonix.repository.app
{

	using ClientContext = com.renvonix.client.ClientContext;
	using DoNotHaveWritePermissionException = com.renvonix.repository.DoNotHaveWritePermissionException;
	using LockedByOtherUserException = com.renvonix.repository.LockedByOtherUserException;
	using Profile = com.renvonix.utils.Profile;
	using UserContext = com.renvonix.admin.UserContext;
	using ClientShell = com.renvonix.app.ClientShell;
	using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
	using IDesignSession = com.renvonix.design.IDesignSession;
	using IDrawingSession = com.renvonix.drawing.IDrawingSession;
	using UnaryPredicate = com.fenvovio.jgl.UnaryPredicate;
	using RepositoryAppLauncher = com.renvonix.repository.client.RepositoryAppLauncher;
	using RepositoryContext = com.renvonix.repository.client.RepositoryContext;
	using Exception = System.Exception;
	using CreateRepositoryPage = com.renvonix.repository.ui.CreateRepositoryPage;
	using LString = com.renvonix.executive.locale.LString;
	using DialogResultHandler = com.renvonix.ui.DialogResultHandler;
	using FlatMessageBox = com.renvonix.ui.FlatMessageBox;
	using MenuCommand = com.renvonix.ui.MenuCommand;
	using SingleLabelPage = com.renvonix.ui.SingleLabelPage;
	using StandardDialog = com.renvonix.ui.StandardDialog;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using Alerter = com.renvonix.utils.Alerter;
	using StringImpl = com.ms.vjsharp.lang.StringImpl;
	using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;
	using Integer = java.lang.Integer;
	using MessageBox = com.ms.wfc.ui.MessageBox;
	using DialogResult = com.ms.wfc.ui.DialogResult;
	using EditorBrowsable = System.ComponentModel.EditorBrowsableAttribute;
	using EditorBrowsableState = System.ComponentModel.EditorBrowsableState;

	public abstract partial class RepositoryCommandFactory
	{

		public partial class LaunchEditorCommand : MenuCommand
		{
			/// <summary>
			/// Keeps the browser that execute, getAlerter and isAvailable all read focus, selection
			/// and cursor from.
			/// </summary>
			public LaunchEditorCommand(RepositoryBrowser b) : base()
			{
				browser = b;
			}

			/// <summary>
			/// Browser focus picks the target: item focus opens the item's current version, version
			/// focus opens the selected history version, and any other focus does nothing. The
			/// secureObjectType value picks the route: 32 goes through itemRenvonixSupported, 2, 4
			/// and 64 go to the shell's launchEditor, and any other value does nothing. Errors,
			/// including the RepositoryUserException thrown for an empty selection, reach the catch
			/// below.
			/// </summary>
			public override void execute()
			{
				// Saved before the switch to WAIT so the finally block can put back exactly what
				// was shown, even when a branch throws.
				com.ms.wfc.ui.Cursor cursor = browser.getCursor();
				try
				{
					browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					if (browser.isFocusOnItem())
					{
						ItemThumbnail selectedItem = browser.getSelectedItem();
						if (selectedItem == null)
						{
							throw new RepositoryUserException("DLG_RepositoryCommandFactory_1267", true);
						}
						// The profile value is cast straight to Integer, so a profile without
						// secureObjectType fails here and the failure is reported by the catch
						// below.
						Integer curType = (Integer)selectedItem.getProfile().getValue("secureObjectType");
						if (curType.intValue() == 32)
						{
							// Items of type 32 that itemRenvonixSupported rejects go to an outside
							// application. A null version means the current one.
							if (!RepositoryCommandFactory.itemRenvonixSupported(selectedItem))
							{
								RepositoryAppLauncher.launchApp(selectedItem, null, false);
							}
							else
							{
								// Passes false here, where the version branch passes true with a
								// version reference. The type of the returned session picks the
								// editor: design and drawing sessions each have their own
								// launcher, and a session of neither type opens nothing.
								IEngineeringSession session = RepositoryCommandFactory.createImportedSession(selectedItem.getRepositoryReference(), false, browser.getBusyBodyContextObject());
								if (session is IDesignSession)
								{
									((ClientShell)browser.getCommandShell()).launchDesignEditorOnExistingSession(browser.getBusyBodyContextObject(), (IDesignSession)session, false, false, false, null);
								}
								else if (session is IDrawingSession)
								{
									((ClientShell)browser.getCommandShell()).launchDrawingEditorOnExistingSession(browser.getBusyBodyContextObject(), (IDrawingSession)session, false, false, null);
								}
							}
						}
						else if (curType.intValue() == 2 || curType.intValue() == 4 || curType.intValue() == 64)
						{
							// The item reference is resolved to its current version first, because
							// launchEditor is given a version reference.
							RepositoryVersionReference current = RepositoryContext.getSingleton().getCurrentVersion(selectedItem.getRepositoryReference());
							((ClientShell)browser.getCommandShell()).launchEditor(browser.getBusyBodyContextObject(), current, false, false);
						}
					}
					else if (browser.isFocusOnVersion())
					{
						HistoryThumbnail version = browser.getSelectedVersion();
						if (version == null)
						{
							throw new RepositoryUserException("DLG_RepositoryCommandFactory_1268", true);
						}
						// The item comes from the item selection, not from the version, and is not
						// null-checked; isAvailable only enables this command when exactly one
						// item is selected.
						ItemThumbnail item = browser.getSelectedItem();
						Integer curType = (Integer)item.getProfile().getValue("secureObjectType");
						if (curType.intValue() == 32)
						{
							if (!RepositoryCommandFactory.itemRenvonixSupported(item))
							{
								// Unlike the item branch, the selected version ID is boxed and
								// passed, so the outside application gets that version rather than
								// null.
								RepositoryAppLauncher.launchApp(item, new Integer(version.getVersionID()), false);
							}
							else
							{
								RepositoryVersionReference versionRef = version.getRepositoryReference();
								IEngineeringSession session = RepositoryCommandFactory.createImportedSession(versionRef, true, browser.getBusyBodyContextObject());
								if (session is IDesignSession)
								{
									((ClientShell)browser.getCommandShell()).launchDesignEditorOnExistingSession(browser.getBusyBodyContextObject(), (IDesignSession)session, false, false, false, null);
								}
								else if (session is IDrawingSession)
								{
									((ClientShell)browser.getCommandShell()).launchDrawingEditorOnExistingSession(browser.getBusyBodyContextObject(), (IDrawingSession)session, false, false, null);
								}
							}
						}
						else if (curType.intValue() == 2 || curType.intValue() == 4 || curType.intValue() == 64)
						{
							((ClientShell)browser.getCommandShell()).launchEditor(browser.getBusyBodyContextObject(), version.getRepositoryReference(), false, false);
						}
					}
				}
				catch (Exception e)
				{
					// The .NET exception is wrapped as a java Throwable because that is what the
					// problem reporter takes.
					java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.getSingleton().getProblemReporter().report(t);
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

			/// <summary>
			/// Enabled only when exactly one item is selected and its type is not 8; with version
			/// focus, the selected history entry must also be a VersionThumbnail. Zero or several
			/// items, or any other focus, give false.
			/// </summary>
			public override bool isAvailable()
			{
				if (browser.isFocusOnItem())
				{
					ItemThumbnail[] curItems = browser.getSelectedItems();
					if (curItems.Length == 1)
					{
						Integer curType = (Integer)curItems[0].getProfile().getValue("secureObjectType");
						return curType.intValue() != 8;
					}
				}
				else if (browser.isFocusOnVersion())
				{
					ItemThumbnail[] curItems = browser.getSelectedItems();
					if (curItems.Length == 1)
					{
						Integer curType = (Integer)curItems[0].getProfile().getValue("secureObjectType");
						if (curType.intValue() != 8)
						{
							HistoryThumbnail h = browser.getSelectedVersion();
							return h is VersionThumbnail;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Moves the local repository's directory, a folder, or the selected items, depending on
		/// which of these has browser focus.
		/// </summary>
		public class MoveCommand : MenuCommand
		{
			/// <summary>
			/// The nested handlers read this through their command reference when onOk runs.
			/// </summary>
			public readonly RepositoryBrowser browser;
			public MoveCommand(RepositoryBrowser b) : base()
			{
				browser = b;
			}

			/// <summary>
			/// Holds the folder being moved and the picker page until the move dialog closes with
			/// OK.
			/// </summary>
			public class MoveFolderHandler : DialogResultHandler
			{

				private MoveCommand command;
				public readonly FolderViewerPage page;
				public readonly string folderReference;

				public override void onOk()
				{
					try
					{
						command.browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
						
						// The destination is the folder chosen in the page's viewer. Its reference
						// is parsed to find the repository it belongs to, and that repository is
						// passed to moveFolder.
						string newLocation = page.folderViewer.getSelectedFolderReference();

						ReferenceParser parser = new ReferenceParser(newLocation);
						RepositoryIdentifier rid = parser.getRepositoryIdentifier();

						RepositoryContext rcontext = RepositoryContext.getSingleton();

						IRepository @to = rcontext.getRepository(rid);

						SharedRepositoryCommand.moveFolder(command.browser, folderReference, newLocation, @to, command.browser.getChangeContext());

					}
					catch (Exception ex)
					{
						java.lang.Throwable t = ThrowableWrapper.wrapThrowable(ex);
						ApplicationContext.getSingleton().getProblemReporter().report(t);
					}
				}

				public MoveFolderHandler(MoveCommand b, FolderViewerPage c, string e) : base()
				{
					this.command = b;
					this.page = c;
					this.folderReference = e;
				}
			}

			/// <summary>
			/// Same flow as MoveFolderHandler, but for the array of items that were selected when
			/// the dialog opened.
			/// </summary>
			public class MoveItemsHandler : DialogResultHandler
			{

				private MoveCommand command;
				public readonly FolderViewerPage page;
				public readonly ItemThumbnail[] items;

				public override void onOk()
				{
					try
					{
						command.browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);

						string newLocation = page.folderViewer.getSelectedFolderReference();

						ReferenceParser parser = new ReferenceParser(newLocation);
						RepositoryIdentifier rid = parser.getRepositoryIdentifier();

						RepositoryContext rcontext = RepositoryContext.getSingleton();

						IRepository @to = rcontext.getRepository(rid);

						// Moves the items captured at execute time, not whatever the browser has
						// selected when OK is pressed.
						SharedRepositoryCommand.moveItem(command.browser, items, newLocation, @to, command.browser.getChangeContext());

					}
					catch (Exception ex)
					{
						java.lang.Throwable t = ThrowableWrapper.wrapThrowable(ex);
						ApplicationContext.getSingleton().getProblemReporter().report(t);
					}
				}

				public MoveItemsHandler(MoveCommand b, FolderViewerPage c, ItemThumbnail[] e) : base()
				{
					this.command = b;
					this.page = c;
					this.items = e;
				}
			}

			public override void execute()
			{
				com.ms.wfc.ui.Cursor cursor = browser.getCursor();
				try
				{
					if (browser.isFocusOnRepository())
					{
						browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
						RepositoryIdentifier cur = null;
						try
						{

							cur = browser.getCurrentRepository().getRepositoryIdentifier();
							RepositoryContext repositoryContext = RepositoryContext.getSingleton();
							// The parent of the local repository directory is offered as the
							// starting path. The repository directory is expected to appear in the
							// destination as a child named by the repository guid.
							java.io.File curDir = new java.io.File(repositoryContext.getLocalRepositoryPath(cur));
							string outerDir = curDir.getParent();
							string newDir = outerDir;
							// Loops until the user picks a usable destination or cancels. Example:
							// if curDir is C:\Repos\G, outerDir is C:\Repos. Choosing C:\Repos
							// again ends the command with no move, and choosing a missing D:\New
							// asks whether to create it. Choosing an existing C:\Repos\G\Sub is
							// refused as the repository's own subfolder, and the page reopens.
							while (true)
							{
								CreateRepositoryPage createFolderPage = new CreateRepositoryPage(cur.getLocalizedName());
								createFolderPage.setPath(outerDir);
								int ret = createFolderPage.displayPage();
								if (ret != DialogResult.OK)
								{
									// Cancel returns from inside the try block, so the finally
									// block still restores the cursor.
									return;
								}
								// Forward slashes become backslashes so that the comparison below
								// and the guid path both use the same separator.
								newDir = createFolderPage.getPath().Replace('/', '\\');
								// Compared without regard to case; choosing the current parent
								// directory would change nothing, so the command ends.
								if (StringImpl.equalsIgnoreCase(newDir, outerDir))
								{
									return;
								}
								java.io.File newFi = new java.io.File(newDir);
								// For a directory that does not exist, No falls through and the
								// page is shown again. Yes creates the whole path and accepts it
								// without the guid and subfolder checks.
								if (!newFi.exists())
								{
									string msg = LString.getLocalizedString("DLG_RepositoryCommandFactory_ConfirmCreateDirectory", newDir);
									if (DialogResult.YES == FlatMessageBox.show(msg, LString.getLocalizedString("File_Not_Found"), MessageBox.YESNO | MessageBox.ICONQUESTION))
									{
										newFi.mkdirs();
										break;
									}
								}
								else
								{
									// A directory named by the repository guid already in the
									// destination would clash with the moved repository, so the
									// user is told and asked again.
									java.io.File repositoryNewDirectory = new java.io.File(newDir + "\\" + cur.guid);
									if (repositoryNewDirectory.exists())
									{
										string msg = LString.getLocalizedString("DLG_RepositoryCommandFactory_RepositoryDirectoryNameConflict", newDir, cur.guid.ToString());
										FlatMessageBox.show(msg, LString.getLocalizedString("Directory_Exists"), MessageBox.ICONERROR);
									}
									else if (StringImpl.startsWith(newDir, curDir.getAbsolutePath()))
									{
										// Rejects a destination inside the repository's own
										// directory, which the prefix test against its absolute
										// path detects.
										FlatMessageBox.show(LString.getLocalizedString("DLG_RepositoryCommandFactory_MoveRepositoryToItsOwnSubfolder"), LString.getLocalizedString("Unable_To_Move_Repository"), MessageBox.ICONERROR);
									}
									else
									{
										break;
									}

								}

							}
							// The change context is reset before moveLocalRepository relocates the
							// repository to the accepted directory.
							browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
							browser.getChangeContext().reset();
							repositoryContext.moveLocalRepository(cur, newDir);

						}
						catch (Exception ex)
						{
							// Errors from moving the repository are logged and shown in a message
							// box that names the repository, instead of going to the problem
							// reporter as the other branches do.
							java.lang.Throwable t = ThrowableWrapper.wrapThrowable(ex);
							ApplicationContext.logException(t);
							string s = LString.getLocalizedString("DLG_RepositoryCommandFactory_MoveRepositoryFailed", cur.name, t.getMessage());
							FlatMessageBox.show(s, LString.getLocalizedString("Move_Repository"), MessageBox.ICONERROR);
						}
						
					}
					else if (browser.isFocusOnFolder())
					{

						string curFolder = browser.getSelectedFolderReference();
						if (curFolder == null)
						{
							throw new RepositoryUserException("DLG_RepositoryCommandFactory_1269", true);
						}
						// The same page is passed twice to StandardDialog and then given the
						// dialog back, so page and dialog refer to each other.
						FolderViewerPage page = new FolderViewerPage(false);
						page.setText(LString.getLocalizedString("Move_Folder"));
						page.setHelpID("Move_Folder");
						StandardDialog dialog = new StandardDialog(browser, page, page);
						page.setStandardDialog(dialog);
						// The handler holds this command, the page and the folder reference, so
						// onOk can run the move after the user confirms.
						dialog.showDialog(browser, new MoveFolderHandler(this, page, curFolder));

					}
					else if (browser.isFocusOnItem())
					{

						ItemThumbnail[] curItems = browser.getSelectedItems();
						// An empty selection becomes a user message through the outer catch.
						if (curItems.Length == 0)
						{
							throw new RepositoryUserException("DLG_RepositoryCommandFactory_1271", true);
						}
						FolderViewerPage page = new FolderViewerPage(false);
						page.setText(LString.getLocalizedString("Move_Item"));
						page.setHelpID("Move_Item");
						StandardDialog dialog = new StandardDialog(browser, page, page);
						page.setStandardDialog(dialog);
						dialog.showDialog(browser, new MoveItemsHandler(this, page, curItems));

					}
					else
					{
						return;
					}
				}
				catch (Exception e)
				{
					java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.getSingleton().getProblemReporter().report(t);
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


			/// <summary>
			/// Repository focus needs a local repository. Folder focus needs a readable selected
			/// folder that is neither the recycle bin nor the root. Item focus needs at least one
			/// selected item. A RepositoryException from any check, or any other focus, gives
			/// false.
			/// </summary>
			public override bool isAvailable()
			{
				try
				{
					if (browser.isFocusOnRepository())
					{
						// Any exception in the repository check is logged and disables the command
						// here, before it could reach the outer RepositoryException catch.
						try
						{
							IRepository rep = browser.getCurrentRepository();
							return RepositoryContext.getSingleton().isLocalRepository(rep);

						}
						catch (Exception e)
						{
							java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
							ApplicationContext.logException(t);
							return false;
						}
						
					}
					else if (browser.isFocusOnFolder())
					{
						FolderThumbnail s = browser.getSelectedFolder();
						if (s != null)
						{
							return (!s.isRecycleBin() && !s.isRootFolder() && s.canRead() ? 1 : 0) != 0;
						}
					}
					else if (browser.isFocusOnItem())
					{
						ItemThumbnail[] curItems = browser.getSelectedItems();
						return (curItems.Length == 0 ? 0 : 1) != 0;
					}
				}
				catch (RepositoryException)
				{
				}
				return false;
			}
		}

		/// <summary>
		/// Lets the user pick an application on OpenWithPage and opens the selected item or version
		/// with it.
		/// </summary>
		public class OpenWithCommand : MenuCommand
		{

			public readonly RepositoryBrowser browser;
			public OpenWithCommand(RepositoryBrowser b) : base()
			{
				browser = b;
			}

			public class OpenItemHandler : DialogResultHandler
			{
				private OpenWithCommand command;
				public readonly OpenWithPage page;
				public readonly ItemThumbnail item;

				/// <summary>
				/// First tries the launch with true as the last argument. If another user holds the
				/// lock, or write permission is missing, a yes/no box titled
				/// RENVONIX_OPEN_READ_ONLY asks the user, and Yes repeats the launch with false.
				/// Any other failure, including one from the retry, is printed and reported.
				/// </summary>
				public override void onOk()
				{
					RepositoryReference repRef;
					try
					{
						repRef = item.getRepositoryReference();
						try
						{
							RepositoryAppLauncher.launchApp(item, page.getSelectedApplication(), null, true);
						}
						catch (LockedByOtherUserException ex)
						{
							LockedByOtherUserException e = ex;

							// The lock holder's user name goes into the message so the user sees
							// who has the item checked out.
							string user = e.getUserWithLock().getUserName();
							int r1 = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_IS_CHECKED_OUT",item.getName(), user), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), MessageBox.YESNO | MessageBox.ICONQUESTION);
							if (r1 == DialogResult.YES)
							{
								RepositoryAppLauncher.launchApp(item, page.getSelectedApplication(), null, false);
							}
						}
						catch (DoNotHaveWritePermissionException ex)
						{
							DoNotHaveWritePermissionException p = ex;
							int r2 = FlatMessageBox.show(LString.getLocalizedString("RENVONIX_YOU_DO_NOT"), LString.getLocalizedString("RENVONIX_OPEN_READ_ONLY"), MessageBox.YESNO | MessageBox.ICONQUESTION);
							if (r2 == DialogResult.YES)
							{
								RepositoryAppLauncher.launchApp(item, page.getSelectedApplication(), null, false);
							}
						}
					}
					catch (Exception ex)
					{
						java.lang.Throwable t = ThrowableWrapper.wrapThrowable(ex);
						t.printStackTrace();
						ApplicationContext.report(t);
					}

				}

				public OpenItemHandler(OpenWithCommand b, ItemThumbnail c, OpenWithPage e) : base()
				{
					this.command = b;
					this.item = c;
					this.page = e;
				}
			}

			public class OpenVersionHandler : DialogResultHandler
			{
				[EditorBrowsable(EditorBrowsableState.Never)]
				private OpenWithCommand command;
				public readonly OpenWithPage page;
				public readonly ItemThumbnail item;
				public readonly HistoryThumbnail version;

				/// <summary>
				/// A version launch passes the selected version ID and false, so there is no lock
				/// or permission retry as there is in OpenItemHandler.
				/// </summary>
				public override void onOk()
				{
					try
					{
						Integer versionID = new Integer(version.getVersionID());
						RepositoryReference repRef = item.getRepositoryReference();
						RepositoryAppLauncher.launchApp(item, page.getSelectedApplication(), versionID, false);
					}
					catch (Exception ex)
					{
						java.lang.Throwable t = ThrowableWrapper.wrapThrowable(ex);
						t.printStackTrace();
						ApplicationContext.report(t);
					}
				}

				public OpenVersionHandler(OpenWithCommand b, HistoryThumbnail c, ItemThumbnail e, OpenWithPage g) : base()
				{
					this.command = b;
					this.version = c;
					this.item = e;
					this.page = g;
				}
			}

			/// <summary>
			/// With item focus, the page is opened for the selected item; with version focus, it is
			/// opened for the selected version of that item. The selection is not null-checked
			/// here; isAvailable limits the command to one selected item. The page is shown
			/// modally, and its handler does the launch.
			/// </summary>
			public override void execute()
			{
				com.ms.wfc.ui.Cursor cursor = browser.getCursor();
				try
				{
					browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					if (browser.isFocusOnItem())
					{
						ItemThumbnail selectedItem = browser.getSelectedItem();

						OpenWithPage page = new OpenWithPage(browser,selectedItem.getName());
						
						page.showPageModal(new OpenItemHandler(this, selectedItem, page));
					}
					else if (browser.isFocusOnVersion())
					{
						HistoryThumbnail version = browser.getSelectedVersion();
						ItemThumbnail item = browser.getSelectedItem();

						OpenWithPage page = new OpenWithPage(browser, item.getName());
						
						page.showPageModal(new OpenVersionHandler(this, version, item, page));
						

					}
				}
				catch (Exception e)
				{
					java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.report(t);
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

			/// <summary>
			/// Enabled only for exactly one selected item of type 32; with version focus, the
			/// selected history entry must also be a VersionThumbnail.
			/// </summary>
			public override bool isAvailable()
			{
				if (browser.isFocusOnItem())
				{
					ItemThumbnail[] curItems = browser.getSelectedItems();
					if (curItems.Length == 1)
					{
						Integer curType = (Integer)curItems[0].getProfile().getValue("secureObjectType");
						return (curType.intValue() == 32 ? 1 : 0) != 0;
					}
				}
				else if (browser.isFocusOnVersion())
				{
					ItemThumbnail[] curItems = browser.getSelectedItems();
					if (curItems.Length == 1)
					{
						Integer curType = (Integer)curItems[0].getProfile().getValue("secureObjectType");
						if (curType.intValue() == 32)
						{
							HistoryThumbnail h = browser.getSelectedVersion();
							return (h is VersionThumbnail ? 1 : 0) != 0;
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Shows the repository options page for the current user's profile and stores the
		/// overwrite-on-save choice on OK.
		/// </summary>
		public class OptionsCommand : MenuCommand
		{

			public readonly RepositoryBrowser browser;
			public OptionsCommand(RepositoryBrowser b) : base()
			{
				browser = b;
			}

			public class OptionsHandler : DialogResultHandler
			{
				private OptionsCommand command;
				public readonly RepositoryOptionsPage page;
				public readonly Profile profile;

				public override void onOk()
				{
					try
					{
						// Writes to the same Profile object the page was built from, so the choice
						// is stored on the current user's profile.
						bool updateVersion = page.getOverwriteVersion();
						RepositoryOptions.setOverwriteOnSave(profile, updateVersion);
					}
					catch (Exception ex)
					{
						java.lang.Throwable t = ThrowableWrapper.wrapThrowable(ex);
						ApplicationContext.report(t);
					}
				}

				public OptionsHandler(OptionsCommand b, RepositoryOptionsPage c, Profile e) : base()
				{
					this.command = b;
					this.page = c;
					this.profile = e;
				}
			}

			public override void execute()
			{
				com.ms.wfc.ui.Cursor cursor = browser.getCursor();
				try
				{
					browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					Profile client = ClientContext.getSingleton().getUserProfile();
					RepositoryOptionsPage page = new RepositoryOptionsPage(client);
					StandardDialog dialog = new StandardDialog(browser, page, 67);
					dialog.showDialog(browser, new OptionsHandler(this, page, client));
				}
				catch (Exception e)
				{
					java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.report(t);
				}
				finally
				{
					browser.setCursor(cursor);
				}
			}
		}

		/// <summary>
		/// Asks for confirmation and then purges the selected item in the browser's current
		/// repository.
		/// </summary>
		public class PurgeCommand : MenuCommand
		{

			public readonly RepositoryBrowser browser;
			public PurgeCommand(RepositoryBrowser b) : base()
			{
				browser = b;
			}

			public class PurgeHandler : DialogResultHandler
			{
				private PurgeCommand command;
				public readonly ItemThumbnail item;

				/// <summary>
				/// Purges the item in the current repository as the current user. Then it fetches
				/// the item's history again and passes the new ItemThumbnail to
				/// RepositoryContext.updateItem. A failure at either step is reported, and
				/// updateItem is skipped if purge throws.
				/// </summary>
				public override void onOk()
				{
					try
					{
						UserContext userContext = ClientContext.getSingleton().getUserContext();
						IRepository cur = command.browser.getCurrentRepository();
						RepositoryReference reference = item.getRepositoryReference();
						int num = cur.purge(userContext, reference);
						ItemThumbnail history = cur.getHistory(userContext, reference);
						RepositoryContext.getSingleton().updateItem(history);
					}
					catch (Exception ex)
					{
						java.lang.Throwable e = ThrowableWrapper.wrapThrowable(ex);
						ApplicationContext.getSingleton().getProblemReporter().report(e);
					}
				}

				public PurgeHandler(PurgeCommand b, ItemThumbnail c) : base()
				{
					this.command = b;
					this.item = c;
				}
			}

			/// <summary>
			/// Builds a confirmation dialog from localized label, help ID, title and button texts.
			/// When no item is selected, a user exception is thrown and reported instead.
			/// </summary>
			public override void execute()
			{
				com.ms.wfc.ui.Cursor cursor = browser.getCursor();
				try
				{
					browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
					ItemThumbnail selectedItem = browser.getSelectedItem();
					if (selectedItem != null)
					{
						string title = selectedItem.getName();
						SingleLabelPage page = new SingleLabelPage(LString.getLocalizedString("DLG_RepositoryCommandFactory_1275"));
						page.setHelpID(LString.getLocalizedString("DLG_RepositoryCommandFactory_1276"));
						StandardDialog dialog = new StandardDialog(browser, page);
						dialog.checkOk();
						dialog.setOKButtonText(LString.getLocalizedString("DLG_Common_6"));
						dialog.setCancelButtonText(LString.getLocalizedString("DLG_Common_7"));
						dialog.setText(LString.getLocalizedString("DLG_RepositoryCommandFactory_1276"));
						dialog.showDialog(browser, new PurgeHandler(this, selectedItem));
					}
					else
					{
						throw new RepositoryUserException("DLG_RepositoryCommandFactory_1277", true);
					}
				}
				catch (Exception e)
				{
					java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
					ApplicationContext.getSingleton().getProblemReporter().report(t);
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

			/// <summary>
			/// Only item focus with exactly one selected item enables purge; the purge itself acts
			/// on the browser's selected item.
			/// </summary>
			public override bool isAvailable()
			{
				if (browser.isFocusOnItem())
				{
					ItemThumbnail[] curItems = browser.getSelectedItems();
					return (curItems.Length == 1 ? 1 : 0) != 0;
				}
				return false;
			}
		}

		public partial class RestoreRepositoryCommand : MenuCommand
		{

			/// <summary>
			/// The browser this command acts on; it is readonly, so only a constructor can assign
			/// it.
			/// </summary>
			public readonly RepositoryBrowser browser;
		}
	}

}
