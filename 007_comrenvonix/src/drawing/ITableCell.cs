/*
 * Declares a table cell's neighbours, content, size, and merge and label state, with int codes for
 * corners, border flags and centred alignment.
 */
namespace com.renvonix.drawing
{
	public interface ITableCell
	{
		/// <summary>
		/// These corner codes differ from IDrawingTable's: TOP_RIGHT is 2 here and 0 there.
		/// </summary>
		public const int TOP_LEFT = 0;
		public const int BOTTOM_LEFT = 1;
		public const int TOP_RIGHT = 2;
		/// <summary>
		/// The border flags are powers of two, so they combine: LEFT | TOP is 5, and 5 &amp; RIGHT
		/// is 0.
		/// </summary>
		public const int NONE = 0;
		public const int LEFT = 1;
		public const int RIGHT = 2;
		public const int TOP = 4;
		public const int BOTTOM = 8;
		/// <summary>
		/// Content alignments, in TextBundle's values: centred across and in the middle.
		/// </summary>
		public const int HORZ_CENTER = com.renvonix.utils.TextBundle.CENTER;
		public const int VERT_CENTER = com.renvonix.utils.TextBundle.MIDDLE;
		ITableCell copy();
		ITableCell getBottomCell();
		double getCellPadding();
		ITableCellContent getContent();
		/// <summary>
		/// A cell has no table getter, so getExtents needs the table passed in.
		/// </summary>
		com.renvonix.geometry.ExtentUV getExtents(IDrawingTable drgTable, bool includeMergedCells);
		com.renvonix.drawing.ITableCell getHeadCell();
		double getHeight();
		com.renvonix.drawing.ITableCell getLeftCell();
		int getMergedBorders();
		com.fenvovio.jgl.HashSet getRelatedCells();
		com.renvonix.drawing.ITableCell getRightCell();
		com.renvonix.drawing.ITableCell getTopCell();
		double getWidth();
		bool hasContent();
		bool isBottomBorderMerged();
		bool isColumnLabelCell();
		bool isDataCell();
		bool isHeadCell();
		bool isLabelCell();
		bool isLeftBorderMerged();
		bool isRightBorderMerged();
		bool isRowLabelCell();
		bool isTopBorderMerged();
	}
}
