/*
 * Shows a modal table of the documents a SaveWorkspaceMediator is about to save, and lets the user
 * change each one's name, folder or vault metadata before confirming. The constructor picks file
 * or vault mode from the mediator's save targets, then builds and styles an empty grid.
 * fillGridStructure, which the constructor does not call, adds one row per session with the root
 * first, keying saveDataMap by the original position stored in the hidden RowIndex column. Edits
 * flow through setCurrentLocation and setCurrentFileName into the mediator's SaveWorkspaceData and
 * refresh each row's status and warning. Mode and vault name are static fields shared by every
 * instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using java.io;
using renvonix.Properties;
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using AppProperties = renvonix.Properties;
using ApplicationContext = com.renvonix.utils.ApplicationContext;
using Integer = java.lang.Integer;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// Windows Form to save documents to a repository.
	/// A table of documents to be saved is displayed, giving the name and repository location for
	/// the documents, along with the dependency and save status of the files.
	/// </summary>
	public partial class SaveFilePage : StdWindowsForm
	{			
        /// <summary>
        /// The grid holds one row per document. Columns are addressed both by name and by the index
        /// constants below, so both must agree with the column order set up in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.DataGridView grdSaveAsData;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCopy;	
        private System.Windows.Forms.Button btnApply;        
        private System.Windows.Forms.ComboBox txtLocation;
		private Button btnSelectLocation;

        #region Private Declarations
        /// <summary>
        /// To handle select-unselect all items event.
        /// </summary>
        static bool checkInClicked = false;
        /// <summary>
        /// grdSortedDone sets this while it moves the root row back to the top. ValidateCell and
        /// validated return early while it is true, so the row shuffling is not treated as user
        /// edits.
        /// </summary>
        static bool sorting = false;
        /// <summary>
        /// To specify whether saving in Vault or not
        /// </summary>
        static bool SaveInvault = false;
        /// <summary>
        /// When true, btnApply_Click gives the chosen folder to every row whose status is not
        /// Modify. When false, only rows whose location cell is selected get it.
        /// </summary>
        static bool copyToNewLocation = false;
        
        #region Columns DATA
        /// <summary>
        /// These names are used with the grid's string indexers, so each must equal the Name given
        /// to its column in InitializeComponent.
        /// </summary>
        private static string COLUMN_IMAGE = "FileImage";
        private static string COLUMN_FILENAME = "FileName";
        private static string COLUMN_LOCATION = "Location";
        private static string COLUMN_LOCATIONBTN = "LocationBtn";
        private static string COLUMN_METADATA = "MetaData";
        private static string COLUMN_STATUS = "Status";
        private static string COLUMN_CHECKIN = "CheckIn";
        private static string COLUMN_WARNING = "warning";
        /// <summary>
        /// Positions follow the order in which InitializeComponent adds the columns: image, item
        /// type, name, location, folder button, metadata, warning, status, check-in, row index.
        /// Reordering the columns without updating these makes cell reads land in the wrong column.
        /// </summary>
        private static int COLUMN_IMAGE_INDEX = 0;
        private static int COLUMN_ITEMTYPE_INDEX = 1;
        private static int COLUMN_FILENAME_INDEX = 2;
        private static int COLUMN_LOCATION_INDEX = 3;
        private static int COLUMN_LOCATIONBTN_INDEX = 4;
        private static int COLUMN_METADATA_INDEX = 5;
        private static int COLUMN_WARNING_INDEX = 6;
        private static int COLUMN_STATUS_INDEX = 7;
        private static int COLUMN_CHECKIN_INDEX = 8;
        private static int COLUMN_ROW_INDEX = 9;
        #endregion

        #region Status column data
        /// <summary>
        /// Save for the file which will be created with the specified name.
        /// </summary>
        private static string STATUS_NEW = "New";
        /// <summary>
        /// Overwrite the document with the one from the current context.
        /// </summary>
        private static string STATUS_MODIFY = "Modify";
        /// <summary>
        /// This will update the internal document with the one specified.
        /// </summary>
        private static string STATUS_FROM_FILE = "External";
        /// <summary>
        /// State when file is coming from Vault for save in vault.
        /// </summary>
        private static string STATUS_FROM_VAULT = "Vault";
        /// <summary>
        /// Specifies that the Vault file has changed
        /// </summary>
        private static string STATUS_VAULT_VAULT = "Vault";
        /// <summary>
        /// Specifies that the Vault file from Repo
        /// </summary>
        private static string STATUS_FROM_REPO = "Repository";
        #endregion

        #region Save action data
        /// <summary>
        /// These are compared with SaveWorkspaceData.getSaveAction(), so they must match the codes
        /// that method returns. getSaveActionMessage turns each code into the status text shown in
        /// the grid.
        /// </summary>
        private const short SAVE_ACTION_SAME = 1;
        private const short SAVE_ACTION_NEW = 2;
        private const short SAVE_ACTION_FROM_VAULT = 3;
        private const short SAVE_ACTION_FROM_FILE = 4;
        private const short SAVE_ACTION_FROM_REPO = 5;
        private const short SAVE_ACTION_VAULT_VAULT = 6;
        #endregion

        #region Item type data
        /// <summary>
        /// Item type codes come from SaveWorkspaceData.getItemType(). getImage picks an icon for
        /// each code, and checkForDuplicates compares them so only rows of the same type can clash.
        /// </summary>
        private const int ITEM_PART = 1;
        private const int ITEM_ASSEMBLY = 2;
        private const int ITEM_DRAWING = 3;
        private const int ITEM_BOM = 6;
        private const int ITEM_SHEETMETALPART = 7;
        private const int ITEM_CATALOG_FEATURE_PART = 8;
        private const int ITEM_CATALOG_FEATURE_SHEETMETALPART = 9;
        #endregion

        #region Warning images data
        /// <summary>
        /// This tag data RenameWarning image
        /// </summary>
        private static string tagCopy = "Copy";
        /// <summary>
        /// This tag data OverWriteWarning image
        /// </summary>
        private static string tagOverwrite = "Overwrite";
        /// <summary>
        /// This tag data DuplicateWarning image
        /// </summary>
        private static string tagDuplicate = "Duplicate";
		#endregion
		#endregion

		#region public data
		/// <summary>
		/// The Name of Vault
		/// </summary>
		static string vaultLocation;
		/// <summary>
		/// Vertical gap in pixels between the bottom of the grid and the buttons, used by
		/// onformLoad when it sizes the form.
		/// </summary>
		private static int controlSpace = 15;
		private static string strMsgTopLocation;
		/// <summary>
		/// Drive letter read in the constructor. File saves refuse any folder whose root contains
		/// this letter followed by Delimiter, and getInitialFileFolderLocation ignores last-used
		/// folders on that drive. When it is null or empty these checks are off.
		/// </summary>
		private static string strMFilesDrive;
		/// <summary>
		/// Appended to the drive letter in strMFilesDrive to form a root such as X:\ for the drive
		/// checks.
		/// </summary>
		private static string Delimiter = @":\";
        #endregion


        /// <summary>
        /// The data structure
        /// </summary>
        private Hashtable saveDataMap = new Hashtable();

        /// <summary>
        /// The implementation
        /// </summary>
        SaveWorkspaceMediator mediator;
        /// <summary>
        /// Repository for the strMFilesDrive drive. It is created only in vault mode, and
        /// fillGridStructure hands it to every row's save data.
        /// </summary>
        IRepository vaultRepository;

        private System.Windows.Forms.DataGridViewImageColumn FileImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemType;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Location;
        private System.Windows.Forms.DataGridViewImageColumn LocationBtn;
        private System.Windows.Forms.DataGridViewImageColumn MetaData;
        private System.Windows.Forms.DataGridViewImageColumn warning;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RowIndex;
        /// <summary>
        /// Drawn over the CheckIn column header by adjustCheckBox. It is visible only in vault
        /// mode, where it ticks or clears the check-in cell of every row.
        /// </summary>
        private CheckBox selectAll;
        private Label lblWarning;
		/// <summary>
		/// Constructor
        /// </summary>
        public SaveFilePage(SaveWorkspaceMediator inputMediator)
		{
			// The mediator must be stored first, because every later step, including
			// setDefaultvaultName, reads from it.
			mediator = inputMediator;
            try
            {
                // defaultVault is the user's default target. SaveInvault starts from the target of
                // this particular save and may be replaced below.
                bool defaultVault = mediator.getDefaultSaveTarget() == SaveWorkspaceMediator.SAVE_TARGET_VAULT;
                SaveInvault = mediator.getCurrentSaveTarget() == SaveWorkspaceMediator.SAVE_TARGET_VAULT;
                SaveWorkspaceData rootData = mediator.getRootSaveData();
                mediator.setSaveFormat(0);
                // This runs before any rows exist, because fillGridStructure skips sessions whose
                // save data reports isDuplicate.
                mediator.checkForDuplicateItems();
                // For a new root document or Save As the default target wins; otherwise the
                // current target stays. Example: current target a file, default the vault, root
                // action New gives true. Current target the vault, default a file, Save As gives
                // false. Current target the vault on a plain save of an existing root keeps true.
                if ((defaultVault == true && rootData.getSaveAction() == SAVE_ACTION_NEW) || ((SaveInvault == true) || defaultVault == true && mediator.isSaveAs()))
                {
                    SaveInvault = (rootData.getSaveAction() == SAVE_ACTION_NEW || mediator.isSaveAs()) ? defaultVault : SaveInvault;
                    
                }
                // The drive letter is read before the grid exists, because addRowToDataGrid
                // (through getInitialFileFolderLocation) and the folder pickers compare paths
                // against it.
                strMFilesDrive = VaultManager.getSingleton().getMFilesDriveLetter();
                // The vault name and repository must be known before initializeDataGrid runs,
                // because it puts vaultLocation in the title.
                if(SaveInvault==true)
                {
                    setDefaultvaultName();              
                    vaultRepository = RepositoryProviderManager.getSingleton().getRepository(mediator.getUserContext(), RepositoryIdentifier.newFileRepositoryIdentifier(strMFilesDrive));
                }
                // The grid is built and styled here but left empty. Rows come only from a later
                // call to fillGridStructure.
                InitializeComponent();
                initializeDataGrid();
            }
            catch (Exception e)
            {
                // Any failure is only printed and logged, so the form can be left partly built and
                // the caller sees no exception.
                java.lang.System.@out.println("Exception in SaveFilePage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }
        /// <summary>
		/// Setting the Default Vault loaction
		/// </summary>
        private void setDefaultvaultName()
        {
           
                // Only vault saves need a vault name. An unchanged root keeps the vault its
                // reference points into; otherwise the vault stored under vault_selected in the
                // user profile is used. If neither applies, the static vaultLocation keeps the
                // value it already held.
                if (SaveInvault == true)
                {
                    com.renvonix.utils.Profile profile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();

                    if (mediator.getRootSaveData().getSaveAction() == SAVE_ACTION_SAME)
                    {
                        vaultLocation = VaultManager.getSingleton().getVaultNameFromReference(mediator.getRootSaveData().getInitialRepositoryReference());
                    }
                    else if (profile != null)
                    {
                        vaultLocation = (string)profile.getValue("vault_selected");
                    }

                }

        }

		/// <summary>
		/// Method to access the vaultlocation from other class
		/// </summary>
		/// <returns></returns>
		public string getDefaultvaultname()
		{
		 // The field is static, so this returns whatever the most recent setDefaultvaultName call
		 // stored, from any instance.
		 return vaultLocation;
		}
        /// <summary>
        /// To pass DataMap to other class
        /// </summary>
        /// <returns></returns>
        public Hashtable getSaveDataMap()
        {
            // Keys are the Integer original row positions from the RowIndex column, and values are
            // each row's IEngineeringSession. The caller receives this same Hashtable object, not
            // a copy.
            return saveDataMap;
        }
        /// <summary>
		/// Function to get the modified filenames
		/// </summary>
		/// <returns></returns>
        public HashMap getGridItems()
        {
            // Maps each row's original position from the RowIndex cell to that row's current file
            // name text.
            HashMap filenameMap = new HashMap();

            for (int i = 0; i < grdSaveAsData.RowCount; i++)
            {
                // The row the grid's current row points at is left out, so only the other
                // documents' names are returned.
                if (grdSaveAsData.CurrentRow.Index != i)
                {
                    filenameMap.add(grdSaveAsData[COLUMN_ROW_INDEX, i].Value, grdSaveAsData[COLUMN_FILENAME, i].Value.ToString());
                }

            }
            return filenameMap;
        }
		#region grid update stuff
        /// <summary>
        /// Updates the Values in the grdData DataGridView
        /// Sets the title for the form,depending on the type of applcation
        /// Disables the columns in the Grid depending on saveuser option(save in vault/save to repo) 
        /// Sets Tooltip Text for the buttons
        /// </summary>
        private void initializeDataGrid()
        {
            // The title takes the first case that applies: Save As All, then Save As, then plain
            // Save.
            if (mediator.isDeepSaveAs())
            {
                this.Text = LString.getLocalizedString("Save_As_All");
            }
            else if (mediator.isSaveAs())
            {
                this.Text = LString.getLocalizedString("Save_As");
            }
            else
            {
                this.Text = LString.getLocalizedString("DLG_SAVE");
            }
            // Vault mode hides the folder picker and location columns, because every row goes to
            // the one vault named in the title, and shows the metadata and check-in columns
            // instead. File mode does the reverse and also hides the select-all box.
            if (SaveInvault == true)
            {
                grdSaveAsData.Columns[COLUMN_LOCATIONBTN].Visible = false;
                grdSaveAsData.Columns[COLUMN_FILENAME].FillWeight = 55f;
                grdSaveAsData.Columns[COLUMN_LOCATION].Visible = false;
                grdSaveAsData.Columns[COLUMN_CHECKIN].FillWeight = 20f;
                grdSaveAsData.Columns[COLUMN_STATUS].FillWeight = 20f;
                btnApply.Visible = false;
                this.Text = this.Text + " " + LString.getLocalizedString("SaveFilePage_Title_Vault") + " " +
                    vaultLocation;
                ToolTip copyToolTip = new ToolTip();
                // In vault mode the copy button copies metadata rather than the top location,
                // matching the two branches in btnCopy_Click.
                copyToolTip.SetToolTip(btnCopy, LString.getLocalizedString("SaveFilePage_CopyMetaData"));
            }
            else
            {
                grdSaveAsData.Columns[COLUMN_METADATA].Visible = false;
                grdSaveAsData.Columns[COLUMN_CHECKIN].Visible = false;
                grdSaveAsData.Columns[COLUMN_FILENAME].FillWeight = 50f;
                grdSaveAsData.Columns[COLUMN_STATUS].FillWeight = 35f;
                ToolTip copyToolTip = new ToolTip();
                ToolTip applyToolTip = new ToolTip();
                copyToolTip.SetToolTip(btnCopy, LString.getLocalizedString("SaveFilePage_CopyToTop_Message"));
                applyToolTip.SetToolTip(btnApply, LString.getLocalizedString("SaveFilepage_CopyToSelected_Message"));
                selectAll.Visible = false;
            }
            // Status text is set only by code, from getSaveActionMessage.
            grdSaveAsData.Columns[COLUMN_STATUS].ReadOnly = true;
            // Centres the warning label horizontally on the form's current width.
            lblWarning.Location = new Point(this.Width / 2 - lblWarning.Width / 2, lblWarning.Location.Y);
        }
        /// <summary>
        /// Function to add a row to the DataGrid Control
        /// </summary>
        /// <param name="saveData">The SaveWorkspaceData object</param>
        /// <returns></returns>
        private int addRowToDataGrid(SaveWorkspaceData saveData)
        {
            // rows is the count before the add, so it becomes both the new row's index and its
            // permanent key in the RowIndex cell. The method returns the count after the add, so
            // callers subtract one to reach the row just added.
            int rows = grdSaveAsData.RowCount;
            DataGridViewRow newRow = new DataGridViewRow();
            newRow.CreateCells(grdSaveAsData);
            string location = getLocationFromFolderRef(saveData.getFolderReference());
            string status = getSaveActionMessage(saveData);
            // Only a Modify row with a readable folder keeps its own folder. Any other row gets a
            // default. The first row uses the last folder saved to, falling back to My Documents.
            // Later rows copy the first row's location, so new documents start out together.
            if (String.IsNullOrEmpty(location) || (status != STATUS_MODIFY))
            {
                if (rows == 0)
                {
                    location = getInitialFileFolderLocation(mediator.getLastSavedFileFolderReference());
                }
                else
                {
                    location = grdSaveAsData[COLUMN_LOCATION, 0].Value.ToString();
                }
            }
            
            newRow.Cells[COLUMN_IMAGE_INDEX].Value = getImage(saveData);
            newRow.Cells[COLUMN_ITEMTYPE_INDEX].Value = saveData.getItemType();
            newRow.Cells[COLUMN_FILENAME_INDEX].Value = saveData.getName();
            // DirectoryInfo expands the text to a full path, so a relative folder becomes absolute
            // against the process's current directory.
            newRow.Cells[COLUMN_LOCATION_INDEX].Value = new DirectoryInfo(location).FullName;
            newRow.Cells[COLUMN_STATUS_INDEX].Value = status;
            // The key is stored as a java.lang.Integer because every handler casts this cell back
            // to Integer to look up saveDataMap.
            newRow.Cells[COLUMN_ROW_INDEX].Value = new Integer(rows);
            grdSaveAsData.Rows.Add(newRow);
            return rows + 1;
        }
        /// <summary>
		/// Function to get the status message for the save action of the document.
		/// </summary>
		/// <param name="saveData"></param>
		/// <returns></returns>
        private string getSaveActionMessage(SaveWorkspaceData saveData)
        {
            string status = STATUS_NEW;
            // Maps the action code to status text. An unchanged document (SAME) reads Modify on a
            // plain save but New under Save As. Unknown codes fall back to New.
            switch (saveData.getSaveAction())
            {
                case SAVE_ACTION_NEW:
                    status = STATUS_NEW;
                    break;
                case SAVE_ACTION_SAME:
                    if (mediator.isSaveAs())
                        status = STATUS_NEW;
                    else
                        status = STATUS_MODIFY;
                    break;
                case SAVE_ACTION_FROM_FILE:
                    status = STATUS_FROM_FILE;
                    break;
                case SAVE_ACTION_VAULT_VAULT:
                    status = STATUS_VAULT_VAULT;
                    break;
                case SAVE_ACTION_FROM_VAULT:
                    status = STATUS_FROM_VAULT;
                    break;
                case SAVE_ACTION_FROM_REPO:
                    status = STATUS_FROM_REPO;
                    break;
                default:
                    status = STATUS_NEW;
                    break;
            }
            return status;
        }
        /// <summary>
        /// Function to add a row to the DataGrid Control for the Vault
        /// </summary>
        /// <param name="saveData">The SaveWorkspaceData object</param>
        /// <returns></returns>
        private int addRowToVaultDataGrid(SaveWorkspaceData saveData)
        {
            // The keying follows addRowToDataGrid: the pre-add count is the row's key, and the
            // returned count minus one addresses the new row.
            int rows = grdSaveAsData.RowCount;
            DataGridViewRow newRow = new DataGridViewRow();
            newRow.CreateCells(grdSaveAsData);
            newRow.Cells[COLUMN_FILENAME_INDEX].Value = saveData.getName();
            newRow.Cells[COLUMN_IMAGE_INDEX].Value = getImage(saveData);
            newRow.Cells[COLUMN_ITEMTYPE_INDEX].Value = saveData.getItemType();
            // The location cell holds the vault name rather than a folder; its column is hidden in
            // vault mode.
            newRow.Cells[COLUMN_LOCATION_INDEX].Value = vaultLocation;
            newRow.Cells[COLUMN_ROW_INDEX].Value = new Integer(rows);
            string status = getSaveActionMessage(saveData);
            // In vault mode getWarningImage can only return the copy warning, because its
            // overwrite and duplicate checks run only for file saves.
            Bitmap bitmap = getWarningImage(rows, saveData, vaultLocation, status);
            newRow.Cells[COLUMN_STATUS_INDEX].Value = status;
            if (bitmap != null)
            {
                newRow.Cells[COLUMN_WARNING_INDEX].Value = bitmap;
                newRow.Cells[COLUMN_WARNING_INDEX].Tag = bitmap.Tag.ToString();
            }
            else
            {
                // A null NullValue marks the row as warning-free for updateWarningsStatus, which
                // tests this property. The empty Tag keeps doesDuplicatesExist and the hover
                // tooltip from matching.
                newRow.Cells[COLUMN_WARNING_INDEX].Style.NullValue = null;
                newRow.Cells[COLUMN_WARNING_INDEX].Tag = (String.Empty);
            }
            grdSaveAsData.Rows.Add(newRow);
            return rows + 1;
        }
        /// <summary>
		/// Function to get the folder location from folder Ref
		/// </summary>
		/// <param name="folderRef"></param>
		/// <returns></returns>
        private string getLocationFromFolderRef(String folderRef)
        {

            try
            {
                // Returns the display form of the folder reference, or null when there is none or
                // it fails to parse. addRowToDataGrid treats null as a request for a default
                // folder.
                if (folderRef != null)
                {
                    ReferenceParser parser = new ReferenceParser(folderRef);
                    return parser.getFolderReferenceForDisplay();
                }
            }
            catch (Exception e)
            {
                java.lang.System.@out.println("Exception in SaveFilePage - " + e.Message);
                ApplicationContext.logException(e);
            }
            return null;
        }
		/// <summary>
		/// Function to get the image depending  on the fileType
		/// </summary>
		/// <param name="saveData"></param>
		/// <returns>FileImage</returns>
        private Bitmap getImage(SaveWorkspaceData saveData)
        {
            Bitmap image;
            // Item codes not listed here fall back to the unknown icon.
            int itemType = saveData.getItemType();
            if (itemType == ITEM_ASSEMBLY)
                image = AppProperties.Resources.assembly;
            else if (itemType == ITEM_PART)
                image = AppProperties.Resources.part;
            else if (itemType == ITEM_SHEETMETALPART)
                image = AppProperties.Resources.sheetmetal;
            else if (itemType == ITEM_DRAWING)
                image = AppProperties.Resources.drawing;
            else if (itemType == ITEM_BOM)
                image = AppProperties.Resources.bom;
            else if (itemType == ITEM_CATALOG_FEATURE_PART)
                image = AppProperties.Resources.catalog_feature_part;
            else if (itemType == ITEM_CATALOG_FEATURE_SHEETMETALPART)
                image = AppProperties.Resources.catalog_feature_sm;
            else
                image = AppProperties.Resources.unknown;
            return image;
        }
		/// <summary>
		/// Function which adds the list of engineering doc to datagrid. 
		/// If it is save for Vault document , fill all the details in the vault saving page
		/// </summary>
        public void fillGridStructure()
        {
            try
            {
                // The root document always goes first, so it lands at row 0. addRowToDataGrid,
                // btnCopy_Click, btnApply_Click and grdSortedDone all treat row 0 as the top
                // document.
                int rows = 0;
                SaveWorkspaceData data = mediator.getRootSaveData();
                if (SaveInvault == true)
                {
                    rows = addRowToVaultDataGrid(data);
                    // The row's save data is tied to the vault and its repository before its vault
                    // properties are initialised. checkIfVaultPropertiesMissing later blocks OK
                    // for any row still without properties.
                    data.setVaultAndRepository(vaultLocation, vaultRepository);
                    data.initializeVaultProperties();
                }
                else
                {
                    rows = addRowToDataGrid(data);
                }
                // A document saved in place under its own name loses the ability to change its
                // name, location or status.
                if (data.getSaveAction() == SAVE_ACTION_SAME && !mediator.isSaveAs())
                {
                    disableRow(rows - 1);
                }
                // The key rows-1 equals the Integer written into the new row's RowIndex cell, so
                // lookups from that cell find this session; the Hashtable matches Integer keys by
                // value.
                saveDataMap.Add(new Integer(rows - 1), mediator.getRootSession());
                // Sub-sessions are walked with the mediator's forward iterator. A session whose
                // save data is marked as a duplicate gets no row and no map entry.
                ForwardIterator e = mediator.getSubSessions().start();
                while (!e.atEnd())
                {
                    IEngineeringSession session = (IEngineeringSession)e.nextElement();
                    data = mediator.getSaveData(session);
                    if (!data.isDuplicate())
                    {
                        if (SaveInvault == true)
                        {
                            rows = addRowToVaultDataGrid(data);
                            data.setVaultAndRepository(vaultLocation, vaultRepository);
                            data.initializeVaultProperties();
                        }
                        else
                        {
                            rows = addRowToDataGrid(data);
                        }

                        if (data.getSaveAction() == SAVE_ACTION_SAME && !mediator.isSaveAs())
                        {
                            disableRow(rows - 1);
                        }
                        saveDataMap.Add(new Integer(rows - 1), session);
                    }

                }
                // File mode now pushes every row's location into its save data, which also fills
                // in each row's status and warning. Vault rows got their warning when they were
                // added.
                if (!SaveInvault)
                {
                    updateDestinationLocations();
                }
                updateWarningsStatus();
            }
            catch (Exception e)
            {
                // A failure stops the filling partway. Rows already added stay, and the error is
                // only logged.
                java.lang.System.@out.println("Exception in SaveFilePage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }
        /// <summary>
        /// To resize the Data grid to fit the data for 10 files only
        /// </summary>
        private int resizeGridStructure()
        {
            // Uses the height of all rows plus 10 pixels, capped at ten rows plus 20. With a
            // 20-pixel header and 22-pixel rows, 3 rows give 20+10+66=96, which is used. 15 rows
            // give 360, so the cap of 20+20+220=260 is used instead.
            int noOfTotalRowsHeight = grdSaveAsData.ColumnHeadersHeight + 10 + (grdSaveAsData.RowTemplate.Height * grdSaveAsData.RowCount);
            int noOfSamplingRowsHeight = grdSaveAsData.ColumnHeadersHeight + 20 + (grdSaveAsData.RowTemplate.Height * 10);
            if (noOfTotalRowsHeight < noOfSamplingRowsHeight)
            {
                return noOfTotalRowsHeight;
            }
            else
            {
                return noOfSamplingRowsHeight;
            }
        }
        /// <summary>
        /// Function to disable the cells if the save action for a particular document is save to save
        /// </summary>
        /// <param name="row"></param>
        private void disableRow(int row)
        {
            // The folder button and metadata cells stay clickable; cellClick itself skips the
            // folder dialog for Modify rows.
            grdSaveAsData[COLUMN_FILENAME_INDEX, row].ReadOnly = true;
            grdSaveAsData[COLUMN_LOCATION_INDEX, row].ReadOnly = true;
            grdSaveAsData[COLUMN_STATUS_INDEX, row].ReadOnly = true;
        }
        /// <summary>
        /// To get the initial location for the filea based on the input folder reference.
        /// If it is null , come back to mydocuments location
        /// </summary>
        /// <param name="inputFolderReference"></param>
        public string getInitialFileFolderLocation(string inputFolderReference)
        {
            // My Documents is returned whenever the reference is null, fails to parse, points onto
            // the strMFilesDrive drive, or names a folder that does not exist.
            string folderlocation = ApplicationContext.getMyDocumentsDirectoryPath();
            try
            {
                if (inputFolderReference != null)
                {
                    ReferenceParser parser = new ReferenceParser(inputFolderReference);
                    string location = parser.getFolderReferenceForDisplay().ToUpper();
                    // The display path is upper-cased before this test, so the drive letter must
                    // be upper case to match. An empty or null drive letter means no folder counts
                    // as being on that drive.
                    bool vaultdrive = (strMFilesDrive == null || strMFilesDrive == String.Empty) ? false : (location.Contains(strMFilesDrive + Delimiter)) == true ? true : false;
                    if (!vaultdrive && System.IO.Directory.Exists(location))
                    {
                        // The original-case display text is returned, not the upper-cased copy
                        // used for the checks.
                        folderlocation = parser.getFolderReferenceForDisplay();
                    }
                }
            }
            catch (Exception e)
            {
                java.lang.System.@out.println("Exception in SaveFilePage - " + e.Message);
                ApplicationContext.logException(e);
            }
            return folderlocation;
        }
        #endregion
		#region save button events
        /// <summary>
        /// To dispose the form and mediator variables
        /// </summary>
        public override void dispose()
        {
            // With the mediator cleared, setCurrentLocation and setCurrentFileName skip their
            // save-data updates if a grid event still arrives after closing.
            mediator = null;
            base.dispose();
        }
        /// <summary>
        /// Method to Initialise the form data
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SaveFilePage));
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.grdSaveAsData = new System.Windows.Forms.DataGridView();
            this.FileImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.ItemType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Location = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocationBtn = new System.Windows.Forms.DataGridViewImageColumn();
            this.MetaData = new System.Windows.Forms.DataGridViewImageColumn();
            this.warning = new System.Windows.Forms.DataGridViewImageColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CheckIn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RowIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.txtLocation = new System.Windows.Forms.ComboBox();
            this.btnSelectLocation = new System.Windows.Forms.Button();
            this.selectAll = new System.Windows.Forms.CheckBox();
            this.lblWarning = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdSaveAsData)).BeginInit();
            this.SuspendLayout();
            // 
            // grdSaveAsData
            // 
            this.grdSaveAsData.AllowUserToAddRows = false;
            this.grdSaveAsData.AllowUserToDeleteRows = false;
            this.grdSaveAsData.AllowUserToResizeRows = false;
            this.grdSaveAsData.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.grdSaveAsData.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdSaveAsData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdSaveAsData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSaveAsData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileImage,
            this.ItemType,
            this.FileName,
            this.Location,
            this.LocationBtn,
            this.MetaData,
            this.warning,
            this.Status,
            this.CheckIn,
            this.RowIndex});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdSaveAsData.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdSaveAsData.Location = new System.Drawing.Point(3, 41);
            this.grdSaveAsData.Name = "grdSaveAsData";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdSaveAsData.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdSaveAsData.RowHeadersVisible = false;
            this.grdSaveAsData.Size = new System.Drawing.Size(535, 178);
            this.grdSaveAsData.TabIndex = 0;
            this.grdSaveAsData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cellClick);
            this.grdSaveAsData.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMouseHover);
            this.grdSaveAsData.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ValidateCell);
            this.grdSaveAsData.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.validated);
            this.grdSaveAsData.Sorted += new EventHandler(this.grdSortedDone);
            this.grdSaveAsData.ColumnWidthChanged += this.resized;
            // 
            // FileImage
            // 
            this.FileImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FileImage.HeaderText = "";
            this.FileImage.Image = global::renvonix.Properties.Resources.unknown;
            this.FileImage.Name = "FileImage";
            this.FileImage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.FileImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.FileImage.Width = 20;
            // 
            // ItemType
            // 
            this.ItemType.HeaderText = LString.getLocalizedString("SaveFilePage_GridHeader_Itemtype");
            this.ItemType.Name = "ItemType";
            this.ItemType.Visible = false;
            // 
            // FileName
            // 
            this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileName.FillWeight = 55f;
            this.FileName.HeaderText = LString.getLocalizedString("SaveFilePage_GridHeader_Filename");
            this.FileName.Name = "FileName";
            // 
            // Location
            // 
            this.Location.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Location.HeaderText = LString.getLocalizedString("SaveFilePage_GridHeader_Location");
            this.Location.Name = "Location";
            // 
            // LocationBtn
            // 
            this.LocationBtn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.LocationBtn.HeaderText = "";
            this.LocationBtn.Name = "LocationBtn";
            this.LocationBtn.Image = global::renvonix.Properties.Resources.Folder;
            this.LocationBtn.Resizable = DataGridViewTriState.False;
            this.LocationBtn.Width = 20;
            // 
            // MetaData
            // 
            this.MetaData.HeaderText = "";
            this.MetaData.Image = global::renvonix.Properties.Resources.Meta;
            this.MetaData.Name = "MetaData";
            this.MetaData.Resizable = DataGridViewTriState.False;
            this.MetaData.Width = 20;
            // 
            // warning
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.warning.DefaultCellStyle = dataGridViewCellStyle6;
            this.warning.HeaderText = "";
            this.warning.Name = "warning";
            this.warning.Resizable = DataGridViewTriState.False;
            this.warning.Width = 10;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Status.FillWeight = 25f;
            this.Status.HeaderText = LString.getLocalizedString("SaveFilePage_GridHeader_SaveAction");
            this.Status.Name = "Status";
            // 
            // CheckIn
            // 
            this.CheckIn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CheckIn.FillWeight = 35f;
            this.CheckIn.HeaderText = "                     ";
            this.CheckIn.Name = "CheckIn";
            this.CheckIn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.CheckIn.MinimumWidth = 120;
            this.CheckIn.TrueValue = new java.lang.Boolean(true);
            this.CheckIn.FalseValue = new java.lang.Boolean(false);
            // 
            // RowIndex
            // 
            this.RowIndex.HeaderText = "RowIndex";
            this.RowIndex.Name = "RowIndex";
            this.RowIndex.Visible = false;

            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.Location = new System.Drawing.Point(320, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = LString.getLocalizedString("SaveFilePage_OKButton");
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.Location = new System.Drawing.Point(408, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = LString.getLocalizedString("SaveFilePage_CancelButton");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // selectAll
            // 
            this.selectAll.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.selectAll.Location = new System.Drawing.Point(408, 220);
            this.selectAll.Name = "selectAll";
            this.selectAll.Size = new System.Drawing.Size(75, 23);
            this.selectAll.TabIndex = 3;
            this.selectAll.UseVisualStyleBackColor = true;
            this.selectAll.Text = LString.getLocalizedString("SaveFilePage_GridHeader_CheckIn");
            this.selectAll.Size = new System.Drawing.Size(75, 15);
            this.selectAll.AutoSize = true;
            this.selectAll.CheckedChanged += new EventHandler(this.selectAll_click);
            //
            //btnCopy button
            //
            this.btnCopy.Location = new System.Drawing.Point(3, 10);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(25, 25);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Image  = global::renvonix.Properties.Resources.CopyLocationorMetaData;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            //
            //btnApply button
            //
            this.btnApply.Location = new System.Drawing.Point(33, 10);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(25, 25);
            this.btnApply.TabIndex = 4;
            this.btnApply.Image = global::renvonix.Properties.Resources.SelectLocation;
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = AnchorStyles.Bottom;
            this.lblWarning.AutoSize = true;
            this.lblWarning.ForeColor = Color.FromArgb(192, 0, 0);
            this.lblWarning.Location = new System.Drawing.Point(30, 225);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(0, 13);
            this.lblWarning.TabIndex = 12;
            this.lblWarning.Visible = false;
            // 
            // SaveFilePage
            // 
            this.ClientSize = new System.Drawing.Size(542, 300);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.grdSaveAsData);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.selectAll);
            this.Controls.Add(this.btnCopy);          
            this.Controls.Add(this.btnApply);
            this.MinimumSize = new Size(300, 200);
            this.Name = "SaveFilePage";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = LString.getLocalizedString("DLG_SAVE");
            this.FormClosed += new FormClosedEventHandler(SaveFilePage_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.grdSaveAsData)).EndInit();
            this.grdSaveAsData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.grdSaveAsData.ColumnHeadersHeight = 20;
            this.grdSaveAsData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ResumeLayout(false);
            this.PerformLayout();
            addFormHandlers();        
        }
        /// <summary>
        /// Adding event handlers for the form to add all data related to save dialog
        /// </summary>
        private void addFormHandlers()
        {
            // Called at the end of InitializeComponent, once every control exists.
            this.Move += new EventHandler(onMove);
            this.Resize += new EventHandler(resize);
            // Both handle-created handlers run when the window handle is first created. onformLoad
            // sizes the form to the rows present at that moment, so fillGridStructure has to run
            // before then for the sizing to include them.
            this.HandleCreated += new EventHandler(onCreateHandle);
            this.HandleCreated +=new EventHandler(onformLoad);
            FormClosed += new FormClosedEventHandler(SaveFilePage_Closed);
            MetaData.ToolTipText = LString.getLocalizedString("SaveFilePage_Metadata_Tooltip");
            lblWarning.Text = LString.getLocalizedString("SaveFilepage_Warning_Text");
        }
        /// <summary>
        /// Event handler for the usr clicking on button cancel.Cancels the save dialog
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            SaveFilePage sav = this;
            // Setting DialogResult on a modal form closes it and returns Cancel to the caller.
            sav.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Event handler for the usr clicking on button OK.
        /// saves the datagrid data in save data.
        /// Checks for file not writable in non-vault saves
        /// Requirement to check in in case of vault save.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveFilePage sav = this;
            // OK is set up front. Each failing check below sets it back to None, which keeps the
            // modal dialog open so the user can correct the rows.
            sav.DialogResult = DialogResult.OK;
            
            //set the DialogResult to OK so executive will know the Save As modal dialog returned successfully if no action is taken until ok
            try
            {
                if (SaveInvault == false)
                {
                    // The grid's current locations go into save data first, so the writability and
                    // duplicate checks see the latest edits.
                    sav.updateDestinationLocations();
                    Sequence nonWritableLocations = mediator.getFilesWithoutWritableLocations();
                    if (nonWritableLocations.size() > 0)
                    {
                        MessageBox.Show(" Cannot save the items to one or more selected locations.", "Non-writable locations");
                        sav.DialogResult = DialogResult.None;
                        return;
                    }
                    // Duplicates are read from the warning cell tags, which the line above has
                    // just refreshed for every row.
                    if (sav.doesDuplicatesExist())
                    {
                        MessageBox.Show(LString.getLocalizedString("SaveFilePage_Duplicate_warning_2"), LString.getLocalizedString("DLG_ProblemReporter_WarningCaption"));
                        sav.DialogResult = DialogResult.None;
                        return;
                    }
                }
                else
                {
                    // Check-in ticks are copied into save data before validation, so they are
                    // recorded even when a later check keeps the dialog open.
                    updateVersionsInSavedata();
                    // checkIfVaultPropertiesMissing returns true when every row has properties,
                    // and shows its own message otherwise.
                    if (!sav.checkIfVaultPropertiesMissing())
                    {
                        sav.DialogResult = DialogResult.None;
                        return;
                    }
                    // Lists rows that would change a vault file that is checked in. Saving is
                    // refused until those files are checked out.
                    String items = sav.CheckForCheckedInItems();
                    if (items.Length > 0)
                    {
                        MessageBox.Show(LString.getLocalizedString("SaveFilePage_CheckedInItems") + "\n\n" + items, LString.getLocalizedString("DLG_ProblemReporter_WarningCaption"));
                        sav.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported through the problem reporter, and the dialog stays
                // open.
                ApplicationContext.getSingleton().getProblemReporter().report(ex);
                sav.DialogResult = DialogResult.None;
            }
        }
        /// <summary>
        /// Causes all the files to be checked in when the checkin checkbox has been checked.
        /// </summary>
        private void selectAll_click(object sender, EventArgs e)
        {
            try
            {
                // Acts only in vault mode. Ticking sets every row's check-in to true. Unticking
                // clears every row, except when cellClick unticks the box with checkInClicked
                // raised, so one row's change does not wipe the others.
                if (SaveInvault == true)
                {
                    if (selectAll.Checked)
                    {
                        for (int i = 0; i < grdSaveAsData.RowCount; i++)
                        {
                            // Values are java.lang.Boolean to match the TrueValue and FalseValue
                            // of the CheckIn column.
                            grdSaveAsData[COLUMN_CHECKIN_INDEX, i].Value = new java.lang.Boolean(true);
                        }
                    }
                    else
                    {
                        if(!checkInClicked)
                        {
                        for (int i = 0; i < grdSaveAsData.RowCount; i++)
                        {
                            grdSaveAsData[COLUMN_CHECKIN_INDEX, i].Value = new java.lang.Boolean(false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            java.lang.System.@out.println("Exception in SaveFilePage - " + ex.Message);
            ApplicationContext.logException(ex);
            }
        }
        #endregion
        /// <summary>
        /// Function to check the rows if has vault properties or do not have vault properties. 
        /// If properties not found , providing the warning message and not allowing to save.
        /// </summary>
        /// <returns></returns>
        private bool checkIfVaultPropertiesMissing()
        {
            // Stops at the first row without vault properties: that row is selected, a message is
            // shown and false is returned. A true result means every row has properties.
            for (int i = 0; i < grdSaveAsData.RowCount; i++)
            {
                Integer intKey = (Integer)grdSaveAsData[COLUMN_ROW_INDEX, i].Value;
                IEngineeringSession session = (IEngineeringSession)saveDataMap[intKey];
                SaveWorkspaceData data = mediator.getSaveData(session);
                if (data.getVaultProperties() == null)
                {
                    grdSaveAsData.Rows[i].Selected = true;
                    MessageBox.Show(" Please enter Meta data property values");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// The names of the rows, one a line, whose vault file is checked in, so cannot be
        /// overwritten until it is checked out.
        /// </summary>
        private String CheckForCheckedInItems()
        {
            String items = "";
            for (int i = 0; i < grdSaveAsData.RowCount; i++)
            {
                Integer intKey = (Integer)grdSaveAsData[COLUMN_ROW_INDEX, i].Value;
                SaveWorkspaceData data = mediator.getSaveData((IEngineeringSession)saveDataMap[intKey]);
                RepositoryReference reference = data.getInitialRepositoryReference();
                // Only rows that already exist in the vault (they have an initial reference) and
                // are saved as a change are asked about. The vault manager checks the file path
                // taken from that reference.
                if (reference != null && data.getSaveAction() == SaveWorkspaceData.SAVE_ACTION_CHANGE && VaultManager.getSingleton().isCheckedIn(data.getVaultName(), reference.getFilepathFromFileReference()))
                {
                    items += data.getName() + "\n";
                }
            }
            return items;
        }
        /// <summary>
        /// Function to set the warning image depending on the save action
        /// if duplicates , OverWrite , Copying
        /// </summary>
        /// <param name="row"></param>
        /// <param name="saveData">The save data</param>
        /// <param name="path">Location</param>
        /// <param name="status"> Current save action</param>
        /// <returns></returns>
        private Bitmap getWarningImage(int row, SaveWorkspaceData saveData, String path, string status)
        {
            Bitmap img = null;
            try
            {
            // Builds the full target path from the folder normalised by DirectoryInfo, a separator
            // if missing, the name and the item type's extension. For folder C:\Work and name
            // bracket, saveFilePath is C:\Work\bracket plus the extension. fileName cuts back to
            // the last dot, giving C:\Work\bracket.
            DirectoryInfo saveLocation= new DirectoryInfo(path);
            path=saveLocation.FullName;
            path=!path.EndsWith(java.io.File.separator) ? saveLocation.FullName+java.io.File.separator : saveLocation.FullName;
            string saveFilePath = path + saveData.getName() + RepositoryReference.getFileExtensionFromItemType(saveData.getItemType());
            RepositoryReference reference = saveData.getInitialRepositoryReference();
            string fileExt = RepositoryReference.getFileExtensionFromItemType(saveData.getItemType());
            string fileName = saveFilePath.Substring(0, saveFilePath.LastIndexOf("."));
			//Status for the following cases and displaying copy warning image
			if (status.CompareTo(STATUS_FROM_FILE) == 0 || status.CompareTo(STATUS_FROM_REPO) == 0 || 
				status.CompareTo(STATUS_VAULT_VAULT) == 0 || status.CompareTo(STATUS_FROM_VAULT) == 0) 
			{
				img = AppProperties.Resources.file_copy_warning;
				img.Tag = tagCopy;
			}
			// Later checks replace earlier ones, so duplicate wins over overwrite, which wins over
			// copy. Each image is tagged so the grid can tell the kinds apart after the bitmap is
			// stored.
			if (!SaveInvault)
			{
				// Overwrite applies to any row not saved in place whose target file already exists
				// on disk.
				if (status.CompareTo(STATUS_MODIFY) != 0 && System.IO.File.Exists(saveFilePath))
				{
					img =AppProperties.Resources.overwrite_warning;
					img.Tag = tagOverwrite;
				}
				// Duplicate applies when another row resolves to the same path without extension
				// and has the same item type.
				if (checkForDuplicates(row, fileName)) 
				{
					img = AppProperties.Resources.duplicatefileloc;
					img.Tag = tagDuplicate;
				}
			}
            }
            catch (Exception ex)
            {
            // Any failure, such as an invalid path, leaves img as it was when the failure
            // happened; a failure while the path is being built leaves it null.
            java.lang.System.@out.println("Exception in SaveFilePage - " + ex.Message);
            ApplicationContext.logException(ex);
            }
            return img;
        }
        /// <summary>
        /// Function to update the destination locations based on the new file locations being given in the 
        /// Save Dialog
        /// </summary>
        private void updateDestinationLocations()
        {
            SaveFilePage sav = this;
            for (int i = 0; i < grdSaveAsData.RowCount; i++)
            {
                // Each row's own location is sent again, which refreshes its folder reference,
                // status and warning. All rows are visited because a change to one row can create
                // or clear a duplicate warning on another.
                sav.setCurrentLocation(i, grdSaveAsData[COLUMN_LOCATION_INDEX, i].Value.ToString());
            }
        }
        /// <summary>
        /// Function to check whether a filename is already there in the grid selected or not
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="sourceFilePath"></param>
        /// <returns></returns>
        private bool checkForDuplicates(int rowIndex, string sourceFilePath)
        {
            // The caller passes the candidate path without extension. Each other row is built the
            // same way, as folder plus backslash plus file name, and compared case-insensitively.
            // A match counts only when the item types are equal, so a part and a drawing with the
            // same name and folder do not clash.
            int sourceFileItemType = (int)grdSaveAsData[COLUMN_ITEMTYPE_INDEX, rowIndex].Value;
            for (int i = 0; i < grdSaveAsData.RowCount; i++)
            {
                if (i != rowIndex)
                {
                    string location = grdSaveAsData[COLUMN_LOCATION_INDEX, i].Value.ToString();
                    if (!location.EndsWith("\\"))
                        location = location + "\\";
                    string filepath = location + grdSaveAsData[COLUMN_FILENAME_INDEX, i].Value.ToString();
                    if (string.Compare(filepath, sourceFilePath, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (sourceFileItemType.Equals(grdSaveAsData[COLUMN_ITEMTYPE_INDEX, i].Value))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;

        }
        /// <summary>
        /// Depending on the cells are being clicked will show Browse filesave dialog 
        /// after this save ok is pressed , this will update most of the label information
        /// for Grid Header sorting.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">The datagridview cell event argument </param>
        private void cellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Body cells are routed by the current cell's column. Header clicks, where an index is
            // -1, go to the sort branch.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // The hidden RowIndex value, not the visible row position, finds the session, so
                // the lookup still works after sorting.
                Integer intKey = (Integer)grdSaveAsData[COLUMN_ROW_INDEX, e.RowIndex].Value;
                IEngineeringSession session = (IEngineeringSession)saveDataMap[intKey];
                SaveWorkspaceData saveData = mediator.getSaveData(session);
                if (grdSaveAsData.CurrentCell.ColumnIndex == COLUMN_LOCATIONBTN_INDEX)
                {
                    // The folder dialog opens only for file saves and only for rows that are not
                    // saved in place.
                    if (!SaveInvault && grdSaveAsData[COLUMN_STATUS, e.RowIndex].Value.ToString() != STATUS_MODIFY)
                    {
                        this.showSaveDialog(saveData, e.RowIndex);
                    }
                }
                if (grdSaveAsData.CurrentCell.ColumnIndex == COLUMN_METADATA_INDEX)
                {
                    try
                    {
                        if (saveData != null)
                        {
                            // Opens the vault manager's property editor, owned by this window and
                            // seeded with the row's current properties, vault and name. A null
                            // result changes nothing.
                            Object newVaultProperties = VaultManager.getSingleton().createNewPropertiesWithInitialValues(this.Handle.ToInt32(), saveData.getVaultProperties(), vaultLocation, saveData.getName());
                            if (newVaultProperties != null)
                            {
                                saveData.setVaultProperties(newVaultProperties);
                                saveData.setPropertyChanged(true);
                                String nameProperty = VaultManager.getSingleton().getNameProperty(newVaultProperties);
                                String currentStatus = grdSaveAsData[COLUMN_STATUS, e.RowIndex].Value.ToString();
                                // A saved-in-place row cannot be renamed. If the edited name
                                // property differs, the user is told and the name property is set
                                // back to the document's name. Otherwise the name property becomes
                                // both the vault file name and the visible file name.
                                if (currentStatus.Equals(STATUS_MODIFY) && (!nameProperty.Equals(saveData.getName())))
                                {
                                    MessageBox.Show(LString.getLocalizedString("SaveFilePage_CannotChange_File"), "", MessageBoxButtons.OK);
                                    if (VaultManager.getSingleton().setNameProperty(newVaultProperties, saveData.getName(), vaultLocation) == true)
                                    {
                                        saveData.setVaultProperties(newVaultProperties);
                                    }
                                }
                                else
                                {
                                    saveData.setNameForFileToVault(nameProperty);
                                    saveData.setVaultProperties(newVaultProperties);
                                    grdSaveAsData.CurrentRow.Cells[COLUMN_FILENAME_INDEX].Value = nameProperty;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        java.lang.System.@out.println("Exception in SaveFilePage - " + ex.Message);
                        ApplicationContext.logException(ex);
                    }
                }
                if (grdSaveAsData.CurrentCell.ColumnIndex == COLUMN_CHECKIN_INDEX)
                {
                    try
                    {
                        // When the clicked row reads as checked, the select-all box is unticked
                        // with checkInClicked raised, so selectAll_click leaves the other rows'
                        // ticks alone.
                        if (Convert.ToBoolean(grdSaveAsData[COLUMN_CHECKIN, e.RowIndex].Value))
                        {
                            checkInClicked = true;
                            selectAll.Checked = false;
                            checkInClicked = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        java.lang.System.@out.println("Exception in SaveFilePage - " + ex.Message);
                        ApplicationContext.logException(ex);
                    }
                }
            }
            else
            {
                // A click on the image column header sorts by the hidden ItemType column and shows
                // the glyph on the image column. The direction flips from the last glyph:
                // Ascending sorts Descending, while None or Descending sorts Ascending. Any other
                // header click clears the image column's glyph.
                SortOrder sortOrder = grdSaveAsData.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection;
                if (e.RowIndex == -1 && e.ColumnIndex == COLUMN_IMAGE_INDEX)
                {
                    ListSortDirection sortingOrder;
                    if (sortOrder.Equals(SortOrder.Ascending))
                    {
                        sortingOrder = ListSortDirection.Descending;
                    }
                    else
                    {
                        sortingOrder = ListSortDirection.Ascending;
                    }
                    grdSaveAsData.Sort(ItemType, sortingOrder);
                    FileImage.HeaderCell.SortGlyphDirection = (sortOrder.Equals(SortOrder.Ascending)) ? SortOrder.Descending : SortOrder.Ascending;
                }
                else
                {
                    FileImage.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
        }
        /// <summary>
        /// This will show the filesave dialog , on the save clicked button in the filedialog
        /// call for update all grid values based on the new filename or filelocation.
        /// </summary>
        /// <param name="saveData"></param>
        /// <param name="rowIndex"></param>
        private void showSaveDialog(SaveWorkspaceData saveData, int rowIndex)
        {
            SaveFilePage sav = this;
            try
            {
                // The dialog starts in the row's folder with the row's name, and its filter allows
                // only the item type's extension.
                string fileLocation = grdSaveAsData.CurrentRow.Cells[COLUMN_LOCATION].Value.ToString();
                string fileName = grdSaveAsData.CurrentRow.Cells[COLUMN_FILENAME].Value.ToString();
                RepositoryReference reference = saveData.getInitialRepositoryReference();
                string fileExt = RepositoryReference.getFileExtensionFromItemType(saveData.getItemType());
                SaveFileDialog saveFileDialog = null;
                DialogResult dlgResult = DialogResult.OK;
                saveFileDialog = new SaveFileDialog();
                if (!String.IsNullOrEmpty(fileLocation))
                {
                    saveFileDialog.InitialDirectory = new DirectoryInfo(fileLocation).FullName;
                }
                if (!String.IsNullOrEmpty(fileName))
                {
                    saveFileDialog.FileName = fileName;
                }
                saveFileDialog.Filter = "*" + fileExt + "|" + "*" + fileExt;
                dlgResult = saveFileDialog.ShowDialog();
                if (dlgResult.Equals(DialogResult.OK))
                {
                    FileInfo fileInfo = new FileInfo(saveFileDialog.FileName);
					// In file mode, a file picked on the strMFilesDrive drive is refused and the
					// row is left unchanged.
					if (!String.IsNullOrEmpty(strMFilesDrive) && System.IO.Path.GetPathRoot(fileInfo.FullName).Contains(strMFilesDrive + Delimiter) && !SaveInvault)
					{
						MessageBox.Show(LString.getLocalizedString("SaveFilePage_vaultDrive_Selected"), LString.getLocalizedString("SaveFilePage_vault_warning_title"));
						return;
					}
					
                    string filenameWithoutExtension = fileInfo.FullName.Substring(0, fileInfo.FullName.LastIndexOf("."));
                    // Only the bare name is kept; the extension follows from the item type
                    // whenever paths are built.
                    string filenameOnly = Path.GetFileNameWithoutExtension(fileInfo.Name);
                    // The folder is written to the grid and to save data only when it differs
                    // case-insensitively from the row's previous folder.
                    if (string.Compare(fileLocation, fileInfo.DirectoryName, true) != 0)
                    {
                        grdSaveAsData.CurrentRow.Cells[COLUMN_LOCATION].Value = fileInfo.Directory.FullName;
                        sav.setCurrentLocation(rowIndex, fileInfo.Directory.FullName);
                    }
                    if (string.Compare(fileLocation, filenameOnly, true) != 0)
                    {
                        grdSaveAsData.CurrentRow.Cells[COLUMN_FILENAME].Value = filenameOnly;
                        sav.setCurrentFileName(rowIndex, filenameOnly);
                    }
                    String message = sav.getSaveActionMessage(saveData);
                    // All rows are refreshed afterwards, because the new path can create or clear
                    // duplicates on other rows.
                    sav.updateDestinationLocations();
                    sav.updateWarningsStatus();
                }
            }
            catch (Exception ex)
            {
                java.lang.System.@out.println("Exception in SaveFilePage - " + ex.Message);
                ApplicationContext.logException(ex);
            }
        }
        /// <summary>
        /// Check whether save to vault option selected
        /// </summary>
        /// <returns></returns>
        public bool isSaveInVault()
        {
            return SaveInvault;
        }
        /// <summary>
        /// Function to update the warning status
        /// </summary>
        private void updateWarningsStatus()
        {
            // A row counts as warned when its warning cell's NullValue is non-null.
            // setCurrentLocation and setCurrentFileName set it to an empty string whenever an
            // image is present. The warning column and the red label show only while at least one
            // row is warned.
            bool warning = false;
            for (int i = 0; i < grdSaveAsData.RowCount; i++)
            {
                if (grdSaveAsData[COLUMN_WARNING_INDEX, i].Style.NullValue != null)
                {
                    warning = true;
                }
            }
            if (warning)
            {
                grdSaveAsData.Columns[COLUMN_WARNING_INDEX].Visible = true;
                lblWarning.Visible = true;
            }
            else
            {
                grdSaveAsData.Columns[COLUMN_WARNING_INDEX].Visible = false;
                lblWarning.Visible = false;
            }
        }
        /// <summary>
        /// Function to check the save data for duplicates
        /// </summary>
        /// <returns></returns>
        private bool doesDuplicatesExist()
        {
            bool isDuplicateExist = false;
            for (int i = 0; i < grdSaveAsData.RowCount; i++)
            {
                // Only the Tag is read, so the result reflects the last time each row's warning
                // was computed. btnOK_Click refreshes every row just before calling this.
                if (grdSaveAsData[COLUMN_WARNING_INDEX, i].Tag != null && grdSaveAsData[COLUMN_WARNING_INDEX, i].Tag.ToString().CompareTo(tagDuplicate) == 0)
                {
                    isDuplicateExist = true;
                }
            }
            return isDuplicateExist;
        }
        /// <summary>
        /// Function to update the current location
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="selectedPath"></param>
        private void setCurrentLocation(int rowIndex, String selectedPath)
        {
            SaveFilePage sav = this;
            try
            {
                Integer intKey = (Integer)grdSaveAsData[COLUMN_ROW_INDEX, rowIndex].Value;
                IEngineeringSession session = (IEngineeringSession)saveDataMap[intKey];
                // A blank path leaves the row's save data untouched.
                if (selectedPath == null || selectedPath.Trim().Length == 0)
                {
                    return;
                }
                RepositoryReference repRef = null;
                DirectoryInfo saveLocation = new DirectoryInfo(selectedPath);
                // The folder is stored in save data as the string form of a repository reference
                // built from the file path.
                repRef = RepositoryReference.createReferenceFromFilePath(selectedPath);
                if (mediator != null && mediator.getSaveData(session) != null)
                {

                    SaveWorkspaceData data = mediator.getSaveData(session);
                    data.setFolderReference(repRef.ToString());
                    String status = sav.getSaveActionMessage(data);
                    // Status and warning are recomputed for the new folder, so moving a row can
                    // add or clear overwrite and duplicate marks.
                    Bitmap bitmap = sav.getWarningImage(rowIndex, data, selectedPath, status);
                    grdSaveAsData[COLUMN_STATUS_INDEX, rowIndex].Value = status;
                    if (bitmap != null)
                    {
                        String warning = bitmap.Tag.ToString();
                        // An empty-string NullValue marks the cell as warned for
                        // updateWarningsStatus; the Tag records which warning it is.
                        grdSaveAsData[COLUMN_WARNING_INDEX, rowIndex].Style.NullValue = String.Empty;
                        grdSaveAsData[COLUMN_WARNING_INDEX, rowIndex].Tag = warning;
                    }
                    else
                    {
                        grdSaveAsData[COLUMN_WARNING_INDEX, rowIndex].Style.NullValue = null;
                        grdSaveAsData[COLUMN_WARNING_INDEX, rowIndex].Tag = String.Empty;
                    }
                    // A null value here removes any previous icon.
                    grdSaveAsData[COLUMN_WARNING_INDEX, rowIndex].Value = bitmap;
                    sav.updateWarningsStatus();
                }
            }
            catch (Exception ex)
            {
                java.lang.System.@out.println("Exception in SaveFilePage - " + ex.Message);
                ApplicationContext.logException(ex);
            }
        }
        /// <summary>
        /// Function to set the current filename based on the given filename
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool setCurrentFileName(int rowIndex, string fileName)
        {
            SaveFilePage sav = this;
            try
            {
                Integer intKey = (Integer)grdSaveAsData[COLUMN_ROW_INDEX, rowIndex].Value;
                String location = (String)(grdSaveAsData[COLUMN_LOCATION_INDEX, rowIndex].Value);
                IEngineeringSession session = (IEngineeringSession)saveDataMap[intKey];
                // The return value is not used. A RepositoryException raised here or further down
                // is reported and makes the method return false, which ValidateCell turns into a
                // cancelled edit.
                ReferenceParser.isNameValid(fileName);
                if (mediator != null && mediator.getSaveData(session) != null)
                {
                    SaveWorkspaceData data = mediator.getSaveData(session);
                    data.setName(fileName);
                    String status = sav.getSaveActionMessage(data);
                    Bitmap bitmap = sav.getWarningImage(rowIndex, data, location, status);
                    // Status and warning are written on the grid's current row, which is the row
                    // being edited when this is called from ValidateCell or from the clicked cell
                    // in showSaveDialog.
                    grdSaveAsData.CurrentRow.Cells[COLUMN_STATUS].Value = status;
                    if (bitmap != null)
                    {
                        String warning = bitmap.Tag.ToString();
                        grdSaveAsData.CurrentRow.Cells[COLUMN_WARNING_INDEX].Style.NullValue = String.Empty;
                        grdSaveAsData.CurrentRow.Cells[COLUMN_WARNING_INDEX].Tag = warning;
                    }
                    else
                    {
                        grdSaveAsData.CurrentRow.Cells[COLUMN_WARNING_INDEX].Style.NullValue = null;
                        grdSaveAsData.CurrentRow.Cells[COLUMN_WARNING_INDEX].Tag = String.Empty;
                    }
                    grdSaveAsData.CurrentRow.Cells[COLUMN_WARNING_INDEX].Value = bitmap;

                    sav.updateWarningsStatus();
                    // The vault name property is kept in line with the typed name, so the vault
                    // file gets the same name.
                    if (SaveInvault == true && data.getVaultProperties() != null)
                        VaultManager.getSingleton().setNameProperty(data.getVaultProperties(), fileName, vaultLocation);
                }
            }
            catch (RepositoryException e)
            {
                ApplicationContext.getSingleton().getProblemReporter().report(e);
                return false;
            }
            return true;
        }
		//GridView Cell Validation when filename or location is changing
		//Location if does not exist asking to create new location 
		private void ValidateCell(object sender, DataGridViewCellValidatingEventArgs e)
		{
            SaveFilePage sav = this;
            try
            {
                // Skipped while grdSortedDone reorders rows.
                if (sorting)
                {
                    return;
                }
                String strItemPath = "";
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // A new file name goes into save data before the edit is accepted. If the name
                    // is rejected, the edit is cancelled and the old text comes back.
                    if (grdSaveAsData.CurrentCell.ColumnIndex == COLUMN_FILENAME_INDEX)
                    {
                        if (grdSaveAsData.Rows[e.RowIndex].IsNewRow == true)
                        {
                            return;
                        }
                        String location = grdSaveAsData[COLUMN_LOCATION_INDEX, e.RowIndex].Value.ToString();
                        if (!location.EndsWith("\\"))
                            location = location + "\\";
                        strItemPath = location + e.FormattedValue.ToString();
                        if (!sav.setCurrentFileName(e.RowIndex, e.FormattedValue.ToString()))
                        {
                            e.Cancel = true;
                            grdSaveAsData.CancelEdit();
                            return;
                        }
                    }
                    // Location edits are checked only for file saves. A missing folder can be
                    // created on the spot; otherwise the edit is cancelled.
                    if (grdSaveAsData.CurrentCell.ColumnIndex == COLUMN_LOCATION_INDEX && !SaveInvault)
                    {
                        if (grdSaveAsData.Rows[e.RowIndex].IsNewRow == true)
                        {
                            return;
                        }
                        String location = e.FormattedValue.ToString();
                        if (!location.EndsWith("\\"))
                            location = location + "\\";
                        strItemPath = location + grdSaveAsData[COLUMN_FILENAME_INDEX, e.RowIndex].Value.ToString();
                        if ((System.IO.Directory.Exists(e.FormattedValue.ToString())) == false)
                        {
                            DialogResult res = MessageBox.Show(LString.getLocalizedString("SaveFilePage_Location_NotFound"), LString.getLocalizedString("DLG_ProblemReporter_WarningCaption"), MessageBoxButtons.YesNo);
                            if (res.Equals(DialogResult.Yes))
                            {
                                System.IO.Directory.CreateDirectory(e.FormattedValue.ToString());
                            }
                            else
                            {
                                e.Cancel = true;
                                grdSaveAsData.CancelEdit();
                                return;
                            }
                        }

						FileInfo fileInfo = new FileInfo(e.FormattedValue.ToString());
						// A folder on the strMFilesDrive drive is refused for file saves. The path
						// is upper-cased for the check, as in getInitialFileFolderLocation.
						if (!String.IsNullOrEmpty(strMFilesDrive) && System.IO.Path.GetPathRoot(fileInfo.FullName.ToUpper()).Contains(strMFilesDrive + Delimiter) && !SaveInvault)
						{
							MessageBox.Show(LString.getLocalizedString("SaveFilePage_vaultDrive_Selected"), LString.getLocalizedString("SaveFilePage_vault_warning_title"));
							e.Cancel = true;
							grdSaveAsData.CancelEdit();
							return;
						}
						// Only an accepted folder reaches save data, and it refreshes the row's
						// status and warning.
						sav.setCurrentLocation(e.RowIndex, e.FormattedValue.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as a folder that cannot be created, is reported and the
                // edit is cancelled.
                Exception exp = ex;
                ApplicationContext.getSingleton().getProblemReporter().report(exp);
                e.Cancel = true;
                grdSaveAsData.CancelEdit();
            }
		}
        /// <summary>
        /// Updating the locaton , whenever cell value is changed in valiadting event.
        /// </summary>
        private void validated(object sender, DataGridViewCellEventArgs e)
        {
            SaveFilePage sav = this;
            // After any committed cell edit in file mode, every row is pushed again so duplicate
            // warnings across rows stay current.
            if (!SaveInvault && !sorting)
            {
                sav.updateDestinationLocations();
            }
        }
        /// <summary>
        /// Events happens when the form is opened and fixing the size of the form
        /// </summary>
        private void onformLoad(object sender, EventArgs e)
        {
            SaveFilePage sav = this;
            base.onCreateHandle(sender, e);
            // Example: a grid top of 41, a grid height of 96 and controlSpace 15 give controlBase
            // 152. With a 23-pixel OK button the form is set to 152+23+50=225 high, the buttons
            // sit at 152 and the warning label at 152-15+5=142.
            int gridheight = sav.resizeGridStructure();
            int controlBase = grdSaveAsData.Top + gridheight + controlSpace;
            SaveFilePage thisform = this;
            thisform.ClientSize = new Size(sav.ClientSize.Width, controlBase + btnOK.Height + 50);
            sav.Height = controlBase + btnOK.Height + 50;
            btnCancel.Top = controlBase;
            btnOK.Top = controlBase;
            
            lblWarning.Top = controlBase - controlSpace + 5;
            grdSaveAsData.Height = gridheight;
        }
        private void resize(object sender, EventArgs e)
        {
            SaveFilePage sav = this;
            // Fill columns change width when the form resizes, so the select-all box is
            // repositioned.
            base.onResize(sender, e);
            sav.adjustCheckBox();
        }
        private void resized(object sender, DataGridViewColumnEventArgs e)
        {
            SaveFilePage sav = this;
            // A column width change moves the CheckIn header, so the select-all box follows it.
            sav.adjustCheckBox();
        }
        /// <summary>
        /// Event for the checkbox to alligne properly depending on the data grids.
        /// </summary>
        private void adjustCheckBox()
        {
            // Adds the widths of the visible columns left of CheckIn to the grid's left edge.
            // selectAll is then placed 10 pixels into the CheckIn header and 2 pixels below the
            // grid top, where the header's blank text leaves room. Columns after CheckIn are
            // ignored once columnRead is set.
            int totalWidth = grdSaveAsData.Left + grdSaveAsData.Size.Width;
            int filegridTotalWidth = grdSaveAsData.Left;
            int filegridHeight = grdSaveAsData.Top;
            bool columnRead = false;
            for (int i = 0; i < grdSaveAsData.Columns.Count; i++)
            {
                if (i != COLUMN_CHECKIN_INDEX && !columnRead && grdSaveAsData.Columns[i].Visible)
                {
                    filegridTotalWidth += grdSaveAsData.Columns[i].Width;
                }
                else if (i == COLUMN_CHECKIN_INDEX)
                {
                    columnRead = true;
                }
            }
            selectAll.Location = new Point(filegridTotalWidth + 10, filegridHeight + 2);
            selectAll.BringToFront();
        }

        private void grdSortedDone(object sender, System.EventArgs e)
        {
            // Keeps the root document on top after any sort. Example with the root at position 3:
            // InsertCopy adds a copy at 0 that has the row's layout but not its values, so the
            // root shifts to 4. Its values are copied into row 0, then row 4 is removed. sorting
            // is raised meanwhile so the validation handlers ignore these moves.
            sorting = true;
            for (int i = 0; i < grdSaveAsData.RowCount; i++)
            {
                string rowIndexValue = grdSaveAsData[COLUMN_ROW_INDEX, i].Value.ToString();
                if (int.Parse(rowIndexValue) == 0)
                {
                    grdSaveAsData.Rows.InsertCopy(i, 0);
                    for (int j = 0; j < grdSaveAsData.Columns.Count; j++)
                    {
                        object immaWill = grdSaveAsData[j, i + 1].Value;
                        grdSaveAsData[j, 0].Value = immaWill;
                    }
                    grdSaveAsData.Rows.RemoveAt(i + 1);

                }

            }
            sorting = false;
        }

        private void grdMouseHover(object sender, DataGridViewCellEventArgs e)
        {
            // Tooltip text is chosen when the pointer enters a warned warning cell. Overwrite and
            // duplicate are told apart by the Tag, and the copy warning by the row's status text,
            // which names the source of the copy.
            if (e.RowIndex != -1)
            {
                if (e.ColumnIndex == COLUMN_WARNING_INDEX)
                {
                    if (grdSaveAsData[e.ColumnIndex, e.RowIndex].Style.NullValue != null)
                    {
                        String warningTag = grdSaveAsData[COLUMN_WARNING_INDEX, e.RowIndex].Tag != null ? grdSaveAsData[COLUMN_WARNING_INDEX, e.RowIndex].Tag.ToString() : "";

                        if (warningTag.CompareTo(tagOverwrite) == 0)
                        {
                            grdSaveAsData[e.ColumnIndex, e.RowIndex].ToolTipText = LString.getLocalizedString("SaveFilepage_Overwrite_Warning");
                        }
                        else if (warningTag.CompareTo(tagDuplicate) == 0)
                        {
                            grdSaveAsData[e.ColumnIndex, e.RowIndex].ToolTipText = LString.getLocalizedString("SaveFilePage_Duplicate_warning_1");
                        }
                        else
                        {
                            String status = grdSaveAsData[COLUMN_STATUS_INDEX, e.RowIndex].Value.ToString();
                            if (status.CompareTo(STATUS_FROM_FILE) == 0 )
                            {
                                grdSaveAsData[e.ColumnIndex, e.RowIndex].ToolTipText = LString.getLocalizedString("SaveFilepage_File_Vault_Warning");
                            }
                            else if (status.CompareTo(STATUS_FROM_VAULT) == 0)
                            {
                                grdSaveAsData[e.ColumnIndex, e.RowIndex].ToolTipText = LString.getLocalizedString("SaveFilepage_Vault_File_Warning");
                            }
                            else if (status.CompareTo(STATUS_VAULT_VAULT) == 0)
                            {
                                grdSaveAsData[e.ColumnIndex, e.RowIndex].ToolTipText = LString.getLocalizedString("SaveFilepage_Vault_Vault_Warning");
                            }
                        }
                    }
                }
            }
        }

        private void SaveFilePage_Closed(object sender, FormClosedEventArgs e)
        {
            // Closing the form runs dispose, which drops the mediator reference.
            dispose();
        }
		/// <summary>
        /// This function update the versions in the data set. 
        /// If it is checkIn & VaultSave 
        /// </summary>
        public void updateVersionsInSavedata()
        {
            try
            {
                // Vault mode only. Row order does not matter, because each row finds its session
                // through the RowIndex key.
                if (SaveInvault == true)
                {
                    for (int i = 0; i < grdSaveAsData.RowCount; i++)
                    {
                        // Ticked rows are marked to be versioned, meaning checked in, on save;
                        // unticked rows are cleared.
                        bool checkIn = Convert.ToBoolean(grdSaveAsData[COLUMN_CHECKIN, i].Value);
                        Integer intKey = (Integer)grdSaveAsData[COLUMN_ROW_INDEX, i].Value;
                        IEngineeringSession session = (IEngineeringSession)saveDataMap[intKey];
                        SaveWorkspaceData saveData = mediator.getSaveData(session);
                        saveData.setVersion(checkIn);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure stops the loop partway and is only logged, so btnOK_Click goes on with
                // the versions set so far.
                java.lang.System.@out.println("Exception in SaveFilePage - " + e.Message);
                ApplicationContext.logException(e);
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            SaveFilePage sav = this;
            if (!SaveInvault)
            {
                // File mode copies the top row's folder text to every other row not saved in
                // place, then pushes it to save data so statuses and warnings follow. An empty top
                // folder only shows a message.
                string strColumn = grdSaveAsData.Rows[0].Cells[COLUMN_LOCATION].FormattedValue.ToString();
                if (string.IsNullOrEmpty(strColumn))
                {
                    MessageBox.Show(LString.getLocalizedString("SaveFilepage_Copy"), LString.getLocalizedString("SaveFilepage_NoTopLocation_Title"), MessageBoxButtons.OK);
                }
                else
                {
                    for (int i = 1; i < grdSaveAsData.RowCount; i++)
                    {
                        string status = grdSaveAsData[COLUMN_STATUS, i].Value.ToString();
                        if (!status.Equals(STATUS_MODIFY))
                            grdSaveAsData[COLUMN_LOCATION, i].Value = strColumn;
                    }
                    sav.updateDestinationLocations();
                }
            }
            else
            {
                // Vault mode opens the copy-properties dialog for the current row's save data,
                // owned by this form.
                Integer intKey = (Integer)grdSaveAsData.CurrentRow.Cells[COLUMN_ROW_INDEX].Value;
                IEngineeringSession session = (IEngineeringSession)saveDataMap[intKey];
                SaveWorkspaceData saveData = mediator.getSaveData(session);
                CopyItemPropertiesPage crp = new CopyItemPropertiesPage(mediator, this, saveData);
                crp.ShowDialog(this);
            }
        }
		private void btnApply_Click(object sender, EventArgs e)
		{
            SaveFilePage sav = this;
            try
            {
                // The top row's folder seeds the folder browser. If the browser is cancelled,
                // strColumn still holds that folder and the loop below applies it anyway.
                string strColumn = grdSaveAsData.Rows[0].Cells[COLUMN_LOCATION].FormattedValue.ToString();
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.RootFolder = Environment.SpecialFolder.Desktop;
                if (!string.IsNullOrEmpty(strColumn))
                {
                    dlg.SelectedPath = new DirectoryInfo(strColumn).FullName;
                }
                if (dlg.ShowDialog().Equals(DialogResult.OK))
                {
                    DirectoryInfo location = new DirectoryInfo(dlg.SelectedPath);
                    // A folder on the strMFilesDrive drive is refused in file mode before any row
                    // changes.
                    if (!String.IsNullOrEmpty(strMFilesDrive) && System.IO.Path.GetPathRoot(location.FullName.ToUpper()).Contains(strMFilesDrive + Delimiter) && !SaveInvault)
                    {
                        MessageBox.Show(LString.getLocalizedString("SaveFilePage_vaultDrive_Selected"), LString.getLocalizedString("SaveFilePage_vault_warning_title"));
                        return;
                    }
                    strColumn = dlg.SelectedPath.ToString();
                }
                for (int i = 0; i < grdSaveAsData.RowCount; i++)
                {
                    bool isRightCondition = false;
                    if (copyToNewLocation)
                    {
                        isRightCondition = (grdSaveAsData[COLUMN_STATUS_INDEX, i].Value.ToString() == STATUS_MODIFY) ? false : true;
                    }
                    else
                    {
                        // Without copyToNewLocation, only rows whose location cell is selected get
                        // the folder.
                        isRightCondition = grdSaveAsData.Rows[i].Cells[COLUMN_LOCATION].Selected;
                    }
                    if (isRightCondition)
                        grdSaveAsData[COLUMN_LOCATION, i].Value = strColumn;
                }
                // The new folders are pushed into save data, which refreshes every row's status
                // and warning.
                sav.updateDestinationLocations();
            }
            catch (Exception ex)
            {
                java.lang.System.@out.println("Exception in SaveFilePage - " + ex.Message);
                ApplicationContext.logException(ex);
            }
		}
    }
}
