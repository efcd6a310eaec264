using System;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.app;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.app
{
	/// <summary>
	/// This listener handles callout plugin requests
	/// </summary>
	public class HoleCalloutListener : ProjectedSegmentListener
	{ 

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="viewer">viewer</param>
		public HoleCalloutListener(SheetViewer viewer) : base(viewer, "ACTION_HoleCalloutListener") { }

		/// <summary> Defines the type of cursor that is displayed,</summary>
		/// <returns>name of the cursor</returns>
		public override String getCursorName()
		{
			return "SYMBOL_CURSOR";
		}

		/// <summary>
		/// This method is called on the mouse-up event(ONLY when moving the tool)
		/// </summary>
		/// <param name="currentX"></param>
		/// <param name="currentY"></param>
		public override void executeClickCommand(int currentX, int currentY)
		{
			// Reads the rollover object but does nothing with it, so a click places nothing.
			Object source = getContext().getRollover();
		}


        /// <summary> Handles updating the location of the move.</summary>
		/// <param name="currentX">x coordinate
		/// </param>
		/// <param name="currentY">y coordinate
		/// </param>
		public override void updateMoveLocation(int currentX, int currentY)
		{
			Object sceneBuilderObject =  this.getSceneBuilder().findBestObject(currentX, currentY);

			// Internal thread decorations are highlighted directly, without needing a projected
			// edge behind them.
			if (sceneBuilderObject is IDecoratorPrimitive && ((IDecoratorPrimitive)sceneBuilderObject).isInternalThread())
			{
				getViewer().getRolloverHelper().rolloverObject(sceneBuilderObject);
				return;
			}

			IProjectedEdge projectedEdge = getProjectedEdge(sceneBuilderObject);
			// Anything that does not resolve to a projected edge is not highlighted; passing null
			// clears the current rollover.
			if (projectedEdge == null)
				sceneBuilderObject = null;
			
			getViewer().getRolloverHelper().rolloverObject(sceneBuilderObject);
		}
	}
}
