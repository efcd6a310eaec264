/*
 * Declares read access to a drawing: sheets as a list, by index and via index lookup, along with
 * views, BOM views, layers, parameters, block definitions and the owning workspace. It also
 * exposes the current layer ids and a get/set pair for the int view projection mode.
 */
namespace com.renvonix.drawing
{
	public interface IDrawing
	        : com.renvonix.utils.IRemoteNameProducer
	{
		bool areAnyViewsMarkupOnly();

		bool areAnyUnprojectedLegacyViews();

		com.fenvovio.jgl.Sequence getBOMViews();

		int getCurrentEntityLayerId();

		int getCurrentDimensionEntityLayerId();

		com.renvonix.engineering.IBlockDefinitionLibrary getDefinitions();

		com.fenvovio.jgl.Sequence getDrawingViews();

		com.fenvovio.jgl.Sequence getEntityLayers();

		IDrawingWorkspace getOwner();

		com.fenvovio.jgl.Sequence getParameters();

		IDrawingSheet getSheetByIndex(int index);

		int getIndexOfSheet(IDrawingSheet sheet);

		int getViewProjectionMode();

		com.fenvovio.jgl.Sequence getSheets();

		void setViewProjectionMode(int viewProjectionMode);
	}
}
