/*
 * A drawing table whose default size is three rows by three columns.
 */
namespace com.renvonix.drawing
{
	public interface IGeneralTable:IDrawingTable
	{
		public const int DEFAULT_NO_OF_ROWS = 3;
		public const int DEFAULT_NO_OF_COLUMNS = 3;
	}
}
