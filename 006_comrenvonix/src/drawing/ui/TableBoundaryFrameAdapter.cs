using com.renvonix.drawing.client;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.renvonix.drawing.client;
using com.renvonix.geometry;
using com.fenvovio.jgl.adapters;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.ui
{
	
	/// <summary> 
	/// Adapts a TableBoundaryAdapter to a constrained GeometryCanvas.
	/// </summary>
	public class TableBoundaryFrameAdapter:FrameAdapter
	{
		
		private const int THICK_BORDER_WIDTH = 2;
		private TableBoundaryAdapter tableBoundaryAdapter;
		
		/// <summary>Construct a new FrameAdapter for the given TableBoundaryAdapter</summary>
		/// <param name="canvas">GeometryCanvas in which the frame adapter will be painted</param>
		/// <param name="tableBoundaryAdapter">TableBoundaryAdapter to adapt</param> 
		public TableBoundaryFrameAdapter(GeometryCanvas canvas, TableBoundaryAdapter tableBoundaryAdapter):base(canvas, tableBoundaryAdapter, null)
		{
			
			this.tableBoundaryAdapter = tableBoundaryAdapter;
			
			if (tableBoundaryAdapter.isThickBoundary())
			{
				setPenWidth(THICK_BORDER_WIDTH);
			}
			// Mesh ID given to meshes this frame creates; the number itself has no meaning stated
			// here.
			setDefaultMeshID(65536);
			
			// Builds the wire meshes once at construction so the frame is drawn before any change
			// arrives.
			updateSource();
		}

		/// <summary>Update the frame to reflect changes to the source object</summary>
		public override void  updateSource()
		{
			// Drops the previous segments first, so repeated updates replace the outline instead
			// of stacking copies.
			releaseAllMeshes();
			
			FloatArray vertexData = tableBoundaryAdapter.getVertexData();
			// Vertex data is a flat run of six floats per segment (x1, y1, z1, x2, y2, z2); a
			// count that is not a multiple of six makes the last reads run past the end.
			ForwardIterator iter = vertexData.start();
			while (!iter.atEnd())
			{
				double x1 = ((java.lang.Float) iter.nextElement()).doubleValue();
				double y1 = ((java.lang.Float) iter.nextElement()).doubleValue();
				double z1 = ((java.lang.Float) iter.nextElement()).doubleValue();
				double x2 = ((java.lang.Float) iter.nextElement()).doubleValue();
				double y2 = ((java.lang.Float) iter.nextElement()).doubleValue();
				double z2 = ((java.lang.Float) iter.nextElement()).doubleValue();
				// The z values are read only to keep the iterator aligned; each segment is
				// flattened to a 2D LineUV.
				LineUV l = new LineUV(new PointUV(x1, y1), new PointUV(x2, y2));
				newWireMesh(l);
			}
		}
	}
}
