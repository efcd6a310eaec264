/*
 * Shows the result of a block analysis as a preview while the plugin is active. initialize reads
 * the preview colours, activates the block analysis mediator and attaches a MediatorHelper
 * observer. postInitialize then makes the first redraw, and each later mediator notification
 * either redraws through updatePreview or, once the mediator is inactive, hands control back to
 * the default plugin. updatePreview clears the previous drawing and dispatches on the kind of
 * analysis data. It turns problem and heal points into hot spots at once and gathers figures into
 * problem, overlap and heal lists, drawn as up to three coloured composite symbols. terminate
 * undoes the setup.
 */
namespace com.renvonix.engineering.app {
    using com.renvonix.constraint;
    using com.renvonix.geometry;
    using com.renvonix.ui.directX;
    using com.fenvovio.jgl;
    using com.renvonix.engineering.client;
    using com.renvonix.utils;
    using com.renvonix.executive.locale;
    
    public sealed class BlockAnalysisPlugin : SelectionPlugin {
        
        /// <summary>
        /// The colours are static and initPreviewColorSchemes rewrites them on every initialize, so
        /// all instances share the values of the most recently read colour scheme.
        /// </summary>
        private static int FIGURE_COLOR;
        
        private static int PROBLEM_COLOR;
        
        private static int HEAL_FIGURE_COLOR;
        
        private static int HEAL_POINT_COLOR_1;
        
        private static int HEAL_POINT_COLOR_2;
        
        private BlockAnalysisMediator mediator;
        
        private MediatorObserver helper;
        
        /// <summary>
        /// Holds the hot spots of the current preview; clearPointsPreview removes each one from the
        /// display and empties this list before a redraw.
        /// </summary>
        private Sequence pointPreviewFrames;
        
        /// <summary>
        /// Registered with the context as a selection filter in initialize and removed again in
        /// terminate.
        /// </summary>
        private UnaryPredicate rolloverCallback;
        
        public BlockAnalysisPlugin() : 
                base() {
            this.pointPreviewFrames = new Array();
            this.rolloverCallback = new RolloverFilter(this);
            this.enableLassoDragging(false);
        }
        
        /// <summary>
        /// Order matters here: the colours are read before the mediator is set up, and initMediator
        /// creates the helper that postInitialize and every later mediator notification rely on to
        /// redraw the preview.
        /// </summary>
        public override void initialize(BlockListener listener) {
            base.initialize(listener, "ACTION_BlockAnalysisPlugin");
            this.setPickStartMode(false);
            this.initPreviewColorSchemes(listener.getColorScheme());
            this.initMediator();
            this.getContext().addSelectionFilterCallback(this.rolloverCallback);
        }
        
        public override void initHints() {
            base.initHints();
            InterestArea area = new InterestArea();
            this.getListener().addHintString(area, LString.getLocalizedString("DLG_BlockAnalysis_Hint"));
        }
        
        /// <summary>
        /// Forces one update without waiting for a mediator change: a redraw, or an immediate
        /// return to the default plugin if the mediator is already inactive. It needs helper, so
        /// initialize must have run first.
        /// </summary>
        public override void postInitialize() {
            this.helper.updateMediatorObserver(this.mediator, null);
        }
        
        /// <summary>
        /// The observer is detached before cancel so that no notification raised by the cancel
        /// reaches MediatorHelper, which would redraw or switch plugins during teardown. The
        /// preview is erased after the cancel, and pick-start mode is restored after initialize
        /// turned it off.
        /// </summary>
        public override void terminate() {
            this.mediator.deleteObserver(this.helper);
            this.getContext().removeSelectionFilterCallback(this.rolloverCallback);
            this.mediator.cancel();
            this.erasePreview();
            this.setPickStartMode(true);
            base.terminate();
        }
        
        private void clearPointsPreview() {
            ForwardIterator frameIterator = this.pointPreviewFrames.start();
            for (; !frameIterator.atEnd(); ) {
                HotSpotUV hotSpot = ((HotSpotUV)frameIterator.nextElement());
                // Null entries are skipped, and the clear below still drops them from the list.
                if (hotSpot != null) {
                    hotSpot.remove();
                }
            }
            this.pointPreviewFrames.clear();
        }
        
        /// <summary>
        /// Copies the points into a HashSet first, so a point listed twice gets a single hot spot,
        /// as far as PointUV equality treats the copies as equal. For example, a heal point that
        /// lies on the loop start yields one marker. Hot spots are created in set order, not input
        /// order, and each is kept in pointPreviewFrames so it can be removed later.
        /// </summary>
        private void createPointsPreview(Sequence points, int color) {
            HashSet uniquePoints = new HashSet();
            ForwardIterator pointIterator = points.start();
            for (; !pointIterator.atEnd(); ) {
                uniquePoints.add(pointIterator.nextElement());
            }
            HashSetIterator setIterator = uniquePoints.begin();
            for (; !setIterator.atEnd(); ) {
                PointUV point = ((PointUV)setIterator.@get());
                HotSpotUV hotSpot = this.getListener().newHotSpotUV(null, point);
                hotSpot.setColor(color);
                hotSpot.setHotSpotType(2);
                this.pointPreviewFrames.add(hotSpot);
                setIterator.advance();
            }
        }
        
        private void createPointPreview(PointUV point, int color) {
            // Builds a sequence holding the single point so it takes the same de-duplicating path
            // as a list of points.
            this.createPointsPreview(new Array(1, point), color);
        }
        
        /// <summary>
        /// Both points get the same colour; if they are equal, only one hot spot is made.
        /// </summary>
        private void createPointsPreview(PointUV point1, PointUV point2, int color) {
            Sequence points = new Array(1, point1);
            points.add(point2);
            this.createPointsPreview(points, color);
        }
        
        /// <summary>
        /// Removes the hot spots this class tracks and also the figure preview held by the
        /// listener.
        /// </summary>
        private void erasePreview() {
            this.clearPointsPreview();
            this.getListener().clearPreview();
        }
        
        /// <summary>
        /// The selection is cleared first, so the analysis starts with nothing picked. The helper
        /// passes the mediator to its MediatorObserver base, and terminate later deletes it as an
        /// observer.
        /// </summary>
        private void initMediator() {
            this.getContext().clearSelection();
            this.mediator = this.getContext().getBlockAnalysisMediator();
            this.mediator.activate();
            this.helper = new MediatorHelper(this, this.mediator);
        }
        
        private void initPreviewColorSchemes(ColorScheme colorScheme) {
            BlockAnalysisPlugin.FIGURE_COLOR = colorScheme.getColor(22);
            BlockAnalysisPlugin.PROBLEM_COLOR = colorScheme.getColor(1);
            BlockAnalysisPlugin.HEAL_FIGURE_COLOR = colorScheme.getColor(24);
            BlockAnalysisPlugin.HEAL_POINT_COLOR_1 = colorScheme.getColor(5);
            BlockAnalysisPlugin.HEAL_POINT_COLOR_2 = colorScheme.getColor(6);
        }
        
        /// <summary>
        /// Picks the figure type used to draw one overlap run. A spline is used only when both
        /// overlapping figures are splines; otherwise a polyline runs through the same points. For
        /// example, a spline that overlaps a polyline is drawn as a polyline.
        /// </summary>
        private FigureUV getOverlapRepresentationFigure(FigureUV firstFigure, FigureUV secondFigure, Sequence overlapPoints) {
            FigureUV retValue;
            if ((firstFigure is SplineUV) && (secondFigure is SplineUV)) {
                SplineUV splineFigure = new SplineUV();
                splineFigure.addPoints(overlapPoints);
                retValue = splineFigure;
            }
            else {
                PolyLineUV polylineFigure = new PolyLineUV();
                polylineFigure.addPoints(overlapPoints);
                retValue = polylineFigure;
            }
            return retValue;
        }
        
        /// <summary>
        /// Always erases first, so hot spots and symbols from the previous analysis step never pile
        /// up. With null data, or a data kind not handled below, only the erase takes effect and an
        /// empty frame list is sent to the listener.
        /// </summary>
        private void updatePreview() {
            this.erasePreview();
            BlockAnalysisMediator.BlockAnalysisData data = this.mediator.getCurrentAnalysisData();
            Sequence problemFigures = new Array();
            Sequence overlapFigures = new Array();
            Sequence healFigures = new Array();
            if (data != null) {
                // Disjoint ends are drawn as points only: one problem hot spot per distinct
                // reference point and no figures.
                if (data is BlockAnalysisMediator.DisjointEndsAnalysisData) {
                    BlockAnalysisMediator.DisjointEndsAnalysisData disjointEndsData = ((BlockAnalysisMediator.DisjointEndsAnalysisData)data);
                    Sequence pointsToShow = new Array();
                    ForwardIterator referencePoints = disjointEndsData.getDisjointReferencePoints().start();
                    for (; !referencePoints.atEnd(); ) {
                        pointsToShow.add(((IReferencePointUV)referencePoints.nextElement()).getPoint());
                    }
                    this.createPointsPreview(pointsToShow, BlockAnalysisPlugin.PROBLEM_COLOR);
                }
                else if (data is BlockAnalysisMediator.OpenLoopAnalysisData) {
                    BlockAnalysisMediator.OpenLoopAnalysisData openLoopData = ((BlockAnalysisMediator.OpenLoopAnalysisData)data);
                    FigureUV openLoopFigure = openLoopData.getOpenLoopFigure();
                    problemFigures.add(openLoopFigure);
                    // A heal loop is optional at each end, and each one that exists joins the heal
                    // figure list.
                    if (openLoopData.getHealLoopForStart() != null) {
                        healFigures.add(openLoopData.getHealLoopForStart());
                    }
                    if (openLoopData.getHealLoopForEnd() != null) {
                        healFigures.add(openLoopData.getHealLoopForEnd());
                    }
                    // Each end gets either a heal pair in its own colour or a lone problem marker.
                    // For example, if the start can heal but the end cannot, the start and its
                    // heal point appear in HEAL_POINT_COLOR_1 and the end alone in PROBLEM_COLOR.
                    if (openLoopData.canHealStart()) {
                        this.createPointsPreview(openLoopFigure.getStart(), openLoopData.getHealPointForStart(), BlockAnalysisPlugin.HEAL_POINT_COLOR_1);
                    }
                    else {
                        this.createPointPreview(openLoopFigure.getStart(), BlockAnalysisPlugin.PROBLEM_COLOR);
                    }
                    if (openLoopData.canHealEnd()) {
                        this.createPointsPreview(openLoopFigure.getEnd(), openLoopData.getHealPointForEnd(), BlockAnalysisPlugin.HEAL_POINT_COLOR_2);
                    }
                    else {
                        this.createPointPreview(openLoopFigure.getEnd(), BlockAnalysisPlugin.PROBLEM_COLOR);
                    }
                }
                else if (data is BlockAnalysisMediator.IntersectionAnalysisData) {
                    BlockAnalysisMediator.IntersectionAnalysisData intersectionData = ((BlockAnalysisMediator.IntersectionAnalysisData)data);
                    problemFigures.add(intersectionData.getFirstPrimitive().getFigure());
                    // The second primitive may be null; then only the first figure is outlined.
                    // The intersection points are marked in either case.
                    if (intersectionData.getSecondPrimitive() != null) {
                        problemFigures.add(intersectionData.getSecondPrimitive().getFigure());
                    }
                    this.createPointsPreview(intersectionData.getIntersectionPoints(), BlockAnalysisPlugin.PROBLEM_COLOR);
                }
                else if (data is BlockAnalysisMediator.PolyvalentNodeAnalysisData) {
                    BlockAnalysisMediator.PolyvalentNodeAnalysisData polyvalentNodeData = ((BlockAnalysisMediator.PolyvalentNodeAnalysisData)data);
                    // Every primitive that meets at the node is outlined, and the node itself is
                    // marked once.
                    ForwardIterator primitives = polyvalentNodeData.getPrimitives().start();
                    for (; !primitives.atEnd(); ) {
                        problemFigures.add(((IBlockPrimitive)primitives.nextElement()).getFigure());
                    }
                    this.createPointPreview(polyvalentNodeData.getNode(), BlockAnalysisPlugin.PROBLEM_COLOR);
                }
                else if (data is BlockAnalysisMediator.OverlapAnalysisData) {
                    BlockAnalysisMediator.OverlapAnalysisData overlapData = ((BlockAnalysisMediator.OverlapAnalysisData)data);
                    FigureUV firstFigure = overlapData.getFirstPrimitive().getFigure();
                    FigureUV secondFigure = overlapData.getSecondPrimitive().getFigure();
                    problemFigures.add(firstFigure);
                    problemFigures.add(secondFigure);
                    // Each point collection is one overlap run and becomes its own figure in the
                    // overlap list. Two separate overlapping stretches therefore give two figures
                    // in PROBLEM_COLOR, alongside the outlines of both primitives.
                    Sequence overlapSequence = overlapData.getOverlapPointsCollection();
                    ForwardIterator collections = overlapSequence.start();
                    for (; !collections.atEnd(); ) {
                        PointCollectionUV collection = ((PointCollectionUV)collections.nextElement());
                        FigureUV overlapFigure = this.getOverlapRepresentationFigure(firstFigure, secondFigure, collection.getPoints());
                        overlapFigures.add(overlapFigure);
                    }
                }
                else if (data is BlockAnalysisMediator.DegenerateAnalysisData) {
                    BlockAnalysisMediator.DegenerateAnalysisData degenerateData = ((BlockAnalysisMediator.DegenerateAnalysisData)data);
                    FigureUV degenerateFigure = degenerateData.getPrimitive().getFigure();
                    // If getCentroid throws for this degenerate figure, the figure's start point
                    // is marked instead.
                    try {
                        this.createPointPreview(degenerateFigure.getCentroid(), BlockAnalysisPlugin.PROBLEM_COLOR);
                    }
                    catch (System.Exception) {
                        this.createPointPreview(degenerateFigure.getStart(), BlockAnalysisPlugin.PROBLEM_COLOR);
                    }
                }
            }
            // Each non-empty list becomes one composite figure and one solid preview symbol in its
            // own colour. Empty lists add nothing, so between zero and three frames are sent.
            Sequence frames = new Array();
            if (!problemFigures.isEmpty()) {
                CompositeFigureUV problemFigure = new CompositeFigureUV(problemFigures);
                DisplaySymbol frame = this.getPreviewSolidChubbySymbol(problemFigure, true);
                frame.setColor(BlockAnalysisPlugin.FIGURE_COLOR);
                frames.add(frame);
            }
            if (!overlapFigures.isEmpty()) {
                CompositeFigureUV overlapFigure = new CompositeFigureUV(overlapFigures);
                DisplaySymbol frame1 = this.getPreviewSolidChubbySymbol(overlapFigure, true);
                frame1.setColor(BlockAnalysisPlugin.PROBLEM_COLOR);
                frames.add(frame1);
            }
            if (!healFigures.isEmpty()) {
                CompositeFigureUV healFigure = new CompositeFigureUV(healFigures);
                DisplaySymbol frame2 = this.getPreviewSolidChubbySymbol(healFigure, true);
                frame2.setColor(BlockAnalysisPlugin.HEAL_FIGURE_COLOR);
                frames.add(frame2);
            }
            this.getListener().updatePreview(frames);
        }
        #region Nested Types
        
        /// <summary>
        /// Selection filter callback that answers false for every candidate while this plugin is
        /// active.
        /// </summary>
        public class RolloverFilter : UnaryPredicate {

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private BlockAnalysisPlugin plugin;

            public virtual bool execute(object candidate) {
                return false;
            }

            public RolloverFilter(BlockAnalysisPlugin plugin) {
                this.plugin = plugin;
            }
        }

        /// <summary>
        /// Observer that acts on each mediator notification. When the mediator has become inactive,
        /// it switches the listener back to the default plugin; otherwise it rebuilds the preview
        /// from the current analysis data.
        /// </summary>
        public class MediatorHelper : MediatorObserver {

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private BlockAnalysisPlugin plugin;

            public override void updateMediatorObserver(Mediator target, object argument) {
                if (!this.plugin.mediator.isActive()) {
                    this.plugin.getListener().setDefaultPlugin();
                }
                else {
                    this.plugin.updatePreview();
                }
            }

            public MediatorHelper(BlockAnalysisPlugin plugin, Mediator mediator) : 
                    base(mediator) {
                this.plugin = plugin;
            }
        }
        #endregion
    }
}
