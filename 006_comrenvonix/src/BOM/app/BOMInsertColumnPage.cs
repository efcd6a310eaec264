/*
 * Lets the user pick and arrange the columns of a bill-of-materials table, starting from a list of
 * current column descriptions. The left list view holds the properties not yet used, kept in name
 * order. The right grid holds one row per chosen column below a header row 0, and each row's
 * column-0 cell carries a PropertyData object that later handlers read back. Buttons and grid
 * events move entries between the two controls, reorder rows, add user-defined columns and check
 * for duplicate parameter names. When a duplicate is found, afterEdit clears enableOK, and
 * enterCell keeps the selection on the offending row. The dialog reads enableOK through
 * canEnableOk, and processOk then turns every data row into a BOMColumnData for getColumnData.
 */
using System;
using com.renvonix.ui;
using com.renvonix.repository.ui;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.ui.grid;
using com.renvonix.BOM.ui;
using com.renvonix.engineering;
using com.ms.vjsharp.lang;
using com.renvonix.BOM;
using com.fenvovio.jgl;
using com.ms.vjsharp.util;
using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.BOM.app
{
    /// <summary>
    /// Dialog page that serves as its own dialog observer. StandardDialog calls setStandardDialog,
    /// canEnableOk, processOk and processCancel, and the grid handlers below call dialog.checkOk,
    /// so setStandardDialog must have run before any grid edit or removal.
    /// </summary>
    [JavaInterfaces("2;com/renvonix/ui/IDialogObserver;com/renvonix/BOM/IBOMTableConstants;")]
    public class BOMInsertColumnPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver, IBOMTableConstants
    {
        /// <summary>
        /// Per-row or per-list-item record of a property: its type flags, its identifier and its
        /// data type code. The same instance moves between the list view and the grid, so a change
        /// to propertyID made in afterEdit travels with it.
        /// </summary>
        [JavaFlags(34)]
        [InnerAttribute()]
        private class PropertyData
        {
            /// <summary>
            /// Type flags. Bit 16 marks a user-defined column: the custom button creates such rows,
            /// isParameterInUse tests this bit, and onRemoveButton_click does not return rows whose
            /// type is exactly 16 to the available list.
            /// </summary>
            public int propertyType;

            /// <summary>
            /// Property identifier. For parameter rows it is also the text shown in grid column 0,
            /// and afterEdit overwrites it when that cell is edited.
            /// </summary>
            public String propertyID;

            /// <summary>
            /// Data type code, using the same numbering as DATA_TYPE_LIST: 0 number, 1 text, 2
            /// date, 3 parameter.
            /// </summary>
            public int dataType;

            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private BOMInsertColumnPage page;

            /// <summary>
            /// Stores the owning page and copies the three values unchanged.
            /// </summary>
            public PropertyData(BOMInsertColumnPage b, int propertyType, String propertyID, int dataType)
            {
                this.page = b;
                if (b == null)
                {
                    ObjectImpl.getClass(b);
                }
                this.propertyType = propertyType;
                this.propertyID = propertyID;
                this.dataType = dataType;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                // Passes this object to ObjectImpl.clone before returning the base memberwise
                // copy.
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                // Text form comes from ObjectImpl.jloToString rather than from the fields.
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Positions of the three grid columns: property name, editable display text, and data type
        /// text.
        /// </summary>
        private const int COLUMN_INDEX_PROPERTY = 0;

        private const int COLUMN_INDEX_DISPLAY_AS = 1;

        private const int COLUMN_INDEX_DATA_TYPE = 2;

        /// <summary>
        /// Image list holding the up and down arrow images. initForm selects the image from it
        /// through localized integer indices.
        /// </summary>
        private static readonly ImageList arrowImageList = LImageList.getLocalizedImageList("DRAWING_VIEWER_ICONS");

        /// <summary>
        /// Prefix for the generated names of user-defined columns. onCustomButton_click appends 1,
        /// 2, … until it finds a name not yet in column 0.
        /// </summary>
        private static readonly String USER_DEFINED_COLUMN = LString.getLocalizedString("RENVONIX_USER_DEFINED_COLUMN");

        /// <summary>
        /// The four data type strings are the only link between the grid text and the data type
        /// codes. addRowToPropertyGrid writes them, processOk and isParameterInUse compare against
        /// them, and onPropertiesGrid_enterCell uses them to decide whether column 0 may be edited.
        /// </summary>
        private static readonly String DATA_TYPE_NUMBER_AS_STRING = LString.getLocalizedString("RENVONIX_DATA_TYPE_NUMBER");

        private static readonly String DATA_TYPE_TEXT_AS_STRING = LString.getLocalizedString("RENVONIX_DATA_TYPE_TEXT");

        private static readonly String DATA_TYPE_DATE_AS_STRING = LString.getLocalizedString("RENVONIX_DATA_TYPE_DATE");

        private static readonly String DATA_TYPE_PARAMETER_AS_STRING = LString.getLocalizedString("RENVONIX_DATA_TYPE_PARAMETER");

        private static readonly String INVALID_BOM_PARAMETER_TITLE = LString.getLocalizedString("RENVONIX_INVALID_BOM_PARAMETER_TITLE");

        private static readonly String INVALID_BOM_PARAMETER_MSG = LString.getLocalizedString("RENVONIX_INVALID_BOM_PARAMETER_MSG");

        /// <summary>
        /// Set by setStandardDialog. Used to re-query the OK state after edits and removals.
        /// </summary>
        private StandardDialog dialog;

        private BOMProperties bomProperties;

        /// <summary>
        /// Built anew on each processOk call. Stays null until the first call, so getColumnData
        /// returns null before OK is processed.
        /// </summary>
        private Sequence columnDataList;

        /// <summary>
        /// Value reported by canEnableOk. afterEdit clears it when it finds duplicate parameter
        /// names, and onRemoveButton_click sets it again once no duplicates remain.
        /// </summary>
        private bool enableOK;

        /// <summary>
        /// Result of the last isParameterInUse scan. While true, onPropertiesGrid_enterCell forces
        /// the grid selection back to duplicateRowIndex.
        /// </summary>
        private bool areDuplicateParameters;

        /// <summary>
        /// True only between an afterEdit that has just shown the duplicate message and the next
        /// enterCell, so the message is not shown twice for one edit.
        /// </summary>
        private bool userAlerted;

        /// <summary>
        /// The row that was being edited when the last duplicate was found. This is not necessarily
        /// one of the two rows that match.
        /// </summary>
        private int duplicateRowIndex;

        private FlatListView availablePropertiesListView;

        private ColumnHeader columnHeader;

        private FlatGrid propertiesGrid;

        private FlatButton addButton;

        private FlatButton removeButton;

        private FlatButton customButton;

        private ImageButton upArrowButton;

        private ImageButton downArrowButton;

        // In the order of the data type codes (0 number, 1 text, 2 date, 3 parameter).
        private static readonly String[] DATA_TYPE_LIST = { DATA_TYPE_NUMBER_AS_STRING, DATA_TYPE_TEXT_AS_STRING, DATA_TYPE_DATE_AS_STRING, DATA_TYPE_PARAMETER_AS_STRING };

        /// <summary>
        /// Order matters here: initForm sizes the grid before initGrid derives the column widths
        /// from that size. The grid must also exist with its header row before any data row is
        /// appended.
        /// </summary>
        public BOMInsertColumnPage(Sequence columnList)
            : base()
        {
            this.enableOK = true;
            this.areDuplicateParameters = false;
            this.userAlerted = false;
            this.availablePropertiesListView = new FlatListView();
            this.columnHeader = new ColumnHeader();
            this.propertiesGrid = new FlatGrid();
            this.addButton = new FlatButton();
            this.removeButton = new FlatButton();
            this.customButton = new FlatButton();
            this.upArrowButton = new ImageButton();
            this.downArrowButton = new ImageButton();
            this.setLocalizationMode(2);
            this.initForm();
            this.initGrid();
            // One grid row is appended per incoming column, in list order, so the grid's row order
            // reproduces the column order.
            InputIterator inputIterator = columnList.start();
            BOMColumnData columnData;
            BOMInsertColumnPage.PropertyData propertyData;
            String localizedPropertyName;
            while (!inputIterator.atEnd())
            {
                columnData = (BOMColumnData)inputIterator.nextElement();
                propertyData = new BOMInsertColumnPage.PropertyData(this, columnData.getPropertyType(), columnData.getPropertyID(), columnData.getDataType());
                localizedPropertyName = PropertyDisplayNames.getName(columnData.getPropertyID());
                // Uses the property's localized name if it has one, and otherwise falls back to
                // the column's own display name. For example, a user-defined column with no
                // registered name shows its display text in both column 0 and column 1.
                if (localizedPropertyName == null || StringImpl.length(localizedPropertyName) == 0)
                {
                    localizedPropertyName = columnData.getDisplayName();
                }
                this.addRowToPropertyGrid(propertyData, localizedPropertyName, columnData.getDisplayName(), columnData.isHidden());
            }
            this.bomProperties = new BOMProperties();
            Sequence allProperties = this.bomProperties.getAllProperties();
            InputIterator inputIterator2 = allProperties.start();
            // Every known property whose ID is absent from columnList goes into the sorted
            // available list, so a property is never offered twice. ID_PART_FILE_NAME is never
            // offered.
            while (!inputIterator2.atEnd())
            {
                EngineeringProperty engineeringProperty = (EngineeringProperty)inputIterator2.nextElement();
                String id = engineeringProperty.getID();
                if (!StringImpl.equals(id, "ID_PART_FILE_NAME"))
                {
                    if (!this.isPropertyInList(id, columnList))
                    {
                        String name = PropertyDisplayNames.getName(id);
                        BOMInsertColumnPage.PropertyData propertyData2 = new BOMInsertColumnPage.PropertyData(this, engineeringProperty.getPropertyType(), id, engineeringProperty.getDataType());
                        GenericListItem genericListItem = new GenericListItem(propertyData2, name);
                        this.addAvailablePropertyToList(genericListItem);
                    }
                }
            }
            // Nothing is selected yet, so this disables Add. The two calls that follow set Remove
            // and the arrow buttons from the grid's current selection.
            this.onAvailablePropertiesListView_click(null, null);
            this.checkRemoveButtonStatus();
            this.checkArrowButtonsStatus();
            this.setHelpID("Insert_Column");
            this.setLayout(0);
        }

        /// <summary>
        /// Returns the flag kept by afterEdit and onRemoveButton_click. Both handlers call
        /// dialog.checkOk so the dialog re-reads it.
        /// </summary>
        public virtual bool canEnableOk(StandardDialog dialog)
        {
            return this.enableOK;
        }

        public virtual Sequence getColumnData()
        {
            return this.columnDataList;
        }

        /// <summary>
        /// Rebuilds columnDataList from grid rows 1 to rowCount-1 in their on-screen order,
        /// skipping header row 0. With a header and three data rows, rowCount is 4 and rows 1, 2
        /// and 3 are read. Always returns true.
        /// </summary>
        public virtual bool processOk(StandardDialog dialog)
        {
            this.columnDataList = new SList();
            int rowCount = this.propertiesGrid.getRowCount();
            int i = 1;
            while (i < rowCount)
            {
                Cell cell = this.propertiesGrid.getCell(i, 0);
                BOMInsertColumnPage.PropertyData propertyData = (BOMInsertColumnPage.PropertyData)cell.getObject();
                cell = this.propertiesGrid.getCell(i, 1);
                String cellText = cell.getText();
                bool defaultDisplay = false;
                // The code defaults to 1 (text). It changes only when the data type cell matches
                // the date, number or parameter string exactly, so the text string and any other
                // text both produce 1.
                int dataType = 1;
                cell = this.propertiesGrid.getCell(i, 2);
                String dataTypeText = cell.getText();
                if (StringImpl.equals(dataTypeText, BOMInsertColumnPage.DATA_TYPE_DATE_AS_STRING))
                {
                    dataType = 2;
                }
				else
				{
					if (StringImpl.equals(dataTypeText, BOMInsertColumnPage.DATA_TYPE_NUMBER_AS_STRING))
					{
						dataType = 0;
					}
					else
					{
						if (StringImpl.equals(dataTypeText, BOMInsertColumnPage.DATA_TYPE_PARAMETER_AS_STRING))
						{
							dataType = 3;
						}
					}
				}
                // The type and ID come from the stored PropertyData, and the display name from the
                // column-1 cell as the user left it. The last argument is always false here.
                BOMColumnData value = new BOMColumnData(propertyData.propertyType, dataType, propertyData.propertyID, cellText, defaultDisplay);
                this.columnDataList.add(value);
                i++;
            }
            return true;
        }

        public virtual void processCancel(StandardDialog dialog)
        {       
        }

        /// <summary>
        /// Keeps the dialog so grid handlers can call checkOk, and sets its border style.
        /// </summary>
        public virtual void setStandardDialog(StandardDialog dialog)
        {
            this.dialog = dialog;
            this.dialog.setBorderStyle(6);
        }

        /// <summary>
        /// Inserts the item before the first existing item whose text sorts after it, or appends it
        /// if none does. This keeps an already ordered list ordered. Example: with items "A" and
        /// "C", adding "B" compares greater than "A" and less than "C", so it goes in at index 1.
        /// An item with the same text as an existing one goes after it.
        /// </summary>
        private void addAvailablePropertyToList(GenericListItem itemToAdd)
        {
            ListItem[] items = this.availablePropertiesListView.getItems();
            ListItem[] array = items;
            for (int i = 0; i < array.Length; i++)
            {
                GenericListItem genericListItem = (GenericListItem)array[i];
                if (StringUtil.compare(itemToAdd.getText(), genericListItem.getText()) < 0)
                {
                    this.availablePropertiesListView.insertItem(i, itemToAdd);
                    return;
                }
            }
            this.availablePropertiesListView.addItem(itemToAdd);
        }

        /// <summary>
        /// Appends a row at the current row count and returns its index. For example, a grid with
        /// the header and two data rows has rowCount 3, so the new row is index 3. Column 0 shows
        /// the property ID for parameter rows and propertyName otherwise. The PropertyData is
        /// attached to that cell for later handlers to read.
        /// </summary>
        private int addRowToPropertyGrid(BOMInsertColumnPage.PropertyData propertyData, String propertyName, String displayName, bool hidden)
        {
            int rowCount = this.propertiesGrid.getRowCount();
            this.propertiesGrid.insertRows(rowCount, 1);
            Cell cell = this.propertiesGrid.getCell(rowCount, 0);
            if (propertyData.dataType == 3)
            {
                cell.setText(propertyData.propertyID);
            }
            else
            {
                cell.setText(propertyName);
            }
            cell.setObject(propertyData);
            cell = this.propertiesGrid.getCell(rowCount, 1);
            cell.setText(displayName);
            cell = this.propertiesGrid.getCell(rowCount, 2);
            // Maps the data type code to its localized string. Any code other than 0, 2 or 3 is
            // shown as text.
            if (propertyData.dataType == 2)
            {
                cell.setText(BOMInsertColumnPage.DATA_TYPE_DATE_AS_STRING);
			}
			else
			{
				if (propertyData.dataType == 0)
				{
					cell.setText(BOMInsertColumnPage.DATA_TYPE_NUMBER_AS_STRING);
				}
				else
				{
					if (propertyData.dataType == 3)
					{
						cell.setText(BOMInsertColumnPage.DATA_TYPE_PARAMETER_AS_STRING);
					}
					else
					{
						cell.setText(BOMInsertColumnPage.DATA_TYPE_TEXT_AS_STRING);
					}
				}
			}
            return rowCount;
        }

        /// <summary>
        /// Remove is enabled only if some row is selected and at least one data row exists beyond
        /// header row 0.
        /// </summary>
        private void checkRemoveButtonStatus()
        {
            int[] selectedRowIndexies = this.propertiesGrid.getSelRowNums();
            int rowCount = this.propertiesGrid.getRowCount();
			bool enabled;

			if (selectedRowIndexies.Length > 0 && this.propertiesGrid.getRowCount() > 1)
			{
				enabled = true;
			}
			else
			{
				enabled = false;
			}

            this.removeButton.setEnabled(enabled);
        }

        /// <summary>
        /// Both arrows need exactly one selected row. Up also needs a row below row 1, since data
        /// row 1 cannot move above the header. Down also needs a row above the last row.
        /// </summary>
        private void checkArrowButtonsStatus()
        {
            int[] selectedRowIndexies = this.propertiesGrid.getSelRowNums();
			bool enabled;
			if (selectedRowIndexies.Length == 1 && this.propertiesGrid.getSelRow() > 1)
			{
				enabled = true;
			}
			else
			{
				enabled = false;
			}

            this.upArrowButton.setEnabled(enabled);

			bool downEnabled;
			if (selectedRowIndexies.Length == 1 && this.propertiesGrid.getSelRow() < this.propertiesGrid.getRowCount() - 1)
			{
				downEnabled = true;
			}
			else
			{
				downEnabled = false;
			}

            this.downArrowButton.setEnabled(downEnabled);
        }

        private void initGrid()
        {
            // Splits the grid width, scaled by the logical X factor, into thirds. The first two
            // columns are one unit narrower than the third.
            int columnWidth = Utilities.doubleToInt(Strip.LOGICAL_SIZE_X * this.propertiesGrid.getWidth() / 3.0);
            Column column = new Column();
            column.setText(LString.getLocalizedString("RENVONIX_PROPERTY"));
            column.setSize(columnWidth - 1);
            column.setCanEdit(false);
            column.setTextAlignment(0);
            Column column2 = new Column();
            column2.setText(LString.getLocalizedString("RENVONIX_DISPLAY_AS"));
            column2.setSize(columnWidth - 1);
            column2.setCanEdit(true);
            column2.setTextAlignment(2);
            Column column3 = new Column();
            column3.setText(LString.getLocalizedString("RENVONIX_DATA_TYPE"));
            column3.setSize(columnWidth);
            column3.setCanEdit(false);
            column3.setTextAlignment(2);
            this.propertiesGrid.setColumns(new Column[]
			{
				column,
				column2,
				column3
			});
            // Row height is 20 logical units scaled by the Y factor. setRowCount(1) leaves only
            // the header row, which every row loop in this class skips or treats as row 0.
            this.propertiesGrid.setRowSize(Utilities.doubleToInt(20.0 * Strip.LOGICAL_SIZE_Y));
            this.propertiesGrid.setRowCount(1);
            this.propertiesGrid.setTextAlignment(2);
            this.propertiesGrid.setFixedCols(0);
            this.propertiesGrid.setHighlightStyle(5);
            this.propertiesGrid.setLostFocusStyle(1);
        }

        /// <summary>
        /// Exact, case-sensitive match against the column-0 text of every row, header row 0
        /// included. onCustomButton_click relies on it to generate unique names.
        /// </summary>
        private bool isNameInUse(String propertyName)
        {
            int rowCount = this.propertiesGrid.getRowCount();
            int i = 0;
            bool result;
            while (i < rowCount)
            {
                Cell cell = this.propertiesGrid.getCell(i, 0);
                String cellText = cell.getText();
                if (StringImpl.equals(propertyName, cellText))
                {
                    result = true;
                    return result;
                }
                i++;
            }
            result = false;
            return result;
        }

        /// <summary>
        /// Linear search of the column list by property ID. Returns false for an empty list.
        /// </summary>
        private bool isPropertyInList(String propertyID, Sequence listOfBOMColumnData)
        {
            InputIterator inputIterator = listOfBOMColumnData.start();
            BOMColumnData columnData;
            bool result;
            while (!inputIterator.atEnd())
            {
                columnData = (BOMColumnData)inputIterator.nextElement();
                if (StringImpl.equals(columnData.getPropertyID(), propertyID))
                {
                    result = true;
                    return result;
                }
            }
            result = false;
            return result;
        }

        /// <summary>
        /// Returns true if any two different rows both have the parameter data type and the same
        /// column-0 text. For example, if rows 1 and 3 are both parameters named "P", it returns
        /// true and records selectedRowIndex, not 1 or 3, as duplicateRowIndex. Passing null for
        /// newText skips the write-back step and only scans.
        /// </summary>
        private bool isParameterInUse(String newText, int selectedRowIndex, int selectedColumnIndex)
        {
            int rowCount = this.propertiesGrid.getRowCount();
            this.areDuplicateParameters = false;
            if (newText != null)
            {
                Cell cell = this.propertiesGrid.getCell(selectedRowIndex, 2);
                Cell cell2 = this.propertiesGrid.getCell(selectedRowIndex, 0);
                BOMInsertColumnPage.PropertyData propertyData = (BOMInsertColumnPage.PropertyData)cell2.getObject();
                // For user-defined rows, the edited text is copied into the matching cell before
                // the scan, so the comparison below already sees the new value of the edited data
                // type or name cell.
                if ((propertyData.propertyType & 16) == 16)
                {
                    if (selectedColumnIndex == 2)
                    {
                        cell.setText(newText);
                    }
                    if (selectedColumnIndex == 0)
                    {
                        cell2.setText(newText);
                    }
                }
            }
            // Compares every ordered pair of rows, which is quadratic in the row count. The flag
            // is overwritten for each parameter pair, but the method returns as soon as one pair
            // matches, so the flag is true only on that return.
            int i = 0;
            while (i < rowCount)
            {
                for (int j = 0; j < rowCount; j++)
                {
                    if (i != j)
                    {
                        Cell cell3 = this.propertiesGrid.getCell(i, 2);
                        Cell cell4 = this.propertiesGrid.getCell(j, 2);
                        if (StringImpl.equals(cell3.getText(), BOMInsertColumnPage.DATA_TYPE_PARAMETER_AS_STRING) && StringImpl.equals(cell4.getText(), BOMInsertColumnPage.DATA_TYPE_PARAMETER_AS_STRING))
                        {
                            Cell cell5 = this.propertiesGrid.getCell(i, 0);
                            Cell cell6 = this.propertiesGrid.getCell(j, 0);
                            this.areDuplicateParameters = StringImpl.equals(cell5.getText(), cell6.getText());
                            if (this.areDuplicateParameters)
                            {
                                this.duplicateRowIndex = selectedRowIndex;
                                return true;
                            }
                        }
                    }
                }
                i++;
            }
            return false;
        }

        /// <summary>
        /// Gives all columns an equal third of the scaled grid width. Unlike initGrid, it does not
        /// shave one unit off the first two columns.
        /// </summary>
        private void onPageResize(Object source, Event _event)
        {
            int columnWidth = Utilities.doubleToInt(Strip.LOGICAL_SIZE_X * this.propertiesGrid.getWidth() / 3.0);
            for (int i = 0; i < this.propertiesGrid.getColumns().Length; i++)
            {
                this.propertiesGrid.getCol(i).setSize(columnWidth);
            }
        }

        /// <summary>
        /// Moves each selected available property into a new grid row, using its list text as both
        /// the property name and the initial display text, then removes it from the list.
        /// Afterwards the current cell moves to the last cell of the last row, and the button
        /// states are refreshed against the now-empty list selection.
        /// </summary>
        private void onAddButton_click(Object source, Event e)
        {
			foreach (GenericListItem itemToRemove in this.availablePropertiesListView.getSelectedItems())
			{
				String propertyName = itemToRemove.getText();
				BOMInsertColumnPage.PropertyData propertyData = (BOMInsertColumnPage.PropertyData)itemToRemove.getObject();
				this.addRowToPropertyGrid(propertyData, propertyName, propertyName, false);
				itemToRemove.remove();
			}
            this.propertiesGrid.setCell(this.propertiesGrid.getRowCount() - 1, this.propertiesGrid.getColCount() - 1);
            this.propertiesGrid.focus();
            this.onAvailablePropertiesListView_click(null, null);
            this.checkRemoveButtonStatus();
            this.checkArrowButtonsStatus();
        }

        private void onAvailablePropertiesListView_click(Object sender, Event e)
        {
            // Add is enabled exactly when the list view has a selection.
            ListItem[] items = this.availablePropertiesListView.getSelectedItems();
            this.addButton.setEnabled(items.Length > 0);
        }

        private void onAvailablePropertiesListView_doubleClick(Object sender, Event e)
        {
            // Adds the double-clicked item, then refreshes Add. The item has left the list, so Add
            // ends up disabled.
            this.onAddButton_click(sender, e);
            this.onAvailablePropertiesListView_click(sender, e);
        }

        /// <summary>
        /// Builds a unique name from the user-defined prefix plus a counter that starts at 1. If
        /// the names with 1 and 2 are already in column 0, the new row uses 3. The new row is
        /// created with the user-defined type flag 16 and the text type.
        /// </summary>
        private void onCustomButton_click(Object source, Event e)
        {
            int index = 1;
            String columnName = new java.lang.StringBuffer().append(BOMInsertColumnPage.USER_DEFINED_COLUMN).append(index).ToString();
            while (this.isNameInUse(columnName))
            {
				index = index + 1;
                columnName = new java.lang.StringBuffer().append(BOMInsertColumnPage.USER_DEFINED_COLUMN).append(index).ToString();
            }
            BOMInsertColumnPage.PropertyData propertyData = new BOMInsertColumnPage.PropertyData(this,16, columnName, 1);
            int row = this.addRowToPropertyGrid(propertyData, columnName, columnName, false);
            this.propertiesGrid.setCell(this.propertiesGrid.getRowCount() - 1, this.propertiesGrid.getColCount() - 1);
            this.propertiesGrid.focus();
            // Only rows created here get a combo box editor on the data type cell. This is the
            // only place a row's data type can change, and the combo's entries are the four
            // localized type strings.
            Cell cell = this.propertiesGrid.getCell(row, 2);
            ComboBox comboBox = new ComboBox();
            comboBox.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onDataTypeComboSelectionChanged"));
            comboBox.setItems(BOMInsertColumnPage.DATA_TYPE_LIST);
            cell.setEditor(comboBox);
            cell.setCanEdit(true);
        }

        /// <summary>
        /// Assumes the combo belongs to the currently selected row. Copies the chosen text into
        /// that row's data type cell, which processOk later parses back into a code.
        /// </summary>
        private void onDataTypeComboSelectionChanged(Object source, Event _event)
        {
            int selRow = this.propertiesGrid.getSelRow();
            Cell cell = this.propertiesGrid.getCell(selRow, 2);
            ComboBox comboBox = (ComboBox)cell.getEditor();
            if (comboBox != null)
            {
                cell.setText(comboBox.getSelectedText());
            }
        }

        /// <summary>
        /// Swaps the selected row with the row above only when the selected row is 2 or higher, so
        /// neither header row 0 nor data row 1 moves upward. The one-argument setRow then moves the
        /// selection to follow the row.
        /// </summary>
        private void onUpArrowButtonClicked(Object source, Event e)
        {
            int selectedRow = this.propertiesGrid.getSelRow();
            if (selectedRow - 1 > 0)
            {
                Row row = this.propertiesGrid.getRow(selectedRow);
                Row rowAbove = this.propertiesGrid.getRow(selectedRow - 1);
                this.propertiesGrid.setRow(selectedRow - 1, row);
                this.propertiesGrid.setRow(selectedRow, rowAbove);
                this.propertiesGrid.setRow(selectedRow - 1);
                this.propertiesGrid.focus();
            }
            this.checkArrowButtonsStatus();
        }

        /// <summary>
        /// Swaps the selected row with the row below when a row exists below it, then moves the
        /// selection down with the row.
        /// </summary>
        private void onDownArrowButtonClicked(Object source, Event e)
        {
            int selectedRow = this.propertiesGrid.getSelRow();
            if (this.propertiesGrid.getRowCount() > selectedRow + 1)
            {
                Row row = this.propertiesGrid.getRow(selectedRow);
                Row rowBelow = this.propertiesGrid.getRow(selectedRow + 1);
                this.propertiesGrid.setRow(selectedRow + 1, row);
                this.propertiesGrid.setRow(selectedRow, rowBelow);
                this.propertiesGrid.setRow(selectedRow + 1);
                this.propertiesGrid.focus();
            }
            this.checkArrowButtonsStatus();
        }

        private void onPropertiesGrid_click(Object sender, Event e)
        {
            this.checkRemoveButtonStatus();
            this.checkArrowButtonsStatus();
        }

        /// <summary>
        /// Column 0 can be edited only while the row's type text is the parameter string. Column 1
        /// can always be edited.
        /// </summary>
        private void onPropertiesGrid_enterCell(Object sender, EnterCellEvent e)
        {
            int selRow = this.propertiesGrid.getSelRow();
            Cell cell = this.propertiesGrid.getCell(selRow, 2);
            String cellText = cell.getText();
            Cell cell2 = this.propertiesGrid.getCell(selRow, 0);
            Cell cell3 = this.propertiesGrid.getCell(selRow, 1);
            if (StringImpl.equals(cellText, BOMInsertColumnPage.DATA_TYPE_PARAMETER_AS_STRING))
            {
                cell2.setCanEdit(true);
			}
			else
			{
				cell2.setCanEdit(false);
			}
            cell3.setCanEdit(true);
            // While a duplicate is outstanding, entering any other row shows the message, unless
            // afterEdit has just shown it. The selection is then pulled back to the duplicate row
            // until the user resolves the duplicate.
            if (!this.userAlerted && this.areDuplicateParameters && selRow != this.duplicateRowIndex)
            {
                FlatMessageBox.show(null, BOMInsertColumnPage.INVALID_BOM_PARAMETER_MSG, BOMInsertColumnPage.INVALID_BOM_PARAMETER_TITLE, 64);
            }
            if (this.areDuplicateParameters)
            {
                this.propertiesGrid.setRow(this.duplicateRowIndex);
            }
            // Cleared after each cell entry, so an alert from afterEdit suppresses exactly one
            // later message.
            this.userAlerted = false;
        }

        /// <summary>
        /// Runs the duplicate check on the edited text. On a duplicate it shows the message, marks
        /// the alert as given and disables OK. Otherwise, an edit in column 0 becomes the row's
        /// propertyID, and OK is enabled. In both cases the dialog then re-reads canEnableOk.
        /// </summary>
        private void onPropertiesGrid_afterEdit(Object sender, AfterEditEvent afterEdit)
        {
            int selRow = this.propertiesGrid.getSelRow();
            int selCol = this.propertiesGrid.getSelCol();
            this.userAlerted = false;
            Cell cell = this.propertiesGrid.getCell(selRow, 0);
            BOMInsertColumnPage.PropertyData propertyData = (BOMInsertColumnPage.PropertyData)cell.getObject();
            if (this.isParameterInUse(afterEdit.text, selRow, selCol))
            {
                FlatMessageBox.show(null, BOMInsertColumnPage.INVALID_BOM_PARAMETER_MSG, BOMInsertColumnPage.INVALID_BOM_PARAMETER_TITLE, 64);
                this.userAlerted = true;
                this.enableOK = false;
            }
            else
            {
                // The ID is updated only when no duplicate was found. After a rejected edit the
                // cell text may already show the new name while propertyID still holds the old
                // one.
                if (selCol == 0 && propertyData != null)
                {
                    propertyData.propertyID = afterEdit.text;
                }
                this.enableOK = true;
            }
            this.dialog.checkOk();
        }

        private void onPropertiesGrid_keyUp(Object sender, KeyEvent e)
        {
            this.checkRemoveButtonStatus();
            this.checkArrowButtonsStatus();
        }

        /// <summary>
        /// Removes the selected range of rows unless the range starts at header row 0. pushFront
        /// reverses the indices, so rows are deleted from the highest index down and the lower
        /// indices stay valid. For example, selecting rows 2 to 4 gives the order 4, 3, 2.
        /// </summary>
        private void onRemoveButton_click(Object source, Event e)
        {
            int selRowMin = this.propertiesGrid.getSelRowMin();
            int selRowMax = this.propertiesGrid.getSelRowMax();
            if (selRowMin != 0)
            {
                SList sList = new SList();
                SList sList2 = new SList();
                for (int i = selRowMin; i <= selRowMax; i++)
                {
                    Cell cell = this.propertiesGrid.getCell(i, 0);
                    BOMInsertColumnPage.PropertyData value = (BOMInsertColumnPage.PropertyData)cell.getObject();
                    sList.pushFront(new java.lang.Integer(i));
                    sList2.add(value);
                }
                InputIterator inputIterator = sList.start();
                while (!inputIterator.atEnd())
                {
                    java.lang.Integer integer = (java.lang.Integer)inputIterator.nextElement();
                    int rowIndex = integer.intValue();
                    this.propertiesGrid.removeRows(rowIndex, rowIndex);
                }
                InputIterator inputIterator2 = sList2.start();
                while (!inputIterator2.atEnd())
                {
                    BOMInsertColumnPage.PropertyData propertyData = (BOMInsertColumnPage.PropertyData)inputIterator2.nextElement();
                    // Rows whose type is exactly 16 are dropped. All other rows go back into the
                    // available list in sorted position under their registered display name.
                    if (propertyData.propertyType != 16)
                    {
                        String name = PropertyDisplayNames.getName(propertyData.propertyID);
                        GenericListItem itemToAdd = new GenericListItem(propertyData, name);
                        this.addAvailablePropertyToList(itemToAdd);
                    }
                }
            }
            this.checkRemoveButtonStatus();
            this.checkArrowButtonsStatus();
            // Rescans the remaining rows with no edited text and re-enables OK only if no
            // duplicate parameter names remain.
            bool inUse = this.isParameterInUse(null, 0, 0);
            this.enableOK = !inUse;
            this.dialog.checkOk();
        }

        /// <summary>
        /// Sets fixed pixel positions and sizes. Anchor values keep the list view, buttons and grid
        /// positioned as the page resizes. Each handler is bound by its method name as a string, so
        /// renaming a handler method without updating its string breaks that binding.
        /// </summary>
        private void initForm()
        {
            base.setSize(new Point(444, 262));
            base.setText(LString.getLocalizedString("RENVONIX_INSERT_COLUMN"));
            base.addOnResize(new com.ms.wfc.core.EventHandler(this, "onPageResize"));
            this.columnHeader.setText(LString.getLocalizedString("RENVONIX_STANDARD_PROPERTIES"));
            this.columnHeader.setWidth(134);
            this.availablePropertiesListView.setControlID("availablePropertiesListView");
            this.availablePropertiesListView.setLocation(new Point(4, 4));
            this.availablePropertiesListView.setSize(new Point(150, 254));
            this.availablePropertiesListView.setTabIndex(0);
            this.availablePropertiesListView.setHeaderStyle(1);
            this.availablePropertiesListView.setBorderStyle(1);
            this.availablePropertiesListView.setView(1);
            this.availablePropertiesListView.setMultiSelect(false);
            this.availablePropertiesListView.setFullRowSelect(true);
            this.availablePropertiesListView.setHideSelection(false);
            this.availablePropertiesListView.setAnchor(7);
            this.availablePropertiesListView.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAvailablePropertiesListView_click"));
            this.availablePropertiesListView.addOnDoubleClick(new com.ms.wfc.core.EventHandler(this, "onAvailablePropertiesListView_doubleClick"));
            this.availablePropertiesListView.setColumns(new ColumnHeader[]
			{
				this.columnHeader
			});
            this.addButton.setControlID("addButton");
            this.addButton.setLocation(new Point(166, 27));
            this.addButton.setSize(new Point(56, 23));
            this.addButton.setTabIndex(1);
            this.addButton.setAnchor(5);
            this.addButton.setText(LString.getLocalizedString("RENVONIX_ADD_"));
            this.addButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAddButton_click"));
            this.removeButton.setControlID("removeButton");
            this.removeButton.setLocation(new Point(166, 60));
            this.removeButton.setSize(new Point(56, 23));
            this.removeButton.setTabIndex(2);
            this.removeButton.setAnchor(5);
            this.removeButton.setText(LString.getLocalizedString("RENVONIX_REMOVE_1"));
            this.removeButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRemoveButton_click"));
            this.upArrowButton.setControlID("upArrowButton");
            this.upArrowButton.setLocation(new Point(166, 95));
            this.upArrowButton.setSize(new Point(56, 23));
            this.upArrowButton.setTabIndex(3);
            this.upArrowButton.setAnchor(5);
            this.upArrowButton.setImageAlign(18);
            this.upArrowButton.setImageList(BOMInsertColumnPage.arrowImageList);
            this.upArrowButton.setImageIndex(LInteger.getLocalizedInteger("DRAWING_UP_ARROW"));
            this.upArrowButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onUpArrowButtonClicked"));
            this.downArrowButton.setControlID("downArrowButton");
            this.downArrowButton.setLocation(new Point(166, 128));
            this.downArrowButton.setSize(new Point(56, 23));
            this.downArrowButton.setTabIndex(4);
            this.downArrowButton.setAnchor(5);
            this.downArrowButton.setImageAlign(18);
            this.downArrowButton.setImageList(BOMInsertColumnPage.arrowImageList);
            this.downArrowButton.setImageIndex(LInteger.getLocalizedInteger("DRAWING_DOWN_ARROW"));
            this.downArrowButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onDownArrowButtonClicked"));
            this.customButton.setControlID("customButton");
            this.customButton.setLocation(new Point(166, 168));
            this.customButton.setSize(new Point(56, 23));
            this.customButton.setTabIndex(5);
            this.customButton.setAnchor(5);
            this.customButton.setText(LString.getLocalizedString("RENVONIX_CUSTOM"));
            this.customButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onCustomButton_click"));
            this.propertiesGrid.setControlID("propertiesGrid");
            this.propertiesGrid.setLocation(new Point(234, 4));
            this.propertiesGrid.setSize(new Point(204, 254));
            this.propertiesGrid.setTabIndex(6);
            this.propertiesGrid.setAnchor(15);
            this.propertiesGrid.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPropertiesGrid_click"));
            this.propertiesGrid.addOnKeyUp(new KeyEventHandler(this, "onPropertiesGrid_keyUp"));
            this.propertiesGrid.addOnEnterCell(new com.renvonix.ui.grid.EnterCellEventHandler(this, "onPropertiesGrid_enterCell"));
            this.propertiesGrid.addOnAfterEdit(new AfterEditEventHandler(this, "onPropertiesGrid_afterEdit"));
            base.setNewControls(new Control[]
			{
				this.upArrowButton,
				this.downArrowButton,
				this.customButton,
				this.removeButton,
				this.addButton,
				this.propertiesGrid,
				this.availablePropertiesListView
			});
        }
    }
}
