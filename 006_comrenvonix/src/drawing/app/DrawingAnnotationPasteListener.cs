/*
 * Shows a movable preview of one or more copied annotations and pastes copies where the user
 * clicks on a drawing sheet. The constructor records, for each annotation, its offset from the
 * first annotation and the offset from its leader's to-point to its anchor. It then places the
 * group under the mouse and builds one preview adapter per annotation in the shared preview frame.
 * Mouse moves rewrite the annotations' points from those offsets and tell each adapter to update
 * its position, and a click adds shallow copies to the session. The selection filter may be
 * narrowed for leader annotations and is restored on escape or deactivation.
 */
namespace com.renvonix.drawing.app
{
    using System;
    using System.ComponentModel;
    using com.ms.vjsharp.cor;
    using com.renvonix.drawing;
    using com.renvonix.drawing.ui;
    using com.renvonix.engineering;
    using com.renvonix.engineering.ui;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.renvonix.ui.directX;
    using com.fenvovio.jgl;
    using com.ms.wfc.ui;
    using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;
    
    public class DrawingAnnotationPasteListener : DrawingListener
    {
        private com.renvonix.ui.directX.GeometryCanvas canvas;

        /// <summary>
        /// Interest area key under which the localized paste hint is registered and shown.
        /// </summary>
        private static readonly InterestArea PASTE_ANNOTATION = new InterestArea();
        private com.renvonix.ui.directX.FrameAdapter previewFrame;
        /// <summary>
        /// View or sheet found under the cursor by the last preview positioning; a click hands it
        /// to the session as the annotation owner.
        /// </summary>
        private IDraftingComponent viewUnderCursor;
        /// <summary>
        /// Selection filter that was in force before this listener changed it; escape and
        /// deactivation restore it.
        /// </summary>
        private int lastSelectionFilter;
        private com.fenvovio.jgl.Sequence annotationHoldersToPaste;
        /// <summary>
        /// One vector per annotation, in the order of annotationHoldersToPaste, built from the
        /// first annotation's location to this annotation's location; entry 0 is built from the
        /// same point twice.
        /// </summary>
        private Sequence offsetBetweenAnnotations;
        /// <summary>
        /// One vector per annotation from its leader's to-point to its anchor point, or a zero
        /// vector when it has no leader; it is indexed in step with offsetBetweenAnnotations.
        /// </summary>
        private com.fenvovio.jgl.Sequence offsetWithinAnnotation;
        
        public DrawingAnnotationPasteListener(com.renvonix.drawing.ui.SheetViewer viewer, com.fenvovio.jgl.Sequence annotationHoldersToPaste)
            : base(viewer, "ACTION_DrawingDatumListener")
        {
            this.annotationHoldersToPaste = new com.fenvovio.jgl.Array();
            this.offsetBetweenAnnotations = new com.fenvovio.jgl.Array();
            this.offsetWithinAnnotation = new com.fenvovio.jgl.Array();
            com.renvonix.drawing.ui.DrawingSceneBuilder builder = viewer.getDrawingSceneBuilder();
            this.canvas = builder.getCanvas();
            this.previewFrame = builder.getPreviewFrame();
            // The shared preview frame is emptied before any adapters are made, so
            // updatePreviewLocation later finds only the adapters that createPreview added.
            this.previewFrame.removeAllChildren();
            this.annotationHoldersToPaste = annotationHoldersToPaste;
            // Offsets are taken from the annotations' original points, before setPreviewPosition
            // overwrites those points.
            this.setOffsetBetweenAnnotations();
            this.setOffsetWithinAnnotation();
            this.activate();
            this.initHints();
            this.lastSelectionFilter = viewer.getSelectionFilter();
            // Reads the first holder, so the sequence is expected to hold at least one; only the
            // first annotation's leader decides whether the filter is switched to the fixed value
            // 25216.
            if (((IAnnotationHolder) this.annotationHoldersToPaste.front()).getAnnotation().hasLeader())
            {
                viewer.setSelectionFilter(25216);
            }
            // Starts the preview under the mouse when it is inside the canvas, otherwise at the
            // canvas centre, for example (400, 300) on an 800 by 600 canvas.
            Point canvasPoint = canvas.pointToClient(com.ms.wfc.ui.Control.getMousePosition());
            if (canvas.getClientRect().contains(canvasPoint))
            {
                this.setPreviewPosition(this.getPointHolderOnPlane(canvasPoint.x, canvasPoint.y));
            }
            else
            {
                this.setPreviewPosition(this.getPointHolderOnPlane(canvas.getWidth() / 2, canvas.getHeight() / 2));
            }
            this.createPreview();
        }
        [JavaFlags(0x4)]
        public override void initHints()
        {
            base.initHints();
            this.addHintString(PASTE_ANNOTATION, com.renvonix.executive.locale.LString.getLocalizedString("PASTE_ANNOTATION"));
            this.updateHint(PASTE_ANNOTATION);
        }
        
        [JavaFlags(0x4)]
        public override void onActivate()
        {
            base.onActivate();
        }
        [JavaFlags(0x4)]
        public override void onDeactivate()
        {
            // Erases first, then restores the filter, runs the base deactivation and finally
            // clears the browser hint.
            this.erasePreview();
            this.getViewer().setSelectionFilter(this.lastSelectionFilter);
            base.onDeactivate();
            ((DrawingBrowser) this.getViewer().getBrowser()).clearHint();
        }
        [JavaFlags(0x4)]
        public override void onEscape()
        {
            // Escape performs the same cleanup as deactivation, but runs the base escape before
            // erasing the preview.
            this.getViewer().setSelectionFilter(this.lastSelectionFilter);
            base.onEscape();
            this.erasePreview();
            ((DrawingBrowser) this.getViewer().getBrowser()).clearHint();
        }
        
        [JavaFlags(0x4)]
        public override void updateMoveLocation(int currentX, int currentY)
        {
            Point mousePos = canvas.pointToClient(com.ms.wfc.ui.Control.getMousePosition());
            // Only events whose coordinates match the live mouse position, converted to canvas
            // client coordinates, move the preview; all other events are ignored.
            if (mousePos.Equals(new Point(currentX, currentY)))
            {
                this.updateRollover(currentX, currentY, true);
                this.setPreviewPosition(this.getPointHolderOnPlane(currentX, currentY));
                this.updatePreviewLocation();
                this.updateHint(PASTE_ANNOTATION);
            }
        }
        [JavaFlags(0x4)]
        public override void executeClickCommand(int currentX, int currentY)
        {
            bool first = true;
            // The owner recorded by the last preview positioning is set on the session before any
            // annotation is added.
            this.getContext().getSession().setAnnotationOwner(this.viewUnderCursor);
            com.fenvovio.jgl.Sequence combinedAnnotationHolderPairs = null;
            object viewUnderCursor = this.getContext().getRollover();
            // Owner and point-holder pairs are built only if the rollover object can take an
            // associated annotation; otherwise they stay null.
            if (this.canAssociateAnnotation(viewUnderCursor))
            {
                combinedAnnotationHolderPairs = this.getAnnotationOwnerAndPointHolder(viewUnderCursor, TransformUV.IDENTITY_TRANSFORM, currentX, currentY);
            }
            ForwardIterator annotationHoldersToPasteIt = this.annotationHoldersToPaste.start();
            while(annotationHoldersToPasteIt.hasMoreElements()){
                IAnnotationHolder currentAnnotationHolder = (IAnnotationHolder) annotationHoldersToPasteIt.nextElement();
                // MemberwiseClone makes a shallow copy of each previewed annotation at its current
                // preview position, so the copy shares every reference-type field with the preview
                // annotation.
                Annotation newAnnotation = (Annotation) currentAnnotationHolder.getAnnotation().MemberwiseClone();
                // Only the first pasted annotation receives the association pairs; every later one
                // is added with null.
                this.getContext().getSession().addAnnotation(newAnnotation, !first? null : combinedAnnotationHolderPairs, null, true);
                first = false;
            }
        }
        [JavaFlags(0x4)]
        public override bool executePopupMenuCommand(int currentX, int currentY)
        {
            // A right-click cancels the paste through onEscape and returns true.
            this.onEscape();
            return true;
        }
        [JavaFlags(0x4)]
        public virtual void erasePreview()
        {
            if (this.previewFrame != null)
            {
                this.previewFrame.removeAllChildren();
            }
            this.canvas.invalidate();
        }

        private void createPreview()
        {
            ForwardIterator annotationHoldersToPasteIt = this.annotationHoldersToPaste.start();
            while (annotationHoldersToPasteIt.hasMoreElements())
            {
                IAnnotationHolder currentAnnotationHolder = (IAnnotationHolder)annotationHoldersToPasteIt.nextElement();
                Annotation currentAnnotation = currentAnnotationHolder.getAnnotation();
                // The adapter's source is the annotation itself, so point changes made later by
                // setPreviewPosition show once updatePosition runs.
                DecalAnnotationFrameAdapter annotationFrame = new _DecalAnnotationFrameAdapter_Anonymous2(this, this.canvas, currentAnnotation, this.previewFrame);
                annotationFrame.setTwoDimensional(true);
                annotationFrame.setForDrawings(true);
                annotationFrame.updateSource();
            }
            this.canvas.invalidate();
        }

        private void setOffsetBetweenAnnotations()
        {
            this.offsetBetweenAnnotations.clear();
            // An annotation's location is its leader's to-point when it has a leader, and its
            // anchor point otherwise; the same rule is applied to each annotation below.
            Annotation firstAnnotationHolder = ((IAnnotationHolder) this.annotationHoldersToPaste.front()).getAnnotation();
            PointXYZ firstAnnotationLocation = new PointXYZ(0, 0, 0);
            if (firstAnnotationHolder.hasLeader())
            {
                firstAnnotationLocation = ((Leader)firstAnnotationHolder.getLeaders().front()).getToPoint().getPoint();
            }
            else
            {
                firstAnnotationLocation = firstAnnotationHolder.getAnchorPoint().getPoint();
            }
            ForwardIterator annotationHoldersToPasteIt = this.annotationHoldersToPaste.start();
            while (annotationHoldersToPasteIt.hasMoreElements())
            {
                IAnnotationHolder currentAnnotationHolder = (IAnnotationHolder) annotationHoldersToPasteIt.nextElement();
                Annotation currentAnnotation = currentAnnotationHolder.getAnnotation();
                PointXYZ currentAnnotationLocation = new PointXYZ(0, 0, 0);
                if (currentAnnotation.hasLeader())
                {
                    currentAnnotationLocation = ((Leader)currentAnnotation.getLeaders().front()).getToPoint().getPoint();
                }
                else
                {
                    currentAnnotationLocation = currentAnnotation.getAnchorPoint().getPoint();
                }
                this.offsetBetweenAnnotations.add(new VectorXYZ(firstAnnotationLocation, currentAnnotationLocation));
            }
        }

        private void setOffsetWithinAnnotation()
        {
            this.offsetWithinAnnotation.clear();
            ForwardIterator annotationHoldersToPasteIt = this.annotationHoldersToPaste.start();
            while (annotationHoldersToPasteIt.hasMoreElements())
            {
                IAnnotationHolder currentAnnotationHolder = (IAnnotationHolder)annotationHoldersToPasteIt.nextElement();
                Annotation currentAnnotation = currentAnnotationHolder.getAnnotation();
                if (currentAnnotation.hasLeader())
                {
                    PointXYZ toPoint = ((Leader)currentAnnotation.getLeaders().front()).getToPoint().getPoint();
                    PointXYZ anchorPoint = currentAnnotation.getAnchorPoint().getPoint();
                    this.offsetWithinAnnotation.add(new VectorXYZ(toPoint, anchorPoint));
                }
                else
                {
                    this.offsetWithinAnnotation.add(new VectorXYZ(0,0,0));
                }
            }
        }

        private void setPreviewPosition(PointHolderXYZ movePointHolder)
        {
            int iterator1 = 0;
            int iterator2 = 0;
            ForwardIterator annotationHoldersToPasteIt = this.annotationHoldersToPaste.start();
            while (annotationHoldersToPasteIt.hasMoreElements())
            {
                IAnnotationHolder currentAnnotationHolder = (IAnnotationHolder)annotationHoldersToPasteIt.nextElement();
                Annotation currentAnnotation = currentAnnotationHolder.getAnnotation();
                // iterator1 and iterator2 advance together, so entry i of both offset lists
                // belongs to annotation i. For example, a cursor at (100, 50, 0) with a
                // between-offset of (20, 0, 0) puts the leader's to-point at (120, 50, 0); a
                // within-offset of (5, 10, 0) then puts the anchor at (125, 60, 0).
                PointXYZ annotationMoveVector = ((VectorXYZ) this.offsetBetweenAnnotations.at(iterator1)).asPoint();
                PointHolderXYZ movedAnnotationHolder = new PointHolderXYZ(movePointHolder.getPoint().add(annotationMoveVector));
                if (currentAnnotation.hasLeader())
                {
                    ((Leader) currentAnnotation.getLeaders().front()).setToPoint(movedAnnotationHolder);
                    PointXYZ annotationWithinMoveVector = ((VectorXYZ)this.offsetWithinAnnotation.at(iterator2)).asPoint();
                    PointHolderXYZ movedLeaderHolder = new PointHolderXYZ(movedAnnotationHolder.getPoint().add(annotationWithinMoveVector));
                    currentAnnotation.setAnchorPoint(movedLeaderHolder);
                }
                else
                {
                    currentAnnotation.setAnchorPoint(movedAnnotationHolder);
                }
                iterator1++;
                iterator2++;
            }
            // The 2D cursor point picks the view or sheet that the next click will use as the
            // annotation owner.
            this.viewUnderCursor = this.getContext().getViewOrSheetUnderCursor(movePointHolder.getPoint().get2DPoint());
        }
        private void updatePreviewLocation()
        {
            if (this.previewFrame != null)
            {
                // Each child is cast to DecalAnnotationFrameAdapter, which relies on the frame
                // holding only the adapters that createPreview added.
                for (int movably = 0; movably < this.previewFrame.countChildren(); movably++)
                {
                    DecalAnnotationFrameAdapter annotationFrame = (DecalAnnotationFrameAdapter)this.previewFrame.getChild(movably);
                    annotationFrame.updatePosition();
                }
            }
            this.canvas.invalidate();
        }
        [JavaFlags(0x20)]
        [InnerAttribute()]
        public class _DecalAnnotationFrameAdapter_Anonymous2 : DecalAnnotationFrameAdapter
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
            private DrawingAnnotationPasteListener outer;
            public override Annotation getAnnotation()
            {
                Annotation annotation;
                annotation = (Annotation) this.getSource();
                return annotation;
            }
            public override int getAnnotationColor()
            {
                int annotationColor;
                EntityHeaderProperties annotationHeader = this.getAnnotation().getHeaderProperties();
                if (annotationHeader != null)
                {
                    // Uses the same color rule as the placement preview: the header's line style
                    // via the drawing layer manager, or else entry 4 of the color scheme.
                    annotationColor = annotationHeader.getLineStyle(((com.renvonix.drawing.ui.DrawingSceneBuilder) this.outer.getSceneBuilder()).getLayerManager()).getColor();
                }
                else
                {
                    annotationColor = this.outer.getSceneBuilder().getColorScheme().getColor(4);
                }
                return annotationColor;
            }
            public override double getLeaderScaleFactor()
            {
                // Leaders in the paste preview are drawn at a fixed scale of 1.
                return 1;
            }
            public _DecalAnnotationFrameAdapter_Anonymous2(DrawingAnnotationPasteListener outer, GeometryCanvas dummy, object dummy1, com.renvonix.ui.directX.FrameAdapter dummy2)
                : base(dummy, dummy1, dummy2)
            {
                this.outer = outer;
            }
        }
    }
}
