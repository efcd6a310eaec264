/*
 * Runs the interactive preview while a catalog feature is being inserted. It draws the base
 * sketch's figure on the mediator's sketch plane and places two billboard hot spots: one at the
 * figure's center for moving and one to its side for rotating. Dragging a hot spot switches the
 * mediator's interest area and turns each mouse move into a ray-plane intersection. The resulting
 * translations or snapped rotations go back to the mediator, and the next updatePreview redraws
 * them. Activation registers cursor and frame sponsors for the two hot spot types and adds the hot
 * spot bit to the selection filter; deactivation undoes both.
 */
using System;

using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;

namespace com.renvonix.design.app
{
    public sealed class InsertCatalogFeatureListener: PreviewTopologyListener
    {
        private InsertCatalogFeatureMediator mediator;
        
        private IDesignSketch previewSketch;
        /// <summary>
        /// profileFrame holds the redrawn sketch wire mesh, and previewBase parents it and both hot
        /// spot frames. Both are created together in initPreview and dropped together in
        /// erasePreview, and a null previewBase means no preview exists.
        /// </summary>
        private FrameAdapter profileFrame;
        private FrameAdapter previewBase;

        private bool isPreviewing = false;

        /// <summary>
        /// Object behind the center hot spot frame; startDragging recognises a center drag by the
        /// rollover being of this type.
        /// </summary>
        private SketchCenterDragPoint sketchCenterDragPoint;
        private FrameAdapter sketchCenterHotSpotFrame = null;
        private MeshAdapter sketchCenterHotSpotMesh = null;
        private bool isDraggingSketchCenterPoint = false;
        /// <summary>
        /// Ray-plane hit from the previous move of a center drag; null until the first move, and
        /// reset to null when the drag stops.
        /// </summary>
        private PointXYZ prevIntersecionPoint = null;
        
        private SketchRotateDragPoint sketchRotateDragPoint;
        private FrameAdapter sketchRotateHotSpotFrame = null;
        private MeshAdapter sketchRotateHotSpotMesh = null;
        private bool isDraggingSketchRotatePoint = false;

        /// <summary>
        /// Frame sponsors returned at activation, kept so onDeactivate removes exactly the same
        /// ones.
        /// </summary>
        private FactorySponsor sketchCenterPointFrameSponsor;
        private static readonly CursorSponsor sketchCenterPointSponsor = 
            new CursorSponsor(java.lang.Class.FromType(typeof(SketchCenterDragPoint)), "DEFAULT_CURSOR");
        private FactorySponsor sketchRotatePointFrameSponsor;
        private static readonly CursorSponsor sketchRotatePointSponsor = 
            new CursorSponsor(java.lang.Class.FromType(typeof(SketchRotateDragPoint)), "DEFAULT_CURSOR");

        /// <summary>
        /// Selection filter in force before activation, restored on deactivation.
        /// </summary>
        private int lastSelectionFilter;
        /// <summary>
        /// Bit 24, which is 16777216, serves both as the hot spot meshes' default mesh ID and as a
        /// bit OR'd into the viewer's selection filter while active.
        /// </summary>
        const int DEPTH_HOT_SPOT_PRIORITY = 1 << 24;

        // Sketch Point Drag
        private const double DRAG_THRESHHOLD = 0.0872; // = 5 degrees
        /// <summary>
        /// Interest area in force before the current drag began, restored by stopDragging.
        /// </summary>
        private InterestArea oldInterestArea = Mediator.UNSPECIFIED;
        
        /// <summary>
        /// Takes the mediator from the viewer's context.
        /// </summary>
        public InsertCatalogFeatureListener(DesignSceneViewer viewer): this(viewer, viewer.getContext().getInsertCatalogFeatureMediator())
        {}
        
        InsertCatalogFeatureListener(DesignSceneViewer viewer, InsertCatalogFeatureMediator mediator): base(viewer, mediator, "COLLAB_INSERTING_CATALOG_FEATURE")
        {
            this.mediator = mediator;
            
            // The two drag point objects are created once per listener and reused for every
            // preview's hot spot frames.
            sketchCenterDragPoint = new SketchCenterDragPoint(this);
            sketchRotateDragPoint = new SketchRotateDragPoint(this);
            
            activate();
        }
        /// <summary>
        /// Refreshes the rollover at the click position first, so the selection uses what is under
        /// the cursor now rather than an earlier rollover.
        /// </summary>
        public override /*internal*/ void  executeClickCommand(int currentX, int currentY)
        {
            updateRollover(currentX, currentY);
            EngineeringContext context = getContext();
            context.select(context.getRollover());
        }
        
        /// <summary>
        /// Tears down only when previewBase exists. Both hot spot frames are present then, because
        /// initPreview creates them in the same step; children are cleared and removed before
        /// previewBase itself.
        /// </summary>
        public override /*internal*/ void erasePreview(FrameAdapter previewBaseFrame)
        {
            if (previewBase != null)
            {
                isPreviewing = false;

                sketchCenterHotSpotFrame.clearRecursive();
                sketchCenterHotSpotFrame.@remove();
                sketchCenterHotSpotFrame = null;
                sketchCenterHotSpotMesh = null;

                sketchRotateHotSpotFrame.clearRecursive();
                sketchRotateHotSpotFrame.@remove();
                sketchRotateHotSpotFrame = null;
                sketchRotateHotSpotMesh = null;

                profileFrame.clearRecursive();
                profileFrame.@remove();
                profileFrame = null;
                previewBase.@remove();
                previewBase = null;
            }
        }
        
        /// <summary>
        /// When nothing can be committed, the preview is removed. Otherwise initPreview, which does
        /// nothing once previewBase exists, makes the frames and the private updatePreview redraws
        /// them.
        /// </summary>
        public override /*internal*/ void  updatePreview(FrameAdapter previewBaseFrame)
        {
            if (!mediator.canCommit())
            {
                erasePreview(previewBaseFrame);
            }
            else
            {
                initPreview(previewBaseFrame);
                updatePreview();
            }
        }
        
        public override /*public*/ void  initPreview(FrameAdapter previewBaseFrame)
        {
            // Builds the frame tree once per preview: previewBase under the given frame, with
            // profileFrame and the two hot spot frames as its children.
            if (previewBase == null)
            {
                previewBase = previewBaseFrame.newChild();
                previewBase.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
                profileFrame = previewBase.newChild();

                if (sketchCenterHotSpotFrame == null)
                {
                    // The frame is made for the drag point object; startDragging tells the two
                    // handles apart by the rollover object's type.
                    sketchCenterHotSpotFrame = getActiveCanvas().newFrameForObject(sketchCenterDragPoint);
                    previewBase.addChild(sketchCenterHotSpotFrame);
                }
                
                sketchCenterHotSpotFrame.setDefaultMeshID(DEPTH_HOT_SPOT_PRIORITY);
                sketchCenterHotSpotMesh = sketchCenterHotSpotFrame.newPreloadedBillboardMesh(18, 
                    4, 4);

                if (sketchRotateHotSpotFrame == null)
                {
                    sketchRotateHotSpotFrame = getActiveCanvas().newFrameForObject(sketchRotateDragPoint);
                    previewBase.addChild(sketchRotateHotSpotFrame);
                }
                
                sketchRotateHotSpotFrame.setDefaultMeshID(DEPTH_HOT_SPOT_PRIORITY);
                sketchRotateHotSpotMesh = sketchRotateHotSpotFrame.newPreloadedBillboardMesh(18, 
                    4, 4);

                isPreviewing = true;
            }
        }

        /// <summary>
        /// Applies the final mouse position before clearing the drag flag. It then always restores
        /// the interest area saved in startDragging, even when no handle was dragged.
        /// </summary>
        public override /*internal*/ void  stopDragging(int currentX, int currentY)
        {
            if (isDraggingSketchCenterPoint)
            {
                updateDragLocation(currentX, currentY);
                isDraggingSketchCenterPoint = false;
                prevIntersecionPoint = null;
            }

            if (isDraggingSketchRotatePoint)
            {
                updateDragLocation(currentX, currentY);
                isDraggingSketchRotatePoint = false;
            }
            
            mediator.setCurrentInterestArea(oldInterestArea);
        }
        
        /// <summary>
        /// Rolls over at the press position and saves the current interest area. Pressing anywhere
        /// but a handle leaves the interest area and both flags unchanged.
        /// </summary>
        public override /*internal*/ void  startDragging(int currentX, int currentY)
        {
            this.getViewer().getRolloverHelper().rolloverLocation(currentX, currentY);
            Object rollover = this.getContext().getRollover();
            this.oldInterestArea = this.mediator.getCurrentInterestArea();
            
            if (rollover is SketchCenterDragPoint)
            {
                this.mediator.setCurrentInterestArea(InsertCatalogFeatureMediator.DRAG_SKETCH_CENTER);
                this.isDraggingSketchCenterPoint = true;
            }
            else if (rollover is SketchRotateDragPoint)
            {
                this.mediator.setCurrentInterestArea(InsertCatalogFeatureMediator.DRAG_SKETCH_ROTATION);
                this.isDraggingSketchRotatePoint = true;
            }
        }
        
        /// <summary>
        /// The mediator's interest area, not the drag flags, chooses between moving and rotating. A
        /// NaN or infinite projected point ends the call with no change.
        /// </summary>
        public override /*internal*/ void  updateDragLocation(int currentX, int currentY)
        {
            PointUV pt2d = getPoint(currentX, currentY);
            
            if (System.Double.IsNaN(pt2d.u) || System.Double.IsNaN(pt2d.v) || System.Double.IsInfinity(pt2d.u) || System.Double.IsInfinity(pt2d.v))
            {
                return;
            }
            
            if (this.mediator.getCurrentInterestArea() == InsertCatalogFeatureMediator.DRAG_SKETCH_CENTER)
            {
                PlaneXYZ sketchPlane = mediator.getSketchPlane();
                IDesignSketch baseSketch = mediator.getBaseSketch();
                
                if (sketchPlane != null && baseSketch != null)
                {
                    // The pick ray is brought into design space with the inverse design transform,
                    // to match the plane that updatePreview places under the design transform.
                    TransformXYZ inverseTransform = this.getDesign().getTransform().invert();
                    VectorXYZ normVec = sketchPlane.normal;
                    
                    normVec = normVec.normalize();
                    
                    RayXYZ selectionRay = this.getActiveCanvas().getSelectionRay(currentX, currentY);
                    AxisXYZ axis = new AxisXYZ(selectionRay.start, selectionRay.end);
                    
                    axis = inverseTransform.transform(axis);
                    
                    PointXYZ sketchCenterPt = sketchPlane.mapUVtoXYZ(this.getSketchPreviewFigure(baseSketch).getExtents().getCenter());
                    
                    PlaneXYZ plane = sketchPlane;
                    
                    
                    VectorXYZ norm = plane.normal;
                    VectorXYZ normVector = norm.normalize();
                    
                    bool result = true;
                    // For example, a ray at 3 degrees to the plane gives a normal dot of about
                    // 0.052, below 0.0872, so this move is skipped.
                    if (Math.Abs(normVector.dotProduct(axis.direction.normalize())) < DRAG_THRESHHOLD)
                    {
                        result = false;
                    }
                    
                    if (result)
                    {
                        PointXYZ pt = plane.intersect(axis);
                        
                        // Only the difference between consecutive hits is sent, so the mediator
                        // accumulates the drag; the first move after a press only records the
                        // starting hit.
                        if (prevIntersecionPoint != null)
                        {
                            VectorXYZ translation = new VectorXYZ(this.prevIntersecionPoint, pt);
                            mediator.incrementSketchPlaneTranslation(translation);
                            
                            this.prevIntersecionPoint = pt;
                        }
                        else
                        {
                            this.prevIntersecionPoint = pt;
                        }
                    }
                }
            }
            else if (this.mediator.getCurrentInterestArea() == InsertCatalogFeatureMediator.DRAG_SKETCH_ROTATION)
            {
                PlaneXYZ sketchPlane = mediator.getSketchPlane();
                IDesignSketch baseSketch = mediator.getBaseSketch();
                
                if (sketchPlane != null && baseSketch != null)
                {
                    TransformXYZ inverseTransform = this.getDesign().getTransform().invert();

                    VectorXYZ normVec = sketchPlane.normal;
                    normVec = normVec.normalize();
                    
                    RayXYZ selectionRay = this.getActiveCanvas().getSelectionRay(currentX, currentY);
                    AxisXYZ axis = new AxisXYZ(selectionRay.start, selectionRay.end);
                    
                    axis = inverseTransform.transform(axis);
                    
                    PointXYZ sketchCenterPt = sketchPlane.mapUVtoXYZ(this.getSketchPreviewFigure(baseSketch).getExtents().getCenter());
                    
                    PlaneXYZ plane = sketchPlane;
                    
                    
                    VectorXYZ norm = plane.normal;
                    VectorXYZ normVector = norm.normalize();
                    
                    bool result = true;
                    if (Math.Abs(normVector.dotProduct(axis.direction.normalize())) < DRAG_THRESHHOLD)
                    {
                        result = false;
                    }
                    
                    if (result)
                    {
                        PointXYZ pt = plane.intersect(axis);
                        // The drag vector runs from the sketch center to the hit point, and its
                        // angle to the plane's U vector gives the rotation.
                        VectorXYZ dragVector = new VectorXYZ(sketchCenterPt, pt);
                        
                        VectorXYZ axisVector = sketchPlane.getUvector();
                        
                        AngleUV angle = axisVector.findAngle(dragVector);
                        
                        // The sign of the normal component of drag × U tells which side of U the
                        // drag lies on; when it is positive, the angle is reversed.
                        if (sketchPlane.normal.dotProduct(dragVector.crossProduct(axisVector)) > 0)
                        {
                            angle = angle.reverse();
                        }
                        
                        // Unless isControlling is true, the angle is cut toward zero to a multiple
                        // of the default increment and sent only when it reaches at least one
                        // increment. With an increment of 0.25 radians, 0.6 gives 0.6 % 0.25 = 0.1
                        // and sends 0.5, -0.6 sends -0.5, and 0.2 sends nothing. An increment of 0
                        // or less sends nothing in this branch.
                        if (!this.isControlling())
                        {
                            double defaultIncr = this.getContext().getUnitOptions().getDefaultAngleIncrement();

                            if (defaultIncr > 0 && Math.Abs(angle.getRadians()) >= defaultIncr)
                            {
                                angle = angle.subtract(AngleUV.fromRadians(angle.getRadians() % defaultIncr));
                                mediator.incrementSketchPlaneRotation(sketchCenterPt, angle);
                            }
                        }
                        else
                        {
                            mediator.incrementSketchPlaneRotation(sketchCenterPt, angle);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebuilds on every call: clears profileFrame, adds a wire mesh of the preview figure
        /// placed by the sketch plane and design transforms, and moves both hot spots. With no
        /// plane or base sketch, the profile stays empty and the hot spots keep their last
        /// placement.
        /// </summary>
        private void updatePreview()
        {
            profileFrame.clearRecursive();
            PlaneXYZ sketchPlane = mediator.getSketchPlane();
            IDesignSketch baseSketch = mediator.getBaseSketch();
            
            if (sketchPlane != null && baseSketch != null)
            {
                FrameAdapter previewChild = profileFrame.newChild();
                previewChild.newWireMesh(this.getSketchPreviewFigure(baseSketch));
                
                TransformXYZ plane = sketchPlane.asTransform();
                previewChild.setTransform(TransformXYZ.newConcatenation(new TransformXYZ[] {plane, this.getDesign().getTransform()}));
                
                ExtentUV extentsUV = getSketchPreviewFigure(baseSketch).getExtents();
                PointUV extentsCenterUV = extentsUV.getCenter();
                if (sketchCenterHotSpotMesh == null)
                    sketchCenterHotSpotMesh = sketchCenterHotSpotFrame.newPreloadedBillboardMesh(
                        15, 
                        4, 4);
                
                // The center hot spot sits at the center of the figure's extents in plane UV
                // coordinates. It is carried into design space through the same plane and design
                // transforms as the profile.
                TransformXYZ sketchCenterUVTransform = TransformXYZ.newTranslation(extentsCenterUV.u, extentsCenterUV.v, 0);
                TransformXYZ sketchPlaneTransform = sketchPlane.asTransform();
                TransformXYZ profileFrameTransform = this.getDesign().getTransform();

                TransformXYZ sketchCenterTransform = TransformXYZ.newConcatenation( 
                    new TransformXYZ[] {sketchCenterUVTransform, sketchPlaneTransform, profileFrameTransform} );

               this.sketchCenterHotSpotFrame.setTransform(sketchCenterTransform);

                // ROTATE
                if (sketchRotateHotSpotMesh == null)
                    sketchRotateHotSpotMesh = sketchRotateHotSpotFrame.newPreloadedBillboardMesh(
                        15, 
                        4, 4);
                
                TransformXYZ sketchRotateUVTransform = TransformXYZ.newTranslation(extentsCenterUV.u, extentsCenterUV.v, 0);
                // Offsets the rotate hot spot along the plane's U axis by half the extents' width,
                // which lands on the right edge of the extents; a figure 10 wide puts it 5 units
                // from the center.
                TransformXYZ sketchRotateFrameXLocal = TransformXYZ.newTranslation(extentsUV.getWidth()*2/4, 0, 0);
                TransformXYZ sketchRotatePlaneTransform = sketchPlane.asTransform();
                TransformXYZ rotateFrameTransform = this.getDesign().getTransform();

                TransformXYZ sketchRotateTransform = TransformXYZ.newConcatenation( 
                    new TransformXYZ[] {sketchRotateUVTransform, sketchRotateFrameXLocal, sketchRotatePlaneTransform, rotateFrameTransform} );

                this.sketchRotateHotSpotFrame.setTransform(sketchRotateTransform);
            }
        }
        
        public override /*protected*/ void  onActivate()
        {
            // Cursor and frame sponsors for both drag point types are registered before base
            // activation. The saved selection filter is then widened with DEPTH_HOT_SPOT_PRIORITY,
            // so a filter of 5 becomes 5 | 16777216 = 16777221.
            this.getViewer().getRolloverHelper().registerCursorSponsor(sketchCenterPointSponsor);
            this.sketchCenterPointFrameSponsor = this.getActiveCanvas().addFrameSponsorForClass(java.lang.Class.FromType(typeof(SketchCenterDragPoint)));
            
            this.getViewer().getRolloverHelper().registerCursorSponsor(sketchRotatePointSponsor);
            this.sketchRotatePointFrameSponsor = this.getActiveCanvas().addFrameSponsorForClass(java.lang.Class.FromType(typeof(SketchRotateDragPoint)));
            
            base.onActivate();
            
            this.lastSelectionFilter = this.getViewer().getSelectionFilter();
            this.getViewer().setSelectionFilter(this.lastSelectionFilter | DEPTH_HOT_SPOT_PRIORITY);
        }
        public override /*protected*/ void  onDeactivate()
        {
            // Reverses onActivate: restores the saved filter, then removes the same sponsors using
            // the references stored at activation.
            this.getViewer().setSelectionFilter(this.lastSelectionFilter);
            base.onDeactivate();
            
            this.getViewer().getRolloverHelper().removeCursorSponsor(sketchCenterPointSponsor);
            this.getActiveCanvas().removeFrameSponsor(this.sketchCenterPointFrameSponsor);
            
            this.getViewer().getRolloverHelper().removeCursorSponsor(sketchRotatePointSponsor);
            this.getActiveCanvas().removeFrameSponsor(this.sketchRotatePointFrameSponsor);      
        }
        
        /// <summary>
        /// Returns null for a null sketch and the sketch's own figure for any operation that is not
        /// a hole. For a hole operation it returns one circle per display node at the node's
        /// centroid, with radius half the hole diameter; a diameter of 8 draws circles of radius 4.
        /// </summary>
        private FigureUV getSketchPreviewFigure(IDesignSketch baseSketch)
        {
            // Hole operations are previewed as overlapping circles
            if (baseSketch == null)
            {
                return null;
            }
            else if (!((baseSketch.getOperation() is IHoleOperation)))
            {
                return baseSketch.getFigure();
            }
            else
            {
                IHoleOperation holeOp = (IHoleOperation)baseSketch.getOperation();
                double previewHoleDiameter = holeOp.getHole().getDiameter();

                Sequence displayNodes = baseSketch.getBlockDefinition().getDisplayNodeUVs();
                
                CompositeFigureUV figureUV = new CompositeFigureUV();
                ForwardIterator nodeIterator = displayNodes.start();
                while (nodeIterator.hasMoreElements())
                {
                    NodeUV nodeUV = (NodeUV) nodeIterator.get();
                    CircleUV circleUV = new CircleUV(nodeUV.getCentroid(), previewHoleDiameter / 2);
                    figureUV.addFigure(circleUV);
                    nodeIterator.advance();
                }
                return figureUV;
            }
        }

        // SketchCenterDragPoint and friends
        private class SketchCenterDragPoint
        {
            private InsertCatalogFeatureListener enclosing_Renamed;
            
            /// <summary>
            /// Instances serve as rollover identities for the center hot spot; startDragging and
            /// the sponsors look only at their type.
            /// </summary>
            public SketchCenterDragPoint(InsertCatalogFeatureListener enclosingInstance)
            {
                enclosing_Renamed = enclosingInstance;
            }
            public override System.String ToString()
            {
                return base.ToString();
            }
            public virtual System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }

        // SketchRotateDragPoint and friends
        private class SketchRotateDragPoint
        {
            private InsertCatalogFeatureListener enclosing_Renamed;
            
            /// <summary>
            /// Same role as SketchCenterDragPoint, for the rotate hot spot.
            /// </summary>
            public SketchRotateDragPoint(InsertCatalogFeatureListener enclosingInstance)
            {
                enclosing_Renamed = enclosingInstance;
            }
            public override System.String ToString()
            {
                return base.ToString();
            }
            public virtual System.Object MemberwiseClone()
            {
                return base.MemberwiseClone();
            }
        }
    }
}
