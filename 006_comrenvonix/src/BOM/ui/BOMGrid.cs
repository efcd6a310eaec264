/*
 * Shows a table's records as an editable grid and sends the user's layout and edits back through a
 * session. The constructor fetches the table from the session's workspace, then runs initGrid,
 * refresh and initialize in that order. refresh rebuilds fonts, columns and rows from the table.
 * drawDataCells pulls each visible cell's text straight from the table at paint time, using one
 * reused cell object. Sizes are stored in the table in millimetres and converted with static
 * pixels-per-millimetre fields, which are recomputed when system settings change. Mouse handlers
 * use two StripMovement trackers to drag row labels and column headers, and a row drop becomes a
 * record move in the session.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.ui.grid;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.wfc.app;
using com.ms.vjsharp.util;
using com.renvonix.executive.locale;
using com.renvonix.engineering;
using com.renvonix.design;
using com.renvonix.BOM;
using java.lang;
using java.util;
//-----------------------------------------------------------------------------
namespace com.renvonix.BOM.ui
{
//-----------------------------------------------------------------------------
public class BOMGrid : FlatGrid
{
//-----------------------------------------------------------------------------
public const int FixedRowOffset = 1; // Header Row
public const int FixedColumnOffset = 1;  // Fixed column with row labels
public const int ColumnHeaderOffset = 1; // First column ( position 0 )
//-----------------------------------------------------------------------------
public static double LOGICAL_SCALE_X;
//-----------------------------------------------------------------------------
public static double LOGICAL_SCALE_Y;
//-----------------------------------------------------------------------------
public static double PIXELS_PER_MM_X;
//-----------------------------------------------------------------------------
public static double PIXELS_PER_MM_Y;
//-----------------------------------------------------------------------------
// The screen's scale at start (the J# static initializer, lost in the conversion), as onSystemSettingChanged sets it.
static BOMGrid()
{
	Graphics g = Graphics.createScreenGraphics();
	// The logical size of 1 is treated as a per-inch value: dividing by 25.4 gives pixels per
	// millimetre, and dividing by 96 gives the scale applied to fonts. For example, 120 gives
	// about 4.72 px/mm and a scale of 1.25, while 96 gives a scale of exactly 1.0.
	PIXELS_PER_MM_X = g.getLogicalSizeX(1) / 25.4;
	PIXELS_PER_MM_Y = g.getLogicalSizeY(1) / 25.4;
	LOGICAL_SCALE_X = g.getLogicalSizeX(1) / 96.0;
	LOGICAL_SCALE_Y = g.getLogicalSizeY(1) / 96.0;
	g.dispose();
}
//-----------------------------------------------------------------------------
public const int AUTOFIT_ROW = 1;
//-----------------------------------------------------------------------------
private static readonly Font FIXED_ROW_FONT = new Font(new Font(System.Drawing.SystemFonts.StatusFont), 12, FontSize.POINTS, FontWeight.BOLD, false, false, false);
//-----------------------------------------------------------------------------
public const int AUTOFIT_COLUMN = 2;
//-----------------------------------------------------------------------------
private const int HIDDEN_STRIP_SIZE = 1;
//-----------------------------------------------------------------------------
private const int FIXED_COLUMN_SIZE = 55;
//-----------------------------------------------------------------------------
private const int HEADER_COUNT = 1;
//-----------------------------------------------------------------------------
private const int CURSOR_DIST_OFFSET = 4;
//-----------------------------------------------------------------------------
private readonly BOMPresenter presenter;
//-----------------------------------------------------------------------------
private IBOMTable bomTable;
//-----------------------------------------------------------------------------
private IBOMTableSession bomSession;
//-----------------------------------------------------------------------------
private MeasurementFormat massFormat;
//-----------------------------------------------------------------------------
private BOMGridCell dataCell = new BOMGridCell();
//-----------------------------------------------------------------------------
private com.renvonix.utils.Alerter selectionAlerter = new com.renvonix.utils.Alerter();
//-----------------------------------------------------------------------------
private int minimumNameWidth;
//-----------------------------------------------------------------------------
private int minimumPublishWidth;
//-----------------------------------------------------------------------------
private StripMovement rowMovement;
//-----------------------------------------------------------------------------
private StripMovement colMovement;
//-----------------------------------------------------------------------------
private bool rowSelect;
//-----------------------------------------------------------------------------
private bool headerSelect;
//-----------------------------------------------------------------------------
private bool showHiddenRows;
//-----------------------------------------------------------------------------
private bool showHiddenCols;
//-----------------------------------------------------------------------------
private bool doubleClickJustHappened = false;
//-----------------------------------------------------------------------------
private int lastMouseX;
//-----------------------------------------------------------------------------
private int lastMouseY;
//-----------------------------------------------------------------------------
private Font dataFont;
//-----------------------------------------------------------------------------
private Font displayDataFont;
//-----------------------------------------------------------------------------
private Color dataFontColor;
//-----------------------------------------------------------------------------
private Font headerFont;
//-----------------------------------------------------------------------------
private Font displayHeaderFont;
//-----------------------------------------------------------------------------
private Color headerFontColor;
//-----------------------------------------------------------------------------
public static readonly Color overrideColor = RendererPalette.color(5);
//-----------------------------------------------------------------------------
public static readonly Color hiddenColor = RendererPalette.color(15);
//-----------------------------------------------------------------------------
private bool isRefreshing;
//-----------------------------------------------------------------------------
public BOMGrid(IBOMTableSession bomSession)
{
	// The two trackers hold drag state: one for a row label moving vertically, one for a column
	// header moving horizontally. onMouseDown fills them and onMouseMove updates them.
	this.rowMovement = new StripMovement(this, true);
	this.colMovement = new StripMovement(this, false);
	this.bomSession = bomSession;
	// Rows, columns, fonts and values are read from this table, while every change the grid makes
	// is written through the session.
	this.bomTable = bomSession.getBOMTableWorkspace().getOwnedBOMTable();
	this.presenter = new BOMPresenter(this);
	this.setPresenter(this.presenter);
	// initGrid sets the fixed row and column and the default sizes first. refresh then creates the
	// rows, and only after that can initialize size the header row through getRow.
	initGrid();
	refresh();
	initialize();
}
//-----------------------------------------------------------------------------
public virtual void autoFit(int number, int rowOrCol)
{
	// A temporary graphics object does the text measuring. Every exit path disposes it, and the
	// normal path restores its original font first.
	Graphics g = this.createGraphics();
	Font f = g.getFont();
	int fontHeight = -1;
	int buffer = 0;
	if ( rowOrCol == AUTOFIT_ROW )
	{
		int numOfRows = this.getRowCount();
		if ( number >= numOfRows )
		{
			g.dispose();
			return;
		}
		// In row mode only the text of the first data column is measured: its height plus the
		// font's internal leading, using the header font on the header row and the data font
		// elsewhere.
		if ( number == this.getHeaderPosition() )
		{
			g.setFont(displayHeaderFont);
			fontHeight = g.getTextSize(this.getCell(number, this.getFixedCols()).getText()).y;
			fontHeight += displayHeaderFont.getFontMetrics().internalLeading;
		}
		else
		{
			g.setFont(displayDataFont);
			fontHeight = g.getTextSize(this.getCell(number, this.getFixedCols()).getText()).y;
			fontHeight += displayDataFont.getFontMetrics().internalLeading;
		}
	}
	else
	{
		// Column 0 is the fixed label column and is rejected, as is any index past the last
		// column.
		if ( number-1 < 0 || number >= this.getColCount() )
		{
			g.dispose();
			return;
		}
		int numOfRows = this.getRowCount();
		int rowDataOffset = this.getRowDataOffset();
		g.setFont(displayDataFont);
		// In column mode fontHeight holds a width. It becomes the widest text among all data rows
		// and the header, padded by twice the average character width of whichever font produced
		// that widest text. Because the test is <=, a tie goes to the later cell, so the header
		// wins ties.
		for ( int i=0; i<numOfRows - rowDataOffset; i++ )
		{
			Cell cell = this.getCell(i+rowDataOffset, number);
			Point size = g.getTextSize(cell.getText());
			if ( fontHeight <= size.x )
			{
				fontHeight = size.x;
				buffer = displayDataFont.getFontMetrics().averageWidth*2;
			}
		}
		g.setFont(displayHeaderFont);
		Point headerSize = g.getTextSize(this.getCell(this.getHeaderPosition(), number).getText());
		if ( fontHeight <= headerSize.x )
		{
			fontHeight = headerSize.x;
			buffer = displayHeaderFont.getFontMetrics().averageWidth*2;
		}
		fontHeight += buffer;
	}
	g.setFont(f);
	g.dispose();
	// Pixels are converted to millimetres before reaching the session. For example, column 3 with
	// widest text 80 px in a data font averaging 6 px gives 92 px, which at 3.78 px/mm stores
	// about 24.3 mm for table column 2.
	if ( rowOrCol == AUTOFIT_COLUMN )
	{
		((IBOMTableSessionReplicated)this.bomSession).setColumnWidth(number-this.getFixedCols(), ((double)fontHeight)/PIXELS_PER_MM_X);
	}
	else if ( number == this.getHeaderPosition() )
	{
		((IBOMTableSessionReplicated)this.bomSession).setHeaderRowHeight(((double)fontHeight)/PIXELS_PER_MM_Y);
	}
	else
	{
		((IBOMTableSessionReplicated)this.bomSession).setRowHeight(number - this.getRowDataOffset(), ((double)fontHeight)/PIXELS_PER_MM_Y);
	}
}
//-----------------------------------------------------------------------------
public virtual bool canDeleteRows(int[] rowNums)
{
	// Returns true as soon as one selected row maps to a deletable record. Rows below the data
	// offset are skipped, and an empty array gives false.
	int rowDataOffset = this.getRowDataOffset();
	for ( int i=0; i<rowNums.Length; i++ )
	{
		if ( rowNums[i] < rowDataOffset )
		{
			continue;
		}
		if ( this.bomTable.isRecordDeletable(rowNums[i]-rowDataOffset) )
		{
			return true;
		}
	}
	return false;
}
//-----------------------------------------------------------------------------
public virtual bool canHideRows(int[] rowNums)
{
	// Skips the fixed row and the header row wherever it sits, maps each remaining grid row to a
	// record by subtracting the data offset, and returns true if any of those records is still
	// visible.
	int headerPosition = this.getHeaderPosition();
	int rowDataOffset = this.getRowDataOffset();

	for ( int i=0; i<rowNums.Length; i++ )
	{
		if ( rowNums[i] >= FixedRowOffset && rowNums[i] != headerPosition && this.bomTable.getRecord(rowNums[i]-rowDataOffset).isVisible() )
		{
			return true;
		}
	}
	return false;
}
//-----------------------------------------------------------------------------
public virtual bool canUnhideRows(int[] rowNums)
{
	// Mirrors canHideRows, but returns true if any selected record is currently hidden.
	int headerPosition = this.getHeaderPosition();
	int rowDataOffset = this.getRowDataOffset();

	for ( int i=0; i<rowNums.Length; i++ )
	{
		if ( rowNums[i] >= FixedRowOffset && rowNums[i] != headerPosition && !this.bomTable.getRecord(rowNums[i]-rowDataOffset).isVisible() )
		{
			return true;
		}
	}
	return false;
}
//-----------------------------------------------------------------------------
public override void dispose()
{
	// Detaches the setting-change handler that initGrid added to the application before the base
	// control is disposed.
	Application.removeOnSettingChange(new com.ms.wfc.core.EventHandler(this, "onSystemSettingChanged"));
	base.dispose();
}
//-----------------------------------------------------------------------------
public virtual BOMPresenter getBOMPresenter()
{
	return presenter;
}
//-----------------------------------------------------------------------------
public virtual Font getDataFont()
{
	return dataFont;
}
//-----------------------------------------------------------------------------
public virtual Color getDataFontColor()
{
	return dataFontColor;
}
//-----------------------------------------------------------------------------
public virtual Font getDisplayDataFont()
{
	return displayDataFont;
}
//-----------------------------------------------------------------------------
public virtual Font getDisplayHeaderFont()
{
	return displayHeaderFont;
}
//-----------------------------------------------------------------------------
public virtual Font getFixedRowFont()
{
	return FIXED_ROW_FONT;
}
//-----------------------------------------------------------------------------
public virtual Font getHeaderFont()
{
	return headerFont;
}
//-----------------------------------------------------------------------------
public virtual Color getHeaderFontColor()
{
	return headerFontColor;
}
//-----------------------------------------------------------------------------
public virtual int getHeaderPosition()
{
	// When the table is not inverted the header is grid row 1 and records start at row 2. When it
	// is inverted the records start at row 1 and the header follows them. With 3 records, an
	// inverted table puts the header at row 4.
	return bomTable.isInverted() ? bomTable.getRecordCount()+FixedRowOffset : 1;
}
//-----------------------------------------------------------------------------
public virtual int getRowDataOffset()
{
	// The offset is the number of grid rows that come before record 0: 2 normally (the fixed row
	// plus the header), or 1 when inverted.
	return bomTable.isInverted() ? FixedRowOffset : FixedRowOffset+HEADER_COUNT;
}
//-----------------------------------------------------------------------------
public virtual com.renvonix.utils.Alerter getSelectionAlerter()
{
	return selectionAlerter;
}
//-----------------------------------------------------------------------------
public virtual bool areColumnsSelected()
{
	// Whole columns count as selected when every non-fixed row is selected, the header row
	// included. With 3 records the grid has 5 rows, so 4 selected rows are needed.
	return this.getSelRowNums().Length == this.getRowCount()-this.getFixedRows();
}
//-----------------------------------------------------------------------------
public virtual bool areRowsSelected()
{
	// Whole rows count as selected when every column except the fixed label column is selected.
	return this.getSelColNums().Length == this.getColCount()-this.getFixedCols();
}
//-----------------------------------------------------------------------------
public virtual bool isShowingHiddenCols()
{
	return showHiddenCols;
}
//-----------------------------------------------------------------------------
public virtual bool isShowingHiddenRows()
{
	return showHiddenRows;
}
//-----------------------------------------------------------------------------
public override void moveColumn(int curPos, int newPos)
{
	// Moves that touch the fixed label column, or that go nowhere, are dropped. Otherwise grid
	// positions become table column indexes, so moving grid column 3 to grid column 1 moves table
	// column 2 to table column 0.
	if ( curPos != newPos && newPos >= FixedColumnOffset && curPos >= FixedColumnOffset )
	{
		// Subtract off the fixed columns/rows used for viewing
		((IBOMTableSessionReplicated)this.bomSession).moveColumn(curPos - FixedColumnOffset, newPos - FixedColumnOffset);
	}
}
//-----------------------------------------------------------------------------
public virtual void moveRow(int curPos, int newPos)
{
	if ( curPos == newPos )
	{
		return;
	}

	int headerPosition = this.getHeaderPosition();
	{
		// Both grid positions are converted to record indexes. A position in the fixed row, or in
		// the header row when the table is not inverted, maps below zero and cancels the move.
		int curIndex = this.getRowPosition(curPos);
		int newIndex = this.getRowPosition(newPos);
		if ( curIndex >= 0 && newIndex >= 0 )
		{
			((IBOMTableSessionReplicated)this.bomSession).moveRecord(curIndex, newIndex);
		}
	}
}
//-----------------------------------------------------------------------------
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
public virtual void refresh()
{
	// The flag stops re-entry while a rebuild is running, for example from drawDataCells asking
	// for a refresh. The Synchronized attribute also serialises callers on this instance.
	if ( isRefreshing )
	{
		return;
	}
	// Calls made off the control's thread are queued onto it asynchronously and return at once, so
	// the rebuild always runs on the UI thread.
	if ( this.getInvokeRequired() )
	{
		this.invokeAsync(new MethodInvoker(this, "refresh"));
		return;
	}

	try
	{
		isRefreshing = true;

		// Clearing the cached format makes getWeightUnitString build it again from the table's
		// current design workspace.
		this.massFormat = null;

		this.setCanEdit(this.presenter.canEdit());

		// Fonts and colours are set first, then the column array is replaced, then the row count
		// and every row height are set from the table's millimetre values.
		this.setupDisplay();
		this.setupColumns();
		this.setupRows();

		// Listeners on the alerter are told the selection may have changed, because rows and
		// columns were just rebuilt.
		this.selectionAlerter.noteChanges();
	}
	finally
	{
		// The flag is cleared and the whole grid invalidated even if a step throws, so onPaint
		// resumes and repaints with whatever layout was reached.
		isRefreshing = false;
		this.invalidate();
	}
}
//-----------------------------------------------------------------------------
public virtual void setDataFont(Font dataFont)
{
	// A null font falls back to the default GUI font for both the stored and the drawn font, and
	// that default is also written to the session.
	if ( dataFont == null )
	{
		((IBOMTableSessionReplicated)this.bomSession).setDataFont(new FontDescription(Font.DEFAULT_GUI));
		this.dataFont = Font.DEFAULT_GUI;
		this.displayDataFont = Font.DEFAULT_GUI;
	}
	else
	{
		((IBOMTableSessionReplicated)this.bomSession).setDataFont(new FontDescription(dataFont));
		this.dataFont = dataFont;
		// The stored font keeps its chosen size, while the drawn copy is scaled by the screen
		// factor. A size of 10 at scale 1.25 draws at 12.5.
		this.displayDataFont = new Font(dataFont, (float)(dataFont.getSize() * LOGICAL_SCALE_Y), dataFont.getUnits());
	}
}
//-----------------------------------------------------------------------------
public virtual void setDataFontColor(Color dataFontColor)
{
	((IBOMTableSessionReplicated)this.bomSession).setDataFontColor(ColorScheme.convertWFCColorToColorInt(dataFontColor));
	// The session receives the colour as an integer, and the grid keeps the original colour object
	// for drawing.
	this.dataFontColor = dataFontColor;
}
//-----------------------------------------------------------------------------
public virtual void setDefaultColumnWidth(int width)
{
	// The grid uses pixels and the session stores millimetres. A 96 px width at 3.78 px/mm is
	// stored as about 25.4 mm; the division is floating point because the factor is a double.
	base.setColSize(width);
	((IBOMTableSessionReplicated)this.bomSession).setDefaultColumnWidth(width/PIXELS_PER_MM_X);
}
//-----------------------------------------------------------------------------
public virtual void setDefaultRowHeight(int height)
{
	// Same pixel-to-millimetre conversion as for column width, but using the vertical factor.
	base.setRowSize(height);
	((IBOMTableSessionReplicated)this.bomSession).setDefaultRowHeight(height/PIXELS_PER_MM_Y);
}
//-----------------------------------------------------------------------------
public virtual void setHeaderFont(Font headerFont)
{
	// Same rules as setDataFont, applied to the header font.
	if ( headerFont == null )
	{
		((IBOMTableSessionReplicated)this.bomSession).setHeaderFont(new FontDescription(Font.DEFAULT_GUI));
		this.headerFont = Font.DEFAULT_GUI;
		this.displayHeaderFont = Font.DEFAULT_GUI;
	}
	else
	{
		((IBOMTableSessionReplicated)this.bomSession).setHeaderFont(new FontDescription(headerFont));
		this.headerFont = headerFont;
		this.displayHeaderFont = new Font(headerFont, (float)(headerFont.getSize() * LOGICAL_SCALE_Y), headerFont.getUnits());
	}
}
//-----------------------------------------------------------------------------
public virtual void setHeaderFontColor(Color headerFontColor)
{
	((IBOMTableSessionReplicated)this.bomSession).setHeaderFontColor(ColorScheme.convertWFCColorToColorInt(headerFontColor));
	// The session receives the colour as an integer, and the grid keeps the original colour object
	// for drawing.
	this.headerFontColor = headerFontColor;
}
//-----------------------------------------------------------------------------
public virtual void setHeaderRowHeight(int height)
{
	((IBOMTableSessionReplicated)this.bomSession).setHeaderRowHeight(height/PIXELS_PER_MM_Y);
}
//-----------------------------------------------------------------------------
public override void startEdit()
{
	// While editing, the current cell gets a thick border. The cell is invalidated before the base
	// class starts the editor so the border change is repainted.
	setHighlightStyle(com.renvonix.ui.grid.HighlightStyle.CELL_BORDER_THICK);
	this.invalidate(this.getCurCell().getRect());
	base.startEdit();
}
//-----------------------------------------------------------------------------
public override void stopEdit(bool keep)
{
	base.stopEdit(keep);
	// The thin border returns only after the base class has ended the edit.
	setHighlightStyle(com.renvonix.ui.grid.HighlightStyle.CELL_BORDER);
}
//-----------------------------------------------------------------------------
public virtual void toggleHiddenCols()
{
	bool b = true;
	// XOR with true flips the flag.
	showHiddenCols = showHiddenCols ^ b;

	// Only hidden columns change size. They open to their stored width converted from millimetres
	// when shown, or shrink to a 1-pixel strip otherwise, so they stay in the grid but take almost
	// no space.
	for ( int i=FixedColumnOffset; i<getColCount(); i++ )
	{
		IBOMColumnHeader columnHeader = this.bomTable.getColumnHeader(i-ColumnHeaderOffset);
		Strip strip = this.getCol(i);
		if ( !columnHeader.isVisible() )
		{
			strip.setSize(showHiddenCols ? Utilities.doubleToInt(columnHeader.getWidth() * PIXELS_PER_MM_X) : 1);
		}
	}
}
//-----------------------------------------------------------------------------
public virtual void toggleHiddenRows()
{
	bool b = true;
	// XOR with true flips the flag.
	showHiddenRows = showHiddenRows ^ b;

	bool inverted = this.bomTable.isInverted();
	int rowDataOffset = this.getRowDataOffset();
	// Record i sits at grid row i plus the data offset. Only hidden records are resized: to their
	// stored height when shown, or to 1 pixel when not.
	for ( int i=0; i<this.bomTable.getRecordCount(); i++)
	{
		IBOMRecord record = this.bomTable.getRecord(i);
		Strip strip = this.getRow(i+rowDataOffset);
		if ( !record.isVisible() )
		{
			strip.setSize(showHiddenRows ? Utilities.doubleToInt(record.getHeight() * PIXELS_PER_MM_Y) : 1);
		}
	}
}
//-----------------------------------------------------------------------------
public virtual IBOMTable getBomTable()
{
	return bomTable;
}
//-----------------------------------------------------------------------------
public virtual string getWeightUnitString()
{
	// The mass format is built lazily and cached until the next refresh. With no design workspace,
	// or no unit string, the result is empty; otherwise a unit u comes back as " (u)" with a
	// leading space.
	if ( this.massFormat == null )
	{
		IDesignWorkspace dw = this.bomTable.getDesignWorkspace();
		if ( dw != null )
		{
			this.massFormat =  dw.getMassFactory().newFormat();
		}
	}
	if ( this.massFormat == null )
	{
		return "";
	}
	else
	{
		string unit = this.massFormat.getPrimaryUnitString();
		return unit == null ? "" : " (" + unit + ")";
	}
}
//-----------------------------------------------------------------------------
public override void drawActiveHeaderCell(Graphics graphics)
{
	if ( headerSelect )
	{
		// Draws a raised 3D frame at the tracker's current rectangle, so the dragged header
		// follows the mouse during a column drag.
		graphics.drawBorder3D(colMovement.getRect(), (int)System.Windows.Forms.Border3DStyle.Raised);
	}
}
//-----------------------------------------------------------------------------
public override void drawActiveRowCell(Graphics graphics)
{
	if ( rowSelect )
	{
		// Draws a raised 3D frame at the tracker's current rectangle, so the dragged row label
		// follows the mouse during a row drag.
		graphics.drawBorder3D(rowMovement.getRect(), (int)System.Windows.Forms.Border3DStyle.Raised);
	}
}
//-----------------------------------------------------------------------------
public override void drawDataCells(Graphics g, GridRect grec)
{
	bool errorOccurred = false;
	try
	{
		Rectangle cellRect		= new Rectangle();
		Rectangle textRect		= new Rectangle();

		int rowDataOffset			= this.getRowDataOffset();
		int headerPosition			= this.getHeaderPosition();
		// Both limits count grid strips rather than table items: records plus the fixed and header
		// rows, and columns plus the fixed column. With 3 records and 4 columns the limits are 5
		// and 5.
		int recordCount				= this.bomTable.getRecordCount()+FixedRowOffset+HEADER_COUNT;
		int columnCount				= this.bomTable.getColumnHeaderCount()+FixedColumnOffset;

		int compRow1				= grec.rowStart;
		int compRow2				= grec.rowEnd;
		int compCol1				= grec.colStart;
		int compCol2				= grec.colEnd;

		// A paint request outside the table's current size is logged and abandoned. The finally
		// block then triggers a refresh to bring the grid back in step with the table.
		if ( compRow1 > recordCount || compRow2 > recordCount || compCol1 > columnCount || compCol2 > columnCount )
		{
			java.lang.System.@out.println("Invalid data in BOMGrid.drawDataCells...");
			java.lang.System.@out.println("grec.rowStart = " + grec.rowStart);
			java.lang.System.@out.println("grec.rowEnd = " + grec.rowEnd);
			java.lang.System.@out.println("grec.colStart = " + grec.colStart);
			java.lang.System.@out.println("grec.colEnd = " + grec.colEnd);
			java.lang.System.@out.println("recordCount = " + recordCount);
			java.lang.System.@out.println("columnCount = " + columnCount);
			java.lang.System.@out.println("===========================================");
			errorOccurred = true;
			return;
		}

		// The record list is read once per paint, and its size bounds every record lookup below.
		Sequence records = bomTable.getRecords(false);
		int numRecords = records.size();

		int columnCount2 = this.bomTable.getColumnHeaderCount();

		for ( int row=compRow1; row<=compRow2; row++ )
		{
			bool header = row == headerPosition;

			// The row's rectangle first spans the full client width so that the invalid-region
			// test covers the whole row. Subtracting 1 from the height keeps it off the gridline
			// below.
			cellRect.y = this.getFirstRowPixel(row);
			cellRect.height = this.getRow(row).getSize() - 1;
			cellRect.x = 0;
			cellRect.width = this.getClientSize().x;

			int recordOffset = row - rowDataOffset;

			// Rows outside the invalidated area are skipped unless a total redraw was requested.
			if ( this.totalRedraw || this.invalidRegion.contains(cellRect) )
			{
				IBOMRecord record = null;
				if ( !header )
				{
					// A row past the end of the record list, or with a null record, is logged and
					// skipped, and it flags a refresh for the end of the paint.
					if ( recordOffset >= numRecords )
					{
						java.lang.System.@out.println("Attempt to access record at " + recordOffset + " when record count was " + numRecords);
						errorOccurred = true;
						continue;
					}
					record = (IBOMRecord)records.at(recordOffset);
					if ( record == null )
					{
						java.lang.System.@out.println("Attempt to access record at " + recordOffset + " when record count was " + numRecords);
						errorOccurred = true;
						continue;
					}
				}
				for ( int col=compCol1; col<=compCol2; col++ )
				{
					// Grid column c shows table column c-1. Column indexes past the table's
					// columns are logged and skipped.
					int colOffset = col-ColumnHeaderOffset;
					if ( colOffset >= columnCount2 )
					{
						java.lang.System.@out.println("Attempt to access column at " + colOffset + " when column count was " + columnCount2);
						errorOccurred = true;
						continue;
					}
					cellRect.x = this.getFirstColPixel(col);
					cellRect.width = this.getCol(col).getSize()-1;
					// The shared cell from getDataCell is cleared and repointed for each position,
					// so font, colour, alignment and text are all set again before each draw.
					// populatingGrid stays true until the finally block.
					this.populatingGrid = true;
					Cell tmpCell = this.getDataCell(row, col);

					if ( header )
					{
						tmpCell.setFont(displayHeaderFont);
						tmpCell.setForeColor(headerFontColor);
						tmpCell.setTextAlignment(bomTable.getHeaderAlignment(colOffset));
						tmpCell.setText(bomTable.getColumnHeader(colOffset).getDisplayName());
					}
					else
					{
						// A cell counts as overridden when the table holds an original value for
						// it. Overridden cells get the override background, and all other data
						// cells get white.
						bool overridden = this.bomTable.getValueOriginal(recordOffset, colOffset) != null;
						tmpCell.setFont(displayDataFont);
						tmpCell.setForeColor(dataFontColor);
						tmpCell.setBackColor(overridden ? overrideColor : Color.WHITE);
						tmpCell.setTextAlignment(bomTable.getDataAlignment(colOffset));
						string propVal = record.getValue(colOffset);
						if ( !StringUtil.isEmpty(propVal) )
						{
							int dType = this.bomTable.getColumnHeader(colOffset).getDataType();
							// if it is a date, format it
							if ( dType == com.renvonix.engineering.IEngineeringProperties.DATA_TYPE_DATE )
							{
								// Dates are stored as numeric strings. The string is parsed to a
								// long for the time object and shown as a short date. Text that
								// does not parse throws, which the catch below logs before
								// refreshing.
								Long dateTime = new Long(propVal);
								Time time = new Time(dateTime.longValue());
								propVal = time.formatShortDate();
							}
							// if it is a double or a float, localize the decimal separator.
							else if ( dType == com.renvonix.engineering.IEngineeringProperties.DATA_TYPE_NUMBER )
							{
								// Every "." is replaced with the locale's decimal separator, so
								// "2.5" shows as "2,5" where the separator is a comma.
								propVal = StringUtil.replace(propVal, ".", Localizer.getLocale().getDecimalSeparator());
							}
						}
						// Hidden records keep their 1-pixel strip, but their text is blanked
						// unless hidden rows are being shown.
						tmpCell.setText(record.isVisible() || showHiddenRows ? propVal : "");
					}
					textRect.setBounds(cellRect);

					tmpCell.draw(g, textRect);
				}
				// The focus marker for the current row is drawn after all of that row's cells so
				// it sits on top of them.
				if ( row == this.getRow() )
				{
					this.drawRowFocus(g, cellRect.y, cellRect.height);
				}
			}
		}
	}
	catch ( System.Exception th )
	{
		// Any exception raised while painting is printed and turned into a refresh rather than
		// escaping the paint call.
		com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(th).printStackTrace();
		errorOccurred = true;
	}
	finally
	{
		// populatingGrid is reset on every exit path. Any logged error ends in refresh, which
		// rebuilds rows and columns from the table.
		populatingGrid = false;
		if ( errorOccurred )
		{
			this.refresh();
		}
	}
}
//-----------------------------------------------------------------------------
public override Rectangle getCellEditorRect()
{
	Cell cell = this.getCurCell();
	Rectangle cellRect = cell.getRect();
	// The editor is inset 4 pixels on the left and on the right. A 100-pixel cell gets a 92-pixel
	// editor.
	cellRect.inflate(-CURSOR_DIST_OFFSET, 0);
	return cellRect;
}
//-----------------------------------------------------------------------------
public override void onDoubleClick(com.ms.wfc.core.Event @event)
{
	// The flag set below is read and cleared by the onMouseUp that follows. There it autofits a
	// column when the double click landed on a column divider.
	base.onDoubleClick(@event);
	// optimally we would like to use the onDoubleClick Event handler from FlatGrid..but
	// this is lost since we overrode the onMouseDown and the onMouseUp.  I didn't want to screw with any
	// of the other grids in here to get a double click in the FlatGrid, instead I just there is more
	// information in the event passed to onDoubleClick, that would be useful to the BOMGrid, but since maybe
	// this isn't the final solution..we will not take the time.
	doubleClickJustHappened = true;
}
//-----------------------------------------------------------------------------
public override void onMouseDown(MouseEvent e)
{
	// Both drag flags are reset on every press, so a drag only continues if this press starts one.
	rowSelect = false;
	headerSelect = false;

	// No drag starts while a split cursor shows a resize, or when the presenter forbids editing.
	// The base class still receives the press.
	if ( this.getCursor().Equals(Cursor.HSPLIT) || this.getCursor().Equals(Cursor.VSPLIT) || !presenter.canEdit() )
	{
		// don't drag rows?
	}
	else
	{
		int row = this.getRowAtPixel(e.y);
		int col = this.getColAtPixel(e.x);
		if ( (e.button & MouseButton.LEFT)!=0 )
		{
			// A left press on the label column, in any row except the fixed row and the header
			// row, starts a row drag. The tracker copies the label cell's geometry so the frame
			// can follow the mouse.
			if ( row >= FixedRowOffset && row != this.getHeaderPosition() && col < FixedColumnOffset )
			{
				rowSelect = true;
				rowMovement.mouseStartPixel = e.y;
				Cell rowCell = this.getCell(row, 0);
				Rectangle rect = rowCell.getRect();
				rowMovement.strip = row;
				rowMovement.stripWidth = rect.width;
				rowMovement.stripHeight = rect.height;
				rowMovement.stripStartPixel = rect.y;
				rowMovement.curStripPixel = rect.y;
				this.setCursor(Cursor.SIZEALL);
			}
			else if ( col >= FixedColumnOffset && col < this.getColCount() && row < this.getFixedRows() )
			{
				headerSelect = true;
				colMovement.mouseStartPixel = e.x;
				Cell colCell = this.getCell(0, col);
				Rectangle rect = colCell.getRect();
				colMovement.strip = col;
				colMovement.stripStartPixel = rect.x;
				colMovement.curStripPixel = rect.x;
				colMovement.stripWidth = rect.width;
				colMovement.stripHeight = rect.height;
				this.setCursor(Cursor.SIZEALL);
			}
		}
	}
	// The base handler runs after the drag state is set, so its selection handling still applies.
	base.onMouseDown(e);
}
//-----------------------------------------------------------------------------
public override void onMouseMove(MouseEvent e)
{
	// The last mouse position is kept for the scroll checks below.
	lastMouseX = e.x;
	lastMouseY = e.y;
	if ( (e.button & MouseButton.LEFT) != 0 )
	{
		if ( this.rowSelect )
		{
			// The tracker follows the mouse. When the pointer is above the first fully visible
			// row, the grid scrolls up one row, as long as it is not already at the top.
			this.rowMovement.updateMousePixel(e.y);
			int firstFixedRowPixel = this.getFirstRowPixel(this.getFirstEntireRow());
			int lastFixedRowPixel = this.getFirstRowPixel(this.getLastEntireRow());
			if ( this.lastMouseY < firstFixedRowPixel && this.getFirstRow() > FixedRowOffset )
			{
				this.setFirstRowStrip(this.getFirstRow()-FixedRowOffset);
				this.updateScrollBars();
				this.invalidate();
			}
			else if ( this.lastMouseY > lastFixedRowPixel && this.getFirstRow() < this.getRowCount()-FixedColumnOffset && this.rowMovement.getRect().y + this.rowMovement.stripHeight > this.getVerticalPageSize() && this.getLastEntireRow()+1 < this.getRowCount() )
			{
				this.setFirstRowStrip(this.getFirstRow()+FixedColumnOffset);
				this.updateScrollBars();
				this.invalidate();
			}
			else
			{
				this.invalidate(new GridRect(this, GridRect.NE));
				this.invalidate(new GridRect(this, GridRect.SW));
			}
		}
		else if ( this.headerSelect )
		{
			// Unlike row drags, horizontal auto-scroll waits until the drag has passed the 4-pixel
			// threshold. It then scrolls one column left or right when the pointer leaves the
			// fully visible columns.
			this.colMovement.updateMousePixel(e.x);
			int firstFixedColPixel = this.getFirstColPixel(this.getFirstEntireCol());
			int lastFixedColPixel = this.getFirstColPixel(this.getLastEntireCol()) + this.getCol(this.getLastEntireCol()).getSize();
			if ( this.colMovement.hasMoved && this.lastMouseX < firstFixedColPixel && this.getFirstCol() > FixedColumnOffset )
			{
				this.setFirstColStrip(this.getFirstCol()-FixedColumnOffset);
				this.updateScrollBars();
				this.invalidate();
			}
			else if ( this.colMovement.hasMoved && this.lastMouseX > lastFixedColPixel && this.getFirstCol() < this.getColCount()-FixedColumnOffset &&  this.colMovement.getRect().x + this.colMovement.stripWidth > this.getHorizontalPageSize()  && this.getLastEntireCol()+1 < this.getColCount())
			{
				this.setFirstColStrip(this.getFirstCol()+FixedColumnOffset);
				this.updateScrollBars();
				this.invalidate();
			}
		}
	}
	base.onMouseMove(e);
}
//-----------------------------------------------------------------------------
public override void onMouseUp(MouseEvent e)
{
	// The cursor is captured before the resets below set it to the default, so the split-cursor
	// test after the base call sees the cursor as it was at release.
	Cursor currentCursor = this.getCursor();
	if ( this.rowSelect )
	{
		this.rowSelect = false;
		// A row is moved only if the drag passed the 4-pixel threshold. The target is the row
		// under the release point, and moveRow maps both grid positions to record indexes.
		if ( this.rowMovement.hasMoved )
		{
			this.rowMovement.hasMoved = false;
			int row = this.getRowAtPixel(e.y);
			this.moveRow(this.rowMovement.strip, row);
		}
		this.setCursor(Cursor.DEFAULT);
	}
	else if ( this.headerSelect )
	{
		this.headerSelect = false;
		if ( colMovement.hasMoved )
		{
			colMovement.hasMoved = false;
		}
		this.setCursor(Cursor.DEFAULT);
	}
	base.onMouseUp(e);
	// A double click on a column divider autofits the column to the left of the divider. With a
	// divider at x=200 between columns 2 and 3, a release at 198 finds column 3 at 202 and fits 2,
	// and a release at 202 finds column 2 at 198 and fits 3-1=2.
	if ( doubleClickJustHappened && currentCursor.Equals(Cursor.VSPLIT) )
	{
		int col = this.getColAtPixel(e.x);
		int cursorDist = CURSOR_DIST_OFFSET;
		int right = this.getColAtPixel(e.x + cursorDist);
		int left = this.getColAtPixel(e.x - cursorDist);
		if ( col != right )
		{
			this.autoFit(col, AUTOFIT_COLUMN);
		}
		else if ( col == left )
		{
			this.autoFit(col, AUTOFIT_COLUMN);
		}
		else
		{
			this.autoFit(col - 1, AUTOFIT_COLUMN);
		}
	}
	// The flag is cleared on every release, so only the release that directly follows a double
	// click can trigger an autofit.
	doubleClickJustHappened = false;
	// Selection listeners are told of a possible change after every release.
	this.selectionAlerter.noteChanges();
}
//-----------------------------------------------------------------------------
public override void onPaint(PaintEvent @event)
{
	// Painting is skipped while refresh is rebuilding rows and columns. refresh invalidates the
	// whole grid when it finishes.
	if ( isRefreshing )
	{
		return;
	}
	base.onPaint(@event);
}
//-----------------------------------------------------------------------------
public override bool processDialogKey(int keyData)
{
	// The base class handles the key first, so the selection has already moved when listeners are
	// told.
	bool result = base.processDialogKey(keyData);
	// XOR removes modifier bits that are both in the key data and currently held, so Shift+DOWN
	// still matches DOWN.
	keyData ^= Control.getModifierKeys();
	switch ( keyData )
	{
		case Keys.UP:
		case Keys.DOWN:
		case Keys.LEFT:
		case Keys.RIGHT:
		case Keys.PAGEUP:
		case Keys.PAGEDOWN:
		case Keys.TAB:
		case Keys.HOME:
		case Keys.END:
		{
			this.selectionAlerter.noteChanges();
			break;
		}
		default:
		{
			break;
		}
	}
	return result;
}
//-----------------------------------------------------------------------------
private BOMGridCell getDataCell(int row, int col)
{
	// A single cell object is repointed and cleared on each call. A caller must finish with it
	// before the next call, because the next call overwrites it.
	dataCell.grid = this;
	dataCell.rowPos = row;
	dataCell.colPos = col;
	dataCell.row = this.getRow(row);
	dataCell.col = this.getCol(col);
	dataCell.clear();
	BOMGridCell @cell = dataCell;
	return @cell;
}
//-----------------------------------------------------------------------------
private int getRowPosition(int index)
{
	// Converts a grid row to a record index. When not inverted, grid row 2 is record 0 and rows 0
	// and 1 give negative values. When inverted, grid row 1 is record 0.
	return !bomTable.isInverted() ? index-HEADER_COUNT-FixedRowOffset : index-FixedRowOffset;
}
//-----------------------------------------------------------------------------
private void initGrid()
{
	this.setDock(DockStyle.FILL);
	this.setHighlightStyle(com.renvonix.ui.grid.HighlightStyle.CELL_BORDER);
	this.setLostFocusStyle(com.renvonix.ui.grid.LostFocusStyle.DIM_SELECTION);
	this.setScrollBars(com.ms.wfc.ui.RichEditScrollBars.BOTH);
	this.setBackColor(StyleSheet.getSingleton().getExplorerBackgroundColor());
	this.setAllowSorting(false);
	this.setAutoScroll(false);
	this.setHandleFixedRowClick(true);
	this.setHandleFixedColClick(true);
	// One fixed row holds the column labels, and one fixed column holds the row labels. Every
	// offset calculation in this class assumes exactly one of each.
	this.setFixedRows(FixedRowOffset);
	this.setFixedCols(FixedColumnOffset);
	this.setDeadBackColor(Color.WHITE);
	// The table's default sizes in millimetres become pixels. These setters also write the
	// converted values back to the session.
	this.setDefaultColumnWidth(Utilities.doubleToInt(bomTable.getDefaultColumnWidth()*PIXELS_PER_MM_X));
	this.setDefaultRowHeight(Utilities.doubleToInt(bomTable.getDefaultRowHeight()*PIXELS_PER_MM_Y));
	// Handlers are bound by method name to the private methods below.
	this.addOnColResized(new ValueChangedEventHandler(this, "onColumnResized"));
	this.addOnRowResized(new ValueChangedEventHandler(this, "onRowResized"));
	this.addOnBeforeSort(new BeforeSortEventHandler(this, "onBeforeSort"));
	this.addOnAfterEdit(new AfterEditEventHandler(this, "onAfterEdit"));
	// This application-wide handler is removed again in dispose.
	Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "onSystemSettingChanged"));
}
//-----------------------------------------------------------------------------
private void initialize()
{
	// The header row height comes from the table in millimetres. The row must already exist, so
	// this runs after refresh.
	Row headerRow = this.getRow(this.getHeaderPosition());
	headerRow.setSize(Utilities.doubleToInt(bomTable.getHeaderRowHeight()*PIXELS_PER_MM_Y));

	Column fixedCol = this.getCol(0);
	// The row-label column is set to a fixed 55 pixels, without the millimetre conversion.
	fixedCol.setSize(FIXED_COLUMN_SIZE);

	int i = 0;

	// i follows the table's column order, so any column with a null or empty display name is given
	// the name stored for its property ID at the same index.
	Enumeration headerEnumeration = this.bomTable.getColumnHeaders(false).elements();
	while ( headerEnumeration.hasMoreElements() )
	{
		IBOMColumnHeader columnHeader = (IBOMColumnHeader)headerEnumeration.nextElement();
		string displayName = columnHeader.getDisplayName();
		if ( displayName == null || displayName.Length == 0 )
		{
                    bomSession.setColumnDisplayName(i, PropertyDisplayNames.getName(columnHeader.getPropertyID()));
		}
		i++;
	}
}
//-----------------------------------------------------------------------------
private bool isNumberInArray(int number, int[] array)
{
	for ( int i=0; i<array.Length; i++)
	{
		if ( number == array[i] )
		{
			return true;
		}
	}
	return false;
}
//-----------------------------------------------------------------------------
private void onBeforeSort(object @object, BeforeSortEvent @event)
{
}
//-----------------------------------------------------------------------------
// The accepted text of the current cell goes to the table: on the header row it names the column,
// on a data row it is the record's value (grid positions map as the BOM commands map them).
private void onAfterEdit(object @object, AfterEditEvent @event)
{
	// Grid positions become table indexes. When not inverted, an edit at grid row 3, column 2 sets
	// record 1, column 1.
	Cell cell = this.getCurCell();
	if ( cell.rowPos == getHeaderPosition() )
                bomSession.setColumnDisplayName(cell.colPos-ColumnHeaderOffset, @event.text);
	else
                bomSession.setCellValue(cell.rowPos-getRowDataOffset(), cell.colPos-ColumnHeaderOffset, @event.text);
}
//-----------------------------------------------------------------------------
private void onColumnResized(object @object, ValueChangedEvent @event)
{
	// Column 0 is the fixed label column and is not stored. Any other column's new pixel width is
	// saved in millimetres under table index minus 1.
	if ( @event.index > ColumnHeaderOffset-1 )
	{
                bomSession.setColumnWidth(@event.index-1, @event.newValue/PIXELS_PER_MM_X);
	}
}
//-----------------------------------------------------------------------------
private void onRowResized(object @object, ValueChangedEvent @event)
{
	// The fixed row is ignored. The header row's height goes to its own setting in the session.
	if ( @event.index < FixedRowOffset )
	{
		return;
	}
	if ( @event.index == this.getHeaderPosition() )
	{
		((IBOMTableSessionReplicated)this.bomSession).setHeaderRowHeight(@event.newValue/PIXELS_PER_MM_Y);
		return;
	}
	
	// Maps the grid row to its record by subtracting the data offset.
	int actualRow = @event.index-this.getRowDataOffset();
	IBOMRecord record = null;
	record = this.bomTable.getRecord(actualRow);
	// If a row is hidden make it visible when it is dragged, unless hidden rows are currently shown.
	if ( !record.isVisible() && !showHiddenRows && @event.newValue != 1)
	{
                // Resizing a hidden record to anything but the 1-pixel hidden size unhides it. The
                // unhide and the new height are issued together, between the session's start and
                // stop recording calls.
                bomSession.startRecordingAndObserving();
                bomSession.unhideRecords(new com.fenvovio.jgl.Array(1, record));
                bomSession.setRowHeight(actualRow, @event.newValue/PIXELS_PER_MM_Y);
                bomSession.stopRecordingAndObserving();
	}
	else
	{
                // Otherwise only the height is stored, which includes resizing a hidden record
                // while hidden rows are shown.
                bomSession.setRowHeight(actualRow, @event.newValue/PIXELS_PER_MM_Y);
	}
}
//-----------------------------------------------------------------------------
private void onSystemSettingChanged(object sender, com.ms.wfc.core.Event @event)
{
	// The screen metrics are measured again. The scales change, and the grid refreshes, only when
	// the pixels-per-millimetre values differ from the stored ones.
	Graphics g = Graphics.createScreenGraphics();
	double newPixelsPX = g.getLogicalSizeX(1) / 25.4;
	double newPixelsPY = g.getLogicalSizeY(1) / 25.4;
	if ( newPixelsPX != PIXELS_PER_MM_X || newPixelsPY != PIXELS_PER_MM_Y )
	{
		PIXELS_PER_MM_X = newPixelsPX;
		PIXELS_PER_MM_Y = newPixelsPY;
		LOGICAL_SCALE_X = g.getLogicalSizeX(1) / 96.0;
		LOGICAL_SCALE_Y = g.getLogicalSizeY(1) / 96.0;
		refresh();
	}
	g.dispose();
}
//-----------------------------------------------------------------------------
private void setupRows()
{
	IBOMTable grt = this.bomTable;
	// One grid row per record, plus the header row and the fixed row. 3 records give 5 rows.
	this.setRowCount(grt.getRecordCount()+HEADER_COUNT+FixedRowOffset);
	Row row = this.getRow(this.getHeaderPosition());
	row.setSize(Utilities.doubleToInt(grt.getHeaderRowHeight()*PIXELS_PER_MM_Y));

	Sequence records = this.bomTable.getRecords(false);

	int rowDataOffset = this.getRowDataOffset();
	int i = 0;
	java.util.Enumeration recordEnumeration = records.elements();
	while ( recordEnumeration.hasMoreElements() )
	{
		IBOMRecord rec = (IBOMRecord)recordEnumeration.nextElement();
		row = this.getRow(i+rowDataOffset);
		// Hidden records collapse to 1 pixel unless hidden rows are being shown. All other rows
		// take their stored height converted from millimetres.
		row.setSize(!rec.isVisible() && !showHiddenRows ? 1 : Utilities.doubleToInt(rec.getHeight()*PIXELS_PER_MM_Y));
		i++;
	}
}
//-----------------------------------------------------------------------------
private void setupColumns()
{
	com.fenvovio.jgl.Sequence sequence = bomTable.getColumnHeaders(false);
	// A new column array is built: the label column keeps its current width, and each table column
	// gets its stored width in pixels. The whole array then replaces the grid's columns in one
	// call.
	int size = sequence.size()+ColumnHeaderOffset;
	Column[] newCols = new Column[size];
	newCols[0] = new Column();
            newCols[0].setSize(this.getCol(0).getSize());
	int i = ColumnHeaderOffset;
	java.util.Enumeration enum0 = sequence.elements();
	while ( enum0.hasMoreElements() )
	{
		IBOMColumnHeader columnHeader = (IBOMColumnHeader)enum0.nextElement();
		newCols[i] = new Column();
                newCols[i].setSize(Utilities.doubleToInt(columnHeader.getWidth()*PIXELS_PER_MM_X));
		i++;
	}
	this.setColumns(newCols);
}
//-----------------------------------------------------------------------------
private void setupDisplay()
{
	// Fonts and colours are read back from the table, and colours are converted from their integer
	// form.
	dataFont = bomTable.getDataFont().getFont();
	dataFontColor = ColorScheme.convertColorIntToWFCColor(bomTable.getDataFontColor());
	headerFont = bomTable.getHeaderFont().getFont();
	headerFontColor = ColorScheme.convertColorIntToWFCColor(bomTable.getHeaderFontColor());
	// A font whose face the screen does not offer is rebuilt from its traits.
	if ( !validateFont(headerFont) )
	{
		headerFont = replaceFont(headerFont);
	}
	if ( !validateFont(dataFont) )
	{
		dataFont = replaceFont(dataFont);
	}
	// Only the drawn copies are scaled by the screen factor. The stored fonts keep the sizes held
	// in the table.
	displayHeaderFont = new Font(headerFont, (float)(headerFont.getSize()*LOGICAL_SCALE_Y), headerFont.getUnits());
	displayDataFont = new Font(dataFont, (float)(dataFont.getSize()*LOGICAL_SCALE_Y), dataFont.getUnits());
}
//-----------------------------------------------------------------------------
private bool validateFont(Font font)
{
	// A font counts as valid when the screen graphics report at least one descriptor for its
	// character set and name. An empty result means it is not available.
	Graphics screenGraphics = this.createGraphics();
	FontDescriptor[] descriptors = screenGraphics.getFontDescriptors(font.getCharacterSet(), font.getName());
	screenGraphics.dispose();
	return descriptors.Length != 0;
}
//-----------------------------------------------------------------------------
private Font replaceFont(Font font)
{
	// The replacement is built from family, pitch, size, units, weight and style flags, without
	// the original face name.
	return new Font(font.getFamily(), font.getPitch(), font.getSize(), font.getUnits(), font.getWeight(), font.getItalic(), font.getUnderline(), font.getStrikeout());
}
//-----------------------------------------------------------------------------
private class StripMovement
{
	/// <summary>
	/// Holds the geometry of the row label or column header being dragged, measured in pixels along
	/// the drag axis.
	/// </summary>
	private BOMGrid grid = null;
	//*-----------------------------------------------------------------------------*/
	public int strip;
	//-----------------------------------------------------------------------------
	public int stripWidth;
	//-----------------------------------------------------------------------------
	public int stripHeight;
	//-----------------------------------------------------------------------------
	public int mouseStartPixel;
	//-----------------------------------------------------------------------------
	public int stripStartPixel;
	//-----------------------------------------------------------------------------
	public int curStripPixel;
	//-----------------------------------------------------------------------------
	public bool hasMoved = false;
	//-----------------------------------------------------------------------------
	public bool isRow;
	//-----------------------------------------------------------------------------
	public StripMovement(BOMGrid grid, bool isRow)
	{
		this.grid = grid;
		this.isRow = isRow;
	}
	//-----------------------------------------------------------------------------
	public virtual Rectangle getRect()
	{
		// The rectangle moves only along the drag axis: rows keep x at 0 and columns keep y at 0.
		return isRow ? new Rectangle(0, this.curStripPixel, this.stripWidth, this.stripHeight) : new Rectangle(this.curStripPixel, 0, this.stripWidth, this.stripHeight);
	}
	//-----------------------------------------------------------------------------
	public virtual void updateMousePixel(int mousePixel)
	{
		// hasMoved turns on once the mouse has been more than 4 pixels from where the drag
		// started, and stays on until onMouseUp clears it. The strip follows the mouse offset:
		// with a start of 40 and the mouse moving from 50 to 63, the strip sits at 53.
		if ( java.lang.Math.abs(mousePixel-mouseStartPixel) > CURSOR_DIST_OFFSET )
		{
			hasMoved = true;
		}
		this.curStripPixel = this.stripStartPixel  + (mousePixel - mouseStartPixel);
	}
}
//-----------------------------------------------------------------------------
}
//-----------------------------------------------------------------------------
}
