/*
 * Shows a modal dialog listing the restore files in the user's restore folder that the restore
 * index knows, and reopens the ones the user picks, one after another. showRestorePage fills the
 * list from the folder and index, then runs a StandardDialog that calls back canEnableOk,
 * processOk and processCancel on this page. Click and key events on the list rebuild
 * selectedFileNames, which canEnableOk tests. processOk queues the chosen file names, and
 * openNextRvrInTheList launches an editor for the next one and drops it from the index.
 * RecoverNextPredicate, passed to each launch, calls openNextRvrInTheList again once an update
 * event reports that the client update completed.
 */
using System;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.design.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.repository.client;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using renvonix = com.renvonix;
using jlang = com.ms.vjsharp.lang;
using wfc = com.ms.wfc;
using wu = com.ms.wfc.ui;

namespace com.renvonix.repository.ui
{
	/// <summary>
	/// Page that lists recoverable designs and lets the user choose which to recover.
	/// </summary>
	public partial class RestoreDesignPage : StandardPage, com.renvonix.ui.IDialogObserver
	{
		/// <summary>
		/// Icon positions in the REPOSITORY_ICONS image list come from locale data rather than
		/// code; getImageIndexForFile chooses among these nine values.
		/// </summary>
		public readonly int PART_ICON_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPO_UI_PART_ICON");
		public readonly int PART_ASSEMBLY_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPO_UI_ASSEMBLY_ICON");
		public readonly int SHEET_METAL_ICON_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPO_UI_SHEET_METAL_ICON");
		public readonly int CF_PART_ICON_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPO_UI_CF_PART_ICON");
		public readonly int CF_SHEET_METAL_ICON_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPO_UI_CF_SHEET_METAL_ICON");
		public readonly int DRAWING_ICON_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPO_UI_DRAWING_ICON");
		public readonly int SYMBOL_ICON_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPO_UI_SYMBOL_ICON");
		public readonly int UNKNOWN_ICON_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPO_UI_UNKNOWN_ICON");
		public readonly int BOM_ICON_INDEX = com.renvonix.executive.locale.LInteger.getLocalizedInteger("REPO_UI_BOM_ICON");

		/// <summary>
		/// One predicate instance, made in the constructor, is handed to every launchEditor call,
		/// so each completed update advances the same queue.
		/// </summary>
		private com.fenvovio.jgl.UnaryPredicate recoverNext;

		public const int FILE_AND_REPOSITORY_TAB = 0;
		public const int FILE_TAB = 1;
		public const int REPOSITORY_TAB = 2;
		public const int NO_TAB = 3;

		/// <summary>
		/// Combined with restoreFolder in loadFileList, so only files whose extension begins with
		/// AD_ are listed.
		/// </summary>
		private const String renvonixFileFilter = "*.AD_*";

		private String fileFilter;
		private Form owner;
		private StandardDialog dialog;
		private RestoreIndexHelper indexHelper = null;
		private UserContext userContext;
		/// <summary>
		/// Null when nothing is selected; rebuilt from the list on every click and key event.
		/// </summary>
		private String[] selectedFileNames;

		private String restoreFolder;

		/// <summary>
		/// Filled by processOk and read through recoveryIndex, which runs from 0 up to
		/// recoveryListCount.
		/// </summary>
		com.fenvovio.jgl.Sequence listOfRvrsToBeRecovered;

		int recoveryListCount = 0;
		int recoveryIndex = 0;

		public RestoreDesignPage(Form owner)
		{
			// The predicate keeps a reference back to this page so it can advance the queue from
			// outside the dialog.
			recoverNext = new RecoverNextPredicate(this);
			this.setLocalizationMode(2);

			userContext = ClientContext.getSingleton().getUserContext();
			indexHelper = new RestoreIndexHelper(userContext.getUser());
			// Fixed for the page's lifetime; loadFileList and openNextRvrInTheList both combine
			// bare file names with this folder.
			restoreFolder = indexHelper.getRestoreFolder();

			this.owner = owner;
			// fileList is created by its field initializer, so it already exists when initImages
			// assigns its image lists.
			initImages();
			initForm();

			setHelpID("recovery_found");
		}

		ImageList images;
		private void initImages()
		{
			// The same list serves small and large views, so one icon index is valid in either
			// view.
			images = LImageList.getLocalizedImageList("REPOSITORY_ICONS");
			fileList.setSmallImageList(images);
			fileList.setLargeImageList(images);
		}

		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return (selectedFileNames != null) && (selectedFileNames.Length > 0);
		}

		/// <summary>
		/// Queues the selected designs and opens the first; each completed client update opens the
		/// next (RecoverNextPredicate).
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
			// A fresh list on each OK replaces any earlier queue, and both counters restart.
			listOfRvrsToBeRecovered = new com.fenvovio.jgl.SList();
			for (int i = 0; i < selectedFileNames.Length; i++)
			{
				listOfRvrsToBeRecovered.add(selectedFileNames[i]);
			}
			recoveryListCount = listOfRvrsToBeRecovered.size();
			recoveryIndex = 0;
			// With two selections, recoveryListCount is 2; this call opens index 0, and the
			// predicate's later call opens index 1.
			openNextRvrInTheList();
			return true;
		}

		/// <summary>
		/// The dialog keeps open on cancel (doNotCloseOnCancel), so the page closes it; the
		/// recovery data stays for the next start.
		/// </summary>
		public virtual void processCancel(StandardDialog dialog)
		{
			dialog.setDialogResult(DialogResult.CANCEL);
			dialog.close();
		}

		public virtual int showRestorePage()
		{
			int dialogResult = DialogResult.NONE;

			// The list is filled before the dialog is built, so its first display already shows
			// the items.
			loadFileList();

			dialog = new StandardDialog(owner, this);
			dialog.setOKButtonText(LString.getLocalizedString("DLG_RECOVER_DESIGN_BUTTON"));
			dialog.doNotCloseOnCancel(true);

			// Without a control box the window offers no close box, so dismissal goes through the
			// OK or cancel buttons.
			dialog.setControlBox(false);

			// A DesignEditor owner is told which modal dialog it currently has open.
			if (owner is DesignEditor)
			{
				((DesignEditor)(owner)).setCurrentlyOpenedModalDialog(dialog);
			}
			dialog.setBorderStyle(FormBorderStyle.FIXED_DIALOG);
			try
			{
				// Blocks until the dialog closes; if WFCInvalidArgumentException is thrown, it is
				// logged and the result stays NONE.
				dialogResult = dialog.showDialog(owner, null);
			}
			catch (com.ms.wfc.core.WFCInvalidArgumentException wfcIAE)
			{
				ApplicationContext.logException(wfcIAE);
			}
			return dialogResult;
		}

		/// <summary>The restore command shows the page through showPage.</summary>
		public override void showPage()
		{
			showRestorePage();
		}

		public virtual void setMultiSelect(bool canMultiSelect)
		{
			fileList.setMultiSelect(canMultiSelect);
		}

		public override void dispose()
		{
			base.dispose();
			// Unhooks the three handlers that initForm registered on fileList.
			fileList.removeOnClick(new com.ms.wfc.core.EventHandler(this, "onFileListClick"));
			fileList.removeOnKeyUp(new KeyEventHandler(this, "onFileListKeyUp"));
			fileList.removeOnKeyPress(new KeyPressEventHandler(this, "onFileListKeyPress"));
			indexHelper = null;
		}

		private void onClickForItems(Object sender, Event e)
		{
			dialog.checkOk();
		}

		/// <summary>
		/// The click, key-up and key-press handlers all refresh the selection and then recheck OK,
		/// so mouse and keyboard selection changes both update the button.
		/// </summary>
		private void onFileListClick(Object sender, Event e)
		{
			updateSelectedFileItems();
			dialog.checkOk();
		}

		private void onFileListKeyUp(Object sender, KeyEvent e)
		{
			updateSelectedFileItems();
			dialog.checkOk();
		}

		private void onFileListKeyPress(Object sender, KeyPressEvent e)
		{
			updateSelectedFileItems();
			dialog.checkOk();
		}

		private int getImageIndexForFile(String inputPath)
		{
			String extension = wfc.io.File.getExtension(inputPath);
			// A path with no extension gets the unknown icon without asking for a file type.
			if (extension == null)
				return UNKNOWN_ICON_INDEX;

			// Each known type constant maps to its own icon; any other value falls through to the
			// unknown icon.
			int type = RepositoryReference.getRenvonixFileTypeFromExtension(extension);
			if (type == RepositoryReference.TYPE_ASSEMBLY)
				return PART_ASSEMBLY_INDEX;
			else if (type == RepositoryReference.TYPE_PART)
				return PART_ICON_INDEX;
			else if (type == RepositoryReference.TYPE_DRAWING)
				return DRAWING_ICON_INDEX;
			else if (type == RepositoryReference.TYPE_BOM)
				return BOM_ICON_INDEX;
			else if (type == RepositoryReference.TYPE_SHEET_METAL)
				return SHEET_METAL_ICON_INDEX;
			else if (type == RepositoryReference.TYPE_CATALOG_FEATURE)
				return CF_PART_ICON_INDEX;
			else if (type == RepositoryReference.TYPE_SHEET_METAL_CATALOG_FEATURE)
				return CF_SHEET_METAL_ICON_INDEX;
			else if (type == RepositoryReference.TYPE_SYMBOL)
				return SYMBOL_ICON_INDEX;
			else
				return UNKNOWN_ICON_INDEX;  // Show unknown icon
		}

		private void updateSelectedFileItems()
		{
			// Reset first so an empty selection leaves the array null and canEnableOk false.
			selectedFileNames = null;
			ListItem[] items = fileList.getSelectedItems();
			if ((items != null) && (items.Length > 0))
			{
				this.selectedFileNames = new String[items.Length];
				for (int i = 0; i < items.Length; i++)
				{
					// The sub item after the time column (not shown) holds the restore file name,
					// the selection key; canEnableOk relies on this array being non-empty.
					selectedFileNames[i] = items[i].getSubItem(TIME_COLUMN_INDEX);
				}
			}
		}

		readonly String NAME_COLUMN = LString.getLocalizedString("DLG_RECOVER_NAME_COLUMN");
		readonly String COUNT_COLUMN = LString.getLocalizedString("DLG_RECOVER_COUNT_COLUMN");
		readonly String LOCATION_COLUMN = LString.getLocalizedString("DLG_RECOVER_LOCATION_COLUMN");
		readonly String TIME_COLUMN = LString.getLocalizedString("DLG_RECOVER_TIME_COLUMN");
		private const int COLUMN_COUNT = 4;

		private const int NAME_COLUMN_INDEX = 0;
		private const int COUNT_COLUMN_INDEX = 1;
		private const int LOCATION_COLUMN_INDEX = 2;
		/// <summary>
		/// Also used as the sub item index when reading the restore file name back from a selected
		/// item.
		/// </summary>
		private const int TIME_COLUMN_INDEX = 3;
		/// <summary>
		/// These entries are skipped by loadFileList.
		/// </summary>
		private const string CURRENT_DIRECTORY = ".";
		private const string PARENT_DIRECTORY = "..";

		/// <summary>
		/// Filled by loadFileList with each listed restore file's target reference, keyed by the
		/// restore file name.
		/// </summary>
		private com.fenvovio.jgl.HashMap restoreFileTargetRVRMap = new com.fenvovio.jgl.HashMap();

		private FlatListView fileList = new FlatListView();
		private FlatLabel restoreLable = new FlatLabel();
		private ColumnHeader[] columns;

		private void initForm()
		{
			// The label spans y 4 to 34 and the list starts at 40 with height 120, so the list
			// ends exactly at the page's 160 height.
			this.setSize(new Point(550, 160));
			this.setText(LString.getLocalizedString("DLG_RECOVER_DLG_TITLE"));

			restoreLable.setLocation(4, 4);
			restoreLable.setSize(392, 30);
			restoreLable.setText(LString.getLocalizedString("DLG_RECOVER_SELECT_FILES"));

			fileList.setView(View.DETAILS);
			fileList.setLocation(4, 40);
			fileList.setSize(520, 120);
			fileList.setMultiSelect(true);
			fileList.setTabIndex(1);
			fileList.setBorderStyle(BorderStyle.FIXED_SINGLE);
			fileList.addOnClick(new com.ms.wfc.core.EventHandler(this, "onFileListClick"));
			fileList.addOnKeyUp(new KeyEventHandler(this, "onFileListKeyUp"));
			fileList.addOnKeyPress(new KeyPressEventHandler(this, "onFileListKeyPress"));
			// Columns must be added in the order of the *_COLUMN_INDEX constants, because sub
			// items are matched to columns by position.
			this.columns = new ColumnHeader[COLUMN_COUNT];
			columns[NAME_COLUMN_INDEX] = fileList.addColumn(NAME_COLUMN, 150, HorizontalAlignment.LEFT);
			columns[COUNT_COLUMN_INDEX] = fileList.addColumn(COUNT_COLUMN, 100, HorizontalAlignment.LEFT);
			columns[LOCATION_COLUMN_INDEX] = fileList.addColumn(LOCATION_COLUMN, 150, HorizontalAlignment.LEFT);
			columns[TIME_COLUMN_INDEX] = fileList.addColumn(TIME_COLUMN, 120, HorizontalAlignment.LEFT);

			this.setNewControls(new Control[] {
			restoreLable,
			fileList});
		}

		/// <summary>
		/// Lists the restore files of the restore folder that the restore index names: the
		/// original item's name, the number of files its autosave wrote, its location and the
		/// restore file's time; the restore file name follows as a sub item the list does not show.
		/// </summary>
		private void loadFileList()
		{
			// Each entry is treated as a bare name: the loop combines it with restoreFolder again
			// to read its time stamp.
			String[] fileNames = wfc.io.File.getFiles(wfc.io.File.combine(restoreFolder, renvonixFileFilter));
			for (int i = 0; i < fileNames.Length; i++)
			{
				String fileName = fileNames[i];
				// Files without an entry in the restore index are not offered, even when they
				// match the filter.
				if (fileName.Equals(CURRENT_DIRECTORY) || fileName.Equals(PARENT_DIRECTORY) || !indexHelper.isItemIndexed(fileName))
					continue;
				RepositoryReference target = new RepositoryReference(indexHelper.getTargetReference(fileName));
				restoreFileTargetRVRMap.put(fileName, target);
				// The time is the file's last-modified time, formatted for the current locale.
				String time = new java.util.Date(new java.io.File(wfc.io.File.combine(restoreFolder, fileName)).lastModified()).toLocaleString();
				// The item text is the target's name; the sub items follow in the order count,
				// location, time, restore file name, and updateSelectedFileItems reads the last of
				// these.
				fileList.addItem(new ListItem(target.getItemName(), getImageIndexForFile(fileName), new String[] {
					indexHelper.getNumFilesAffected(fileName).ToString(), target.getItemReference(), time, fileName}));
			}
		}

		/// <summary>
		/// Opens the next queued restore file in its editor; its completed client update
		/// (recoverNext) opens the one after. An opened file leaves the restore index.
		/// </summary>
		public virtual void openNextRvrInTheList()
		{
			// Ends the chain after the last queued file; it also does nothing before any OK, since
			// both counters start at 0.
			if (recoveryIndex >= recoveryListCount)
				return;
			// The index is read and then advanced, so the predicate's next call gets the following
			// file.
			String fileName = (String)listOfRvrsToBeRecovered.at(recoveryIndex++);
			RepositoryReference reference = RepositoryReference.createReferenceFromFilePath(wfc.io.File.combine(restoreFolder, fileName));
			// The item type comes from the restore file's extension, the same mapping used for its
			// icon.
			reference.setItemType(RepositoryReference.getRenvonixFileTypeFromExtension(wfc.io.File.getExtension(fileName)));
			RepositoryVersionReference rvr = RepositoryContext.getSingleton().getCurrentVersion(reference);
			com.renvonix.app.ClientShell shell = com.renvonix.app.CommandCenter.getSingleton();
			// recoverNext is passed with the launch, so the completed update of this editor
			// triggers the next file.
			shell.launchEditor(shell.getBusyBodyContextObject(), rvr, true, true, recoverNext);
			// Removing the index entry keeps this file out of later listings, since loadFileList
			// skips unindexed files.
			indexHelper.deleteRestoreIndexItem(fileName);
		}

		public class RecoverNextPredicate : com.fenvovio.jgl.UnaryPredicate
		{
			private RestoreDesignPage page;

			/// <summary>
			/// Arguments that are not IClientUpdateEvent are ignored. For an update event, the
			/// notes are scanned until the first INFO note marking CLIENT_UPDATE_COMPLETED, so one
			/// event advances the queue by at most one file. The method returns true in every case.
			/// </summary>
			public virtual bool execute(Object argument)
			{
				if (argument is IClientUpdateEvent)
				{
					com.fenvovio.jgl.ForwardIterator i = ((IClientUpdateEvent)argument).getObservations().getAllNotes().start();
					while (!i.atEnd())
					{
						ObservationNote on = (ObservationNote)(i.nextElement());
						if (on.type == ObservationNote.INFO && on.adjective == IClientUpdateEvent.CLIENT_UPDATE_COMPLETED)
						{
							this.page.openNextRvrInTheList();
							return true;

						}
					}
				}
				return true;
			}

			/// <summary>
			/// Stores the page whose openNextRvrInTheList this predicate calls.
			/// </summary>
			public RecoverNextPredicate(RestoreDesignPage arg)
			{
				this.page = arg;
			}
		}
	}
}
