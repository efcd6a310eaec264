/*
 * Handles selection and dragging on a drawing sheet: box selection from two picked points,
 * dragging of sheet inhabitants, annotations and view dimensions with live previews, snapping to
 * other items with on-screen hint overlays, and a layer dialog for selected entities.
 * updateDragLocation picks the active drag from isDraggingLasso, dragInhabitant, annotationHolders
 * or dragDimension. stopDragging commits each active kind in turn through the session, and
 * resetDragging clears the shared fields and frames. Annotation previews sit in annotations,
 * matched by index with annotationHolders. Snapping needs setupAlignmentHelper to have captured
 * the start points before getAlignmentDisplacement runs. Nested classes plug editing, layer,
 * cursor and selection-filter callbacks into the context and viewer.
 */
using System;

namespace com.renvonix.drawing.app
{
    public sealed partial class DrawingViewListener : com.renvonix.drawing.ui.DrawingListener
    {
        /// <summary>
        /// Taken from the viewer in the constructor; cancelDragging, resetDragging, the previews
        /// and the overlay helpers use it for annotation updates, the grid transform, colours and
        /// the scene scale factor.
        /// </summary>
        private com.renvonix.drawing.ui.DrawingSceneBuilder sceneBuilder;

        /// <summary>
        /// Hint areas handed to updateHint: DRAWING_PICK_OBJECTS while the first lasso corner is
        /// awaited, DRAWING_PICK_DRAG_SELECT while the second corner is being picked.
        /// </summary>
        public static readonly com.renvonix.utils.InterestArea DRAWING_PICK_OBJECTS = new com.renvonix.utils.InterestArea();
        public static readonly com.renvonix.utils.InterestArea DRAWING_PICK_DRAG_SELECT = new com.renvonix.utils.InterestArea();
        /// <summary>
        /// Distance in screen pixels within which a dragged linear dimension's text snaps to the
        /// middle of its dimension line; see updateDimensionTextPoint.
        /// </summary>
        private const int DIMENSION_CENTER_THRESHOLD = 10;
        /// <summary>
        /// Holders of the annotations being dragged, paired with their preview copies in
        /// annotations. Entries at the same index belong together, because stopDragging and
        /// updateAnnotationPreview read both lists with the same index.
        /// </summary>
        private com.fenvovio.jgl.Sequence annotationHolders;
        private com.fenvovio.jgl.Sequence annotations;
        /// <summary>
        /// annotationsFrame shows the preview visuals. During a dimension drag it must be a
        /// DecalDimensionFrameAdapter, and during an annotation drag its children must be
        /// DecalAnnotationFrameAdapter, because the preview updates cast them that way.
        /// </summary>
        private com.renvonix.ui.directX.FrameAdapter annotationsFrame;
        private com.renvonix.ui.directX.FrameAdapter dragFrame;
        /// <summary>
        /// After the lasso, updateDragLocation tests these in order: a non-null dragInhabitant, a
        /// non-empty annotationHolders, then a non-null dragDimension; only the first one found
        /// gets its preview updated on a move.
        /// </summary>
        private ISheetInhabitant dragInhabitant;
        private IViewDimension dragDimension;
        /// <summary>
        /// The dimension as it was before the drag; updateDimensionPreview offsets from its text
        /// point on every move, so it has to stay set for the whole dimension drag.
        /// </summary>
        private com.renvonix.engineering.DimensionUV dimensionBeforeDragging;
        /// <summary>
        /// Maps view-space points into the dragged dimension's coordinates, and its inverse maps
        /// them back; it is the identity when no dimension is being dragged.
        /// </summary>
        private com.renvonix.geometry.TransformUV dragDimensionInverseViewTransform;
        private com.renvonix.geometry.VectorUV dragAlignment;
        /// <summary>
        /// Movement and alignment vectors are dragLast minus dragStart; for example, start (10,10)
        /// and last (14,7) give (4,-3).
        /// </summary>
        private com.renvonix.geometry.PointUV dragStart;
        private com.renvonix.geometry.PointUV dragLast;
        private com.ms.wfc.ui.Cursor preDragCursor;
        private com.renvonix.engineering.app.BlockDefinitionPlugin activePlugin;
        /// <summary>
        /// True until the first onActivate, which registers the editing connectors once and then
        /// clears it.
        /// </summary>
        private bool firstTime;
        /// <summary>
        /// Applied to dragLast before dragStart is subtracted when getAlignmentDisplacement is
        /// asked for sheet coordinates, and also used for the cursor location in detail-view leader
        /// previews.
        /// </summary>
        private com.renvonix.geometry.TransformUV transformToSheet;
        /// <summary>
        /// Lasso state: processLassoPoint flips inPickStartMode and inPickEndMode so that exactly
        /// one is true, isDraggingLasso is true between startLassoDragging and cancelLassoDragging,
        /// and canLasso must be true for a lasso to start.
        /// </summary>
        private bool canLasso;
        private bool inPickStartMode;
        private bool inPickEndMode;
        private bool isDraggingLasso;
        private com.renvonix.geometry.PointUV endPoint;
        private com.renvonix.geometry.PointUV startPoint;
        /// <summary>
        /// Sheet length per screen pixel, set by setMMPerPixel; -1 marks it as unset, and
        /// resetMMPerPixel restores that value after a dimension drag.
        /// </summary>
        private double mmPerPixel;
        /// <summary>
        /// Holds one of the AnnotationMoveMode constants; updateAnnotationPreview picks it on its
        /// first update and stopDragging passes it on with the committed move.
        /// </summary>
        private int annotationMoveMode;

        /// <summary>
        /// How a dragged annotation moves: not decided yet, whole or in part, and what started
        /// the move (the tool, a drag off screen, the detail, head or tail title).
        /// </summary>
        private sealed class AnnotationMoveMode
        {
            /// <summary>
            /// Of these values, PARTIAL_ANNOTATION_FROM_DETAIL_TITLE is assigned only for partial
            /// view annotation previews; stopDragging treats that mode and the two FROM_TOOL modes
            /// as moves that update views.
            /// </summary>
            public const int UNINITIALIZED = 0, FULL_ANNOTATION_FROM_TOOL = 1, PARTIAL_ANNOTATION_FROM_TOOL = 2,
                FULL_ANNOTATION_FROM_DRAG_OFFSCREEN = 3, PARTIAL_ANNOTATION_FROM_DRAG_OFFSCREEN = 4, FULL_ANNOTATION_FROM_DETAIL_TITLE = 5,
                PARTIAL_ANNOTATION_FROM_DETAIL_TITLE = 6, PARTIAL_ANNOTATION_FROM_HEAD_TITLE = 7, PARTIAL_ANNOTATION_FROM_TAIL_TITLE = 8;
        }
        /// <summary>
        /// The text displacement the dragged section title had before the drag; the title's new
        /// offset is this value plus the drag displacement.
        /// </summary>
        private com.renvonix.geometry.VectorUV sectionAnnoPreExistingTextOffset;
        /// <summary>
        /// figureOverlaySponsor is created on each activation and removed on deactivation, while
        /// figureOverlayAdapters collects every hint and lasso overlay so that removeAlignmentHints
        /// can drop them all together.
        /// </summary>
        private com.renvonix.utils.FactorySponsor figureOverlaySponsor;
        private com.fenvovio.jgl.Sequence figureOverlayAdapters;
        /// <summary>
        /// Built anew by setupAlignmentHelper for each alignment-capable drag; onDeactivate sets it
        /// back to null.
        /// </summary>
        private com.renvonix.engineering.ui.AlignmentHelper alignmentHelper;
        /// <summary>
        /// When true, alignment snaps by default and Ctrl turns snapping off; when false, Ctrl
        /// turns it on. getAlignmentDisplacement applies this rule.
        /// </summary>
        private bool generalOptionsDragAlign;
        /// <summary>
        /// The selection filter to restore when an annotation drag that allowed leader associations
        /// ends.
        /// </summary>
        private int previousSelectionFilter;
        /// <summary>
        /// Added to each previewed leader end point and to the second point of the committed move;
        /// stopDragging calls asPoint on it, so it must be non-null whenever an annotation drag
        /// ends.
        /// </summary>
        public com.renvonix.geometry.VectorXYZ snapLeaderToCursorOffset;
        public bool allowLeaderAssociations;
        /// <summary>
        /// The snap distance in screen pixels, turned into view units by setupAlignmentHelper.
        /// </summary>
        public const int ALIGNMENT_PIXEL_TOL = 7;
        /// <summary>
        /// The share of the smaller viewport side within which alignment targets are considered at
        /// all.
        /// </summary>
        public const double ALIGNMENT_PROXIMITY_SCREEN_EXTENTS_FACTOR = 0.3;
        /// <summary>
        /// Boundary and centre points of the dragged item captured at drag start;
        /// getAlignmentDisplacement shifts copies of them by the current displacement to look for
        /// matches.
        /// </summary>
        private com.fenvovio.jgl.Array startAlignmentBoundaryPoints;
        private com.fenvovio.jgl.Array startAlignmentCenterPoints;
        /// <summary>
        /// The vertical and horizontal matches chosen by the last getAlignmentDisplacement call, or
        /// null; drawAlignmentHints draws hints only for the non-null ones.
        /// </summary>
        private com.renvonix.engineering.ui.AlignmentHelper.MatchInfo verticalAlignMatchInfo;
        private com.renvonix.engineering.ui.AlignmentHelper.MatchInfo horizontalAlignMatchInfo;
        /// <summary>
        /// The design and configuration of the callout being dragged; CalloutDesignSelectionFilter
        /// accepts only rollover items that resolve to this same pair.
        /// </summary>
        private com.renvonix.design.IDesign draggedCalloutDesign;
        private java.lang.Integer draggedCalloutDesignConfigId;
        private com.fenvovio.jgl.UnaryPredicate calloutDesignSelectionFilter;

        /// <summary>
        /// Puts the listener in its idle state: the lasso waits for its first point, no drag is
        /// active, transforms are the identity, mmPerPixel is unset and the move mode is
        /// uninitialized. The set-layer connector is registered on every construction, whereas the
        /// editing connectors wait for the first onActivate.
        /// </summary>
        public DrawingViewListener(com.renvonix.drawing.ui.SheetViewer viewer)
            : base(viewer, @"ACTION_DrawingViewListener")
        {
            annotationHolders = new com.fenvovio.jgl.Array();
            annotations = new com.fenvovio.jgl.Array();
            dragDimensionInverseViewTransform = com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM;
            firstTime = true;
            transformToSheet = com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM;
            canLasso = true;
            inPickStartMode = true;
            inPickEndMode = false;
            isDraggingLasso = false;
            endPoint = null;
            startPoint = null;
            mmPerPixel = -1.0;
            annotationMoveMode = AnnotationMoveMode.UNINITIALIZED;
            sectionAnnoPreExistingTextOffset = new com.renvonix.geometry.VectorUV(0, 0);
            figureOverlaySponsor = null;
            figureOverlayAdapters = new com.fenvovio.jgl.Array();
            alignmentHelper = null;
            generalOptionsDragAlign = false;
            snapLeaderToCursorOffset = null;
            allowLeaderAssociations = false;
            startAlignmentBoundaryPoints = null;
            startAlignmentCenterPoints = null;
            verticalAlignMatchInfo = null;
            horizontalAlignMatchInfo = null;
            draggedCalloutDesign = null;
            draggedCalloutDesignConfigId = null;
            calloutDesignSelectionFilter = new CalloutDesignSelectionFilter(this);
            sceneBuilder = viewer.getDrawingSceneBuilder();
            activate();
            registerSetLayerConnectors();
        }

        public override bool canUseDefaultPaste()
        {
            return false;
        }

        /// <summary>
        /// Routes clipboard content by format to the browser's paste listeners: annotations are
        /// passed on as the clipboard sequence and tables as a copy of the clipboard table, while
        /// any other format is ignored.
        /// </summary>
        public override void pasteObjects(String format, Object clipboardObject)
        {
            DrawingBrowser browser = (DrawingBrowser)getViewer().getBrowser().getStandardBrowser();
            if (String.Equals(format, @"RENVONIX_ANNOTATION"))
            {
                browser.activateAnnotationPasteListener((com.fenvovio.jgl.Sequence)clipboardObject);
            }
            else if (String.Equals(format, @"RENVONIX_GENERAL_TABLE"))
            {
                browser.activateTablePasteListener(((IDrawingTable)clipboardObject).copy());
            }
        }

        /// <summary>
        /// Hands the dragged holders to the scene builder before resetDragging empties the list, so
        /// that the update still sees them.
        /// </summary>
        public override void cancelDragging()
        {
            if (annotationHolders.size() > 0)
            {
                sceneBuilder.updateAnnotations(annotationHolders, false, false);
            }
            resetDragging();
        }

        /// <summary>
        /// Ends any drag. The drag frame and the grid transform are torn down only when an
        /// inhabitant or annotations were being dragged. The annotations frame, which also carries
        /// the dimension preview, is removed in every case, and the viewer is invalidated so it
        /// repaints.
        /// </summary>
        public void resetDragging()
        {
            if (dragInhabitant != null || annotationHolders.size() > 0)
            {
                annotationHolders.clear();
                annotations.clear();
                if (dragFrame != null)
                {
                    dragFrame.clearRecursive();
                    dragFrame.remove();
                }
                sceneBuilder.setGridTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
            }
            if (annotationsFrame != null)
            {
                annotationsFrame.clearRecursive();
                annotationsFrame.remove();
            }
            dragInhabitant = null;
            dragDimension = null;
            dragDimensionInverseViewTransform = com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM;
            getViewer().invalidate();
        }

        /// <summary>
        /// Adds the rollover object to the selection before its popup opens, leaving an already
        /// selected object as it is; with no rollover, the popup opens for null. The command is
        /// always reported as handled.
        /// </summary>
        public override bool executePopupMenuCommand(int currentX, int currentY)
        {
            Object rolloverObject = getContext().getRollover();
            if (rolloverObject != null)
            {
                if (!getContext().isCurrentlySelected(rolloverObject))
                {
                    getContext().select(rolloverObject);
                }
            }
            getContext().popupObject(rolloverObject, new com.renvonix.ui.PopupMenu.Context(getActiveCanvas(), new com.ms.wfc.ui.Point(currentX, currentY)));
            return true;
        }

        /// <summary>
        /// Binds one editing connector per type in the context; each connector keeps this listener,
        /// and where it needs them the context and the browser, for its execute callback.
        /// </summary>
        private void addEditors()
        {
            com.renvonix.engineering.client.EngineeringContext context = getContext();
            DrawingBrowser browser = (DrawingBrowser)getViewer().getBrowser().getStandardBrowser();
            context.registerEditingConnector(java.lang.Class.FromType(typeof(IViewDimension)), new ViewDimensionEditingConnector(this, context, browser));
            context.registerEditingConnector(java.lang.Class.FromType(typeof(com.renvonix.engineering.IBlockInstance)), new BlockInstanceEditingConnector(this, context, browser));
            context.registerEditingConnector(java.lang.Class.FromType(typeof(com.renvonix.engineering.IDecoratorPrimitive)), new DecoratorPrimitiveEditingConnector(this, browser));
            context.registerEditingConnector(java.lang.Class.FromType(typeof(com.renvonix.engineering.ITaggedFieldDefinition)), new TaggedFieldDefinitionEditingConnector(this, context, browser));
        }

        /// <summary>
        /// Registers the cursor sponsors on every activation and the editing connectors only on the
        /// first. It also registers a new figure overlay sponsor on the active canvas, which
        /// onDeactivate removes again.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            // registering default cursor sponsors
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.centerLineCursorSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.circleSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.circularArcSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.circularPatternSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.compositeSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.dimensionSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(partInstanceSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(tableRowBoundarySponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(tableColumnBoundarySponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.instanceSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.ellipseSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.ellipticalArcSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.hotSpotSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.lineSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.pointSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.referencePointSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.splineSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.taggedFieldDefinitionCursorSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(com.renvonix.engineering.app.BlockListener.constraintSymbolCursorSponsor);
            // register cursor sponsors for drafting stuff
            getViewer().getRolloverHelper().registerCursorSponsor(new PrimitiveCursorSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.engineering.IPrimitive))));
            getViewer().getRolloverHelper().registerCursorSponsor(DraftingListener.segmentCursorSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(DraftingListener.topologyEdgeCursorSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(DraftingListener.silhouetteEdgeCursorSponsor);
            getViewer().getRolloverHelper().registerCursorSponsor(DraftingListener.projectedVertexCursorSponsor);
            if (firstTime)
            {
                addEditors();
                firstTime = false;
            }
            com.renvonix.ui.directX.GeometryCanvas canvas = getViewer().getActiveCanvas();
            figureOverlaySponsor = new com.renvonix.engineering.ui.FigureOverlaySponsor(canvas);
            canvas.registerFigureOverlaySponsor(figureOverlaySponsor);
        }

        /// <summary>
        /// Clears the hint overlays and the alignment helper, and unregisters the overlay sponsor
        /// from onActivate, before the base deactivation runs.
        /// </summary>
        public override void onDeactivate()
        {
            removeAlignmentHints();
            alignmentHelper = null;
            getViewer().getActiveCanvas().removeFigureOverlaySponsor(figureOverlaySponsor);
            base.onDeactivate();
        }

        /// <summary>
        /// Escape drops the whole selection before the base handling runs.
        /// </summary>
        public override void onEscape()
        {
            getContext().clearSelection();
            base.onEscape();
        }

        /// <summary>
        /// Collects every selectable item that the box between the two sheet points touches and
        /// selects them all in one call. The active sheet is checked first, then each sheet
        /// inhabitant whose extents meet the box. For an inhabitant, the corners are mapped into
        /// its own coordinates with the inverse of viewToSheet, and the box is transformed as a
        /// rectangle before its extents are taken. A rotated view is therefore tested against the
        /// bounding box of the rotated rectangle.
        /// </summary>
        public void processSelectionArea(com.renvonix.geometry.PointUV startPoint, com.renvonix.geometry.PointUV endPoint, bool checkOnlyForContainment)
        {
            const bool SHIFTING = true;
            com.fenvovio.jgl.Sequence itemsToSelect = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence viewsToCheck = new com.fenvovio.jgl.Array();
            com.renvonix.geometry.ExtentUV selectArea = new com.renvonix.geometry.ExtentUV(startPoint, endPoint);
            com.renvonix.drawing.ui.DrawingSceneBuilder builder = getViewer().getDrawingSceneBuilder();
            // add sheet inhabitants first
            viewsToCheck.add(getViewer().getActiveSheet());
            com.fenvovio.jgl.Sequence inhabs = getViewer().getActiveSheet().getInhabitants();
            for (com.fenvovio.jgl.ForwardIterator ii = inhabs.start(); !ii.atEnd(); )
            {
                ISheetInhabitant inh = (ISheetInhabitant)ii.nextElement();
                if (inh.getExtents().intersects(selectArea))
                {
                    viewsToCheck.add(inh);
                }
            }
            for (com.fenvovio.jgl.ForwardIterator i = viewsToCheck.start(); !i.atEnd(); )
            {
                IDraftingComponent viewOrSheet = (IDraftingComponent)i.nextElement();
                com.renvonix.geometry.ExtentUV transformedSelectArea = selectArea;
                com.renvonix.geometry.PointUV transformStartPoint = startPoint;
                com.renvonix.geometry.PointUV transformEndPoint = endPoint;
                if (viewOrSheet is ISheetInhabitant)
                {
                    com.renvonix.geometry.TransformUV inverseViewTransform = ((ISheetInhabitant)viewOrSheet).viewToSheet().invert();
                    com.renvonix.geometry.RectangleUV r = new com.renvonix.geometry.RectangleUV(selectArea);
                    r.applyTransform(inverseViewTransform);
                    transformedSelectArea = r.getExtents();
                    transformStartPoint = inverseViewTransform.transform(startPoint);
                    transformEndPoint = inverseViewTransform.transform(endPoint);
                }
                // Which kinds are tried depends on the scene builder's selection switches.
                // Annotation holders are tested with the unmapped sheet corners, while all other
                // candidates use the mapped corners.
                com.renvonix.engineering.IBlockDefinition bd = viewOrSheet.getBlockDefinition();
                if (builder.canSelectSketches())
                {
                    checkToSelect(bd.getDisplayPrimitives(), itemsToSelect, transformStartPoint, transformEndPoint, checkOnlyForContainment);
                    checkToSelect(bd.getDecoratorPrimitives(), itemsToSelect, transformStartPoint, transformEndPoint, checkOnlyForContainment);
                    checkToSelect(bd.getTaggedFieldDefinitions(), itemsToSelect, transformStartPoint, transformEndPoint, checkOnlyForContainment);
                    checkToSelect(bd.getInstances(), itemsToSelect, transformStartPoint, transformEndPoint, checkOnlyForContainment);
                }
                if (builder.canSelectAnnotations())
                {
                    checkToSelectDrawingEntities(viewOrSheet, viewOrSheet.getAnnotationHolders(), itemsToSelect, startPoint, endPoint, checkOnlyForContainment);
                }
                if (builder.canSelectDimensions())
                {
                    checkToSelectDrawingEntities(viewOrSheet, bd.getDimensions(), itemsToSelect, transformStartPoint, transformEndPoint, checkOnlyForContainment);
                }
                // Only projected drawing views contribute projected edge segments; these are
                // flattened into one list and tested with the mapped corners.
                if (viewOrSheet is IDrawingView && ((IDrawingView)viewOrSheet).getIsProjected())
                {
                    // Project Edges are not yet part of the scene, so we have to feed them into the general stuff
                    com.fenvovio.jgl.Sequence pedgeSegments = new com.fenvovio.jgl.Array();
                    for (com.fenvovio.jgl.ForwardIterator pi = ((IDrawingView)viewOrSheet).getProjectedEdges().start(); !pi.atEnd(); )
                    {
                        IProjectedEdge projEdge = (IProjectedEdge)pi.nextElement();
                        for (com.fenvovio.jgl.ForwardIterator si = projEdge.getSegments().start(); !si.atEnd(); )
                        {
                            pedgeSegments.add(si.nextElement());
                        }
                    }
                    checkToSelectDrawingEntities(viewOrSheet, pedgeSegments, itemsToSelect, transformStartPoint, transformEndPoint, checkOnlyForContainment);
                }
            }
            // The second argument is true when Shift is not held and false when it is.
            getContext().selectAll(itemsToSelect, isShifting() != SHIFTING);
        }

        public override void startControlling()
        {
        }

        /// <summary>
        /// Prepares snapping for a drag of rolloverObject. The sheet is found from the object's
        /// owner, which is either the sheet itself or an inhabitant of it. Annotation holders align
        /// to all annotation holders on that sheet, and view dimensions align to the view
        /// dimensions of all the sheet's dimensions. With no sheet, or for any other object type,
        /// the target list stays empty.
        /// </summary>
        private void setupAlignmentHelper(Object rolloverObject)
        {
            com.fenvovio.jgl.Sequence alignmentTargets = new com.fenvovio.jgl.Array();
            IDraftingComponent owner = null;
            if (rolloverObject is com.renvonix.engineering.IAnnotationHolder)
            {
                owner = ((com.renvonix.engineering.IAnnotationHolder)rolloverObject).getOwner();
            }
            else if (rolloverObject is IViewDimension)
            {
                owner = ((IViewDimension)rolloverObject).getOwner();
            }
            IDrawingSheet sheet = null;
            if (owner is IDrawingSheet)
            {
                sheet = (IDrawingSheet)owner;
            }
            else if (owner is ISheetInhabitant)
            {
                sheet = ((ISheetInhabitant)owner).getSheet();
            }
            if (rolloverObject is com.renvonix.engineering.IAnnotationHolder)
            {
                if (sheet != null)
                {
                    alignmentTargets = sheet.getAllAnnotationHolders();
                }
            }
            else if (rolloverObject is IViewDimension)
            {
                if (sheet != null)
                {
                    java.util.Enumeration enumeration = sheet.getAllDimensions().elements();
                    while (enumeration.hasMoreElements())
                    {
                        com.renvonix.engineering.IBlockDimension bd = (com.renvonix.engineering.IBlockDimension)enumeration.nextElement();
                        // Dimensions without a view dimension in the scene are skipped; the
                        // dragged one is replaced by a helper with fixed extents.
                        IViewDimension viewDim = sceneBuilder.getViewDimension(bd);
                        if (viewDim != null)
                        {
                            if (viewDim.Equals(rolloverObject))
                            {
                                // positions of other dims are determined by the extents of their texts, but
                                // as the text of the dim being dragged changes its size while its dragged,
                                // we have to treat the position of this dim differently.
                                com.renvonix.geometry.ExtentUV extentWithoutMeasurementString = viewDim.getAlignExtentUV();
                                AlignDimensionHelper alignDimHelper = new AlignDimensionHelper(this, extentWithoutMeasurementString);
                                alignmentTargets.add(alignDimHelper);
                            }
                            else
                            {
                                alignmentTargets.add(viewDim);
                            }
                        }
                    }
                }
            }
            // Tolerances are set as follows. Proximity is 0.3 times the smaller viewport side, so
            // a 400 by 300 viewport gives 90. Alignment is 7 pixels converted to view units, so
            // 200 units shown over 1000 pixels gives 0.2 per pixel and a tolerance of 1.4.
            alignmentHelper = new com.renvonix.engineering.ui.AlignmentHelper();
            alignmentHelper.addAlignmentTargets(alignmentTargets);
            alignmentHelper.updateCache();
            com.renvonix.ui.directX.GeometryCanvas geoCanvas = getViewer().getActiveCanvas();
            com.renvonix.geometry.ExtentUV viewportExtents = geoCanvas.getViewportExtents();
            double longestSide = java.lang.Math.min(viewportExtents.getWidth(), viewportExtents.getHeight());
            alignmentHelper.setProximityTolerance(longestSide * ALIGNMENT_PROXIMITY_SCREEN_EXTENTS_FACTOR);
            com.ms.wfc.ui.Point canvasSize = geoCanvas.getSize();
            double pixelWidthInViewUnits = viewportExtents.getWidth() / (canvasSize.x * 1.0);
            alignmentHelper.setAlignmentTolerance(ALIGNMENT_PIXEL_TOL * pixelWidthInViewUnits);
            // rolloverObject must implement IAlignmentTarget; its start points are the base that
            // getAlignmentDisplacement shifts on every move.
            startAlignmentBoundaryPoints = ((com.renvonix.engineering.IAlignmentTarget)rolloverObject).getBoundaryPoints();
            startAlignmentCenterPoints = ((com.renvonix.engineering.IAlignmentTarget)rolloverObject).getCenterPoints();
        }

        public override void stopControlling()
        {
        }

        /// <summary>
        /// Commits whatever drag is active, then calls resetDragging. An annotation move goes to
        /// the session with the aligned displacement, the owner and point holder under the cursor
        /// as a leader association target, the move mode, and the leader and text values read from
        /// the previews. An inhabitant is offset by its allowed movement, and a dimension gets its
        /// text point changed through its drafting session.
        /// </summary>
        public override void stopDragging(int currentX, int currentY)
        {
            if (isDraggingLasso)
            {
                stopLassoDragging(currentX, currentY);
            }
            if (annotationHolders.size() > 0)
            {
                Object rolloverObject = null;
                // With leader associations on, the selection filter and the callout filter put in
                // place for the drag are removed before the rollover is read as the association
                // target.
                if (allowLeaderAssociations)
                {
                    getViewer().setSelectionFilter(previousSelectionFilter);
                    if (draggedCalloutDesign != null)
                    {
                        draggedCalloutDesign = null;
                        draggedCalloutDesignConfigId = null;
                        getContext().removeSelectionFilterCallback(calloutDesignSelectionFilter);
                    }
                    rolloverObject = getContext().getRollover();
                }
                removeAlignmentHints();
                bool alignToViews = false;
                // Moves that update views may ask for confirmation when the general option Alert
                // on Drag Annotations is on. Any answer other than 6 resets and returns, which
                // also skips any inhabitant or dimension commit.
                if (annotationMoveMode == AnnotationMoveMode.FULL_ANNOTATION_FROM_TOOL || annotationMoveMode == AnnotationMoveMode.PARTIAL_ANNOTATION_FROM_TOOL || annotationMoveMode == AnnotationMoveMode.PARTIAL_ANNOTATION_FROM_DETAIL_TITLE)
                {
                    bool alert = getContext().getGeneralOptionBoolean(@"Alert on Drag Annotations").booleanValue();
                    if (alert)
                    {
                        int response = com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString(@"UPDATE_VIEWS"), com.renvonix.executive.locale.LString.getLocalizedString(@"UPDATE_VIEWS_QUESTION"), 4);
                        if (response != 6)
                        {
                            resetDragging();
                            return;
                        }
                        alignToViews = true;
                    }
                    else
                    {
                        alignToViews = true;
                    }
                }
                // These defaults go to the move when there is no detail or section preview; with
                // several holders, the values from the last matching preview win.
                com.renvonix.geometry.AngleUV newLeaderAngle = com.renvonix.geometry.AngleUV.fromDegrees(0);
                double newLeaderLength = 0.0;
                com.renvonix.geometry.VectorUV oldStartTextOffset = new com.renvonix.geometry.VectorUV(0, 0);
                com.renvonix.geometry.VectorUV oldEndTextOffset = new com.renvonix.geometry.VectorUV(0, 0);
                int i = 0;
                for (com.fenvovio.jgl.ForwardIterator hi = annotationHolders.start(); !hi.atEnd(); )
                {
                    com.renvonix.engineering.IAnnotationHolder holder = (com.renvonix.engineering.IAnnotationHolder)hi.nextElement();
                    com.renvonix.engineering.Annotation notation = holder.getAnnotation();
                    if (notation is SectionAnnotation || notation is DetailViewAnnotation)
                    {
                        if (notation is DetailViewAnnotation)
                        {
                            DetailViewAnnotation preview = (DetailViewAnnotation)annotations.at(i);
                            newLeaderAngle = preview.getLeaderAngle();
                            newLeaderLength = preview.getLeaderLength();
                        }
                        else
                        {
                            SectionAnnotation preview = (SectionAnnotation)annotations.at(i);
                            oldStartTextOffset = preview.getStartTextOffset();
                            oldEndTextOffset = preview.getEndTextOffset();
                        }
                    }
                    ++i;
                }
                // Passing true maps dragLast into sheet coordinates first. The busy indicator and
                // wait cursor appear only for moves that update views, and the original cursor is
                // restored after moveAnnotation returns.
                com.renvonix.geometry.PointXYZ alignmentDisplacement = getAlignmentDisplacement(true);
                com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject = null;
                com.ms.wfc.ui.Cursor originalCursor = null;
                if (alignToViews)
                {
                    originalCursor = getViewer().getBrowser().getStandardBrowser().getCursor();
                    getViewer().getBrowser().getStandardBrowser().setCursor(com.ms.wfc.ui.Cursor.WAIT);
                    busyBodyContextObject = getViewer().getBrowser().getStandardBrowser().getBusyBodyContextObject();
                    com.renvonix.utils.BusyBodyManager.start(busyBodyContextObject, 1);
                    com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContextObject, com.renvonix.executive.locale.LString.getLocalizedString(@"UPDATING_VIEWS"));
                }
                com.fenvovio.jgl.Array ownerAndPointHolder = getAnnotationOwnerAndPointHolder(rolloverObject, transformToSheet, currentX, currentY);
                // The second point is the displacement plus snapLeaderToCursorOffset, which
                // matches how the preview placed the dragged leader end.
                com.renvonix.engineering.AnnotationMoveInfoHolder moveInfoHolder = new com.renvonix.engineering.AnnotationMoveInfoHolder(alignmentDisplacement, alignmentDisplacement.add(snapLeaderToCursorOffset.asPoint()), getDragPointIndex(), annotationMoveMode, newLeaderAngle, newLeaderLength, oldStartTextOffset, oldEndTextOffset, (com.renvonix.net.collaboration.ReplicatableObject)ownerAndPointHolder.at(0), (com.renvonix.geometry.IPointHolderXYZ)ownerAndPointHolder.at(1));
                getContext().getSession().moveAnnotation(annotationHolders, moveInfoHolder);
                if (alignToViews)
                {
                    com.renvonix.utils.BusyBodyManager.stop(busyBodyContextObject);
                    getViewer().getBrowser().getStandardBrowser().setCursor(originalCursor);
                }
            }
            if (dragInhabitant != null)
            {
                // The committed offset is the inhabitant's allowed part of the raw drag vector,
                // the same vector the preview frame showed. Offscreen line rendering, switched off
                // during the drag, is turned back on.
                com.renvonix.geometry.VectorUV movementVector = new com.renvonix.geometry.VectorUV(dragLast.u - dragStart.u, dragLast.v - dragStart.v);
                getContext().getSession().offsetSheetInhabitant(dragInhabitant, dragInhabitant.getMovementVector(movementVector).asPoint(), true);
                getViewer().getCanvas().setRenderOffscreenLines(true);
            }
            if (dragDimension != null)
            {
                // The change goes through the drafting session that owns the dimension. Alignment
                // state and mmPerPixel are cleared so the next dimension drag starts fresh.
                IDraftingSession draftingSession = getContext().getSession().getDraftingSessionForComponent(dragDimension.getOwner());
                com.renvonix.geometry.PointUV targetTextPoint = dragDimensionInverseViewTransform.transform(dragStart);
                draftingSession.modifyDimensionTextPoint(dragDimension.getBlockDimension(), targetTextPoint, dragDimension.getDimension().getTextPoint(), true);
                resetMMPerPixel();
                removeAlignmentHints();
                verticalAlignMatchInfo = null;
                horizontalAlignMatchInfo = null;
                dimensionBeforeDragging = null;
            }
            resetDragging();
        }

        /// <summary>
        /// Updates the preview of the active drag. dragLast is first taken with getPoint(x, y); the
        /// inhabitant, annotation and dimension branches replace it with the getPoint(x, y, false)
        /// result before using it.
        /// </summary>
        public override void updateDragLocation(int currentX, int currentY)
        {
            dragLast = getPoint(currentX, currentY);
            if (isDraggingLasso)
            {
                updateLassoDragging(currentX, currentY);
            }
            else if (dragInhabitant != null)
            {
                dragLast = getPoint(currentX, currentY, false);
                // The frame is translated only by the part of the movement the inhabitant allows;
                // for example, a raw (5,2) that the inhabitant limits to (5,0) moves the preview
                // sideways only.
                com.renvonix.geometry.VectorUV movementVector = new com.renvonix.geometry.VectorUV(dragLast.u - dragStart.u, dragLast.v - dragStart.v);
                com.renvonix.geometry.VectorUV allowablMovementVector = dragInhabitant.getMovementVector(movementVector);
                com.renvonix.geometry.TransformXYZ t = com.renvonix.geometry.TransformUV.newTranslation(allowablMovementVector.u, allowablMovementVector.v).asXYZ();
                dragFrame.setTransform(t);
                int detailViewLayerId = getContext().getDetailingOptions().detailViewLayerId;
                com.renvonix.geometry.LineStyle lyrLnStyle = getContext().getLayerManager().getEntityLayerById(detailViewLayerId).getLineStyle();
                String ptrnIDDetailLyr = lyrLnStyle.getLinePattern().getID();
                // Offscreen lines stop rendering during the drag, except for a detail view whose
                // detail view layer has a pattern other than CONTINUOUS.
                if ((!(dragInhabitant is IDetailView)) || (dragInhabitant is IDetailView && String.Equals(ptrnIDDetailLyr, @"CONTINUOUS")))
                {
                    getViewer().getCanvas().setRenderOffscreenLines(false);
                }
                getViewer().invalidate();
            }
            else if (annotationHolders.size() > 0)
            {
                dragLast = getPoint(currentX, currentY, false);
                // With leader associations on, the rollover is refreshed on each move, so
                // stopDragging later reads the target under the final cursor position.
                if (allowLeaderAssociations)
                {
                    updateRollover(currentX, currentY);
                }
                updateAnnotationPreview();
                getViewer().invalidate();
            }
            else if (dragDimension != null)
            {
                dragLast = getPoint(currentX, currentY, false);
                updateDimensionPreview();
                getViewer().invalidate();
            }
        }

        /// <summary>
        /// After the base move handling, a drawing table under the cursor makes the browser
        /// activate its table listener.
        /// </summary>
        public override void updateMoveLocation(int currentX, int currentY)
        {
            base.updateMoveLocation(currentX, currentY);
            com.renvonix.drawing.client.DrawingTableAdapter testForTable = getDrawingTableAdapterAtLocation(currentX, currentY);
            if (testForTable != null)
            {
                DrawingBrowser browser = (DrawingBrowser)getViewer().getBrowser().getStandardBrowser();
                browser.activateDrawingTableListener(testForTable);
            }
        }

        /// <summary>
        /// Reads the anchor point and every leader end point into new PointXYZ objects and passes
        /// them to copyTransform to build the copy.
        /// </summary>
        private com.renvonix.engineering.Annotation annotationCopy(com.renvonix.engineering.Annotation notation)
        {
            com.renvonix.geometry.PointXYZ p = notation.getAnchorPoint().getPoint();
            com.renvonix.geometry.PointXYZ notationAP = new com.renvonix.geometry.PointXYZ(p.x, p.y, p.z);
            com.fenvovio.jgl.Sequence leaderEndPoints = new com.fenvovio.jgl.Array();
            if (notation.hasLeader())
            {
                com.fenvovio.jgl.Sequence ll = notation.getLeaders();
                for (com.fenvovio.jgl.ForwardIterator i = ll.start(); !i.atEnd(); )
                {
                    com.renvonix.engineering.Leader ldr = (com.renvonix.engineering.Leader)i.nextElement();
                    com.renvonix.geometry.PointXYZ endP = ldr.getToPoint().getPoint();
                    leaderEndPoints.add(new com.renvonix.geometry.PointXYZ(endP.x, endP.y, endP.z));
                }
            }
            return notation.copyTransform(leaderEndPoints, notationAP);
        }

        /// <summary>
        /// Adds to itemsToSelect whatever getEntityToSelect returns for each candidate; a null
        /// candidate list adds nothing.
        /// </summary>
        private void checkToSelectDrawingEntities(IDraftingComponent viewOrSheet, com.fenvovio.jgl.Sequence candidateItems, com.fenvovio.jgl.Sequence itemsToSelect, com.renvonix.geometry.PointUV startPoint, com.renvonix.geometry.PointUV endPoint, bool checkOnlyForContainment)
        {
            if (candidateItems == null)
            {
                return;
            }
            com.renvonix.geometry.ExtentUV selectArea = new com.renvonix.geometry.ExtentUV(startPoint, endPoint);
            for (com.fenvovio.jgl.ForwardIterator i = candidateItems.start(); !i.atEnd(); )
            {
                Object nextObject = i.nextElement();
                Object objectToSelect = getEntityToSelect(nextObject, viewOrSheet, selectArea, checkOnlyForContainment);
                if (objectToSelect != null)
                {
                    itemsToSelect.add(objectToSelect);
                }
            }
        }

        /// <summary>
        /// Prefills the layer mediator from the selection, then shows the layer dialog and returns
        /// whether it closed with OK. -1000 marks that no common layer was found. A single selected
        /// layer inhabitant also supplies colour, scale, weight, pattern and the override flag from
        /// its line style. Several layer inhabitants set only their shared layer, or -1000 when any
        /// two differ. A selection that includes other items keeps -1000.
        /// </summary>
        private bool createLayerPage(com.fenvovio.jgl.Container layerInhabitants, com.fenvovio.jgl.Container allSelectedItems)
        {
            com.renvonix.engineering.client.EntityLayerOptionsMediator mediator = getContext().getEntityLayerOptionsMediator();
            com.renvonix.engineering.app.SetEntityLayerPage layerPage = new com.renvonix.engineering.app.SetEntityLayerPage(mediator);
            int currentEntityLayerId = -1000;
            int colorID = -1;
            double scale = 1;
            double weight = 0.1;
            com.renvonix.geometry.LinePattern linePatternID = null;
            String LineStyleID = null;
            String PlaneID = null;
            bool overRideCheckValue = false;
            com.renvonix.geometry.LineStyle lineStyle = null;
            if (allSelectedItems.size() == 1 && layerInhabitants.size() == 1)
            {
                Object layerInhabitant = layerInhabitants.start().get();
                if (layerInhabitant is com.renvonix.engineering.IHeaderPropertiesOwner)
                {
                    currentEntityLayerId = ((com.renvonix.engineering.IHeaderPropertiesOwner)layerInhabitant).getHeaderProperties().getLayerID();
                    lineStyle = ((com.renvonix.engineering.IHeaderPropertiesOwner)layerInhabitant).getHeaderProperties().getLineStyle(getContext().getLayerManager());
                    overRideCheckValue = (((com.renvonix.engineering.IHeaderPropertiesOwner)layerInhabitant).getHeaderProperties().getHeaderOverridable() != null) ? true : false;
                }
                else if (layerInhabitant is IProjectedSegment)
                {
                    // There is no Header Property for the visibligity of TangentEdge and FHLSilhouetteEdge as we are defining the layerIDs for them statically,
                    // so get the static layerID for the TangetEdge and FHLSilhouetteEdge else get the layerIDs and lineStyle from the HeaderProprties for the ProjectedMesh.
                    IProjectedSegment projSegment = (IProjectedSegment)layerInhabitant;
                    // This is the case of projected lines coming in drafts created with drawing version < R27
                    // So we don't have the headerProperties Hence treatng it as a generic case.
                    com.renvonix.engineering.EntityHeaderProperties eProps = getContext().getSession().getEdgeSegmentHeaderProperties(projSegment);
                    // Segments without stored edge header properties take a layer from their
                    // visibility: visible ones get the visible or tangent-visible layer, hidden
                    // ones the obscured layer, and others the current layer. The line style then
                    // comes from that layer.
                    if (eProps != null)
                    {
                        currentEntityLayerId = eProps.getLayerID();
                        lineStyle = eProps.getLineStyle(getContext().getLayerManager());
                    }
                    else
                    {
                        int visibility = projSegment.getVisibility();
                        switch (visibility)
                        {
                            case IProjectedSegment.VISIBILITY_VISIBLE:
                            {
                                currentEntityLayerId = (!projSegment.isTangent()) ? com.renvonix.drawing.server.DrawingSession.PROJECTED_EDGE_VISIBLE_LAYER_ID : com.renvonix.drawing.server.DrawingSession.PROJECTED_EDGE_TANGENT_VISIBLE_LAYER_ID;
                                break;
                            }
                            case IProjectedSegment.VISIBILITY_HIDDEN:
                            {
                                currentEntityLayerId = com.renvonix.drawing.server.DrawingSession.PROJECTED_EDGE_OBSCURED_LAYER_ID;
                                break;
                            }
                            default:
                            {
                                currentEntityLayerId = getContext().getCurrentEntityLayerId();
                                break;
                            }
                        }
                        lineStyle = getContext().getLayerManager().getEntityLayerById(currentEntityLayerId).getLineStyle();
                    }
                    // Override is offered only when stored edge properties exist and carry an
                    // overridable header.
                    overRideCheckValue = (eProps != null && eProps.getHeaderOverridable() != null) ? true : false;
                }
                if (lineStyle != null)
                {
                    colorID = lineStyle.getColor();
                    scale = lineStyle.getLineScale();
                    weight = lineStyle.getWeight();
                    linePatternID = lineStyle.getLinePattern();
                }
                mediator.setCurrentId(currentEntityLayerId);
                mediator.setNewColor(colorID);
                mediator.setNewLinePattern(linePatternID);
                mediator.setNewScale(scale);
                mediator.setNewWeight(weight);
                mediator.setOverRideCheck(overRideCheckValue);
            }
            else if (allSelectedItems.size() == layerInhabitants.size())
            {
                // Compares each item's layer id with the first one seen; the first mismatch resets
                // to -1000 and stops the loop. For example, layers 3, 3, 5 give -1000, while 3, 3,
                // 3 give 3.
                int temporaryLayerID = -1000;
                for (com.fenvovio.jgl.ForwardIterator i = layerInhabitants.start(); !i.atEnd(); )
                {
                    Object layerInhabitant = i.nextElement();
                    if (layerInhabitant is com.renvonix.engineering.IHeaderPropertiesOwner)
                    {
                        temporaryLayerID = ((com.renvonix.engineering.IHeaderPropertiesOwner)layerInhabitant).getHeaderProperties().getLayerID();
                        if (currentEntityLayerId != -1000)
                        {
                            if (temporaryLayerID != currentEntityLayerId)
                            {
                                currentEntityLayerId = -1000;
                                lineStyle = null;
                                break;
                            }
                        }
                        else
                        {
                            currentEntityLayerId = temporaryLayerID;
                        }
                    }
                    else if (layerInhabitant is IProjectedSegment)
                    {
                        IProjectedSegment projSegment = (IProjectedSegment)layerInhabitant;
                        com.renvonix.engineering.EntityHeaderProperties eProps = getContext().getSession().getEdgeSegmentHeaderProperties(projSegment);
                        int visibility = projSegment.getVisibility();
                        // Uses the stored edge properties when present, and otherwise the
                        // visibility fallback.
                        temporaryLayerID = (eProps != null) ? eProps.getLayerID() : (visibility == IProjectedSegment.VISIBILITY_VISIBLE)
                            ? com.renvonix.drawing.server.DrawingSession.PROJECTED_EDGE_VISIBLE_LAYER_ID : (visibility == IProjectedSegment.VISIBILITY_HIDDEN) ? com.renvonix.drawing.server.DrawingSession.PROJECTED_EDGE_OBSCURED_LAYER_ID : getContext().getCurrentEntityLayerId();
                        if (currentEntityLayerId != -1000)
                        {
                            if ((temporaryLayerID != currentEntityLayerId))
                            {
                                currentEntityLayerId = -1000;
                                lineStyle = null;
                                break;
                            }
                        }
                        else
                        {
                            currentEntityLayerId = temporaryLayerID;
                        }
                    }
                }
                mediator.setCurrentId(currentEntityLayerId);
            }
            else
            {
                mediator.setCurrentId(currentEntityLayerId);
            }
            // The dialog is modal on the browser; an OK result makes SetLayerConnector apply the
            // mediator's values.
            DrawingBrowser browser = (DrawingBrowser)getViewer().getBrowser().getStandardBrowser();
            com.renvonix.ui.StandardDialog dialog = new LayerDialog(this, browser, layerPage);
            dialog.setBorderStyle(com.ms.wfc.ui.FormBorderStyle.SIZABLE_TOOLWINDOW);
            return (dialog.showDialog(browser, null) == com.ms.wfc.ui.DialogResult.OK) ? true : false;
        }

        /// <summary>
        /// Keeps only annotation holders, in container order.
        /// </summary>
        private com.fenvovio.jgl.Container getAnnotations(com.fenvovio.jgl.Container container)
        {
            com.fenvovio.jgl.Array annotations = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator i = container.start(); !i.atEnd(); )
            {
                Object o = i.nextElement();
                if (o is com.renvonix.engineering.IAnnotationHolder)
                {
                    ((com.fenvovio.jgl.Container)annotations).add(o);
                }
            }
            return annotations;
        }

        /// <summary>
        /// Tests one entity against the selection box and returns what should be selected, or null.
        /// Projected segments are tested by their figure alone. Annotation holders are tested by
        /// their text extents without the leader, moved to the anchor point, plus the leader figure
        /// from their canvas visual when they have a leader. Block dimensions are tested by their
        /// annotation extents, moved to the text point, and by their figure, and they yield the
        /// matching view dimension.
        /// </summary>
        private Object getEntityToSelect(Object entity, IDraftingComponent viewOrSheet, com.renvonix.geometry.ExtentUV selectArea, bool checkOnlyForContainment)
        {
            com.renvonix.geometry.ExtentUV extents = null;
            com.renvonix.geometry.FigureUV figure = null;
            Object result = null;
            bool isFigure = false;
            bool isExtent = false;
            if (entity is IProjectedSegment)
            {
                figure = ((IProjectedSegment)entity).getFigure();
                result = entity;
                isFigure = true;
            }
            else if (entity is com.renvonix.engineering.IAnnotationHolder)
            {
                com.renvonix.engineering.IAnnotationHolder aHolder = (com.renvonix.engineering.IAnnotationHolder)entity;
                com.renvonix.engineering.Annotation anno = aHolder.getAnnotation();
                extents = anno.getExtentsInMillimetersWithoutLeader();
                com.renvonix.geometry.PointXYZ t = anno.getAnchorPoint().getPoint();
                com.renvonix.geometry.TransformUV transform = com.renvonix.geometry.TransformUV.newTranslation(t.x, t.y);
                extents = transform.transform(extents);
                if (anno.hasLeader())
                {
                    // The canvas visual for the holder must be a DecalAnnotationFrameAdapter; its
                    // 2D leader figure is the shape that gets tested.
                    com.renvonix.engineering.ui.DecalAnnotationFrameAdapter adapter = (com.renvonix.engineering.ui.DecalAnnotationFrameAdapter)getActiveCanvas().findVisualForObject(aHolder);
                    figure = adapter.get2DLeaderFigure();
                    isFigure = true;
                }
                isExtent = true;
                result = entity;
            }
            else if (entity is com.renvonix.engineering.IBlockDimension)
            {
                com.renvonix.engineering.IBlockDimension bd = (com.renvonix.engineering.IBlockDimension)entity;
                com.renvonix.engineering.DimensionUV l2d = bd.getDimension();
                extents = l2d.getAnnotationExtents();
                com.renvonix.geometry.TransformUV transform = com.renvonix.geometry.TransformUV.newTranslation(l2d.getTextPoint());
                extents = transform.transform(extents);
                IDrawingView drawingView = (viewOrSheet is IDrawingView) ? (IDrawingView)viewOrSheet : null;
                com.fenvovio.jgl.Sequence clipperArea = (drawingView != null) ? drawingView.getTransformedClipperSet() : new com.fenvovio.jgl.Array();
                // The figure is built at the inverse of the design-unit adjusted scale and clipped
                // by the view's clipper set; on the sheet itself the clipper list is empty.
                figure = l2d.getFigure(1 / viewOrSheet.getDesignUnitAdjustedScale(), clipperArea);
                result = getViewer().getDrawingSceneBuilder().getViewDimension(bd);
                isExtent = true;
                isFigure = true;
            }
            // A missing result, null or empty extents, or a missing figure rejects the entity
            // before any geometric test is made.
            if (result == null || (isExtent && ((extents == null) || (extents == geometry.ExtentUV.EMPTY_UV))) || (isFigure && figure == null))
            {
                return null;
            }
            // Containment needs every shape present to lie inside the box; otherwise, touching
            // either shape is enough. For example, with box (0,0)-(10,10) and extents
            // (8,8)-(12,12), containment rejects the entity and crossing selects it.
            bool enclosing = (!isExtent || (selectArea.includes(extents)));
            bool enclosingFigure = (!isFigure || (figure.isInsideExtents(selectArea)));
            if (checkOnlyForContainment)
            {
                if (enclosing && enclosingFigure)
                {
                    return result;
                }
                return null;
            }
            bool intersectingExtents = (isExtent && (selectArea.intersects(extents)));
            bool intersectingFigure = (isFigure && (figure.isIntersectingExtents(selectArea)));
            if ((enclosing && enclosingFigure) || (intersectingExtents || intersectingFigure))
            {
                return result;
            }
            return null;
        }

        private com.fenvovio.jgl.Container getProjectedSegments(com.fenvovio.jgl.Container container)
        {
            com.fenvovio.jgl.Array projectedSegments = new com.fenvovio.jgl.Array();
            for (com.fenvovio.jgl.ForwardIterator i = container.start(); !i.atEnd(); )
            {
                Object o = i.nextElement();
                if (o is IProjectedSegment)
                {
                    IProjectedSegment projEdge = (IProjectedSegment)o;
                    ((com.fenvovio.jgl.Container)projectedSegments).add(projEdge);
                }
            }
            return projectedSegments;
        }

        /// <summary>
        /// Registered for Container, so the set-layer route receives the whole selection container
        /// as its instance.
        /// </summary>
        private void registerSetLayerConnectors()
        {
            com.renvonix.engineering.client.EngineeringContext context = getContext();
            DrawingBrowser browser = (DrawingBrowser)getViewer().getBrowser().getStandardBrowser();
            context.registerSetLayerConnector(java.lang.Class.FromType(typeof(com.fenvovio.jgl.Container)), new SetLayerConnector(this, context, browser));
        }

        /// <summary>
        /// Hint overlays are drawn in the sketch colour with a dotted pen.
        /// </summary>
        private com.renvonix.ui.directX.FigureOverlayAdapter prepareFigureOverlayAdapter(com.renvonix.geometry.FigureUV figure)
        {
            com.renvonix.ui.directX.FigureOverlayAdapter adapter = getViewer().getCanvas().newFigureOverlayForObject(figure);
            adapter.setColor(sceneBuilder.getColorScheme().getColor(com.renvonix.utils.ColorScheme.SKETCH_COLOR_INDEX));
            adapter.setPenStyle(com.renvonix.ui.directX.FigureOverlayAdapter.PENSTYLE_DOT);
            return adapter;
        }

        /// <summary>
        /// A two-point state machine: the first point becomes startPoint, and the second becomes
        /// endPoint and runs processSelectionArea before the mode returns to start. Containment is
        /// used when the cursor ends to the right of the drag start; ending at or left of it
        /// selects by crossing. For example, a start x of 100 and a current x of 80 gives crossing.
        /// </summary>
        private void processLassoPoint(com.renvonix.geometry.PointUV point)
        {
            if (inPickStartMode)
            {
                inPickStartMode = false;
                inPickEndMode = true;
                startPoint = point;
            }
            else
            {
                inPickEndMode = false;
                inPickStartMode = true;
                endPoint = point;
                com.renvonix.geometry.PointUV ourStartPoint = startPoint;
                com.renvonix.geometry.PointUV ourEndPoint = endPoint;
                processSelectionArea(ourStartPoint, ourEndPoint, getDragStartLocation().x >= getCurrentX() ? false : true);
            }
            if (inPickStartMode)
            {
                updateHint(DRAWING_PICK_OBJECTS);
            }
            else if (inPickEndMode)
            {
                updateHint(DRAWING_PICK_DRAG_SELECT);
            }
        }

        /// <summary>
        /// Resets the lasso to wait for its first point; it always returns true.
        /// </summary>
        private bool privateInitialize()
        {
            isDraggingLasso = false;
            inPickStartMode = true;
            inPickEndMode = false;
            startPoint = null;
            endPoint = null;
            return true;
        }

        /// <summary>
        /// Sheet length per pixel across the width; for example, 250 over 1000 pixels gives 0.25.
        /// It must run before a dimension drag so that updateDimensionTextPoint can turn distances
        /// into pixels.
        /// </summary>
        public void setMMPerPixel()
        {
            com.ms.wfc.ui.Point canvasSize = getActiveCanvas().getSize();
            com.renvonix.geometry.ExtentUV viewportExtents = getActiveCanvas().getViewportExtents();
            mmPerPixel = viewportExtents.getWidth() / canvasSize.x;
        }

        public void resetMMPerPixel()
        {
            mmPerPixel = -1.0;
        }

        /// <summary>
        /// Starts a lasso only when canLasso allows it; normal selection is turned off for its
        /// duration and the press point becomes the first corner.
        /// </summary>
        private bool startLassoDragging(int currentX, int currentY)
        {
            if (canLasso)
            {
                privateInitialize();
                isDraggingLasso = true;
                disableSelection();
                com.renvonix.geometry.PointUV p = getPoint(currentX, currentY);
                processLassoPoint(p);
            }
            return isDraggingLasso;
        }

        /// <summary>
        /// The release point closes the box and runs the selection; cancelLassoDragging then turns
        /// selection back on.
        /// </summary>
        private void stopLassoDragging(int currentX, int currentY)
        {
            if (isDraggingLasso)
            {
                processLassoPoint(getPoint(currentX, currentY));
                cancelLassoDragging();
            }
        }

        /// <summary>
        /// Redraws the rubber band while the second corner is pending. removeAlignmentHints also
        /// removes the previous band, because it is stored in figureOverlayAdapters. The rectangle
        /// is built in screen coordinates from the drag start and the cursor. It is dotted when
        /// drawn leftward (crossing) and large-dashed when drawn rightward (containment), matching
        /// the rule in processLassoPoint.
        /// </summary>
        private void updateLassoDragging(int currentX, int currentY)
        {
            if (isDraggingLasso && !inPickStartMode)
            {
                if (inPickEndMode)
                {
                    com.ms.wfc.ui.Point startPoint = getDragStartLocation();
                    getActiveCanvas().render();
                    removeAlignmentHints();
                    com.renvonix.geometry.RectangleUV r = new com.renvonix.geometry.RectangleUV();
                    r.modifyRectangle(new com.renvonix.geometry.PointUV(startPoint.x, startPoint.y), new com.renvonix.geometry.PointUV(startPoint.x, currentY), new com.renvonix.geometry.PointUV(currentX, startPoint.y));
                    com.renvonix.ui.directX.FigureOverlayAdapter adapter = getViewer().getCanvas().newFigureOverlayForObject(r);
                    adapter.setColor(sceneBuilder.getColorScheme().getColor(com.renvonix.utils.ColorScheme.DRAWING_DIMENSION_COLOR_INDEX));
                    adapter.setPenStyle((startPoint.x >= currentX) ? com.renvonix.ui.directX.FigureOverlayAdapter.PENSTYLE_DOT : com.renvonix.ui.directX.FigureOverlayAdapter.PENSTYLE_LARGEDASH);
                    figureOverlayAdapters.add(adapter);
                }
                updateHint(DRAWING_PICK_DRAG_SELECT);
            }
        }

        private void cancelLassoDragging()
        {
            if (isDraggingLasso)
            {
                removeAlignmentHints();
                enableSelection();
                privateInitialize();
                isDraggingLasso = false;
            }
        }

        /// <summary>
        /// Recomputes the previewed dimension's text point from its pre-drag position plus the
        /// displacement, without the sheet transform. The pre-drag text point is taken out of
        /// dimension coordinates, displaced and mapped back in, so the displacement applies in the
        /// same space as dragLast; the centre snap may then override the result.
        /// </summary>
        private void updateDimensionPreview()
        {
            com.renvonix.engineering.DimensionUV previewDimension = dragDimension.getDimension();
            removeAlignmentHints();
            com.renvonix.geometry.PointXYZ alignmentDisplacement = getAlignmentDisplacement(false);
            com.renvonix.geometry.PointUV beforeDragging = dragDimensionInverseViewTransform.invert().transform(dimensionBeforeDragging.getTextPoint());
            com.renvonix.geometry.PointUV currentTextPoint = beforeDragging.add(alignmentDisplacement.get2DPoint());
            // apply transform manually and right around this section of code
            com.renvonix.geometry.PointUV transformedTextPoint = dragDimensionInverseViewTransform.transform(currentTextPoint);
            previewDimension.setTextPoint(transformedTextPoint);
            updateDimensionTextPoint(previewDimension, transformedTextPoint);
            ((com.renvonix.engineering.ui.DecalDimensionFrameAdapter)annotationsFrame).updatePosition();
            drawAlignmentHints();
        }

        /**
     * @param previewDimension
     * @param newPosition - in transformed coordinates.
     */
        private void updateDimensionTextPoint(com.renvonix.engineering.DimensionUV previewDimension, com.renvonix.geometry.PointUV newPosition)
        {
            // Ctrl or a non-linear dimension leaves the given point unchanged. Otherwise, the
            // clipped start and end are projected onto the dimension line, and their midpoint is
            // the centre the text may snap to.
            if (isControlling() || !(previewDimension is com.renvonix.engineering.LinearDimensionUV))
            {
            }
            else
            {
                // only vertical/horizontal dimensions have this behavior
                com.renvonix.geometry.AxisUV dimLine = ((com.renvonix.engineering.LinearDimensionUV)previewDimension).getDimensionLineAxis();
                com.renvonix.geometry.PointUV start = previewDimension.getClippedPoint(((com.renvonix.engineering.CartesianDimensionUV)previewDimension).getStartPoint());
                start = dimLine.getPointProjection(start);
                com.renvonix.geometry.PointUV end = previewDimension.getClippedPoint(((com.renvonix.engineering.CartesianDimensionUV)previewDimension).getEndPoint());
                end = dimLine.getPointProjection(end);
                com.renvonix.geometry.AxisUV diameter = new com.renvonix.geometry.AxisUV(start, end);
                com.renvonix.geometry.PointUV center = diameter.origin.offset(diameter.direction.scale(0.5));
                com.renvonix.geometry.TransformUV untransformDrag = dragDimensionInverseViewTransform.invert();
                com.renvonix.geometry.PointUV unTransformedCenter = untransformDrag.transform(center);
                com.renvonix.geometry.PointUV unTransfomrDragLast = untransformDrag.transform(newPosition);
                // should be the same as unTranforming the result of the distance
                double distance = unTransformedCenter.distance(unTransfomrDragLast);
                double screenPixelDistance = distance / mmPerPixel;
                if (screenPixelDistance <= DIMENSION_CENTER_THRESHOLD)
                {
                    previewDimension.setTextPoint(center);
                }
            }
        }

        /**
     * 
     * @param useTransformToSheet - should the calculated point be transformed into sheet coordinates
     * @return
     */
        private com.renvonix.geometry.PointXYZ getAlignmentDisplacement(bool useTransformToSheet)
        {
            // Returns the drag displacement, adjusted for snapping when alignment applies. The
            // match infos are cleared first so stale hints disappear. Alignment applies when the
            // option is on and Ctrl is up, or the option is off and Ctrl is down. Leader-point
            // drags and detail, section and partial view annotations always get the raw
            // displacement.
            const bool actualDistanceAlignment = true;
            verticalAlignMatchInfo = null;
            horizontalAlignMatchInfo = null;
            com.renvonix.geometry.PointUV tl = (useTransformToSheet) ? transformToSheet.transform(dragLast) : dragLast;
            com.renvonix.geometry.PointUV result = new com.renvonix.geometry.PointUV(tl.u - dragStart.u, tl.v - dragStart.v);
            com.renvonix.geometry.PointXYZ alignmentVector = new com.renvonix.geometry.PointXYZ(result.u, result.v, 0);
            bool alignmentRequested = (generalOptionsDragAlign) ? isControlling() ^ actualDistanceAlignment : isControlling();
            // testing if overriding the general option for annotation dragging.
            if (!alignmentRequested)
            {
                return alignmentVector;
            }
            else
            {
                if (!annotations.isEmpty())
                {
                    if (getDragPointIndex() >= 0)
                    {
                        return alignmentVector;
                    }
                    else
                    {
                        Object firstAnnotation = annotations.front();
                        if (firstAnnotation is DetailViewAnnotation || firstAnnotation is SectionAnnotation || firstAnnotation is PartialViewAnnotation)
                        {
                            return alignmentVector;
                        }
                    }
                }
                // The start points shifted by the raw displacement show where the item would land.
                // The first vertical match moves v by its delta and the first horizontal match
                // moves u; for example, a raw (5,3) with a vertical delta of 0.4 returns (5,3.4).
                com.renvonix.geometry.PointUV displacement = new com.renvonix.geometry.PointUV(tl.u - dragStart.u, tl.v - dragStart.v);
                com.fenvovio.jgl.Array beforeAlignmentBoundaryPoints = new com.fenvovio.jgl.Array();
                for (java.util.Enumeration en = ((com.fenvovio.jgl.Container)startAlignmentBoundaryPoints).elements(); en.hasMoreElements(); )
                {
                    com.renvonix.geometry.PointUV bp = (com.renvonix.geometry.PointUV)en.nextElement();
                    ((com.fenvovio.jgl.Container)beforeAlignmentBoundaryPoints).add(bp.add(displacement));
                }
                com.fenvovio.jgl.Array beforeAlignmentCenterPoints = new com.fenvovio.jgl.Array();
                for (java.util.Enumeration en = ((com.fenvovio.jgl.Container)startAlignmentCenterPoints).elements(); en.hasMoreElements(); )
                {
                    com.renvonix.geometry.PointUV cp = (com.renvonix.geometry.PointUV)en.nextElement();
                    ((com.fenvovio.jgl.Container)beforeAlignmentCenterPoints).add(cp.add(displacement));
                }
                com.fenvovio.jgl.Array vertMatches = new com.fenvovio.jgl.Array();
                alignmentHelper.getVerticalMatches(beforeAlignmentBoundaryPoints, beforeAlignmentCenterPoints, vertMatches);
                com.fenvovio.jgl.Array horzMatches = new com.fenvovio.jgl.Array();
                alignmentHelper.getHorizontalMatches(beforeAlignmentBoundaryPoints, beforeAlignmentCenterPoints, horzMatches);
                alignmentHelper.setVerticalPriorityMatch(null);
                alignmentHelper.setHorizontalPriorityMatch(null);
                if (((com.fenvovio.jgl.Container)vertMatches).size() > 0)
                {
                    com.renvonix.engineering.ui.AlignmentHelper.MatchInfo matchInfo = (com.renvonix.engineering.ui.AlignmentHelper.MatchInfo)vertMatches.front();
                    alignmentHelper.setVerticalPriorityMatch(matchInfo);
                    tl = tl.add(new com.renvonix.geometry.PointUV(0, matchInfo.deltaValue));
                    verticalAlignMatchInfo = matchInfo;
                }
                if (((com.fenvovio.jgl.Container)horzMatches).size() > 0)
                {
                    com.renvonix.engineering.ui.AlignmentHelper.MatchInfo matchInfo = (com.renvonix.engineering.ui.AlignmentHelper.MatchInfo)horzMatches.front();
                    alignmentHelper.setHorizontalPriorityMatch(matchInfo);
                    tl = tl.add(new com.renvonix.geometry.PointUV(matchInfo.deltaValue, 0));
                    horizontalAlignMatchInfo = matchInfo;
                }
                return new com.renvonix.geometry.PointXYZ(tl.u - dragStart.u, tl.v - dragStart.v, 0);
            }
        }

        /// <summary>
        /// Moves the previews by the aligned displacement in sheet coordinates. A dragged leader
        /// point moves only that leader end of the first preview. Anchors then move for every
        /// holder, except that detail view annotations may instead change leader angle and length,
        /// and section annotations may move one title's text. Finally the frames are refreshed and
        /// the hints redrawn.
        /// </summary>
        private void updateAnnotationPreview()
        {
            if (annotationHolders.size() > 0)
            {
                com.renvonix.geometry.PointXYZ alignmentDisplacement = getAlignmentDisplacement(true);
                int index = getDragPointIndex();
                if (index != -1)
                {
                    com.renvonix.engineering.Annotation preview = (com.renvonix.engineering.Annotation)annotations.front();
                    com.renvonix.engineering.IAnnotationHolder ah = (com.renvonix.engineering.IAnnotationHolder)annotationHolders.front();
                    if (preview.hasLeader() && !(preview is com.renvonix.engineering.HoleAnnotation))
                    {
                        // Starts from the holder's original leader end, so repeated updates don't
                        // accumulate displacement.
                        com.renvonix.geometry.PointXYZ p = ((com.renvonix.engineering.Leader)ah.getAnnotation().getLeaders().at(index)).getToPoint().getPoint();
                        com.renvonix.geometry.PointXYZ newP = p.add(alignmentDisplacement);
                        newP = newP.add(snapLeaderToCursorOffset.asPoint());
                        ((com.renvonix.engineering.Leader)preview.getLeaders().at(index)).setToPoint(new com.renvonix.geometry.PointHolderXYZ(newP));
                    }
                }
                bool dragBasedAnnotationTextAnchoringChanged = false;
                for (int i = 0; i < annotationHolders.size(); ++i)
                {
                    // Each new anchor starts from the holder's original anchor, so moves don't
                    // pile up between updates.
                    com.renvonix.geometry.PointXYZ p = ((com.renvonix.engineering.IAnnotationHolder)annotationHolders.at(i)).getAnnotation().getAnchorPoint().getPoint();
                    com.renvonix.geometry.PointXYZ newPoint = p.add(alignmentDisplacement);
                    com.renvonix.engineering.Annotation preview = (com.renvonix.engineering.Annotation)annotations.at(i);
                    if (preview is DetailViewAnnotation)
                    {
                        DetailViewAnnotation dvp = (DetailViewAnnotation)preview;
                        com.renvonix.geometry.PointXYZ ap = dvp.getAnchorPoint().getPoint();
                        // The drift runs from the detail annotation's anchor to the cursor in
                        // sheet coordinates. Its length minus the leader start radius at that
                        // angle is the new leader length, clamped at 0. For example, anchor (0,0),
                        // cursor (30,40) and radius 10 give a length of 40.
                        com.renvonix.geometry.PointUV drawingViewLocation = new com.renvonix.geometry.PointUV(ap.x, ap.y);
                        com.renvonix.geometry.PointUV draggingLocation = transformToSheet.transform(dragLast);
                        com.renvonix.geometry.VectorUV driftAxis = new com.renvonix.geometry.VectorUV(draggingLocation.u - drawingViewLocation.u, draggingLocation.v - drawingViewLocation.v);
                        double angleInRad = java.lang.Math.atan2(driftAxis.v, driftAxis.u);
                        com.renvonix.geometry.AngleUV driftAngle = com.renvonix.geometry.AngleUV.fromRadians(angleInRad);
                        com.renvonix.geometry.VectorUV driftVector = driftAngle.asVector();
                        driftVector = driftVector.normalize();
                        double startRadius = dvp.getLeaderStartRadius(driftAngle);
                        double driftDistance = driftAxis.getLength() - startRadius;
                        if (driftDistance < 0.0)
                        {
                            driftDistance = 0.0;
                        }
                        // The move mode is picked on the first update; later calls skip this step
                        // because the mode is no longer UNINITIALIZED. Several holders force a
                        // full drag-offscreen move.
                        if (annotationMoveMode == AnnotationMoveMode.UNINITIALIZED && annotationHolders.size() > 1)
                        {
                            annotationMoveMode = AnnotationMoveMode.FULL_ANNOTATION_FROM_DRAG_OFFSCREEN;
                        }
                        if (annotationMoveMode == AnnotationMoveMode.UNINITIALIZED)
                        {
                            com.fenvovio.jgl.Sequence textObjects = dvp.getTextObjects();
                            java.util.Enumeration e = textObjects.elements();
                            // The first text object's extents are scaled by 25.4/72 and offset to
                            // the anchor, so extents 72 wide become 25.4 wide. A drag that starts
                            // inside them picks the title move.
                            com.renvonix.engineering.Text t = (com.renvonix.engineering.Text)textObjects.front();
                            com.renvonix.geometry.ExtentUV textExtents = t.getExtents();
                            textExtents = textExtents.scale(25.4 / 72.0);
                            com.renvonix.geometry.PointXYZ anchorPoint = preview.getAnchorPoint().getPoint();
                            textExtents = textExtents.offset(anchorPoint.x, anchorPoint.y);
                            if (textExtents.includes(dragStart))
                            {
                                annotationMoveMode = AnnotationMoveMode.FULL_ANNOTATION_FROM_DETAIL_TITLE;
                            }
                            else
                            {
                                com.renvonix.geometry.AngleUV tangentAngle = dvp.getLeaderAngle();
                                com.renvonix.geometry.VectorUV tangentVector = tangentAngle.asVector();
                                tangentVector = tangentVector.normalize();
                                // Both vectors are normalized, so 1 means drift along the leader
                                // and 0 means drift at right angles to it. Only values of at least
                                // 0.984 pick the title move; otherwise it becomes a tool move.
                                double dotProduct = tangentVector.dotProduct(driftVector);
                                if (dotProduct >= 0.984)
                                {
                                    annotationMoveMode = AnnotationMoveMode.FULL_ANNOTATION_FROM_DETAIL_TITLE;
                                }
                            }
                            if (annotationMoveMode == AnnotationMoveMode.UNINITIALIZED)
                            {
                                annotationMoveMode = AnnotationMoveMode.FULL_ANNOTATION_FROM_TOOL;
                            }
                        }
                        if (annotationMoveMode == AnnotationMoveMode.FULL_ANNOTATION_FROM_TOOL)
                        {
                            preview.setAnchorPoint(new com.renvonix.geometry.PointHolderXYZ(newPoint));
                        }
                        else
                        {
                            // Modes other than the tool move swing the leader instead of moving
                            // the anchor; a change of quadrant flags that text anchoring changed,
                            // so the frames are rebuilt from their source.
                            com.renvonix.geometry.AngleUV oldAngle = dvp.getLeaderAngle();
                            angleInRad = java.lang.Math.atan2(driftAxis.v, driftAxis.u);
                            driftAngle = com.renvonix.geometry.AngleUV.fromRadians(angleInRad);
                            if (oldAngle.getQuadrant() != driftAngle.getQuadrant())
                            {
                                dragBasedAnnotationTextAnchoringChanged = true;
                            }
                            dvp.setLeaderAngle(driftAngle);
                            dvp.setLeaderLength(driftDistance);
                        }
                    }
                    else if (preview is SectionAnnotation)
                    {
                        SectionAnnotation sp = (SectionAnnotation)preview;
                        if (annotationMoveMode == AnnotationMoveMode.UNINITIALIZED && annotationHolders.size() > 1)
                        {
                            annotationMoveMode = AnnotationMoveMode.PARTIAL_ANNOTATION_FROM_DRAG_OFFSCREEN;
                        }
                        if (annotationMoveMode == AnnotationMoveMode.UNINITIALIZED)
                        {
                            // The text at index 0 is the tail title and uses the start text
                            // displacement; any later text is the head title and uses the end
                            // displacement. The first hit wins.
                            com.fenvovio.jgl.Sequence textObjects = sp.getTextObjects();
                            int j = 0;
                            for (java.util.Enumeration e = textObjects.elements(); e.hasMoreElements(); )
                            {
                                com.renvonix.engineering.Text t = (com.renvonix.engineering.Text)e.nextElement();
                                com.renvonix.geometry.ExtentUV textExtents = t.getExtents();
                                textExtents = textExtents.scale(25.4 / 72.0);
                                com.renvonix.geometry.PointXYZ anchorPoint = sp.getAnchorPoint().getPoint();
                                textExtents = textExtents.offset(anchorPoint.x, anchorPoint.y);
                                if (textExtents.includes(dragStart))
                                {
                                    if (j == 0)
                                    {
                                        annotationMoveMode = AnnotationMoveMode.PARTIAL_ANNOTATION_FROM_TAIL_TITLE;
                                        sectionAnnoPreExistingTextOffset = sp.getStartTextDisplacement();
                                    }
                                    else
                                    {
                                        annotationMoveMode = AnnotationMoveMode.PARTIAL_ANNOTATION_FROM_HEAD_TITLE;
                                        sectionAnnoPreExistingTextOffset = sp.getEndTextDisplacement();
                                    }
                                    break;
                                }
                                ++j;
                            }
                            if (annotationMoveMode == AnnotationMoveMode.UNINITIALIZED)
                            {
                                annotationMoveMode = AnnotationMoveMode.PARTIAL_ANNOTATION_FROM_TOOL;
                            }
                        }
                        if (annotationMoveMode == AnnotationMoveMode.PARTIAL_ANNOTATION_FROM_TOOL)
                        {
                            preview.setAnchorPoint(new com.renvonix.geometry.PointHolderXYZ(newPoint));
                        }
                        else
                        {
                            // Every mode here other than the tail title, drag-offscreen included,
                            // sets the end text displacement.
                            com.renvonix.geometry.VectorUV newOffset = new com.renvonix.geometry.VectorUV(alignmentDisplacement.x, alignmentDisplacement.y).add(sectionAnnoPreExistingTextOffset);
                            if (annotationMoveMode == AnnotationMoveMode.PARTIAL_ANNOTATION_FROM_TAIL_TITLE)
                            {
                                sp.setStartTextDisplacement(newOffset);
                                dragBasedAnnotationTextAnchoringChanged = true;
                            }
                            else
                            {
                                sp.setEndTextDisplacement(newOffset);
                                dragBasedAnnotationTextAnchoringChanged = true;
                            }
                        }
                    }
                    else if (preview is PartialViewAnnotation)
                    {
                        // Partial view annotations always move by their anchor and set
                        // PARTIAL_ANNOTATION_FROM_DETAIL_TITLE, which makes stopDragging treat the
                        // move as one that updates views.
                        preview.setAnchorPoint(new com.renvonix.geometry.PointHolderXYZ(newPoint));
                        annotationMoveMode = AnnotationMoveMode.PARTIAL_ANNOTATION_FROM_DETAIL_TITLE;
                    }
                    else
                    {
                        preview.setAnchorPoint(new com.renvonix.geometry.PointHolderXYZ(newPoint));
                    }
                    // limit hole annotations to it's owning design view
                    if (((preview is com.renvonix.engineering.HoleAnnotation) && preview.hasLeader()))
                    {
                        // The holder's owner must be an IDrawingView here; the leader end is
                        // recomputed from its plane, view transform, scale and clipper set.
                        IDrawingView view = (IDrawingView)((com.renvonix.engineering.IAnnotationHolder)annotationHolders.at(i)).getOwner();
                        ((com.renvonix.engineering.HoleAnnotation)preview).updateToPoint(view.getPlane(), view.viewToSheet(), view.getDesignUnitAdjustedScale(), view.getTransformedClipperSet());
                    }
                }
                removeAlignmentHints();
                // updateSource rebuilds a frame when text anchoring changed; otherwise
                // updatePosition just moves it.
                for (int i = 0; i < annotationsFrame.countChildren(); ++i)
                {
                    com.renvonix.engineering.ui.DecalAnnotationFrameAdapter fa = (com.renvonix.engineering.ui.DecalAnnotationFrameAdapter)annotationsFrame.getChild(i);
                    if (dragBasedAnnotationTextAnchoringChanged)
                    {
                        fa.updateSource();
                    }
                    else
                    {
                        fa.updatePosition();
                    }
                }
                drawAlignmentHints();
            }
        }

        /// <summary>
        /// Outlines the dragged item and each matched target in screen coordinates, and draws each
        /// hint line AlignmentHelper returns. The source is the dragged dimension when there is
        /// one, otherwise the first annotation preview. Every overlay is kept in
        /// figureOverlayAdapters so it can be removed later.
        /// </summary>
        private void drawAlignmentHints()
        {
            if (verticalAlignMatchInfo != null || horizontalAlignMatchInfo != null)
            {
                com.renvonix.ui.directX.GeometryCanvas canvas = getViewer().getCanvas();
                com.renvonix.engineering.IAlignmentTarget dragSource = (dragDimension == null) ? (com.renvonix.engineering.IAlignmentTarget)annotations.front() : (com.renvonix.engineering.IAlignmentTarget)dragDimension;
                com.renvonix.geometry.ExtentUV r = dragSource.getAlignExtentUV();
                r = canvas.worldToScreen(r);
                com.renvonix.geometry.RectangleUV sourceRect = new com.renvonix.geometry.RectangleUV(r);
                figureOverlayAdapters.add(prepareFigureOverlayAdapter(sourceRect));
                if (verticalAlignMatchInfo != null)
                {
                    r = verticalAlignMatchInfo.matchTarget.getAlignExtentUV();
                    r = canvas.worldToScreen(r);
                    com.renvonix.geometry.RectangleUV targetRect = new com.renvonix.geometry.RectangleUV(r);
                    figureOverlayAdapters.add(prepareFigureOverlayAdapter(targetRect));
                    com.renvonix.geometry.LineUV line = com.renvonix.engineering.ui.AlignmentHelper.getHintLine(dragSource, verticalAlignMatchInfo, false);
                    if (line != null)
                    {
                        line = canvas.worldToScreen(line);
                        figureOverlayAdapters.add(prepareFigureOverlayAdapter(line));
                    }
                }
                if (horizontalAlignMatchInfo != null)
                {
                    r = horizontalAlignMatchInfo.matchTarget.getAlignExtentUV();
                    r = canvas.worldToScreen(r);
                    com.renvonix.geometry.RectangleUV targetRect = new com.renvonix.geometry.RectangleUV(r);
                    figureOverlayAdapters.add(prepareFigureOverlayAdapter(targetRect));
                    com.renvonix.geometry.LineUV line = com.renvonix.engineering.ui.AlignmentHelper.getHintLine(dragSource, horizontalAlignMatchInfo, true);
                    if (line != null)
                    {
                        line = canvas.worldToScreen(line);
                        figureOverlayAdapters.add(prepareFigureOverlayAdapter(line));
                    }
                }
            }
        }

        /// <summary>
        /// Removes every stored overlay, hints and lasso band alike, and then empties the list.
        /// </summary>
        private void removeAlignmentHints()
        {
            for (java.util.Enumeration en = figureOverlayAdapters.elements(); en.hasMoreElements(); )
            {
                com.renvonix.ui.directX.FigureOverlayAdapter adapter = (com.renvonix.ui.directX.FigureOverlayAdapter)en.nextElement();
                adapter.remove();
            }
            figureOverlayAdapters.clear();
        }

        /// <summary>
        /// Cursor sponsors for part instances and for table row and column boundaries, registered
        /// by onActivate.
        /// </summary>
        private static readonly com.renvonix.utils.FactorySponsor partInstanceSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.ViewPartInstance)), "MOVE_CURSOR");
        private static readonly com.renvonix.utils.FactorySponsor tableRowBoundarySponsor = new CursorSponsor(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.TableRowBoundaryAdapter)), "RESIZE_TABLE_CURSOR");
        private static readonly com.renvonix.utils.FactorySponsor tableColumnBoundarySponsor = new CursorSponsor(java.lang.Class.FromType(typeof(com.renvonix.drawing.client.TableColumnBoundaryAdapter)), "RESIZE_TABLE_CURSOR");

        /// <summary>
        /// For any instance, returns the localized image named at construction.
        /// </summary>
        private class CursorSponsor : com.renvonix.utils.FactorySponsor
        {

            private String cursorName;

            public CursorSponsor(java.lang.Class sponsorClass, String cursorName)
                : base(sponsorClass)
            {
                this.cursorName = cursorName;
            }

            public override Object newInstance(Object instance)
            {
                return com.renvonix.executive.locale.LImage.getLocalizedImage(cursorName);
            }
        }

        /// <summary>
        /// Stands in for the dragged dimension among the alignment targets with fixed extents, so
        /// its target doesn't follow the text as it changes size during the drag. Boundary values
        /// come from the upper and lower corners and centre values from the centre of the extents;
        /// null extents give empty results.
        /// </summary>
        public class AlignDimensionHelper : com.renvonix.engineering.IAlignmentTarget
        {
            public com.renvonix.geometry.ExtentUV extents;

            private DrawingViewListener listener;

            public AlignDimensionHelper(DrawingViewListener listener, com.renvonix.geometry.ExtentUV extents)
            {
                this.listener = listener;
                this.extents = extents;
            }

            public virtual com.renvonix.geometry.ExtentUV getAlignExtentUV()
            {
                return extents;
            }

            public virtual com.fenvovio.jgl.Array getBoundaryPoints()
            {
                com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
                if (extents != null)
                {
                    ((com.fenvovio.jgl.Container)result).add(extents.upper);
                    ((com.fenvovio.jgl.Container)result).add(extents.lower);
                }
                return result;
            }

            public virtual com.fenvovio.jgl.Sequence getVerticalBoundaryValues()
            {
                com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
                if (extents != null)
                {
                    ((com.fenvovio.jgl.Container)result).add(new java.lang.Double(extents.upper.v));
                    ((com.fenvovio.jgl.Container)result).add(new java.lang.Double(extents.lower.v));
                }
                return result;
            }

            public virtual com.fenvovio.jgl.Sequence getHorizontalBoundaryValues()
            {
                com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
                if (extents != null)
                {
                    ((com.fenvovio.jgl.Container)result).add(new java.lang.Double(extents.upper.u));
                    ((com.fenvovio.jgl.Container)result).add(new java.lang.Double(extents.lower.u));
                }
                return result;
            }

            public virtual com.fenvovio.jgl.Array getCenterPoints()
            {
                com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
                if (extents != null)
                {
                    ((com.fenvovio.jgl.Container)result).add(extents.getCenter());
                }
                return result;
            }

            public virtual com.fenvovio.jgl.Sequence getVerticalCenterValues()
            {
                com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
                if (extents != null)
                {
                    ((com.fenvovio.jgl.Container)result).add(new java.lang.Double(extents.getCenter().v));
                }
                return result;
            }

            public virtual com.fenvovio.jgl.Sequence getHorizontalCenterValues()
            {
                com.fenvovio.jgl.Array result = new com.fenvovio.jgl.Array();
                if (extents != null)
                {
                    ((com.fenvovio.jgl.Container)result).add(new java.lang.Double(extents.getCenter().u));
                }
                return result;
            }
        }

        /// <summary>
        /// Accepts a rollover item only if it resolves to the same design object and configuration
        /// id as the callout being dragged. Projected segments and FHL silhouette edges resolve
        /// through their drawing view, and view edge instances through their part instance. In an
        /// assembly, the member's part for the view's active configuration is used, with the
        /// configuration id taken from the array that getPart fills. Any other item resolves to
        /// null and is rejected.
        /// </summary>
        public class CalloutDesignSelectionFilter : com.fenvovio.jgl.UnaryPredicate
        {
            private DrawingViewListener listener;

            public virtual bool execute(Object item)
            {
                com.renvonix.design.IDesign draggedCalloutDesign = null;
                java.lang.Integer draggedCalloutDesignConfigId = null;
                if (item is IProjectedSegment || item is IProjectedFHLSilhouetteEdge)
                {
                    IProjectedTopology segment = (IProjectedTopology)item;
                    IDrawingView drawingView = segment.getDrawingView();
                    com.renvonix.design.IDesign design = drawingView.getDesign();
                    if (design is com.renvonix.design.IDesignAssembly)
                    {
                        com.renvonix.design.IDesignAssembly assm = (com.renvonix.design.IDesignAssembly)design;
                        com.renvonix.utils.Guid guid = segment.getMemberGuid();
                        com.renvonix.design.IDesignMember member = assm.getMemberByGuid(guid);
                        com.fenvovio.jgl.Array arrayId = new com.fenvovio.jgl.Array();
                        draggedCalloutDesign = member.getPart(new java.lang.Integer(drawingView.getActiveConfigurationID()), arrayId);
                        draggedCalloutDesignConfigId = (java.lang.Integer)arrayId.front();
                    }
                    else
                    {
                        draggedCalloutDesign = design;
                        draggedCalloutDesignConfigId = new java.lang.Integer(drawingView.getActiveConfigurationID());
                    }
                }
                else if (item is com.renvonix.drawing.client.ViewEdgeInstance)
                {
                    com.renvonix.drawing.client.ViewEdgeInstance viewEdgeInstance = (com.renvonix.drawing.client.ViewEdgeInstance)item;
                    com.renvonix.drawing.client.ViewPartInstance viewPartInstance = viewEdgeInstance.getPart();
                    draggedCalloutDesign = viewPartInstance.getDesign();
                    IDrawingView drawingView2 = viewPartInstance.getView();
                    com.renvonix.design.IDesign design = drawingView2.getDesign();
                    if (design is com.renvonix.design.IDesignAssembly)
                    {
                        com.renvonix.design.IDesignAssembly assm = (com.renvonix.design.IDesignAssembly)design;
                        com.renvonix.design.IDesignMember member = viewPartInstance.getMember();
                        com.fenvovio.jgl.Array arrayId = new com.fenvovio.jgl.Array();
                        draggedCalloutDesign = member.getPart(new java.lang.Integer(drawingView2.getActiveConfigurationID()), arrayId);
                        draggedCalloutDesignConfigId = (java.lang.Integer)arrayId.front();
                    }
                    else
                    {
                        draggedCalloutDesign = design;
                        draggedCalloutDesignConfigId = new java.lang.Integer(drawingView2.getActiveConfigurationID());
                    }
                }
                // The design is compared by reference and the configuration by integer value.
                bool result = draggedCalloutDesign != null
                               && draggedCalloutDesignConfigId != null
                               && draggedCalloutDesign == listener.draggedCalloutDesign
                               && draggedCalloutDesignConfigId.intValue() == listener.draggedCalloutDesignConfigId.intValue();
                return result;
            }

            public CalloutDesignSelectionFilter(DrawingViewListener listener)
            {
                this.listener = listener;
            }
        }

        public partial class ViewDimensionEditingConnector : com.renvonix.utils.IRouteConnector
        {
            private DrawingViewListener listener;

            public readonly DrawingBrowser browser;

            public readonly com.renvonix.engineering.client.EngineeringContext context;

            public virtual void execute(Object instance, Object argument)
            {
                // As in a sketch: every view dimension is selected, only a driving one opens the
                // edit command.
                context.select(instance);
                if (((IViewDimension)instance).getDimension().isDriving())
                {
                    browser.getCommandMap().getCommand(browser, "EDIT_DIMENSION").execute();
                }
            }

            public ViewDimensionEditingConnector(DrawingViewListener listener, com.renvonix.engineering.client.EngineeringContext context, DrawingBrowser browser)
            {
                this.listener = listener;
                this.context = context;
                this.browser = browser;
            }
        }

        public partial class BlockInstanceEditingConnector : com.renvonix.utils.IRouteConnector
        {
            private DrawingViewListener listener;

            public readonly DrawingBrowser browser;

            public readonly com.renvonix.engineering.client.EngineeringContext context;

            public virtual void execute(Object instance, Object argument)
            {
                // Sketch objects are edited in the drafting mode: it starts with the default
                // plugin and the edit goes on to the drafting editors. Already sketching, the
                // drafting editors had their turn.
                if (browser.isSketching())
                {
                    return;
                }
                browser.setSketchPlugin(new com.renvonix.engineering.app.DefaultPlugin(), true);
                // The second check skips the edit when switching to the default plugin did not
                // start sketching.
                if (browser.isSketching())
                {
                    context.editObject(instance, false);
                }
            }

            public BlockInstanceEditingConnector(DrawingViewListener listener, com.renvonix.engineering.client.EngineeringContext context, DrawingBrowser browser)
            {
                this.listener = listener;
                this.context = context;
                this.browser = browser;
            }
        }

        public partial class DecoratorPrimitiveEditingConnector : com.renvonix.utils.IRouteConnector
        {
            private DrawingViewListener listener;

            public readonly DrawingBrowser browser;

            /// <summary>
            /// Decorator editing is left to the drafting listener's editor.
            /// </summary>
            public virtual void execute(Object instance, Object argument)
            {
                DraftingListener.editDecorator(browser, instance);
            }

            public DecoratorPrimitiveEditingConnector(DrawingViewListener listener, DrawingBrowser browser)
            {
                this.listener = listener;
                this.browser = browser;
            }
        }

        public partial class TaggedFieldDefinitionEditingConnector : com.renvonix.utils.IRouteConnector
        {
            private DrawingViewListener listener;

            public readonly DrawingBrowser browser;

            public readonly com.renvonix.engineering.client.EngineeringContext context;

            public virtual void execute(Object instance, Object argument)
            {
                // Sketch objects are edited in the drafting mode: it starts with the default
                // plugin and the edit goes on to the drafting editors. Already sketching, the
                // drafting editors had their turn.
                if (browser.isSketching())
                {
                    return;
                }
                browser.setSketchPlugin(new com.renvonix.engineering.app.DefaultPlugin(), true);
                // The second check skips the edit when switching to the default plugin did not
                // start sketching.
                if (browser.isSketching())
                {
                    context.editObject(instance, false);
                }
            }

            public TaggedFieldDefinitionEditingConnector(DrawingViewListener listener, com.renvonix.engineering.client.EngineeringContext context, DrawingBrowser browser)
            {
                this.listener = listener;
                this.context = context;
                this.browser = browser;
            }
        }

        /// <summary>
        /// Asks the viewer's rollover helper for a cursor that matches the primitive's full figure.
        /// </summary>
        public class PrimitiveCursorSponsor : com.renvonix.utils.FactorySponsor
        {
            private DrawingViewListener listener;

            public override Object newInstance(Object source)
            {
                return listener.getViewer().getRolloverHelper().getCursor(((com.renvonix.engineering.IPrimitive)source).getFullFigure());
            }

            public PrimitiveCursorSponsor(DrawingViewListener listener, java.lang.Class sponsorClass)
                : base(sponsorClass)
            {
                this.listener = listener;
            }
        }

        /// <summary>
        /// Frame for a preview annotation. Its source is the annotation itself, and its colour is
        /// the line style colour from the annotation's header properties, or the scheme's instance
        /// colour when there are none. Its scale follows the scene builder.
        /// </summary>
        public class PreviewAnnotationFrameAdapter : com.renvonix.engineering.ui.DecalAnnotationFrameAdapter
        {
            private DrawingViewListener listener;

            public override com.renvonix.engineering.Annotation getAnnotation()
            {
                return (com.renvonix.engineering.Annotation)getSource();
            }

            public override int getAnnotationColor()
            {
                int result;
                com.renvonix.engineering.EntityHeaderProperties props = getAnnotation().getHeaderProperties();
                if (props != null)
                {
                    result = props.getLineStyle(listener.getContext().getEntityLayerManager()).getColor();
                }
                else
                {
                    result = listener.sceneBuilder.getColorScheme().getColor(com.renvonix.utils.ColorScheme.INSTANCE_COLOR_INDEX);
                }
                return result;
            }

            public override double getScaleFactor()
            {
                return listener.sceneBuilder.getSceneScaleFactor();
            }

            public PreviewAnnotationFrameAdapter(DrawingViewListener listener, com.renvonix.ui.directX.GeometryCanvas canvas, Object source, com.renvonix.ui.directX.FrameAdapter parent)
                : base(canvas, source, parent)
            {
                this.listener = listener;
            }
        }

        /// <summary>
        /// Hosts the layer page; the handle overrides only call the base.
        /// </summary>
        public class LayerDialog : com.renvonix.ui.StandardDialog
        {
            private DrawingViewListener listener;

            public override void onCreateHandle(com.ms.wfc.core.Event @event)
            {
                base.onCreateHandle(@event);
            }

            public override void onDestroyHandle(com.ms.wfc.core.Event @event)
            {
                base.onDestroyHandle(@event);
            }

            public LayerDialog(DrawingViewListener listener, com.ms.wfc.ui.Form owner, com.renvonix.ui.StandardPage page)
                : base(owner, page)
            {
                this.listener = listener;
            }
        }

        public partial class SetLayerConnector : com.renvonix.utils.IRouteConnector
        {
            private DrawingViewListener listener;

            public readonly DrawingBrowser browser;

            public readonly com.renvonix.engineering.client.EngineeringContext context;

            /// <summary>
            /// Applies the layer dialog's result to a selection container. Nothing happens when the
            /// mediator has no entity layers or the dialog isn't confirmed. Items that are neither
            /// header-properties owners nor projected segments are skipped, and their presence
            /// makes createLayerPage treat the selection as mixed.
            /// </summary>
            public virtual void execute(Object instance, Object argument)
            {
                com.renvonix.engineering.client.EntityLayerOptionsMediator mediator = context.getEntityLayerOptionsMediator();
                if (mediator.getEntityLayers() == null)
                {
                    return;
                }
                // As in a sketch, header-properties owners take the delta; projected segments,
                // which the layer page also lists, get their edge header properties set.
                com.fenvovio.jgl.Container container = (com.fenvovio.jgl.Container)instance;
                com.fenvovio.jgl.Array owners = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.Array segments = new com.fenvovio.jgl.Array();
                com.fenvovio.jgl.Array inhabitants = new com.fenvovio.jgl.Array();
                for (java.util.Enumeration e = container.start(); e.hasMoreElements(); )
                {
                    Object o = e.nextElement();
                    if (o is com.renvonix.engineering.IHeaderPropertiesOwner)
                    {
                        owners.add(o);
                        inhabitants.add(o);
                    }
                    else if (o is IProjectedSegment)
                    {
                        segments.add(o);
                        inhabitants.add(o);
                    }
                }
                if (!listener.createLayerPage(inhabitants, container))
                {
                    return;
                }
                // The layer always changes. Colour, scale, weight and pattern join the delta only
                // when override was checked, and the check is cleared afterwards for the next
                // dialog.
                com.renvonix.engineering.EntityHeaderPropertiesDelta delta = new com.renvonix.engineering.EntityHeaderPropertiesDelta();
                delta.setLayerId(mediator.getCurrentId());
                if (mediator.getOverRideCheck())
                {
                    delta.setColor(mediator.getNewColor());
                    delta.setLinePatternScale(mediator.getNewScale());
                    delta.setLinePatternWeight(mediator.getNewWeight());
                    delta.setLinePattern(mediator.getNewLinePattern());
                }
                mediator.setOverRideCheck(false);
                IDrawingSession session = listener.getContext().getSession();
                if (owners.size() > 0)
                {
                    session.modifyHeaderProperties(owners, delta);
                }
                if (segments.size() > 0)
                {
                    // Segments receive complete header properties: the delta applied to new
                    // properties on the chosen layer.
                    session.setEdgeSegmentHeaderProperties(segments, delta.applyTo(new com.renvonix.engineering.EntityHeaderProperties(mediator.getCurrentId(), null)));
                }
            }

            public SetLayerConnector(DrawingViewListener listener, com.renvonix.engineering.client.EngineeringContext context, DrawingBrowser browser)
            {
                this.listener = listener;
                this.context = context;
                this.browser = browser;
            }
        }
    }
}
