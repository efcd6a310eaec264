/*
 * Provides a pointer tool on a sheet viewer. As the pointer moves, it asks the scene builder for
 * the nearest object and highlights it only when that object yields a projected edge. On a click,
 * it reads the projected edge from the current rollover.
 */
using java.util;
using com.renvonix.drawing.ui;
using com.renvonix.drawing.client;
using com.renvonix.engineering.client;

namespace com.renvonix.drawing.app
{
    public class CosmeticThreadListener : ProjectedSegmentListener
    {
        public CosmeticThreadListener(SheetViewer viewer)
            : base(viewer, "ACTION_DrawingAnnotationListener")
        {
		} // constructor
		
		public override string getCursorName() 
		{
		    return "CONCENTRIC_CURSOR";
		} // getCursorName
	
		public override void executeClickCommand(int currentX, int currentY) 
		{
			IProjectedEdge selected = getProjectedEdge(getContext().getRollover());
		} // executeClickCommand
		
		public override void updateMoveLocation(int currentX, int currentY) 
		{
			object bestObject = getSceneBuilder().findBestObject(currentX, currentY);
			
			// only highlight circles
			IProjectedEdge selected = getProjectedEdge(bestObject);
			// Passing null to rolloverObject clears the highlight, so objects that are not
			// projected edges never appear highlighted.
			if (selected == null)
			    bestObject = null; 
			
			getViewer().getRolloverHelper().rolloverObject(bestObject);
		} // updateMovelocation
    } // class CosmeticThreadListener

} //namespace com.renvonix.drawing.app
