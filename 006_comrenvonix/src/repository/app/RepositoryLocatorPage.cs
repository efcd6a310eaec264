/*
 * Finds stores whose recorded folder has lost its obnofen.adb and lets the user relocate them by
 * searching the disks. execute loads the current user's registry file and, for any user other than
 * the default one, the default user's file. It splits each into found and missing entries, and
 * opens this page as the observer of its own dialog only if something is missing. Pressing OK runs
 * processOk, which lists the fixed drives through kernel32 and walks each one with searchDirectory
 * to fill the new-location arrays. It then rewrites each registry that had missing entries and
 * names the stores still unresolved. Cancel sets a flag that every search loop checks.
 */
using System;
using System.ComponentModel;

using com.ms.vjsharp.lang;

using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.repository.client;
using java.io;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.repository.app
{
	/// <summary>
	/// Dialog page that lists stored stores whose folder no longer holds obnofen.adb, searches
	/// the fixed drives for folders named after each store's guid, and rewrites both users'
	/// registry files with the confirmed new locations.
	/// </summary>
	public class RepositoryLocatorPage : StandardPage, IDialogObserver
	{
		/// <summary>
		/// Base client area. Its width stays fixed, while customizePage recomputes the height from
		/// the measured explanation text.
		/// </summary>
		private static readonly Point CLIENT_SIZE = new Point(480, 316);

		private const int BORDER = 4;
		private const int SPACING = 8;
		private const string LABEL_TEXT_ID = "RENVONIX_THE_FOLLOWING_REPOSITORI_1";
        private const string NAME_COLUMN_ID = "RENVONIX_NAME";
        private const string PATH_COLUMN_ID = "RENVONIX_PATH_INVALID";

		private const int DIALOG_BUTTONS = 67;

		private readonly FlatLabel explanationLabel = new FlatLabel();
		private readonly FlatLabel statusLabel = new FlatLabel();
		private readonly FlatListView repositoriesListView = new FlatListView();
		private readonly ColumnHeader nameColumn = new ColumnHeader();
		private readonly ColumnHeader pathColumn = new ColumnHeader();

		/// <summary>
		/// Registry files that processOk rewrites; these are the same files execute read the
		/// entries from.
		/// </summary>
		private readonly File repositoryRegistryFileForCurrentUser;
		private readonly File repositoryRegistryFileForDefaultUser;

		/// <summary>
		/// Entries whose folder still holds obnofen.adb; processOk copies them unchanged into the
		/// rewritten registry.
		/// </summary>
		private readonly LocalRepositoryInfo[] foundsForCurrentUser;
		/// <summary>
		/// Entries whose obnofen.adb was missing; index n pairs with index n of the matching
		/// new-location array.
		/// </summary>
		private readonly LocalRepositoryInfo[] notFoundsForCurrentUser;

		private readonly LocalRepositoryInfo[] foundsForDefaultUser;
		private readonly LocalRepositoryInfo[] notFoundsForDefaultUser;

		/// <summary>
		/// Parallel to the not-found arrays: slot n stays null until the user accepts a folder for
		/// entry n in searchDirectory.
		/// </summary>
		private readonly File[] newLocationsForCurrentUser;
		private readonly File[] newLocationsForDefaultUser;

		/// <summary>
		/// Set by processCancel. The search loops and processOk test it, so a cancel stops the walk
		/// and skips every registry write and the summary message. The Application.doEvents call in
		/// searchDirectory is what lets a cancel click be handled while the search runs.
		/// </summary>
		private bool isCanceled = false;

		// Drive types
		private const int DRIVE_UNKNOWN   = 0;
		/// <summary>
		/// Return values of the Win32 GetDriveType call; getDrives compares only against
		/// DRIVE_FIXED.
		/// </summary>
		private const int DRIVE_NO_ROOT_DIR = 1;
		private const int DRIVE_REMOVABLE = 2;
		private const int DRIVE_FIXED     = 3;
		private const int DRIVE_REMOTE    = 4;
		private const int DRIVE_CDROM     = 5;
		private const int DRIVE_RAMDISK   = 6;

		/// <summary>
		/// Fills an unmanaged buffer with the drive root strings, each ended by a null character,
		/// and returns the number of characters written. getDrives passes the raw HGlobal address
		/// as an int.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport("kernel32", CharSet=System.Runtime.InteropServices.CharSet.Ansi) ]
		private static extern int GetLogicalDriveStrings(int length, int pBuffer);

		[ System.Runtime.InteropServices.DllImport("kernel32", CharSet=System.Runtime.InteropServices.CharSet.Ansi) ]
		[ System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never) ]
		private static extern int GetDriveType(string rootPath);

		public RepositoryLocatorPage(File repositoryRegistryFileForCurrentUser, LocalRepositoryInfo[] foundsForCurrentUser, LocalRepositoryInfo[] notFoundsForCurrentUser, File repositoryRegistryFileForDefaultUser, LocalRepositoryInfo[] foundsForDefaultUser, LocalRepositoryInfo[] notFoundsForDefaultUser) : base()
		{
			setLocalizationMode(2);

			this.repositoryRegistryFileForCurrentUser = repositoryRegistryFileForCurrentUser;
			this.repositoryRegistryFileForDefaultUser = repositoryRegistryFileForDefaultUser;

			this.foundsForCurrentUser = foundsForCurrentUser;
			this.notFoundsForCurrentUser = notFoundsForCurrentUser;

			this.foundsForDefaultUser = foundsForDefaultUser;
			this.notFoundsForDefaultUser = notFoundsForDefaultUser;

			// Sized to match the not-found arrays so that each index lines up with its entry;
			// every slot starts null, meaning not yet relocated.
			newLocationsForCurrentUser = new File[notFoundsForCurrentUser.Length];
			newLocationsForDefaultUser = new File[notFoundsForDefaultUser.Length];

			initForm();
		}

		/// <summary>
		/// Sorts each registry entry into found or not found by whether obnofen.adb exists in
		/// its location, and shows the page only when at least one entry is missing. A missing
		/// registry file gives empty lists.
		/// </summary>
		public static void execute()
		{
			File repositoryRegistryFileForCurrentUser = RepositoryContext.getSingleton().getRepositoryRegistryFileForCurrentUser();
			File repositoryRegistryFileForDefaultUser = RepositoryContext.getSingleton().getRepositoryRegistryFileForDefaultUser();

			Array currentUserFounds = new Array();
			Array currentUserNotFounds = new Array();

			Array defaultUserFounds = new Array();
			Array defaultUserNotFounds = new Array();

			try
			{
				if (repositoryRegistryFileForCurrentUser.exists())
				{
					RepositoryRegistry repositoryRegistryForCurrentUser = new RepositoryRegistry();
					repositoryRegistryForCurrentUser.loadFromFile(repositoryRegistryFileForCurrentUser);

					// Each entry is judged only by whether obnofen.adb sits directly inside its
					// location; the folder itself may still exist.
					Enumeration localRepositoryInfosForCurrentUser = repositoryRegistryForCurrentUser.getAll().elements();
					while (localRepositoryInfosForCurrentUser.hasMoreElements())
					{
						LocalRepositoryInfo lriForCurrentUser = (LocalRepositoryInfo) localRepositoryInfosForCurrentUser.nextElement();
						File adbFile = new File(lriForCurrentUser.location + File.separator + "obnofen.adb");
						if (!adbFile.exists())
							currentUserNotFounds.add(lriForCurrentUser);
						else
							currentUserFounds.add(lriForCurrentUser);
					}
				}
			}
			catch (System.Exception t)
			{
				// A failure partway through leaves the entries sorted so far in the lists, and the
				// default-user registry is still checked.
				ApplicationContext.report(ThrowableWrapper.wrapThrowable(t), false, false);
			}

			// The default user's registry is examined only when the signed-in user is someone
			// else, so for the default user the default lists stay empty.
			if (!ClientContext.getSingleton().getUserContext().getUser().isDefaultUser())
			{
				try
				{
					if (repositoryRegistryFileForDefaultUser.exists())
					{
						RepositoryRegistry repositoryRegistryForDefaultUser = new RepositoryRegistry();
						repositoryRegistryForDefaultUser.loadFromFile(repositoryRegistryFileForDefaultUser);

						Enumeration localRepositoryInfosForDefaultUser = repositoryRegistryForDefaultUser.getAll().elements();
						while (localRepositoryInfosForDefaultUser.hasMoreElements())
						{
							LocalRepositoryInfo lriForDefaultUser = (LocalRepositoryInfo) localRepositoryInfosForDefaultUser.nextElement();
							File adbFile = new File(lriForDefaultUser.location + File.separator + "obnofen.adb");
							if (!adbFile.exists())
								defaultUserNotFounds.add(lriForDefaultUser);
							else
								defaultUserFounds.add(lriForDefaultUser);
						}
					}
				}
				catch (System.Exception t)
				{
					ApplicationContext.report(ThrowableWrapper.wrapThrowable(t), false, false);
				}
			}

			// The page appears only when some entry is missing. For example, three found and zero
			// missing for both users shows nothing.
			if (!currentUserNotFounds.isEmpty() || !defaultUserNotFounds.isEmpty())
			{
				LocalRepositoryInfo[] foundsForCurrentUser = new LocalRepositoryInfo[currentUserFounds.size()];
				currentUserFounds.copyTo(foundsForCurrentUser);
				LocalRepositoryInfo[] notFoundsForCurrentUser = new LocalRepositoryInfo[currentUserNotFounds.size()];
				currentUserNotFounds.copyTo(notFoundsForCurrentUser);

				LocalRepositoryInfo[] foundsForDefaultUser = new LocalRepositoryInfo[defaultUserFounds.size()];
				defaultUserFounds.copyTo(foundsForDefaultUser);
				LocalRepositoryInfo[] notFoundsForDefaultUser = new LocalRepositoryInfo[defaultUserNotFounds.size()];
				defaultUserNotFounds.copyTo(notFoundsForDefaultUser);

				RepositoryLocatorPage page = new RepositoryLocatorPage(repositoryRegistryFileForCurrentUser, foundsForCurrentUser, notFoundsForCurrentUser, repositoryRegistryFileForDefaultUser, foundsForDefaultUser, notFoundsForDefaultUser);
				// The page is passed twice: once as the content, and once as the IDialogObserver
				// that receives processOk and processCancel.
				StandardDialog dialog = new StandardDialog(null, page, page, DIALOG_BUTTONS);
				// OK is relabeled as the search command; pressing it runs the whole search inside
				// processOk before the dialog closes.
				dialog.setOKButtonText(LString.getLocalizedString("RENVONIX_SEARCH_1"));
				dialog.showDialog();
			}
		}

		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return true;
		}

		public virtual bool processOk(StandardDialog dialog)
		{
			try
			{
				// Hiding OK keeps it from being pressed again while the doEvents calls in
				// searchDirectory let UI input through.
				dialog.setOKButtonVisibility(false);

				string[] drives = getDrives();

				// Drives are searched in the order getDrives returns them; a cancel stops the loop
				// before the next drive.
				for (int n = 0; !isCanceled && n < drives.Length; ++n)
					searchDirectory(drives[n]);

				// The registry is rebuilt from scratch from the found entries plus the relocated
				// ones, each with its accepted absolute path. A missing entry that was not
				// relocated is therefore not written to the saved file. This block is skipped when
				// this user had nothing missing or the user canceled.
				if (!isCanceled && notFoundsForCurrentUser.Length > 0)
				{
					RepositoryRegistry repositoryRegistryForCurrentUser = new RepositoryRegistry();

					for (int n = 0; n < foundsForCurrentUser.Length; ++n)
						repositoryRegistryForCurrentUser.add(foundsForCurrentUser[n]);

					for (int n = 0; n < notFoundsForCurrentUser.Length; ++n)
						if (newLocationsForCurrentUser[n] != null)
							repositoryRegistryForCurrentUser.add(new LocalRepositoryInfo(notFoundsForCurrentUser[n].identifier, newLocationsForCurrentUser[n].getAbsolutePath()));

					repositoryRegistryForCurrentUser.saveToFile(repositoryRegistryFileForCurrentUser);
				}

				// Same rebuild for the default user's registry file, written independently of the
				// current user's.
				if (!isCanceled && notFoundsForDefaultUser.Length > 0)
				{
					RepositoryRegistry repositoryRegistryForDefaultUser = new RepositoryRegistry();

					for (int n = 0; n < foundsForDefaultUser.Length; ++n)
						repositoryRegistryForDefaultUser.add(foundsForDefaultUser[n]);

					for (int n = 0; n < notFoundsForDefaultUser.Length; ++n)
						if (newLocationsForDefaultUser[n] != null)
							repositoryRegistryForDefaultUser.add(new LocalRepositoryInfo(notFoundsForDefaultUser[n].identifier, newLocationsForDefaultUser[n].getAbsolutePath()));

					repositoryRegistryForDefaultUser.saveToFile(repositoryRegistryFileForDefaultUser);
				}

				// Stays null unless some store is still unresolved, so the message box appears
				// only then. The heading text is appended once, before the first name.
				StringBuffer badRepsMessage = null;

				// Lists each unresolved current-user store by localized name, one per line; the
				// default user's stores follow below them.
				for (int n = 0; !isCanceled && n < notFoundsForCurrentUser.Length; ++n)
				{
					if (newLocationsForCurrentUser[n] == null)
					{
						if (badRepsMessage == null)
						{
							badRepsMessage = new StringBuffer();
							badRepsMessage.append(LString.getLocalizedString("RENVONIX_THE_FOLLOWING_REPOSITORI"));
						}
						badRepsMessage.append(notFoundsForCurrentUser[n].identifier.getLocalizedName() + "\n");
					}
				}

				for (int n = 0; !isCanceled && n < notFoundsForDefaultUser.Length; ++n)
				{
					if (newLocationsForDefaultUser[n] == null)
					{
						if (badRepsMessage == null)
						{
							badRepsMessage = new StringBuffer();
							badRepsMessage.append(LString.getLocalizedString("RENVONIX_THE_FOLLOWING_REPOSITORI"));
						}
						badRepsMessage.append(notFoundsForDefaultUser[n].identifier.getLocalizedName() + "\n");
					}
				}

				if (badRepsMessage != null)
					MessageBox.show(badRepsMessage.ToString(), LString.getLocalizedString("RENVONIX_REPOSITORY_LOCATOR"), MessageBox.OK | MessageBox.ICONINFORMATION);
			}
			catch (System.Exception t)
			{
			   // Any failure in the search or in saving is reported, and the dialog still closes
			   // because true is returned.
			   ApplicationContext.report(ThrowableWrapper.wrapThrowable(t), true, false);
			}

			return true;
		}

		public virtual void processCancel(StandardDialog dialog)
		{
			// Only sets the flag; a search in progress notices it at its next loop test.
			isCanceled = true;
		}

		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			// The fixed sizes from initForm are replaced here by sizes measured from the localized
			// text.
			customizePage();
		}

		private void customizePage()
		{
			string explanationText = LString.getLocalizedString(LABEL_TEXT_ID);
			string missingRepoColumnHeader = LString.getLocalizedString(NAME_COLUMN_ID);
			string invalidPathColumnHeader = LString.getLocalizedString(PATH_COLUMN_ID);

			Point size = new Point(CLIENT_SIZE.x, CLIENT_SIZE.y);

			// Adjust size to accomodate the explanation
			Point textSize = GraphicsHelper.getTextSize(this, explanationText, CLIENT_SIZE.x - 8);

			// The header widths seed the column widths, so a column is never narrower than its
			// header.
			Point missingReposColumnHeaderSize = GraphicsHelper.getTextSize(repositoriesListView, missingRepoColumnHeader);
			Point invalidPathColumnHeaderSize = GraphicsHelper.getTextSize(repositoriesListView, invalidPathColumnHeader);

			// The status label is three text lines tall.
			int statusLabelHeight = getFont().getFontMetrics().height * 3;

			// The height is the explanation height, the status height, 40, and the list view's
			// current height. With the list at 88 from initForm, the list view laid out below
			// comes out at 88 + 12 = 100, because the layout spends 4 + 16 + 8 of the 40 on border
			// and spacing.
			size.y = textSize.y + statusLabelHeight + 40 + repositoriesListView.getHeight();
			setClientSize(size);

			// Layout the controls
			int y = BORDER;

			explanationLabel.setLocation(BORDER, y);
			explanationLabel.setSize(textSize);
			y += textSize.y + 2 * SPACING;

			int listViewHeight = size.y - (y + SPACING + statusLabelHeight);

			repositoriesListView.setLocation(BORDER, y);
			// A width of 472 leaves a 4-pixel border on each side of the 480-wide client area.
			repositoriesListView.setSize(CLIENT_SIZE.x - 8, listViewHeight);
			y += listViewHeight + SPACING;

			statusLabel.setLocation(BORDER, y);
			statusLabel.setSize(CLIENT_SIZE.x - 8, statusLabelHeight);

			// Both widths grow to the widest text in their column across all listed entries.
			int columnHeaderWidth = missingReposColumnHeaderSize.x;
			int columnHeaderPathWidth = invalidPathColumnHeaderSize.x;

			// Create the list of repositories that cannot be automatically located
			for (int n = 0; n < notFoundsForCurrentUser.Length; ++n)
			{
				Point nameTextSize = GraphicsHelper.getTextSize(repositoriesListView, notFoundsForCurrentUser[n].identifier.getLocalizedName());
				columnHeaderWidth = System.Math.Max(columnHeaderWidth, nameTextSize.x);

				Point locationTextSize = GraphicsHelper.getTextSize(repositoriesListView, notFoundsForCurrentUser[n].location);
				columnHeaderPathWidth = System.Math.Max(columnHeaderPathWidth, locationTextSize.x);

				// The first column shows the store's localized name; the subitem shows its stale
				// location.
				repositoriesListView.addItem(new ListItem(notFoundsForCurrentUser[n].identifier.getLocalizedName(), -1, new string[] {notFoundsForCurrentUser[n].location}));
			}

			// Default-user entries follow the current user's in the same list, with no marker
			// showing which user they belong to.
			for (int n = 0; n < notFoundsForDefaultUser.Length; ++n)
			{
				Point nameTextSize = GraphicsHelper.getTextSize(repositoriesListView, notFoundsForDefaultUser[n].identifier.getLocalizedName());
				columnHeaderWidth = System.Math.Max(columnHeaderWidth, nameTextSize.x);

				Point locationTextSize = GraphicsHelper.getTextSize(repositoriesListView, notFoundsForDefaultUser[n].location);
				columnHeaderPathWidth = System.Math.Max(columnHeaderPathWidth, locationTextSize.x);

				repositoriesListView.addItem(new ListItem(notFoundsForDefaultUser[n].identifier.getLocalizedName(), -1, new string[] {notFoundsForDefaultUser[n].location}));
			}

			// Better width calculations for the columns that propertly account for text size
			int fontWidth = repositoriesListView.getFont().getFontMetrics().maxWidth;
			// Pads each column by two of the widest characters. For example, a longest text of 140
			// px with maxWidth 10 gives 160.
			nameColumn.setWidth(columnHeaderWidth + 2 * fontWidth);
			pathColumn.setWidth(columnHeaderPathWidth + 2 * fontWidth);
		}

		/// <summary>
		/// True when every missing entry for both users has a new location; with no missing entries
		/// at all it returns true at once.
		/// </summary>
		private bool areAllFound()
		{
			for (int n = 0; n < newLocationsForCurrentUser.Length; ++n)
				if (newLocationsForCurrentUser[n] == null)
					return false;

			for (int n = 0; n < newLocationsForDefaultUser.Length; ++n)
				if (newLocationsForDefaultUser[n] == null)
					return false;

			return true;
		}

		private string[] getDrives()
		{
			int   bufferLength = 200;
			int   buf = 0;

		   try
			{
				Array drivesUnknown = new Array();

				// The API writes into unmanaged memory, which the finally block frees even when a
				// call throws.
				buf = com.ms.dll.DllLib.allocHGlobal(bufferLength);
				int n = GetLogicalDriveStrings(bufferLength, buf);

				StringBuffer driveRoot = new StringBuffer();

				// Walks the n returned characters, cutting at each null. For example, C:\ null D:\
				// null gives n = 8 and two roots.
				for (int i = 0; i < n; ++i)
				{
					char ch = (char) (com.ms.dll.DllLib.read1(buf, i));

					if (ch != 0) // not the terminating null character
					{
						driveRoot.append(ch);
					}
					else
					{
						string rootPath = driveRoot.ToString();
						driveRoot.setLength(0);

						// Only fixed drives will be searched
						if (GetDriveType(rootPath) == DRIVE_FIXED)
							drivesUnknown.add(rootPath);
					}
				}

				string[] drives = new string[drivesUnknown.size()];
				drivesUnknown.copyTo(drives);

				return drives;
			}
			finally
			{
				com.ms.dll.DllLib.freeHGlobal(buf);
			}
		}

		private void initForm()
		{
			// The positions and sizes below last only until customizePage recomputes them from the
			// measured text.
			this.setText(LString.getLocalizedString("RENVONIX_REPOSITORY_LOCATOR"));
			this.setClientSize(CLIENT_SIZE);

			explanationLabel.setControlID("explanationLabel");
			explanationLabel.setLocation(new Point(8, 8));
			explanationLabel.setSize(new Point(424, 56));
			explanationLabel.setTabIndex(0);
			explanationLabel.setTabStop(false);
			explanationLabel.setText(LString.getLocalizedString(LABEL_TEXT_ID));

			repositoriesListView.setControlID("repositoriesListView");
			repositoriesListView.setLocation(new Point(8, 72));
			repositoriesListView.setSize(new Point(432, 88));
			repositoriesListView.setTabIndex(1);
			repositoriesListView.setText("listView1");
			// Report view shows two columns: the store name and its old path.
			repositoriesListView.setView(com.ms.wfc.ui.View.REPORT);

			nameColumn.setText(LString.getLocalizedString(NAME_COLUMN_ID));
			nameColumn.setWidth(150);
			pathColumn.setText(LString.getLocalizedString(PATH_COLUMN_ID));
			pathColumn.setWidth(278);

			repositoriesListView.setColumns(
				new ColumnHeader[]{
					nameColumn,
					pathColumn});

			statusLabel.setControlID("statusLabel");
			statusLabel.setLocation(new Point(8, 166));
			statusLabel.setSize(new Point(424, 60));
			statusLabel.setTabIndex(0);
			statusLabel.setTabStop(false);

			setNewControls(new Control[] {repositoriesListView, explanationLabel, statusLabel});
		}

		/// <summary>
		/// Depth-first walk. A folder whose name equals a still-missing store's guid, ignoring
		/// case, and that holds obnofen.adb is offered to the user; only a Yes answer records
		/// it.
		/// </summary>
		private void searchDirectory(string path)
		{
			File directory = new File(path);

			// The status text plus doEvents let the window repaint and handle a Cancel click
			// during the long recursive walk.
			statusLabel.setText(LString.getLocalizedString("RENVONIX_SEARCHING_3", directory));
			Application.doEvents();

			for (int n = 0; !isCanceled && n < notFoundsForCurrentUser.Length; ++n)
			{
				if (newLocationsForCurrentUser[n] == null)
				{
					 // Only the folder's own name is matched, so a store found at D:\x\{guid} is
					 // recorded as that folder. Filled slots are skipped, so an accepted store is
					 // not offered again; a No answer leaves it open to later matches.
					 if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(directory.getName(), notFoundsForCurrentUser[n].identifier.guid.ToString()))
					 {
						 File adbFile = new File(directory, "obnofen.adb");
						 if (adbFile.exists())
							if (MessageBox.show(LString.getLocalizedString("RENVONIX_THE_REPOSITORY_MESSAGE", notFoundsForCurrentUser[n].identifier.getLocalizedName(), directory.getAbsolutePath()), LString.getLocalizedString("RENVONIX_REPOSITORY_LOCATOR"), MessageBox.YESNO) == DialogResult.YES)
								newLocationsForCurrentUser[n] = directory;
					}
				 }
			}

			for (int n = 0; !isCanceled && n < notFoundsForDefaultUser.Length; ++n)
			{
				if (newLocationsForDefaultUser[n] == null)
				{
					if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(directory.getName(), notFoundsForDefaultUser[n].identifier.guid.ToString()))
					{
						File adbFile = new File(directory, "obnofen.adb");
						if (adbFile.exists())
							if (MessageBox.show(LString.getLocalizedString("RENVONIX_THE_REPOSITORY_MESSAGE", notFoundsForDefaultUser[n].identifier.getLocalizedName(), directory.getAbsolutePath()), LString.getLocalizedString("RENVONIX_REPOSITORY_LOCATOR"), MessageBox.YESNO) == DialogResult.YES)
								newLocationsForDefaultUser[n] = directory;
					}
				}
			}

			// Bail out early if everything's found
			string[] entries = directory.list();
			// Descent into child folders stops when the user cancels, when list() returns null for
			// a folder that can't be read, or when every slot is filled. areAllFound is checked
			// before each child.
			for (int n = 0; !isCanceled && entries != null && !areAllFound() && n < entries.Length; ++n)
			{
				StringBuffer entryPath = new StringBuffer(directory.getAbsolutePath());
				// Drive roots already end in a separator, as in C:\, so a separator is added only
				// for deeper folders.
				if (!com.ms.vjsharp.lang.StringImpl.endsWith(entryPath.ToString(), File.separator))
					entryPath.append(File.separator);
				entryPath.append(entries[n]);

				string entryPathString = entryPath.ToString();
				// Only directories are descended into; plain files are ignored.
				if (new File(entryPathString).isDirectory())
				{
					searchDirectory(entryPathString);
				}
			}
		}
	}
}
