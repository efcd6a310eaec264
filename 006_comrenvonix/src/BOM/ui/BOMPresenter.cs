/*
 * Supplies the text, font, colours, alignment and editor for each cell a BOM grid asks for,
 * reading from the grid's current BOM table on every getCell call. Column 0 holds row numbers and
 * a header label. Row 0 holds property names, and the grid's header position row holds display
 * headers. The remaining rows show record values. The edit and strip hooks are empty, and one date
 * picker is shared as the editor for date columns until dispose releases it.
 */
using System;
using com.renvonix.ui;
using com.renvonix.ui.grid;
namespace com.renvonix.BOM.ui
{
	
	public class BOMPresenter:StandardUserControl, IGridPresenter, IBOMTableConstants
	{
		
		private readonly BOMGrid grid;
		/// <summary>
		/// Looked up once when the class is first used, so a later locale change does not alter it.
		/// </summary>
		private static readonly System.String HEADER_STRING = com.renvonix.executive.locale.LString.getLocalizedString("BOMTable_Header_String");
		private bool editable = false;
        private DateTimePicker timePicker = new DateTimePicker();
		
		
		/// <summary> Create a new BOMPresenter.</summary>
		
		public BOMPresenter(BOMGrid grid)
		{
            this.grid = grid;
		}
		
		/// <summary> Grid calls this method after the cell has been edited.
		/// You need to perform your post edit business logic here.
		/// </summary>
		public  virtual void  afterEdit(com.renvonix.ui.grid.AfterEditEvent event_Renamed)
		{
		}
		
		/// <summary> Grid calls this method before a sort is performed. You should
		/// complete all your business model sorting in this before the sort gets called.
		/// </summary>
		public  virtual void  beforeSort(com.renvonix.ui.grid.BeforeSortEvent event_Renamed)
		{
		}
		
		/// <summary> Part of the MVP design pattern. You might want to store this if you want
		/// to use it later.
		/// </summary>
		public  virtual void  bind(com.renvonix.ui.grid.Grid grid)
		{
		}
		
		/// <summary> generic rendering method that Grid calls when a specific row/col pair is
		/// requested.
		/// </summary>
		public  virtual void  getCell(com.renvonix.ui.grid.GetCellEvent event_Renamed)
		{
			IBOMTable table = grid.getBomTable();
			int rowOffset = grid.getRowDataOffset();
			
			// Two rows beyond the records and one column beyond the headers are served. With 3
			// records and 4 headers, rowPos 0 to 4 and colPos 0 to 4 are filled, and anything past
			// that is left untouched.
			int rowCount = table.getRecordCount() + 1 + 1;
			int colCount = table.getColumnHeaderCount() + 1;
			
			if ((event_Renamed.cell.rowPos >= rowCount) || (event_Renamed.cell.colPos >= colCount))
				return ;
			
			bool inverted = table.isInverted();
			
			// The header label sits in row 1 normally, and in the grid's last row when the table
			// is inverted.
			int top = (!inverted)?1:grid.getRowCount() - 1;
			
			if (event_Renamed.cell.colPos < 1)
			{
				if (event_Renamed.cell.rowPos < 1)
				{
					// The top-left corner cell is left as the grid built it.
					return ;
				}
				
				event_Renamed.cell.setFont(grid.getFixedRowFont());
				
				if (event_Renamed.cell.rowPos == top)
				{
					// The header row
					event_Renamed.cell.setText(HEADER_STRING);
				}
				else
				{
					// One of the actual records.
					IBOMRecord record = table.getRecord(event_Renamed.cell.rowPos - rowOffset);
					if (record == null)
					{
						return ;
					}
					
					event_Renamed.cell.setBackColor((record.isVisible())?null:BOMGrid.hiddenColor);

					// Numbering counts up from 1 at rowOffset, or counts down when inverted. With
					// 3 records rowCount is 5, so inverted rowPos 1 shows 3 and rowPos 3 shows 1.
					event_Renamed.cell.setText(!table.isInverted()?(System.Convert.ToString((event_Renamed.cell.rowPos - rowOffset) + 1)):(System.Convert.ToString((rowCount - event_Renamed.cell.rowPos) - 1)));
				}
				
			}
			else
			{
				int recordIndex = event_Renamed.cell.rowPos - rowOffset;
				int headerIndex = event_Renamed.cell.colPos - 1;
				
				if (event_Renamed.cell.rowPos < 1)
				{
					IBOMColumnHeader header = table.getColumnHeader(headerIndex);

                    event_Renamed.cell.setFont(grid.getFixedRowFont());
                    event_Renamed.cell.setTextAlignment(com.ms.wfc.ui.ContentAlignment.MIDDLE_LEFT);

					// When bit 16 of the property type is set, data type 3 columns show the raw
					// property ID and other types show the header's display name; otherwise the
					// name comes from PropertyDisplayNames.
					if (((header.getPropertyType() & 16) == 16) && header.getColumnData().getDataType() != 3)
					{
						event_Renamed.cell.setText(header.getDisplayName());
					}
					else if (((header.getPropertyType() & 16) == 16) && header.getColumnData().getDataType() == 3)
						{
							event_Renamed.cell.setText(header.getPropertyID());
                    }
					else
					{
                        // One specific property ID gets the grid's weight unit string appended to
                        // its name.
                        bool weightRow = header.getPropertyID().Equals("ID_41B364E9_07E7_4b56_A5D6_0440AD3DC43E");
                        String colName = PropertyDisplayNames.getName(header.getPropertyID());
                        event_Renamed.cell.setText(weightRow ? colName + (grid.getWeightUnitString()) : colName);
					}
					
					if (event_Renamed.cell.colPos < 1)
					{
						return ;
					}
					
                    event_Renamed.cell.setBackColor((header.isVisible())?null:BOMGrid.hiddenColor);
                }
				else if (event_Renamed.cell.rowPos == grid.getHeaderPosition())
				{
                    event_Renamed.cell.setFont(grid.getDisplayHeaderFont());
                    event_Renamed.cell.setForeColor(grid.getHeaderFontColor());
					event_Renamed.cell.setTextAlignment(table.getHeaderAlignment(headerIndex));
					event_Renamed.cell.setText(table.getColumnHeader(headerIndex).getDisplayName());
				}
				else
				{
			
                    IBOMRecord record = table.getRecord(recordIndex);
                    // A stored original value marks the cell as overridden, and it is painted in
                    // overrideColor instead of white.
                    bool overRide = (table.getValueOriginal(recordIndex, headerIndex) == null) ? false : true;

                    event_Renamed.cell.setFont(grid.getDisplayDataFont());
                    event_Renamed.cell.setForeColor(grid.getDataFontColor());
                    event_Renamed.cell.setBackColor((!overRide) ? com.ms.wfc.ui.Color.WHITE : BOMGrid.overrideColor);
					event_Renamed.cell.setTextAlignment(table.getDataAlignment(headerIndex));
	
					System.String cellValue = record.getValue(headerIndex);
                    if (!com.renvonix.utils.StringUtil.isEmpty(cellValue))
                    {
                        int dataType = table.getColumnHeader(headerIndex).getDataType();
                        // Type 2 values are parsed as a long and shown as a short date, so
                        // non-numeric text there throws. Type 0 values have '.' replaced by the
                        // locale's decimal separator, and other types pass through unchanged.
                        switch (dataType)
                        {
                            case 2:
                                long longValue = new java.lang.Long(cellValue).longValue();
                                cellValue = new com.ms.wfc.app.Time(longValue).formatShortDate();
                                break;

                            case 0:
                                cellValue = com.renvonix.utils.StringUtil.replace(cellValue, ".", com.renvonix.executive.locale.Localizer.getLocale().getDecimalSeparator());
                                break;
                        }
                    }
                    // Hidden records keep their row but show empty text, unless the grid is
                    // showing hidden rows.
                    event_Renamed.cell.setText((!record.isVisible() && !grid.isShowingHiddenRows()) ? "" : cellValue);
					
                    IBOMColumnHeader header = table.getColumnHeader(headerIndex);
                    // The one picker instance becomes the editor of every date cell whose editor
                    // is not already a DateTimePicker, so its settings apply to all of them.
                    if (header.getDataType() == 2 &&
                        !(event_Renamed.cell.getEditor() is DateTimePicker))
                    {

                        timePicker.setShowNone(true);
                        timePicker.setFormat(com.ms.wfc.ui.DateTimePickerFormat.SHORT);
                        event_Renamed.cell.setEditor(timePicker);

                    }

				}
			}
		}
		
		/// <summary> Not supported.</summary>
		public  virtual void  insertRow(com.renvonix.ui.grid.InsertStripEvent event_Renamed)
		{
		}
		
		/// <summary> Not supported.</summary>
		public  virtual void  removeRow(com.renvonix.ui.grid.RemoveStripEvent event_Renamed)
		{
		}
		
		/// <summary> Grid calls this method when a field is being edited.</summary>
		public  virtual void  setField(System.String fieldName, com.renvonix.ui.grid.Column col, int colPos)
		{
		}

		
		/// <summary> Unbind is called to release any references to the grid.</summary>
		public virtual void  unbind(com.renvonix.ui.grid.Grid grid)
		{
		}
		
		public virtual bool canEdit()
		{
			// Returns false until setCanEdit(true) is called.
			return (this.editable);
		}

        public override void dispose()
        {
            // Releases the shared date picker before base cleanup; nulling it keeps a second
            // dispose from disposing it again.
            if (timePicker != null)
            {
                timePicker.dispose();
                timePicker = null;
            }
            base.dispose();
        }
		
		public virtual void  setCanEdit(bool canEdit)
		{
			this.editable = canEdit;
		}
	}
}
