/*
 * Declares a drawing table's queries, copy and repositioning, together with int codes for insert
 * positions, corners, border styles and row or column sizing.
 */
namespace com.renvonix.drawing
{
	public interface IDrawingTable
	{
		/// <summary>
		/// A default row is exactly half a default column: 12.7 against 25.4.
		/// </summary>
		public const double DEFAULT_ROW_HEIGHT = 12.7;
		public const double DEFAULT_COLUMN_WIDTH = 25.4;
		public const int INSERT_ROW_ABOVE = 0;
		public const int INSERT_ROW_BELOW = 1;
		public const int INSERT_COLUMN_LEFT = 2;
		public const int INSERT_COLUMN_RIGHT = 3;
		/// <summary>
		/// These corner codes reuse 0 and 1 like the other groups. ITableCell.TOP_RIGHT is 2 while
		/// this one is 0, so always qualify with the interface name.
		/// </summary>
		public const int TOP_RIGHT = 0;
		public const int BOTTOM_LEFT = 1;
		public const int BOTTOM_RIGHT = 2;
		public const int ALL_REGULAR = 0;
		public const int ALL_THICK = 1;
		public const int BOUNDARY_THICK = 2;
		public const int HEADER_ROW_THICK = 3;
		public const int ROW_HEIGHT = 0;
		public const int COLUMN_WIDTH = 1;
		IDrawingTable copy();
		int getBorderType();
		com.renvonix.geometry.ExtentUV getExtents();
		com.renvonix.geometry.ExtentUV getExtentsWithLabelCells();
		ITableCell getHeadCell();
		int getNoOfColumns();
		int getNoOfRows();
		com.renvonix.geometry.PointUV getPosition();
		IDrawingSheet getSheet();
		com.fenvovio.jgl.Sequence getTableCells();
		void  setPosition(com.renvonix.geometry.PointUV position);
	}
}
