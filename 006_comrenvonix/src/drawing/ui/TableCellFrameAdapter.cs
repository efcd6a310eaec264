using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.drawing.client;

namespace com.renvonix.drawing.ui
{
	
	/// <summary> 
	/// Adapts a TableCellAdapter to a constrained GeometryCanvas.
	/// </summary>
	public class TableCellFrameAdapter:FrameAdapter
	{
		private TableCellAdapter tableCellAdapter;
		
		/// <summary>Construct a new FrameAdapter for the given TableCellAdapter</summary>
		/// <param name="canvas">GeometryCanvas in which the frame adapter will be painted</param>
		/// <param name="tableCellAdapter">TableCellAdapter to adapt</param> 
		public TableCellFrameAdapter(GeometryCanvas canvas, TableCellAdapter tableCellAdapter):base(canvas, tableCellAdapter, null)
		{
			
			this.tableCellAdapter = tableCellAdapter;
			updateSource();
		}

		/// <summary>Update the frame to reflect changes to the source object</summary>
		public override void  updateSource()
		{
			// Clear the existing mesh before rebuilding so an update never leaves the old cell
			// outline behind.
			releaseAllMeshes();
			// The cell adapter itself is passed as the wire geometry, so the outline follows the
			// adapter's current shape.
			newWireMesh(tableCellAdapter);
		}
	}
}
