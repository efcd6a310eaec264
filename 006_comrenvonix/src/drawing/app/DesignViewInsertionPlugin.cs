using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.design;
using com.renvonix.drawing.ui;
using com.renvonix.drawing.client;
using com.renvonix.drawing;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.drawing.app
{
    /// <summary>
    /// The main responsibility of this class is to find an initial placement for the 
    /// new objects being created.
    ///
    /// setupContext is used to find an initial placement for the new objects being 
    /// inserted.
    ///
    /// setupPreviewFrame, fetches the points required to draw the boundary box and 
    /// updates the scene.
    /// </summary>
    public abstract class DesignViewInsertionPlugin : ViewInsertionPlugin
    {
        /// <summary>
        /// Cached on first use by getDesign and never reset here.
        /// </summary>
        IDesign design;

        public DesignViewInsertionPlugin()
            : base()
        {
		} // constructor

        public DesignViewInsertionPlugin(IBusyBodyContextObject busyBodyContext)
            : base(busyBodyContext)
        {
        }

        /// <summary>
        /// Sheet scale times the unit factor of the design owner's default units; for example a 1:2
        /// sheet with a factor of 1000 gives 500.
        /// </summary>
        public virtual double getDesignUnitAdjustedScale()
        {
            IDrawingSheet sheet = getDrawingContext().getActiveDrawingSheet();
            // If both scale parts are integers this divides as integers, so a 1:2 sheet would give
            // 0 instead of 0.5.
            double scale = sheet.getScaleNumerator() / sheet.getScaleDenominator();
            int viewUnits = getDesign().getOwner().getDefaultUnits();
            return DelimiterSet.getUnitConversionFactor(viewUnits) * scale;
        }

        public virtual IDesign getDesign() 
        {
            if (this.design != null)
                return this.design;

            IDrawingSession session = getDrawingContext().getSession();
            // The design is resolved through the sub-session for the view's design version, then
            // cached.
            this.design = ((IDesignSession)session.getSubSessionForVersion(getDrawingContext().getViewDesignVersion())).getWorkspace().getOwnedDesign();
            return this.design;
        }

        /// <summary>
        /// One scaled extents rectangle per primitive; every primitive must be an IBlockPrimitive.
        /// With no primitives the preview is empty.
        /// </summary>
        public virtual Sequence getPreviewBoundingBoxes()
        {
            Sequence result = new Array();
            Sequence prims = getPrimitives();
            ForwardIterator iter = prims.start();
            
            while (iter.hasMoreElements())
            {
                IBlockPrimitive prim = (IBlockPrimitive)iter.nextElement();
                // The scale is recomputed for each primitive, with the same sheet lookups every
                // time.
                result.add(new RectangleUV(prim.getFigure().getExtents().scale(getDesignUnitAdjustedScale())));
            }

            return result;
        }

        public override void onEscape()
        {
		    // when escape is pressed, the insertion should be canceled
		    setCurrentInterestArea(SelectionPlugin.PICK_OBJECTS);
		    // The interest area is reset before the base escape handling runs.
		    base.onEscape();
        }

        public override void setupContext(int currentX, int currentY)
        {
            // also to make sure the post to undo stack will happen
            // in the next post and not in this post
            setupChangeTransaction();
		    ISheetInhabitant activeView = getDraftingContext().getActiveView();
            // With no active view, placement points stay in sheet coordinates.
            setActiveSessionTransform((activeView == null ? TransformUV.IDENTITY_TRANSFORM : activeView.viewToSheet()));
            setViewPlacementStartPoint(getListener().getPoint(currentX, currentY));
            // The start point must be set first because the preview is built from it.
            setupPlacementPreview(currentX, currentY);
        }
		
		public override void setupPreviewFrame() 
		{
			// Any earlier preview frame is removed first so repeated calls do not pile up
			// outlines.
			if (viewPlacementFrame != null) 
			{
				cleanupViewPlacementFrame();
			}
			
			viewPlacementFrame = getListener().getSceneBuilder().getPreviewFrame().newChild();
			// The depth buffer and colour overrides keep the outline drawn on top in the highlight
			// colour.
			viewPlacementFrame.setZBufferOverride(true);
			viewPlacementFrame.setColor(getListener().getSceneBuilder().getHighlightColor());
			viewPlacementFrame.setColorOverride(true);
			
			ForwardIterator iter = getPreviewBoundingBoxes().start();
			while (iter.hasMoreElements()) 
			{				
				RectangleUV viewBoundingBox = (RectangleUV)iter.nextElement();
				viewPlacementFrame.newWireMesh(viewBoundingBox);
			}
		} // setupPreviewFrame
    } // class DesignViewInsertionPlugin		
} //namespace com.renvonix.drawing.app
