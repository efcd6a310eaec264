/*
 * Builds and runs the item-properties page, a three-tab form hosted by a StandardDialog: read-only
 * general information, an editable number and description, and a two-column grid of custom
 * property names and values. The host fills the page through the set* methods; the dialog asks
 * canEnableOk whether OK may be pressed and calls processOk when it is; afterwards the host reads
 * the get* and has*Changed methods to learn what to save. The first key press in an edit box, or
 * the first real change in the grid, flips hasKeyBeenPressed and asks the dialog to re-check OK.
 * Grid rows are tracked in currentlyAddedProperties against the global list from
 * RepositoryOptions, which limits what the nested add-properties dialog offers; its result handler
 * writes the chosen names back into the grid.
 */
using System;
using System.ComponentModel;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.text;
using java.util;
using Array = com.fenvovio.jgl.Array;
using HashMap = com.fenvovio.jgl.HashMap;
using Container = com.fenvovio.jgl.Container;

namespace com.renvonix.repository.ui
{

	/// <summary>
	/// The dialog-facing methods below (canEnableOk, processOk, processCancel, getBaseHelpID) each
	/// receive or serve the hosting StandardDialog; setStandardDialog must also be called so that
	/// doKeyPress can ask that dialog to re-check its OK button.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public class RepositoryItemPropertiesPage :  StandardPage, IDialogObserver
	{
			/// <summary>
			/// Hosting dialog; it stays null until setStandardDialog is called, and doKeyPress then
			/// skips the OK re-check.
			/// </summary>
			private StandardDialog dialog;
			/// <summary>
			/// Latches to true on the first edit and is never reset; canEnableOk reads it to allow
			/// OK.
			/// </summary>
			private bool hasKeyBeenPressed = false;
			/// <summary>
			/// Baseline passed in by setDescription; the getters fall back to it whenever the new
			/// value is missing or equal.
			/// </summary>
			private string originalDescription;
			private string originalNumber;
			/// <summary>
			/// Baseline map from setCustomPropertyValues; getCustomProperties returns it when no
			/// grid change was recorded, and onCustomPropertyValueChanged compares edits against
			/// it.
			/// </summary>
			private HashMap originalCustomPropKeyValuePairs = null;
			/// <summary>
			/// Rebuilt from the grid rows by processOk, and only when a custom property change was
			/// recorded.
			/// </summary>
			private HashMap newCustomPropKeyValuePairs = null;
			/// <summary>
			/// Set by grid edits or row removal; once it is true, onCustomPropertyValueChanged
			/// stops re-checking, so reverting an edit later does not clear it.
			/// </summary>
			private bool atLeastOnePropertyChanged = false;
			/// <summary>
			/// Trimmed edit-box text captured in processOk, or null when the trimmed text is empty.
			/// </summary>
			private string newDescription;
			private string newNumber;
			/// <summary>
			/// Prefix joined to the selected tab's help ID in onTabChanged.
			/// </summary>
			private string baseHelpID;
			/// <summary>
			/// Localized placeholder shown when an author, time, name, location or size is missing.
			/// </summary>
			private readonly string UNKNOWN;
			private DateFormat dateFormatter = DateFormat.getDateTimeInstance(DateFormat.MEDIUM, DateFormat.MEDIUM, java.util.Locale.getDefault());
			/// <summary>
			/// Every custom property name the repository allows; canAddCustomProperty and
			/// getRemainingCustomProperties measure the grid against it.
			/// </summary>
			private readonly Sequence GLOBAL_CUSTOM_PROPERTIES;
			/// <summary>
			/// Grid row height in pixels, scaled by the strip's logical Y factor; for example, a
			/// factor of 1.5 gives 30.
			/// </summary>
			private readonly int GRID_ROW_HEIGHT;
			/// <summary>
			/// Names currently shown in the grid, kept in step with grid rows by the add and remove
			/// methods; processOk sets it to null.
			/// </summary>
			private Sequence currentlyAddedProperties = new Array();
			/// <summary>
			/// When true, both edit boxes and the grid's value column are read-only, OK can never
			/// be enabled and both grid buttons stay disabled.
			/// </summary>
			private bool showReadOnly = false;
			/// <summary>
			/// Component container disposed together with the page in dispose.
			/// </summary>
			private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
			/// <summary>
			/// Caption labels come first in this group of fields; the matching *Value labels
			/// further down show the data passed to the setters.
			/// </summary>
			private FlatLabel size = new FlatLabel();
			private FlatLabel fileType = new FlatLabel();
			private FlatLabel location = new FlatLabel();
			private FlatLabel lastModificationTime = new FlatLabel();
			private FlatLabel numberOfVersions = new FlatLabel();
			private FlatLabel lastModifiedBy = new FlatLabel();
			private FlatLabel createdBy = new FlatLabel();
			private FlatLabel creationTime = new FlatLabel();
			private FlatLabel lastAccessTime = new FlatLabel();
			private FlatLabel lastAccessedBy = new FlatLabel();
			private FlatGroupBox groupBox1 = new FlatGroupBox();
			private FlatGroupBox groupBox2 = new FlatGroupBox();
			private FlatLabel label1 = new FlatLabel();
			private FlatLabel itemName = new FlatLabel();
			private FlatLabel itemNameValue = new FlatLabel();
			private FlatLabel fileTypeValue = new FlatLabel();
			private FlatLabel locationValue = new FlatLabel();
			private FlatLabel sizeValue = new FlatLabel();
			private FlatLabel numberOfVersionsValue = new FlatLabel();
			private FlatLabel creationTimeValue = new FlatLabel();
			private FlatLabel createdByValue = new FlatLabel();
			private FlatLabel lastModificationTimeValue = new FlatLabel();
			private FlatLabel lastModifiedByValue = new FlatLabel();
			private FlatLabel lastAccessTimeValue = new FlatLabel();
			private FlatLabel lastAccessedByValue = new FlatLabel();
			private FlatTabControl tabControl1 = new FlatTabControl();
			private StandardTabPage generalTab = new StandardTabPage();
			private StandardTabPage itemProperties = new StandardTabPage();
			private StandardTabPage itemCustomProperties = new StandardTabPage();
			private FlatLabel descriptionLabel = new FlatLabel();
			private FlatEdit descriptionEdit = new FlatEdit();
			private FlatEdit numberEdit = new FlatEdit();
			private FlatLabel numberLabel = new FlatLabel();
			private FlatLabel statusLabel = new FlatLabel();
			private FlatLabel statusValue = new FlatLabel();
			private FlatGrid customPropertiesGrid = new FlatGrid();
			private FlatButton addCustomPropertyButton = new FlatButton();
			private FlatButton removeCustomPropertyButton = new FlatButton();
            /// <summary>
            /// Opens the page in editable mode.
            /// </summary>
            public  RepositoryItemPropertiesPage() : this(false)
            {
		    }

            /// <summary>
            /// Field initialization order matters here: showReadOnly must be assigned before
            /// initForm, which copies it into the edit boxes' read-only flags.
            /// </summary>
            public  RepositoryItemPropertiesPage(bool showReadOnly)
            {
			    // UNKNOWN is assigned first because every setter uses it as the fallback text.
			    UNKNOWN = LString.getLocalizedString("RENVONIX_UNKNOWN");
			    GLOBAL_CUSTOM_PROPERTIES = RepositoryOptions.getRepositoryCustomProperties();
			    // The row height is fixed here, before setCustomPropertyValues builds the grid
			    // with it.
			    GRID_ROW_HEIGHT = com.ms.vjsharp.util.Utilities.doubleToInt(Strip.LOGICAL_SIZE_Y * 20);
			    this.setLocalizationMode(2);
			    // Read by initForm, canEnableOk, the grid's value column and
			    // checkAddRemovePropButtons.
			    this.showReadOnly = showReadOnly;
			    initForm();
			    setColorScheme();
			    // The base help ID has to be set before onTabChanged runs, or the combined ID
			    // would start with the text "null".
			    setBaseHelpID("Item_Properties");
			    // Called directly once so the help ID covers the tab that is selected at startup,
			    // before any selection-change event fires.
			    onTabChanged(null, Event.EMPTY);
			    // Links each edit box to the label above it; initForm must already have created
			    // and placed both controls.
			    descriptionEdit.setCaptionLabel(descriptionLabel);
			    numberEdit.setCaptionLabel(numberLabel);
			    this.setLayout(0);
            }

			/// <summary>
			/// OK becomes available only after some edit has set hasKeyBeenPressed, and never in
			/// read-only mode.
			/// </summary>
			public virtual bool canEnableOk(StandardDialog dialog)
			{
				return ((hasKeyBeenPressed == true) && !showReadOnly);
			}

			/// <summary>
			/// Captures the edited values into the new* fields that the getters compare against the
			/// originals; it returns true in every case, so OK always closes the dialog.
			/// </summary>
			public virtual bool processOk(StandardDialog dialog)
			{
				// Blank text becomes null, so clearing a field is reported as "unchanged", and
				// getDescription and getNumber then return the original value.
				string trimmedDescription = StringImpl.trim(descriptionEdit.getText());
				newDescription = (StringImpl.length(trimmedDescription) <= 0 ? null : trimmedDescription);
				
				// The same local variable is reused to hold the trimmed number text.
				trimmedDescription = StringImpl.trim(numberEdit.getText());
				newNumber = (StringImpl.length(trimmedDescription) <= 0 ? null : trimmedDescription);
				
				// The grid is read back only when a change was recorded; otherwise
				// newCustomPropKeyValuePairs keeps its previous value, normally null.
				if (haveCustomPropertiesChanged())
				{
				    // Stop the editing of the current cell before we process it.
				    if(customPropertiesGrid.getIsEditingCell())
				    {
				        // A cell still being edited holds its new text only in the editor, so that
				        // text is copied into the cell before the loop reads the cells.
				        Cell curCell = customPropertiesGrid.getCurCell() ;
				        Edit editControl = (Edit)(curCell.getEditor()) ;
				        curCell.setText(editControl.getText()) ;
				    }
				    
				    // The map is rebuilt from what the grid shows, so removed rows drop out and
				    // added rows appear, including rows whose value is empty.
				    newCustomPropKeyValuePairs = new HashMap();
				    
				    // Row 0 is not a property row; property rows start at 1, which the other grid
				    // loops assume as well.
				    for(int row = 1;row < customPropertiesGrid.getRowCount();row++)
				    {
				        Cell custPropColumn = customPropertiesGrid.getCell(row,0);
				        Cell custPropValueColumn = customPropertiesGrid.getCell(row,1);
				        newCustomPropKeyValuePairs.add(custPropColumn.getText(),custPropValueColumn.getText());
                    }
                }
                
                // Clean up the items we stored so we are not leaking memory.
				if(currentlyAddedProperties != null)
                {
                    // After this, currentlyAddedProperties is null; canAddCustomProperty allows
                    // for that case.
                    currentlyAddedProperties.clear();
                    currentlyAddedProperties = null ;
                }
				
				if(GLOBAL_CUSTOM_PROPERTIES != null)
                {
                    // This empties the sequence object that the constructor received from
                    // RepositoryOptions.
                    GLOBAL_CUSTOM_PROPERTIES.clear();
                }

				// Always accepts the dialog; no value is validated here.
				return true;
			}

			/// <summary>
			/// Nothing is rolled back, because the new* fields are filled only by processOk; if it
			/// never ran, the getters return the originals.
			/// </summary>
			public virtual void  processCancel(StandardDialog dialog)
			{
			}

			public virtual string getBaseHelpID()
			{
				return baseHelpID;
			}

		//------------------------------------------------------
		// Fast getters
		//------------------------------------------------------
		
			public virtual bool hasDescriptionChanged()
			{
				// Changed means a non-blank new value that differs from the original, or any
				// non-blank value when there was no original. For example, original "Spec" with
				// new "Spec" gives false; original null with new "Spec" gives true; a blank edit
				// gives false.
				return (newDescription != null && (originalDescription == null || !StringImpl.equals(originalDescription, newDescription)));
			}

			public virtual bool hasNumberChanged()
			{
				return (newNumber != null && (originalNumber == null || !StringImpl.equals(originalNumber, newNumber)));
			}

			/// <summary>
			/// Reports only the flag kept by the grid handlers and removePropertiesFromGrid; the
			/// values themselves are not compared here.
			/// </summary>
			public virtual bool haveCustomPropertiesChanged()
			{
				return atLeastOnePropertyChanged;
			}

			/// <summary>
			/// Call this after processOk: if a change was flagged but processOk has not rebuilt the
			/// map yet, this returns null.
			/// </summary>
			public virtual HashMap getCustomProperties()
			{
				if (haveCustomPropertiesChanged() == true)
				{
					return newCustomPropKeyValuePairs;
				}
				else
				{
					return originalCustomPropKeyValuePairs;
				}
			}

			/// <summary>
			/// Returns the edited text only when hasDescriptionChanged agrees, otherwise the
			/// baseline from setDescription.
			/// </summary>
			public virtual string getDescription()
			{
				if (hasDescriptionChanged() == true)
				{
					return newDescription;
				}
				else
				{
					return originalDescription;
				}
			}

			/// <summary>
			/// Same rule as getDescription, applied to the number field.
			/// </summary>
			public virtual string getNumber()
			{
				if (hasNumberChanged() == true)
				{
					return newNumber;
				}
				else
				{
					return originalNumber;
				}
			}

		//------------------------------------------------------
		// Fast setters
		//------------------------------------------------------
		
			public virtual void  setBaseHelpID(string value)
			{
				baseHelpID = value;
			}

			/// <summary>
			/// The page background is taken from the shared style sheet's control background color.
			/// </summary>
			public virtual void  setColorScheme()
			{
				StyleSheet ss = StyleSheet.getSingleton();
				Color color = ss.getControlBackgroundColor();
				this.setBackColor(color);
			}

			/// <summary>
			/// A null or empty author, or a date that TimeHelper cannot turn into a Time, shows
			/// UNKNOWN instead of blank text.
			/// </summary>
			public virtual void  setCreationAuthorAndTime(string author, Date date)
			{
				if (author == null || StringImpl.length(author) < 1)
				{
					createdByValue.setText(UNKNOWN);
				}
				else
				{
					createdByValue.setText(author);
				}
		
				// The time is shown through Time.ToString, not through the dateFormatter field.
				Time time = TimeHelper.dateToTime(date);
				if (time == null)
				{
					creationTimeValue.setText(UNKNOWN);
				}
				else
				{
					creationTimeValue.setText(time.ToString());
				}
			}

			/// <summary>
			/// The map becomes the baseline for change detection and the source of the grid's first
			/// rows; the grid is built only here, so this call also decides whether the custom
			/// properties tab is shown.
			/// </summary>
			public virtual void  setCustomPropertyValues(HashMap customPropKeyValuePairs)
			{
				originalCustomPropKeyValuePairs = customPropKeyValuePairs;
				initializeCustomPropertiesGrid(customPropKeyValuePairs);
			}

			/// <summary>
			/// Records the baseline and fills the edit box.
			/// </summary>
			public virtual void  setDescription(string description)
			{
				originalDescription = description;
				descriptionEdit.setText(description);
			}

			/// <summary>
			/// Records the baseline and fills the edit box.
			/// </summary>
			public virtual void  setNumber(string number)
			{
				originalNumber = number;
				numberEdit.setText(number);
			}

			/// <summary>
			/// Each text field falls back to UNKNOWN when it is null or empty; the version count
			/// and file type are shown as given.
			/// </summary>
			public virtual void  setItemNameLocationSizeNumberOfVersionsType(string itemName, string location, string size, int numberofVersions, string fileTypeDescription)
			{
				if (itemName == null || StringImpl.length(itemName) < 1)
				{
					itemName = UNKNOWN;
				}
				this.itemNameValue.setText(itemName);
		
				if (location == null || StringImpl.length(location) < 1)
				{
					location = UNKNOWN;
				}
				this.locationValue.setText(location);
		
				if (size == null || StringImpl.length(size) < 1)
				{
					this.sizeValue.setText(UNKNOWN);
				}
				else
				{
					// The size arrives as a decimal byte count in text and is formatted by
					// ControlTextFormatter; text that is not a valid long makes parseLong throw.
					long sizeNum = java.lang.Long.parseLong(size);
					this.sizeValue.setText(ControlTextFormatter.getStringFromBytes(sizeNum));
				}
		
				// Zero is shown as "0"; there is no UNKNOWN fallback for the count.
				this.numberOfVersionsValue.setText(numberofVersions.ToString());
				this.fileTypeValue.setText(fileTypeDescription);
			}

			public virtual void  setLastAccessedAuthorAndTime(string author, Date date)
			{
				if (author == null || StringImpl.length(author) < 1)
				{
					lastAccessedByValue.setText(UNKNOWN);
				}
				else
				{
					lastAccessedByValue.setText(author);
				}
		
				Time time = TimeHelper.dateToTime(date);
				if (time == null)
				{
					lastAccessTimeValue.setText(UNKNOWN);
				}
				else
				{
					lastAccessTimeValue.setText(time.ToString());
				}
			}

			public virtual void  setLastModificationAuthorAndTime(string author, Date date)
			{
				if (author == null || StringImpl.length(author) < 1)
				{
					lastModifiedByValue.setText(UNKNOWN);
				}
				else
				{
					lastModifiedByValue.setText(author);
				}
		
				Time time = TimeHelper.dateToTime(date);
				if (time == null)
				{
					lastModificationTimeValue.setText(UNKNOWN);
				}
				else
				{
					lastModificationTimeValue.setText(time.ToString());
				}
			}

			/// <summary>
			/// Needed before any edit, because doKeyPress calls checkOk on this dialog.
			/// </summary>
			public virtual void  setStandardDialog(StandardDialog dialog)
			{
				this.dialog = dialog;
			}

			/// <summary>
			/// The status text is shown as given, with no UNKNOWN fallback.
			/// </summary>
			public virtual void  setStatus(string status)
			{
				statusValue.setText(status);
			}

		//------------------------------------------------------
		// Event processing methods
		//------------------------------------------------------
		
		private void  onKeyPress(object sender, KeyPressEvent e)
		{
				// Any key press in either edit box counts as an edit, even one that does not
				// change the text.
				doKeyPress();
		}

		/// <summary>
		/// Shared by key presses, grid value changes and row removal. Only the first call notifies
		/// the dialog; later calls find the flag already set and do nothing.
		/// </summary>
		private void  doKeyPress()
		{
				if (hasKeyBeenPressed == false)
				{
					hasKeyBeenPressed = true;
					if (dialog != null)
					{
						// checkOk makes the dialog ask canEnableOk again, which now returns true
						// unless the page is read-only.
						dialog.checkOk();
					}
				}
		}

		private void  onTabChanged(object source, Event @event)
		{
				// The help ID combines the base and the tab, for example "Item_Properties" + "_" +
				// the general tab's help ID.
				Control selectedTabPage = tabControl1.getSelectedTab();
				// A selected tab that is not a StandardTabPage leaves the previous help ID in
				// place.
				if (selectedTabPage is StandardTabPage)
				{
					StandardTabPage tabPage = (StandardTabPage) selectedTabPage;
					setHelpID(new java.lang.StringBuffer().append(baseHelpID).append("_").append(tabPage.getHelpID()).ToString());
				}
		}

		private void  onCustomPropertiesHitCell(object source, HitCellEvent e)
		{
		    // The grid reports the hit position; that cell's editor is inspected after the button
		    // states are refreshed.
		    Cell cell = customPropertiesGrid.getCell(e.row,e.col) ;
		    
		    // The remove button depends on the current row, so it is refreshed on every cell hit.
		    checkAddRemovePropButtons();
		    
		    // Only text editors get the change handler; other editor types are left alone.
		    Control editor = cell.getEditor();
		    if(editor is Edit)
		    {
		        // Add an event handler so we know if a property changed.
		        ((Edit)editor).addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onCustomPropertyValueChanged"));
		    }
		}


		/// <summary>
		/// Decides whether an edit in the value column is a real change compared with the baseline
		/// map. Example: baseline "A" typed as "" is a change; baseline "" typed as "x" is a
		/// change; baseline "A" typed as "A" is not.
		/// </summary>
		private void onCustomPropertyValueChanged(System.Object sender, com.ms.wfc.core.Event e)
        {
            // Once a change is recorded the check is skipped, so the flag cannot go back to false
            // from here.
            if(atLeastOnePropertyChanged)
                return ;
            
            // The edited cell is taken as the grid's current cell, not as the sender.
            Cell cell = customPropertiesGrid.getCurCell();
            int col = cell.colPos ;
            int row = cell.rowPos ;
            // Only value cells in property rows count; the name column is read-only and row 0
            // holds no property.
            if(row > 0 && col == 1)
            {
                Cell keyCell = customPropertiesGrid.getCell(row,0);
                Cell valueCell = customPropertiesGrid.getCell(row,col) ;
                
                string keyStr = keyCell.getText() ;
                // The value is read from the live editor, because the cell text is not updated
                // until editing ends.
                String strValue = ((Edit)valueCell.getEditor()).getText() ;
                
                // Keys present in the baseline map are compared with their original values; a null
                // baseline map sends every key to the newly-added branch.
                HashMapIterator findResult = (originalCustomPropKeyValuePairs == null) ? null : originalCustomPropKeyValuePairs.find(keyStr) ;
                if(findResult != null && findResult.atEnd() == false)
                {
                    String value = (string) findResult.value() ;
                    // An empty baseline value counts as changed only once some text is typed.
                    if(value == null || StringImpl.length(value) == 0)
                    {
                        atLeastOnePropertyChanged = (strValue != null && StringImpl.length(strValue) != 0);
                    }
                    else if(strValue == null || StringImpl.length(strValue) == 0)
                    {
                        // Clearing a value that had text is a change.
                        atLeastOnePropertyChanged = true ;
                    }
                    else
                    {
                        // A case-sensitive comparison; any difference in characters is a change.
                        atLeastOnePropertyChanged = (StringImpl.compareTo(strValue,value) != 0);
                    }
                }
                else
                {
                    // Is the property in our list of valid custom property names?
                    if(currentlyAddedProperties.contains(keyStr))
                    {
                        // A property added during this session counts as changed only once its
                        // value is non-empty.
                        atLeastOnePropertyChanged = ( strValue != null && strValue.Length > 0 ) ;
                    }
                    else
                    {
                        // The key for this property is not one of our valid custom property names, so
                        // leave the atleastOnePropertyChanged state as is.
                        atLeastOnePropertyChanged = false ;
                    }
                }
                    
                // A detected change goes through the same path as a key press, enabling OK.
                if(atLeastOnePropertyChanged)
                    doKeyPress();
            }
        }

		/// <summary>
		/// Sets up the two columns and the header-only grid, then shows the tab when there is
		/// either existing data or something left to add; otherwise the tab stays hidden and
		/// disabled as initForm left it.
		/// </summary>
		private void  initializeCustomPropertiesGrid(HashMap customPropKeyValuePairs)
		{
		    // Each column gets half the tab width, scaled by the logical X factor; for example,
		    // width 496 and a factor of 1 give 248, and each column is then sized 247.
		    int customPropNameColWidth = com.ms.vjsharp.util.Utilities.doubleToInt(Strip.LOGICAL_SIZE_X * this.itemCustomProperties.getWidth() / 2);
			Column customPropNameColumn = new Column();
			customPropNameColumn.setAllowResizing(false);
			customPropNameColumn.setAllowSorting(false);
			customPropNameColumn.setCanEdit(false);		// This column is READ-ONLY
			customPropNameColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ITEM_PROPERTIES_PropertyName"));
			customPropNameColumn.setTextAlignment(0);
			customPropNameColumn.setSize(customPropNameColWidth-1);

			Column customPropValueColumn = new Column();
			customPropValueColumn.setAllowResizing(true);
			customPropValueColumn.setAllowSorting(false);
			// Values are editable unless the page was opened read-only.
			customPropValueColumn.setCanEdit(!showReadOnly);
			customPropValueColumn.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ITEM_PROPERTIES_PropertyValue"));
			customPropValueColumn.setTextAlignment(2);
			customPropValueColumn.setSize(customPropNameColWidth-1);
			
			// The row height must be set before the rows are created.
			customPropertiesGrid.setRowSize(GRID_ROW_HEIGHT);
			customPropertiesGrid.setColumns(new Column[] {
							customPropNameColumn,
							customPropValueColumn });
			// A single row remains after this call; the data rows are inserted after it by
			// addNewPropertiesToGrid.
			customPropertiesGrid.setRowCount(1);
			customPropertiesGrid.setTextAlignment(2);

			// initForm registers this handler on the grid as well.
			customPropertiesGrid.addOnHitCell(new HitCellEventHandler(this, "onCustomPropertiesHitCell"));			
			
			// Go ahead and set the state of the buttons based on if we have 
			// custom properties and/or custom properties to add.
			bool isEnabled = false ;
			// Computed before any rows are added, so it reflects only the global list at this
			// point.
			isEnabled = this.canAddCustomProperty();
			this.checkAddRemovePropButtons();

			// Existing properties force the tab to be shown, even when nothing is left to add.
			if(customPropKeyValuePairs != null && customPropKeyValuePairs.size() > 0)
			{
                this.itemCustomProperties.setEnabled(true);
                this.customPropertiesGrid.setEnabled(true);
                
			    this.itemCustomProperties.setVisible(true);
			    this.customPropertiesGrid.setVisible(true);
			    
			    // Fills the grid with the baseline pairs and records their names in
			    // currentlyAddedProperties.
			    this.addNewPropertiesToGrid(customPropKeyValuePairs);
			}
			else
			{
			    // With no existing properties the tab appears only if there are global properties
			    // to add.
			    this.itemCustomProperties.setEnabled(isEnabled);
                this.customPropertiesGrid.setEnabled(isEnabled);

			    this.itemCustomProperties.setVisible(isEnabled);
			    this.customPropertiesGrid.setVisible(isEnabled);			    
			}
		}

		/// <summary>
		/// Opens a nested dialog that lists the properties not yet in the grid; the chosen names
		/// reach the grid through AddCustomPropertiesResultHandler.onOk.
		/// </summary>
		private void onAddCustomPropertiesClick(System.Object source, com.ms.wfc.core.Event e)
		{
            // The nested dialog opens only when at least one global property is still unused.
            if(this.canAddCustomProperty())
            {
                // Only the unused names are offered, so a name cannot be added twice through this
                // dialog.
                Sequence remainingCustomProps = this.getRemainingCustomProperties();

                // The nested page is linked to its dialog in the same way this page is.
                RepositoryCustomPropertiesPage customPropPage = new RepositoryCustomPropertiesPage(remainingCustomProps) ;
                StandardDialog dialog = new StandardDialog(this.getForm(),customPropPage,3);
                customPropPage.setStandardDialog(dialog);
                
                // The handler keeps a reference to this page so that onOk can insert the chosen
                // rows.
                dialog.showDialog(this.getForm(),new RepositoryItemPropertiesPage.AddCustomPropertiesResultHandler(this,customPropPage));
                    
            }	
            
            // Button states are refreshed whether or not the dialog was opened.
            this.checkAddRemovePropButtons();
		}

        /// <summary>
        /// Removes the grid row the current cell sits in, looked up by its name.
        /// </summary>
        private void onRemoveCustomPropertiesClick(System.Object source, com.ms.wfc.core.Event e)
        {
            // Editing ends before the row is removed.
            customPropertiesGrid.stopEdit(false);
            
            Cell curCell = customPropertiesGrid.getCurCell() ;
            
            // The name is read from column 0 of the current row; removePropertiesFromGrid finds
            // the row again by that name.
            Cell keyCell = customPropertiesGrid.getCell(curCell.rowPos,0) ;

            // A one-element sequence reuses the bulk-removal path, which also marks the change and
            // enables OK.
            this.removePropertiesFromGrid(new Array(new String[] { keyCell.getText() }));

            // After a removal a global property may be free again, so the add button can become
            // enabled.
            this.checkAddRemovePropButtons();
            
        }

		/// <summary>
		/// True when the global list is non-empty and the grid holds fewer names than it. For
		/// example, 3 global and 2 shown gives true, 3 and 3 gives false; with no global list the
		/// result is always false.
		/// </summary>
		private bool canAddCustomProperty()
		{
		    bool returnVal = false ; 
		    
		    if(this.GLOBAL_CUSTOM_PROPERTIES != null && GLOBAL_CUSTOM_PROPERTIES.size() > 0)
		    {
                // A null tracking list counts as "nothing added yet".
                if(this.currentlyAddedProperties == null ||
                   currentlyAddedProperties.size() < GLOBAL_CUSTOM_PROPERTIES.size())
                {
                    returnVal = true;
                }
            }
            
            return returnVal;
		}

		/// <summary>
		/// Returns the global names not yet in the grid. For example, global [A, B, C] with [B]
		/// shown gives [A, C]; if nothing can be added, the result is empty.
		/// </summary>
		private Sequence getRemainingCustomProperties()
		{
		    Sequence returnVal = new Array(); ;
		    
		    if(this.canAddCustomProperty())
		    {
                // With nothing added, every global entry is copied as is, without the null or
                // empty filter used below.
                if(currentlyAddedProperties.size() == 0)
                {
                    for(ForwardIterator fiGlobalProps = GLOBAL_CUSTOM_PROPERTIES.start();!fiGlobalProps.atEnd();)
                    {
                        returnVal.pushBack(fiGlobalProps.nextElement());
                    }
                }
                else
                {
                    // Otherwise each global name is kept only if it is non-empty and not already
                    // shown.
                    for(ForwardIterator fiAllProps = GLOBAL_CUSTOM_PROPERTIES.start();!fiAllProps.atEnd();)
                    {
                        String globalPropName = (String) fiAllProps.nextElement();
                        // Null and empty names are skipped on this path.
                        if(globalPropName != null && StringImpl.length(globalPropName) > 0 &&
                           !currentlyAddedProperties.contains(globalPropName))
                        {
                            returnVal.pushBack(globalPropName);
                        }
                    }
                }
            }
            
            return returnVal;
		}

		/// <summary>
		/// Turns a list of names into a map of name to empty string, so new rows start with blank
		/// values; null and empty names are dropped.
		/// </summary>
		private void addNewPropertiesToGrid(Sequence customPropKeys)
		{
		    if(customPropKeys != null && customPropKeys.size() > 0)
		    {
    		    HashMap customPropKeyValuePairs = new HashMap();
    		    for(ForwardIterator fiCustomPropKeyNames = customPropKeys.start();!fiCustomPropKeyNames.atEnd();)
    		    {
                    String customPropKeyName = (String) fiCustomPropKeyNames.nextElement();
                    if(customPropKeyName != null && StringImpl.length(customPropKeyName) > 0)
                    {
                        customPropKeyValuePairs.add(customPropKeyName,StringImpl.createString(""));
                    }
                }
                // Resolves to the HashMap overload, which does the actual row insertion.
                addNewPropertiesToGrid(customPropKeyValuePairs);
            }
		}

		/// <summary>
		/// Appends one row per map entry after the existing rows and writes each new name and its
		/// value into it; names already shown, and empty names, are not written.
		/// </summary>
		private void addNewPropertiesToGrid(HashMap customPropKeyValuePairs)
		{
		    if(customPropKeyValuePairs != null && customPropKeyValuePairs.size() > 0)
		    {
		        // New rows start at the current row count, so a grid holding only row 0 receives
		        // the first entry at row 1.
		        int rows = customPropertiesGrid.getRowCount();
		        int newRows = customPropKeyValuePairs.size();
		        
                // All rows are inserted in one call before any cell is filled, sized to the map's
                // entry count.
                customPropertiesGrid.insertRows(rows,newRows);
                
                // Rows follow the map's iteration order, not the order of the input names.
                HashMapIterator hmIt = customPropKeyValuePairs.begin();
                while(!hmIt.atEnd())
                {
                    String keyName =(String) hmIt.key();
                    if(keyName != null)
                    {
                        // The name is recorded in currentlyAddedProperties at the same time its
                        // row is filled, keeping the two in step.
                        if(keyName.Length > 0 && !currentlyAddedProperties.contains(keyName))
                        {
                            Cell custPropNameColumn = customPropertiesGrid.getCell(rows,0);
                            custPropNameColumn.setText(keyName);
                            currentlyAddedProperties.pushBack(keyName);
                            
                            String propValue = (String) hmIt.value();
                            Cell custPropValueColumn = customPropertiesGrid.getCell(rows,1);
                            custPropValueColumn.setText(propValue);
                        }   
                    }    
                    
                    // The row index advances for every entry, so each entry keeps the row slot
                    // that was inserted for it.
                    rows++;
                    hmIt.advance();
                }
            }
		}

		/// <summary>
		/// For each given name that is shown in the grid, deletes the first matching row, forgets
		/// the name and records a change.
		/// </summary>
		private void removePropertiesFromGrid(Sequence propertyKeys)
		{
            // Nothing happens when either list is empty.
            if(propertyKeys != null && propertyKeys.size() > 0 &&
               currentlyAddedProperties != null && currentlyAddedProperties.size() > 0)
		    {
		        for(ForwardIterator fiKeys = propertyKeys.start();!fiKeys.atEnd();)
		        {
		            String keyName = (String) fiKeys.nextElement();
		            if(keyName != null && StringImpl.length(keyName) > 0 && currentlyAddedProperties.contains(keyName))
		            {
                        // Scanning starts at row 1; names are compared by exact, case-sensitive
                        // text.
                        for(int row = 1;row < customPropertiesGrid.getRowCount();row++)
                        {
                            Cell keyColumn = customPropertiesGrid.getCell(row,0);
                            if(StringImpl.compareTo(keyColumn.getText(),keyName) == 0)
                            {
                                // The row's name is removed from currentlyAddedProperties next, so
                                // it is offered again by getRemainingCustomProperties.
                                customPropertiesGrid.removeRows(row,row);
                                currentlyAddedProperties.remove(keyName);
                                // A removal always counts as a change, and doKeyPress enables OK.
                                atLeastOnePropertyChanged = true;
                                doKeyPress();
                                // Only the first matching row is removed for each name.
                                break;
                            }
                        }
                    }
		        }
		    }
		}

		/// <summary>
		/// The add button follows canAddCustomProperty; the remove button needs a current cell that
		/// is not in row 0. Read-only mode disables both buttons.
		/// </summary>
		private void  checkAddRemovePropButtons()
		{
		    bool newEnabled = false ;
		    newEnabled = this.canAddCustomProperty() ;
		    
		    this.addCustomPropertyButton.setEnabled(newEnabled && !showReadOnly);
		    
		    bool removeEnabled = false ;
		    Cell curCell = customPropertiesGrid.getCurCell() ;
		    removeEnabled = (curCell != null && curCell.rowPos != 0 && !showReadOnly) ;
		    
		    this.removeCustomPropertyButton.setEnabled(removeEnabled );

		}


			/// <summary>
			/// The base class is disposed first, then the component container.
			/// </summary>
			public override void  dispose()
			{
				base.dispose();
				components.dispose();
			}

			/// <summary>
			/// Lays out every control at fixed pixel positions and sizes, wires the event handlers,
			/// and finally builds the control tree of tabs and their children.
			/// </summary>
			private void  initForm()
			{

				// form fields
				this.setText(LString.getLocalizedString("Item_Properties"));
				// The client area is sized to fit the 504x368 tab control.
				this.setClientSize(new Point(507, 373));
				
				// size
				this.size.setControlID("size");
				// General-tab captions sit at x 8 and their values at x 176, in rows 24 pixels
				// apart.
				this.size.setLocation(new Point(8, 80));
				this.size.setSize(new Point(134, 18));
				this.size.setTabIndex(24);
				this.size.setTabStop(false);
				this.size.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0001"));
				
				// fileType
				this.fileType.setControlID("fileType");
				this.fileType.setLocation(new Point(8, 32));
				this.fileType.setSize(new Point(134, 18));
				this.fileType.setTabIndex(17);
				this.fileType.setTabStop(false);
				this.fileType.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0002"));
				
				// location
				this.location.setControlID("location");
				this.location.setLocation(new Point(8, 56));
				this.location.setSize(new Point(134, 18));
				this.location.setTabIndex(18);
				this.location.setTabStop(false);
				this.location.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0003"));
				
				// lastModificationTime
				this.lastModificationTime.setControlID("lastModificationTime");
				this.lastModificationTime.setLocation(new Point(8, 216));
				this.lastModificationTime.setSize(new Point(123, 18));
				this.lastModificationTime.setTabIndex(9);
				this.lastModificationTime.setTabStop(false);
				this.lastModificationTime.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0004"));
				
				// numberOfVersions
				this.numberOfVersions.setControlID("numberOfVersions");
				this.numberOfVersions.setLocation(new Point(8, 104));
				this.numberOfVersions.setSize(new Point(136, 18));
				this.numberOfVersions.setTabIndex(19);
				this.numberOfVersions.setTabStop(false);
				this.numberOfVersions.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0005"));
				
				// lastModifiedBy
				this.lastModifiedBy.setControlID("lastModifiedBy");
				this.lastModifiedBy.setLocation(new Point(8, 192));
				this.lastModifiedBy.setSize(new Point(112, 18));
				this.lastModifiedBy.setTabIndex(25);
				this.lastModifiedBy.setTabStop(false);
				this.lastModifiedBy.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0006"));
				
				// createdBy
				this.createdBy.setControlID("createdBy");
				this.createdBy.setLocation(new Point(8, 144));
				this.createdBy.setSize(new Point(83, 18));
				this.createdBy.setTabIndex(21);
				this.createdBy.setTabStop(false);
				this.createdBy.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0007"));
				
				// creationTime
				this.creationTime.setControlID("creationTime");
				this.creationTime.setLocation(new Point(8, 168));
				this.creationTime.setSize(new Point(72, 18));
				this.creationTime.setTabIndex(20);
				this.creationTime.setTabStop(false);
				this.creationTime.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0008"));
				
				// lastAccessTime
				this.lastAccessTime.setControlID("lastAccessTime");
				this.lastAccessTime.setLocation(new Point(8, 264));
				this.lastAccessTime.setSize(new Point(112, 18));
				this.lastAccessTime.setTabIndex(13);
				this.lastAccessTime.setTabStop(false);
				this.lastAccessTime.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0009"));
				
				// lastAccessedBy
				this.lastAccessedBy.setControlID("lastAccessedBy");
				this.lastAccessedBy.setLocation(new Point(8, 240));
				this.lastAccessedBy.setSize(new Point(133, 18));
				this.lastAccessedBy.setTabIndex(14);
				this.lastAccessedBy.setTabStop(false);
				this.lastAccessedBy.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0010"));
				
				// groupBox1
				this.groupBox1.setControlID("groupBox1");
				// Both group boxes are 8 high, untitled and spanning the tab; they sit between the
				// label blocks at y 128 and y 288.
				this.groupBox1.setLocation(new Point(0, 128));
				this.groupBox1.setSize(new Point(488, 8));
				this.groupBox1.setTabIndex(16);
				this.groupBox1.setTabStop(false);
				this.groupBox1.setText("");
				
				// groupBox2
				this.groupBox2.setControlID("groupBox2");
				this.groupBox2.setLocation(new Point(0, 288));
				this.groupBox2.setSize(new Point(488, 8));
				this.groupBox2.setTabIndex(15);
				this.groupBox2.setTabStop(false);
				this.groupBox2.setText("");
				
				// label1
				this.label1.setControlID("label1");
				this.label1.setLocation(new Point(8, 8));
				this.label1.setSize(new Point(100, 23));
				this.label1.setTabIndex(0);
				this.label1.setTabStop(false);
				this.label1.setText("label1");
				
				// itemName
				this.itemName.setControlID("itemName");
				// Shares position (8, 8) with label1, which is placed in a different parent
				// (groupBox2).
				this.itemName.setLocation(new Point(8, 8));
				this.itemName.setSize(new Point(133, 18));
				this.itemName.setTabIndex(22);
				this.itemName.setTabStop(false);
				this.itemName.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0011"));
				
				// itemNameValue
				this.itemNameValue.setControlID("itemNameValue");
				this.itemNameValue.setLocation(new Point(176, 8));
				this.itemNameValue.setSize(new Point(248, 24));
				this.itemNameValue.setTabIndex(23);
				this.itemNameValue.setTabStop(false);
				this.itemNameValue.setText("");
				// With mnemonics off, an ampersand in an item name is shown as a literal
				// character.
				this.itemNameValue.setUseMnemonic(false);
				
				// fileTypeValue
				this.fileTypeValue.setControlID("fileTypeValue");
				this.fileTypeValue.setLocation(new Point(176, 32));
				this.fileTypeValue.setSize(new Point(248, 18));
				this.fileTypeValue.setTabIndex(0);
				this.fileTypeValue.setTabStop(false);
				this.fileTypeValue.setText("");
				
				// locationValue
				this.locationValue.setControlID("locationValue");
				this.locationValue.setLocation(new Point(176, 56));
				this.locationValue.setSize(new Point(304, 18));
				this.locationValue.setTabIndex(1);
				this.locationValue.setTabStop(false);
				this.locationValue.setText("");
				
				// sizeValue
				this.sizeValue.setControlID("sizeValue");
				this.sizeValue.setLocation(new Point(176, 80));
				this.sizeValue.setSize(new Point(248, 18));
				this.sizeValue.setTabIndex(2);
				this.sizeValue.setTabStop(false);
				this.sizeValue.setText("");
				
				// numberOfVersionsValue
				this.numberOfVersionsValue.setControlID("numberOfVersionsValue");
				this.numberOfVersionsValue.setLocation(new Point(176, 104));
				this.numberOfVersionsValue.setSize(new Point(248, 18));
				this.numberOfVersionsValue.setTabIndex(3);
				this.numberOfVersionsValue.setTabStop(false);
				this.numberOfVersionsValue.setText("");
				
				// creationTimeValue
				this.creationTimeValue.setControlID("creationTimeValue");
				this.creationTimeValue.setLocation(new Point(176, 168));
				this.creationTimeValue.setSize(new Point(248, 24));
				this.creationTimeValue.setTabIndex(4);
				this.creationTimeValue.setTabStop(false);
				this.creationTimeValue.setText("");
				
				// createdByValue
				this.createdByValue.setControlID("createdByValue");
				this.createdByValue.setLocation(new Point(176, 144));
				this.createdByValue.setSize(new Point(248, 18));
				this.createdByValue.setTabIndex(5);
				this.createdByValue.setTabStop(false);
				this.createdByValue.setText("");
				
				// lastModificationTimeValue
				this.lastModificationTimeValue.setControlID("lastModificationTimeValue");
				this.lastModificationTimeValue.setLocation(new Point(176, 216));
				this.lastModificationTimeValue.setSize(new Point(248, 18));
				this.lastModificationTimeValue.setTabIndex(6);
				this.lastModificationTimeValue.setTabStop(false);
				this.lastModificationTimeValue.setText("");
				
				// lastModifiedByValue
				this.lastModifiedByValue.setControlID("lastModifiedByValue");
				this.lastModifiedByValue.setLocation(new Point(176, 192));
				this.lastModifiedByValue.setSize(new Point(248, 18));
				this.lastModifiedByValue.setTabIndex(7);
				this.lastModifiedByValue.setTabStop(false);
				this.lastModifiedByValue.setText("");
				
				// lastAccessTimeValue
				this.lastAccessTimeValue.setControlID("lastAccessTimeValue");
				this.lastAccessTimeValue.setLocation(new Point(176, 264));
				this.lastAccessTimeValue.setSize(new Point(248, 18));
				this.lastAccessTimeValue.setTabIndex(11);
				this.lastAccessTimeValue.setTabStop(false);
				this.lastAccessTimeValue.setText("");
				
				// lastAccessedByValue
				this.lastAccessedByValue.setControlID("lastAccessedByValue");
				this.lastAccessedByValue.setLocation(new Point(176, 240));
				this.lastAccessedByValue.setSize(new Point(248, 18));
				this.lastAccessedByValue.setTabIndex(8);
				this.lastAccessedByValue.setTabStop(false);
				this.lastAccessedByValue.setText("");
				
				// tabControl1
				this.tabControl1.setControlID("tabControl1");
				this.tabControl1.setSize(new Point(504, 368));
				this.tabControl1.setTabIndex(0);
				this.tabControl1.setText("tabControl1");
				this.tabControl1.setSelectedIndex(0);

				// Keeps the help ID in step with the selected tab.
				this.tabControl1.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onTabChanged"));
				
				// generalTab
				this.generalTab.setControlID("generalTab");
				this.generalTab.setLocation(new Point(4, 25));
				this.generalTab.setSize(new Point(496, 339));
				this.generalTab.setTabIndex(0);
				this.generalTab.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_GENERAL"));
				// The localized tab title is also used as the tab's help ID, and onTabChanged
				// joins it to the base help ID.
				this.generalTab.setHelpID(LString.getLocalizedString("DLG_ITEM_PROPERTIES_GENERAL"));
				
				// itemProperties
				this.itemProperties.setControlID("itemProperties");
				this.itemProperties.setLocation(new Point(4, 25));
				this.itemProperties.setSize(new Point(496, 339));
				this.itemProperties.setTabIndex(1);
				this.itemProperties.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_PROPERTIES"));
				this.itemProperties.setHelpID(LString.getLocalizedString("DLG_ITEM_PROPERTIES_PROPERTIES"));
				
				// descriptionLabel
				this.descriptionLabel.setControlID("descriptionLabel");
				this.descriptionLabel.setLocation(new Point(8, 56));
				this.descriptionLabel.setSize(new Point(190, 16));
				this.descriptionLabel.setTabStop(false);
				this.descriptionLabel.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0012"));
				
				// descriptionEdit
				this.descriptionEdit.setControlID("descriptionEdit");
				this.descriptionEdit.setFont(Font.DEFAULT_GUI);
				this.descriptionEdit.setForeColor(Color.WINDOWTEXT);
				this.descriptionEdit.setLocation(new Point(0, 72));
				this.descriptionEdit.setSize(new Point(488, 240));
				this.descriptionEdit.setTabIndex(2);
				this.descriptionEdit.setText("");
				// The multiline box accepts Enter as a new line instead of passing it to the
				// dialog.
				this.descriptionEdit.setMultiline(true);
				this.descriptionEdit.setAcceptsReturn(true);
				// Uses showReadOnly, which the constructor assigns before calling this method.
				this.descriptionEdit.setReadOnly(showReadOnly);
                
                // KeyPressEvent Setup (Apply Button)
                this.descriptionEdit.addOnKeyPress(new KeyPressEventHandler(this, "onKeyPress"));
				this.descriptionEdit.setBorderStyle(1);
                
				// numberEdit
				this.numberEdit.setControlID("numberEdit");
				this.numberEdit.setLocation(new Point(0, 24));
				this.numberEdit.setSize(new Point(488, 20));
				this.numberEdit.setTabIndex(1);
				this.numberEdit.setText("");
				this.numberEdit.setReadOnly(showReadOnly);
                
                // KeyPressEvent Setup (Apply Button)
                this.numberEdit.addOnKeyPress(new KeyPressEventHandler(this, "onKeyPress"));
                
				// numberLabel
				this.numberLabel.setControlID("numberLabel");
				this.numberLabel.setLocation(new Point(8, 8));
				this.numberLabel.setSize(new Point(192, 16));
				this.numberLabel.setTabStop(false);
				this.numberLabel.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0013"));
				
				// statusLabel
				this.statusLabel.setControlID("statusLabel");
				this.statusLabel.setLocation(new Point(8, 304));
				this.statusLabel.setSize(new Point(112, 18));
				this.statusLabel.setTabIndex(12);
				this.statusLabel.setTabStop(false);
				this.statusLabel.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_0014"));
				
				// statusValue
				this.statusValue.setControlID("statusValue");
				this.statusValue.setLocation(new Point(176, 304));
				this.statusValue.setSize(new Point(248, 18));
				this.statusValue.setTabIndex(10);
				this.statusValue.setTabStop(false);
				this.statusValue.setText("");
				
				// itemCustomProperties
				this.itemCustomProperties.setControlID("itemCustomProperties");
				this.itemCustomProperties.setLocation(new Point(4, 25));
				this.itemCustomProperties.setSize(new Point(496, 339));
				this.itemCustomProperties.setTabIndex(2);
				// The custom properties tab starts hidden and disabled;
				// initializeCustomPropertiesGrid decides later whether to show it.
				this.itemCustomProperties.setEnabled(false);
				this.itemCustomProperties.setText(LString.getLocalizedString("DLG_ITEM_PROPERTIES_CustomProperties"));
				this.itemCustomProperties.setHelpID("ItemCustomPropertiesPage");
				this.itemCustomProperties.setVisible(false);
				
				// customPropertiesGrid
				this.customPropertiesGrid.setControlID("customPropertiesGrid");
				this.customPropertiesGrid.setLocation(new Point(8, 8));
				this.customPropertiesGrid.setSize(new Point(465, 280));
				this.customPropertiesGrid.setTabIndex(0);
				this.customPropertiesGrid.setTabStop(true);
				// The grid starts hidden and disabled and is shown together with its tab.
				this.customPropertiesGrid.setEnabled(false);
				this.customPropertiesGrid.setVisible(false);
				this.customPropertiesGrid.setAllowColMoving(false);
				this.customPropertiesGrid.setAllowColResizing(false);
				this.customPropertiesGrid.setAllowDrop(false);
				this.customPropertiesGrid.setAllowRowResizing(false);
				this.customPropertiesGrid.setAllowSorting(false);
				this.customPropertiesGrid.setScrollBars(2);
				
				// Cell hits refresh the button states and attach the value-change handler to the
				// cell's editor.
				this.customPropertiesGrid.addOnHitCell(new HitCellEventHandler(this, "onCustomPropertiesHitCell"));			
					
				// addCustomPropertyButton
				this.addCustomPropertyButton.setControlID("addCustomPropertyButton");
				
				this.addCustomPropertyButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ITEM_PROPERTIES_AddCustomProperty"));
				// Both buttons start disabled; checkAddRemovePropButtons sets their real state
				// once the grid is built.
				this.addCustomPropertyButton.setEnabled(false);
				this.addCustomPropertyButton.setVisible(true);
				
				this.addCustomPropertyButton.setLocation(new Point(100,310));
				this.addCustomPropertyButton.setSize(150,25);
				this.addCustomPropertyButton.setTabStop(true);
				this.addCustomPropertyButton.setTabIndex(1);
				
				this.addCustomPropertyButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onAddCustomPropertiesClick"));
				
				// removeCustomPropertyButton		
				this.removeCustomPropertyButton.setControlID("removeCustomPropertyButton");
				this.removeCustomPropertyButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_RepositoryAddCustomPropertiesPage_RemoveProps"));
				this.removeCustomPropertyButton.setEnabled(false);
				this.removeCustomPropertyButton.setVisible(true);
				
				this.removeCustomPropertyButton.setLocation(new Point(260,310));
				this.removeCustomPropertyButton.setSize(150,25);
				this.removeCustomPropertyButton.setTabStop(true);
				this.removeCustomPropertyButton.setTabIndex(1);
				
				this.removeCustomPropertyButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRemoveCustomPropertiesClick"));		
					
				// ui initialize
				this.setNewControls(new Control[] { this.tabControl1 });
				this.groupBox2.setNewControls(new Control[] { this.label1 });
				this.tabControl1.setNewControls(new Control[] { this.generalTab, this.itemProperties, this.itemCustomProperties });
				// The general tab holds every caption and value label plus the two group boxes.
				this.generalTab.setNewControls(new Control[] { this.statusValue, statusLabel, this.itemName, this.fileType, this.location, this.size, this.numberOfVersions, this.creationTime, this.createdBy, this.lastModificationTime, this.lastModifiedBy, this.lastAccessTime, this.lastAccessedBy, this.groupBox1, this.groupBox2, this.creationTimeValue, this.createdByValue, this.lastModificationTimeValue, this.lastModifiedByValue, this.lastAccessTimeValue, this.lastAccessedByValue, this.itemNameValue, this.fileTypeValue, this.locationValue, this.sizeValue, this.numberOfVersionsValue });
				this.itemProperties.setNewControls(new Control[] { this.descriptionLabel, this.descriptionEdit, this.numberEdit, this.numberLabel });
				// The grid and both buttons live together on the custom properties tab, so hiding
				// the tab hides them all.
				this.itemCustomProperties.setNewControls(new Control[] { this.customPropertiesGrid, this.addCustomPropertyButton, this.removeCustomPropertyButton});
			}

	/// <summary>
	/// Result handler for the nested add-properties dialog; when that dialog ends with OK, it
	/// copies the chosen names into the owning page's grid.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(32)]
	[com.ms.vjsharp.cor.InnerAttribute()]
	public class AddCustomPropertiesResultHandler : DialogResultHandler
	{
		
				/// <summary>
				/// Owning page; being nested, this class can call the page's private
				/// addNewPropertiesToGrid.
				/// </summary>
				[EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
				private RepositoryItemPropertiesPage page;
		
		/// <summary>
		/// The nested page whose selection is read in onOk.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly RepositoryCustomPropertiesPage customPropertiesPage;
		/// <summary>
		/// Runs when the nested dialog ends with OK; an empty or null selection leaves the grid
		/// unchanged.
		/// </summary>
		public override void  onOk()
		{
		    try
			{
		        // The selected names are added with empty values, so by themselves they do not
		        // mark a change until a value is typed.
		        Sequence propertiesToAdd = this.customPropertiesPage.getPropertiesToAdd();
		        if(propertiesToAdd != null && propertiesToAdd.size() > 0)
		        {
    			    // The new rows are recorded in the page's currentlyAddedProperties, which
    			    // narrows what a later add dialog offers.
    			    this.page.addNewPropertiesToGrid(propertiesToAdd);
    	        }
            }
            catch (System.Exception e)
			{
				// Any exception is wrapped and reported through the application context instead of
				// being thrown out of the dialog callback.
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.report(throwable);
			}
		}

		/// <summary>
		/// Stores the owning page and the nested page that onOk works with.
		/// </summary>
		public  AddCustomPropertiesResultHandler(RepositoryItemPropertiesPage page, RepositoryCustomPropertiesPage customPropertiesPage)
		{
			this.page = page;
			if (page == null)
			{
				com.ms.vjsharp.lang.ObjectImpl.getClass(page);
			}
			this.customPropertiesPage = customPropertiesPage;
		}
	}
}
}
