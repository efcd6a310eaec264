/*
 * Extends ISheetInhabitant with a BOM table, a border figure, an image, header cells, data cells
 * for a given Time, and first and last row numbers.
 */
namespace com.renvonix.drawing
{
	public interface IBOMView
			: com.renvonix.drawing.ISheetInhabitant
	{
	    com.renvonix.BOM.IBOMTable getBOMTable();

	    com.renvonix.geometry.FigureUV getBorderFigure();

		com.ms.wfc.ui.Image getBomImage();

	    com.renvonix.BOM.IBOMCell[] getHeaderCells();

	    com.renvonix.BOM.IBOMCell[] getDataCells(com.ms.wfc.app.Time time);

	    int getFirstRow();

	    int getLastRow();
	}
}
