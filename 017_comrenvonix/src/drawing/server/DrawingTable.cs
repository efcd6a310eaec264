/*
 * Abstract base for a table on a drawing sheet whose cells form a linked grid reached from a head
 * (corner) cell through right and bottom neighbour links. Size, extents, cell lists and border
 * lines are all found by walking those links, so the head cell must be set before any of them are
 * used. Width and height count only data cells unless label cells are requested. Extents are
 * cached until the position changes or resetExtents is called. The drawn figure joins horizontal
 * row lines and vertical column lines, each broken where a cell reports a merged border.
 * Subclasses supply copying and row and column counts.
 */
using System;

namespace com.renvonix.drawing.server
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/drawing/IDrawingTable;")]
	public abstract class DrawingTable : IDrawingTable
	{
		/// <summary>
		/// Set only by the sheet constructor and setSheet; the named constructor leaves it null.
		/// </summary>
		private DrawingSheet sheet;

		/// <summary>
		/// Corner label cell at the top-left of the grid; every traversal starts here, with the
		/// label row to its right and the label column below it.
		/// </summary>
		private TableCell headCell;

		private com.renvonix.geometry.PointUV position = com.renvonix.geometry.PointUV.ORIGIN_UV;
		/// <summary>
		/// Cached result of getExtents; null means it is rebuilt on the next call.
		/// </summary>
		private com.renvonix.geometry.ExtentUV extents;

		/// <summary>
		/// These defaults are replaced by the arguments of both constructors.
		/// </summary>
		private int borderType = 3;
		private double defaultRowHeight = 12.7d;
		private double defaultColumnWidth = 25.4d;

		private string name = com.ms.vjsharp.lang.StringImpl.createString();

		/// <summary>	
		/// Create an empty table on the given sheet.
		/// </summary>
		public DrawingTable(DrawingSheet sheet, int borderType, double defaultRowHeight, double defaultColumnWidth)
		{
			this.sheet = sheet;			
			this.borderType = borderType;
			this.defaultRowHeight = defaultRowHeight;
			this.defaultColumnWidth = defaultColumnWidth;
		}

		/// <summary>
		/// Create a <code>Table</code> based on the starting coordinates
		/// and a Cell that markes the left corner cell of the table.
		/// </summary>
		public DrawingTable(string name, TableCell headCell, com.renvonix.geometry.PointUV position, int borderType, double defaultRowHeight, double defaultColumnWidth)
		{
			this.name = name;
			this.headCell = headCell;
			this.position = position;
			this.borderType = borderType;
			this.defaultRowHeight = defaultRowHeight;
			this.defaultColumnWidth = defaultColumnWidth;
		}

		/// <summary>
		/// Make a deep copy of the table
		/// </summary>
		public abstract IDrawingTable copy();

		public abstract int getNoOfColumns();

		public abstract int getNoOfRows();

		/// <summary>
		/// Generate row (and column) names for this table and set them as the content
		/// of the label cells. It is unlikely this method will be sufficient for a
		/// a specific style of table.
		/// </summary>
		public virtual void generateLabels(bool generateRowLabels, bool generateColumnLabels)
		{
			//do the corner cell
			System.String txt = new java.lang.Integer(0).ToString();

			// The corner cell always gets the text of 0, whether or not row or column labels are
			// generated.
			this.headCell.setContent(new com.renvonix.drawing.server.TableCellContent(txt, com.renvonix.drawing.ITableCellContent.fontDesc, com.renvonix.drawing.ITableCellContent.fontColor, 2, 32));

			//the row numbering starts at 1!
			if (generateRowLabels)
			{
				// Each cell below the head must be a TableLabelCell or the cast throws; with three
				// data rows the labels come from getLabelId(1), (2) and (3).
				int ndx = 1;
				for (TableLabelCell cell = (TableLabelCell)this.headCell.getBottomCell(); (cell != null);cell = (TableLabelCell)cell.getBottomCell())
				{
					System.String lbl = cell.getLabelId(ndx++);
					cell.setContent(new com.renvonix.drawing.server.TableCellContent(lbl, com.renvonix.drawing.ITableCellContent.fontDesc, com.renvonix.drawing.ITableCellContent.fontColor, 2, 32));
				}
			}

			//the column numbering starts at 0!
			if (generateColumnLabels)
			{
				// Column labels start at index 0, so three data columns get getLabelId(0), (1) and
				// (2).
				int ndx = 0;
				for (TableLabelCell cell = (TableLabelCell)this.headCell.getRightCell(); (cell != null);cell = (TableLabelCell)cell.getRightCell())
				{
					System.String lbl = cell.getLabelId(ndx++);
					cell.setContent(new com.renvonix.drawing.server.TableCellContent(lbl, com.renvonix.drawing.ITableCellContent.fontDesc, com.renvonix.drawing.ITableCellContent.fontColor, 2, 32));
				}
			}
		}

		/// <summary>
		/// The table border is associated with each cell. This method will be used to
		/// set whether edges of neighboring cells are drawn in a single line or duplicated
		/// to give each cell a separate border.
		/// </summary>
		public virtual int getBorderType()
		{
			return this.borderType;			
		}

		public virtual double getDefaultColumnWidth()
		{
			return this.defaultColumnWidth;
		}

		public virtual double getDefaultRowHeight()
		{
			return this.defaultRowHeight;
		}

		public virtual com.renvonix.geometry.ExtentUV getExtents()
		{
            // Height and width cover data cells only, starting one cell down and one right of the
            // head.
            DrawingTable _tempThis = this;
            if ((extents == null))
			{
				double height = _tempThis.getHeight(false);
				double width = _tempThis.getWidth(false);
				// The position is the top-left corner, so the lower corner lies height below it:
				// position (10,50), width 40, height 20 gives corners (10,30) and (50,50).
				com.renvonix.geometry.PointUV p1 = position.offset(0.0d, - height);
				extents = new com.renvonix.geometry.ExtentUV(p1, p1.offset(width, height));
			}
			// A cached value goes stale if cells are resized; resetExtents must be called then.
			com.renvonix.geometry.ExtentUV return_Renamed = this.extents;
            return return_Renamed;
		}

		public virtual com.renvonix.geometry.ExtentUV getExtentsWithLabelCells()
		{
            // Unlike getExtents this is computed on every call and includes the label row and
            // column.
            DrawingTable _tempThis = this;
			double height = _tempThis.getHeight(true);
			double width = _tempThis.getWidth(true);
			com.renvonix.geometry.VectorUV offset = DrawingTableHelper.getOffset((IDrawingTable)this, (ITableCell)this.headCell, 0);
			// The position is first shifted by the offset the helper returns for the head cell,
			// then moved down by the full height.
			com.renvonix.geometry.PointUV p1 = (position.offset(offset)).offset(0.0d, - height);
			com.renvonix.geometry.ExtentUV return_Renamed = new com.renvonix.geometry.ExtentUV(p1, p1.offset(width, height));
            return return_Renamed;
		}

		public virtual com.renvonix.geometry.FigureUV getFigure()
		{
            DrawingTable _tempThis = this;
			com.renvonix.geometry.CompositeFigureUV fig = new com.renvonix.geometry.CompositeFigureUV();

			// Row lines are added before column lines.
			fig.addFigure(_tempThis.getRowBoundaryFigure());
			fig.addFigure(_tempThis.getColumnBoundaryFigure());
			com.renvonix.geometry.FigureUV return_Renamed = fig;
            return return_Renamed;
		}

		public virtual ITableCell getHeadCell()
		{
			return this.headCell;
		}

		public virtual System.String getName()
		{
			return this.name;
		}

		public virtual com.renvonix.geometry.PointUV getPosition()
		{
			return this.position;
		}

		public virtual IDrawingSheet getSheet()
		{
			return this.sheet;
		}

		public virtual com.fenvovio.jgl.Sequence getTableCells()
		{
			// Returns the cells as nested rows, label cells included.
			com.fenvovio.jgl.Sequence tableData = this.getTableCells(true);
			return tableData;
		}
		
		public virtual void  resetExtents()
		{
			// Forces getExtents to remeasure the cells on its next call.
			this.extents = null;
		}
        
		public virtual void  setBorderType(int borderType)
		{
			this.borderType = borderType;
		}
		
		public virtual void  setPosition(com.renvonix.geometry.PointUV position)
		{
			this.position = position;
			// The cached extents depend on the position, so they are dropped here.
			this.extents = null;
		}
		
		public virtual void  setSheet(DrawingSheet sheet)
		{
            DrawingTable _tempThis = this;
			this.sheet = sheet;
			if (this.sheet != null)
			{				
				// Registers this table with the new sheet; passing null only clears the field.
				sheet.addTable(_tempThis);
			}
		}

		/// <summary>
		/// Return a sequence of cells that define the table. Unless flat data is requested,
		/// the result is a set of <code>Sequence</code>s each of which contain a row of Cells.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.fenvovio.jgl.Sequence getTableCells(bool asFlatData)
		{
			// In flat mode this one list collects every cell in row-major order; in nested mode it
			// holds only the current row.
			com.fenvovio.jgl.Sequence col = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence tableData = new com.fenvovio.jgl.Array();

            ITableCell head = this.getHeadCell();
			ITableCell cell = head;
			while (cell != null)
			{
				col.@add(cell);
				cell = cell.getRightCell();
                // At the end of a row, the walk drops to the first cell of the next row through
                // the head column.
                if ((cell == null))
                {
                    if (!(asFlatData))
                    {
                        // A clone of the row is stored because the same list is cleared and reused
                        // for the next row; a 2x2 grid gives [[h,c1],[r1,d]] nested or [h,c1,r1,d]
                        // flat.
                        tableData.@add((com.fenvovio.jgl.Sequence)((System.ICloneable)col).Clone());
                        col.clear();
                    }
                    head = head.getBottomCell();
                    cell = head;
                }
            }
			return (!asFlatData)?tableData:col;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  setHeadCell(TableCell headCell)
		{
			// Does not clear the cached extents.
			this.headCell = headCell;
		}
		
		private com.renvonix.geometry.FigureUV getColumnBoundaryFigure()
		{
            DrawingTable _tempThis = this;
			com.renvonix.geometry.CompositeFigureUV figure = new com.renvonix.geometry.CompositeFigureUV();
			
			com.renvonix.geometry.PointUV start = null;
			com.renvonix.geometry.PointUV end = null;
			com.renvonix.geometry.PointUV point = com.renvonix.geometry.PointUV.ORIGIN_UV;
			
			// This local shadows the field and advances column by column, beginning with the label
			// column under the head cell.
			ITableCell headCell = _tempThis.getHeadCell();
			ITableCell cell = headCell;
			while (cell != null)
			{
				// Moving down before testing skips the top cell of each column, so each segment
				// starts at the first cell below it.
				cell = cell.getBottomCell();
				if (cell != null)
				{
					// A cell with bit 2 set in its merged borders ends the current line segment
					// and draws no line itself.
					if (((cell.getMergedBorders() & 2) != 0))
					{
						if (((start != null) && (end != null)))
						{
							figure.addFigure(new com.renvonix.geometry.LineUV(start, end));
							start = null;
							end = null;
						}
					}
					else
					{
						// Positions are taken relative to the origin using the offset the helper
						// returns for the cell with argument 2.
						com.renvonix.geometry.VectorUV offset = DrawingTableHelper.getOffset(_tempThis, cell, 2);

						com.renvonix.geometry.PointUV offsetPoint = point.offset(offset);
						if ((start == null))
						{
							start = offsetPoint;
						}
						// The segment start is fixed at the first unmerged cell and its end moves
						// down to the bottom of each further unmerged cell.
						end = offsetPoint.offset(0.0d, - cell.getHeight());
					}
				}
				else
				{
					// At the bottom of a column any open segment is drawn before moving one column
					// right.
					if (((start != null) && (end != null)))
					{
						figure.addFigure(new com.renvonix.geometry.LineUV(start, end));
						start = null;
						end = null;
					}
					cell = headCell.getRightCell();
					headCell = cell;
				}
			}
			com.renvonix.geometry.FigureUV return_Renamed = figure;
            return return_Renamed;
		}
		
		private double getHeight(bool includeLabelCells)
		{
			double height = 0.0;
			// Without label cells the walk starts at the first data cell and sums heights down
			// that column only, so the head must have a bottom cell with a right cell.
			ITableCell cell = (!(includeLabelCells))?headCell.getBottomCell().getRightCell():headCell;
			while (cell != null)
			{
				height += cell.getHeight();
				cell = cell.getBottomCell();
			}
			return height;
		}
		
		private com.renvonix.geometry.FigureUV getRowBoundaryFigure()
		{
			com.renvonix.geometry.CompositeFigureUV figure = new com.renvonix.geometry.CompositeFigureUV();

			com.renvonix.geometry.PointUV start = null;
			com.renvonix.geometry.PointUV end = null;
			com.renvonix.geometry.PointUV point = com.renvonix.geometry.PointUV.ORIGIN_UV;

			ITableCell headCell = this.getHeadCell();
			ITableCell cell = headCell;
			while (cell != null)
			{
				cell = cell.getRightCell();
				if (cell != null)
				{
					// Bit 8 in the merged borders breaks the horizontal line, mirroring the column
					// walk.
					if (((cell.getMergedBorders() & 8) != 0))
					{
						if (((start != null) && (end != null)))
						{
							figure.addFigure(new com.renvonix.geometry.LineUV(start, end));
							start = null;
							end = null;
						}
					}
					else
					{
						// The helper is called with argument 1 for row lines, and each unmerged
						// cell stretches the segment by its width.
						com.renvonix.geometry.VectorUV offset = DrawingTableHelper.getOffset(this, cell, 1);

						com.renvonix.geometry.PointUV offsetPoint = point.offset(offset);
						if ((start == null))
						{
							start = offsetPoint;
						}
						end = offsetPoint.offset(cell.getWidth(), 0.0d);
					}
				}
				else
				{
					// At the end of a row any open segment is drawn before moving down to the next
					// row.
					if (((start != null) && (end != null)))
					{
						figure.addFigure(new com.renvonix.geometry.LineUV(start, end));
						start = null;
						end = null;
					}
					cell = headCell.getBottomCell();
					headCell = cell;
				}
			}
			return figure;
		}
		
		private double getWidth(bool includeLabelCells)
		{
			double width = 0.0;
			// Sums widths along a single row, so cells in that row alone fix the table width.
			ITableCell cell = (!(includeLabelCells))?headCell.getBottomCell().getRightCell():headCell;
			while (cell != null)
			{
				width += cell.getWidth();
				cell = cell.getRightCell();
			}
			return width;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// base.MemberwiseClone makes a shallow copy, so the clone shares the sheet, head cell
			// and cached extents with this table.
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{			
			// Text comes from the runtime helper, not from the table's name or cells.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
