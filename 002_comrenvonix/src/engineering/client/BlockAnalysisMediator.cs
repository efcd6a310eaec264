/*
 * Checks the primitives of a block definition for disjoint ends, open loops, intersections,
 * many-way nodes, overlaps and degenerate figures, and collects each finding as a result object in
 * one shared list. analyze() rebuilds that list from the session's current definition, after first
 * asking the session to connect adjacent primitives. analyzeAndHeal() and applyHeal() heal entries
 * through the session and then run analyze() again, so the list matches the changed geometry. A
 * current index picks one entry; choosing an entry or changing the tolerance recomputes the heal
 * candidates of an open-loop entry. The nested result classes keep a reference to the mediator and
 * use it to reach the session when they heal.
 */
using System.ComponentModel;
using com.renvonix.constraint;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
namespace com.renvonix.engineering.client
{
    /// <summary>
    /// Mediator that runs the block analysis and keeps its results; the check flags, the tolerance
    /// and the current index are read and changed by the UI through the getters and setters below.
    /// </summary>
    public class BlockAnalysisMediator : BlockDefinitionMediator
    {
        /// <summary>
        /// Session given to the constructor; getSession() only returns it when there is no context.
        /// </summary>
        private IBlockDefinitionSession session;
        /// <summary>
        /// Position of the selected entry in analysisDataList; -1 means nothing is selected, and
        /// any value outside the list makes getCurrentAnalysisData() return null.
        /// </summary>
        private int currentAnalysisDataIndex;
        /// <summary>
        /// The five check flags all start true; the setters notify listeners only when a value
        /// changes, while analyzeAndHeal() overwrites them directly without notifying.
        /// </summary>
        private bool checkDisjointEnds;
        private bool checkOpenLoops;
        private bool checkOverlaps;
        private bool checkSelfIntersections;
        private bool checkDegeneracy;
        /// <summary>
        /// Rebuilt by every analyze() in a fixed order: disjoint ends, open loops,
        /// self-intersections, many-way nodes, overlaps, degenerate figures. The current index is
        /// not reset when the list is rebuilt, so after a new analysis it may point at a different
        /// entry.
        /// </summary>
        private Sequence analysisDataList;
        /// <summary>
        /// Distance within which an open loop end may be joined to a nearby end; it starts at 0.001
        /// and is passed to OpenLoopAnalysisData.setHealTolerance.
        /// </summary>
        private double tolerance;
        private SelectionObserver selectionObserver;
        /// <summary>
        /// Drops complex-figure primitives from the lists used by most checks; analyzeGaps and
        /// analyzePolyvalentNodes read the unfiltered display primitives instead.
        /// </summary>
        private UnaryPredicate complexFigurePrimitiveFilter;
        /// <summary>
        /// Passes a null session, so getSession() depends on the context being present.
        /// </summary>
        public BlockAnalysisMediator(BlockDefinitionContext context) : this(context, null)
        {
        }
        /// <summary>
        /// The selection observer is only created when a context exists, and
        /// onActivate/onDeactivate use it through that context.
        /// </summary>
        public BlockAnalysisMediator(BlockDefinitionContext context, IBlockDefinitionSession session) : base(context)
        {
            currentAnalysisDataIndex = -1;
            checkDisjointEnds = true;
            checkOpenLoops = true;
            checkOverlaps = true;
            checkSelfIntersections = true;
            checkDegeneracy = true;
            analysisDataList = new Array();
            tolerance = 0.001;
            selectionObserver = null;
            complexFigurePrimitiveFilter = new NonComplexFigureFilter(this);
            this.session = session;
            if (context != null)
            {
                selectionObserver = new SelectionChangeObserver(this);
            }
        }
        public override IBlockDefinitionSession getSession()
        {
            // When a context exists its session always wins over the one stored in this mediator.
            return getContext() == null ? session : getContext().getSession();
        }
        /// <summary>
        /// Clears and rebuilds analysisDataList from the enabled checks, then notifies listeners
        /// with the new list; the current index is left unchanged.
        /// </summary>
        public virtual void analyze()
        {
            BlockAnalysisMediator blockAnalysisMediator = this;
            analysisDataList.clear();
            if (checkDisjointEnds || checkOpenLoops || checkSelfIntersections || checkOverlaps || checkDegeneracy)
            {
                // Runs once, before any check, when at least one check is enabled; every check
                // below reads the definition as it stands after this call.
                getSession().connectAdjacentPrimitives(getSession().getDefinition().getDisplayPrimitives(complexFigurePrimitiveFilter));
            }
            if (checkDisjointEnds)
            {
                // All unmatched end pairs become a single entry, because the helper returns one
                // flat sequence of reference points taken two at a time.
                Sequence disjointEnds = blockAnalysisMediator.analyzeDisjointEnds();
                if (!disjointEnds.isEmpty())
                {
                    analysisDataList.add(new DisjointEndsAnalysisData(this, disjointEnds));
                }
            }
            if (checkOpenLoops)
            {
                // Each open loop becomes its own entry; OpenLoopAnalysisData builds its combined
                // figure and end points while the list is still being filled.
                Sequence openLoops = blockAnalysisMediator.analyzeOpenLoops();
                ForwardIterator iter = openLoops.start();
                while (!iter.atEnd())
                {
                    Sequence loop = (Sequence)iter.nextElement();
                    analysisDataList.add(new OpenLoopAnalysisData(this, loop));
                }
            }
            // Intersections and overlaps come from one pass over all primitive pairs, so either
            // flag triggers the whole computation, and the results are then split by flag.
            if (checkSelfIntersections || checkOverlaps)
            {
                Sequence selfIntersections = new Array();
                Sequence overlaps = new Array();
                Sequence polyvalentNodes = new Array();
                blockAnalysisMediator.analyzeIntersections(selfIntersections, overlaps);
                // Many-way nodes are always computed here, but they are only added to the list
                // when the self-intersection check is on.
                polyvalentNodes = blockAnalysisMediator.analyzePolyvalentNodes();
                if (checkSelfIntersections)
                {
                    ForwardIterator iter = selfIntersections.start();
                    while (!iter.atEnd())
                    {
                        // Each item has the form ((firstPrimitive, secondPrimitive), points); for
                        // a figure that crosses itself the second primitive is null.
                        Pair matched = (Pair)iter.nextElement();
                        IBlockPrimitive firstPrimitive = (IBlockPrimitive) ((Pair) matched.first).first;
                        IBlockPrimitive secondPrimitive = (IBlockPrimitive) ((Pair) matched.first).second;
                        Sequence points = (Sequence) matched.second;
                        analysisDataList.add(new IntersectionAnalysisData(this, firstPrimitive, secondPrimitive, points));
                    }
                    ForwardIterator iter0 = polyvalentNodes.start();
                    while (!iter0.atEnd())
                    {
                        Pair nodeData = (Pair)iter0.nextElement();
                        Sequence primitives = (Sequence) nodeData.first;
                        PointUV node = (PointUV) nodeData.second;
                        // A node entry holds every open primitive that starts or ends at that
                        // exact point (more than two of them).
                        analysisDataList.add(new PolyvalentNodeAnalysisData(this, primitives, node));
                    }
                }
                if (checkOverlaps)
                {
                    ForwardIterator iter = overlaps.start();
                    while (!iter.atEnd())
                    {
                        Pair matched = (Pair)iter.nextElement();
                        IBlockPrimitive firstPrimitive = (IBlockPrimitive) ((Pair) matched.first).first;
                        IBlockPrimitive secondPrimitive = (IBlockPrimitive) ((Pair) matched.first).second;
                        // Each overlap item carries a sequence of point collections, one per
                        // shared stretch, rather than single points.
                        Sequence pointsCollection = (Sequence) matched.second;
                        analysisDataList.add(new OverlapAnalysisData(this, firstPrimitive, secondPrimitive, pointsCollection));
                    }
                }
            }
            if (checkDegeneracy)
            {
                Sequence degenerateFigures = blockAnalysisMediator.analyzeDegenerateFigures();
                ForwardIterator iter = degenerateFigures.start();
                while (!iter.atEnd())
                {
                    // Each degenerate primitive gets its own entry, which can heal by removing
                    // that primitive.
                    analysisDataList.add(new DegenerateAnalysisData(this, (IBlockPrimitive)iter.nextElement()));
                }
            }
            // The updated list is passed along so listeners can refresh the displayed results.
            noteChanges(analysisDataList);
        }
        /// <summary>
        /// Sets all five check flags, runs analyze(), and when bHeal is true and dblTolerance is
        /// positive heals every healable open-loop, disjoint-end and degenerate entry;
        /// intersection, node and overlap entries are never healed here. Returns the live
        /// analysisDataList field, not a copy.
        /// </summary>
        public virtual Sequence analyzeAndHeal(bool checkDisjointEnds, bool checkOpenLoops, bool checkSelfIntersections, bool checkOverlaps, bool checkDegeneracy, bool bHeal, double dblTolerance)
        {
            // This local is always true, so the test below comes down to bHeal together with a
            // positive tolerance.
            bool healRequested = true;
            this.checkDisjointEnds = checkDisjointEnds;
            this.checkOpenLoops = checkOpenLoops;
            this.checkSelfIntersections = checkSelfIntersections;
            this.checkOverlaps = checkOverlaps;
            this.checkDegeneracy = checkDegeneracy;
            analyze();
            // Example: with dblTolerance 0 nothing is healed, the stored tolerance keeps its old
            // value, and the list from the first analyze() is returned.
            if (healRequested == bHeal && dblTolerance > 0)
            {
                // The tolerance is only stored when healing actually runs.
                tolerance = dblTolerance;
                bool bHealed = false;
                // The loop walks the list built by the first analyze(); geometry changed by one
                // heal is not analyzed again until the loop has finished.
                for (int i = 0; i < analysisDataList.size(); i++)
                {
                    BlockAnalysisData o = (BlockAnalysisData) analysisDataList.at(i);
                    if (o is OpenLoopAnalysisData)
                    {
                        ((OpenLoopAnalysisData) o).setHealTolerance(tolerance);
                        if (((OpenLoopAnalysisData) o).isHealingAvailable())
                        {
                            ((OpenLoopAnalysisData) o).heal();
                            // bHealed records whether any heal was attempted, not whether it
                            // succeeded; heal() results are ignored.
                            bHealed = true;
                        }
                    }
                    else if (o is DisjointEndsAnalysisData)
                    {
                        if (((DisjointEndsAnalysisData) o).isHealingAvailable())
                        {
                            ((DisjointEndsAnalysisData) o).heal();
                            bHealed = true;
                        }
                    }
                    else if (o is DegenerateAnalysisData)
                    {
                        if (((DegenerateAnalysisData) o).isHealingAvailable())
                        {
                            ((DegenerateAnalysisData) o).heal();
                            bHealed = true;
                        }
                    }
                }
                if (bHealed)
                {
                    // Runs the analysis again so the returned list shows the state after healing.
                    analyze();
                }
            }
            return analysisDataList;
        }
        /// <summary>
        /// Heals only the currently selected entry, then rebuilds the list; returns false when
        /// nothing is selected, otherwise whatever that entry's heal() returns (the base class
        /// returns false).
        /// </summary>
        public virtual bool applyHeal()
        {
            bool healStatus = false;
            BlockAnalysisData blockAnalysisData = getCurrentAnalysisData();
            if (blockAnalysisData != null)
            {
                healStatus = blockAnalysisData.heal();
                // analyze() already notifies listeners, so the call after it makes a second
                // notification with the same list; the index is kept and may now point elsewhere
                // or past the end.
                analyze();
                noteChanges(analysisDataList);
            }
            return healStatus;
        }
        /// <summary>
        /// Committing is never blocked by analysis results.
        /// </summary>
        public override bool canCommit()
        {
            return true;
        }
        public virtual Sequence getAnalysisDataList()
        {
            return analysisDataList;
        }
        public virtual int getAnalysisDataListCount()
        {
            return analysisDataList.size();
        }
        public virtual bool getCheckDegeneracy()
        {
            return checkDegeneracy;
        }
        public virtual bool getCheckDisjointEnds()
        {
            return checkDisjointEnds;
        }
        public virtual bool getCheckOpenLoops()
        {
            return checkOpenLoops;
        }
        public virtual bool getCheckOverlaps()
        {
            return checkOverlaps;
        }
        public virtual bool getCheckSelfIntersections()
        {
            return checkSelfIntersections;
        }
        /// <summary>
        /// Returns null when the list is empty, the index is below zero, or the index is at or
        /// past the end of the list.
        /// </summary>
        public virtual BlockAnalysisData getCurrentAnalysisData()
        {
            BlockAnalysisData result;
            if (analysisDataList.isEmpty() || currentAnalysisDataIndex < 0 || currentAnalysisDataIndex >= analysisDataList.size())
            {
                result = null;
            }
            else
            {
                result = (BlockAnalysisData) analysisDataList.at(currentAnalysisDataIndex);
            }
            return result;
        }
        public virtual int getCurrentAnalysisDataIndex()
        {
            return currentAnalysisDataIndex;
        }
        public virtual double getTolerance()
        {
            return tolerance;
        }
        /// <summary>
        /// Each check setter only changes the flag and notifies; the results are not rebuilt until
        /// analyze() is called again.
        /// </summary>
        public virtual void setCheckDegeneracy(bool checkDegeneracy)
        {
            if (this.checkDegeneracy != checkDegeneracy)
            {
                this.checkDegeneracy = checkDegeneracy;
                noteChanges();
            }
        }
        public virtual void setCheckDisjointEnds(bool checkDisjointEnds)
        {
            if (this.checkDisjointEnds != checkDisjointEnds)
            {
                this.checkDisjointEnds = checkDisjointEnds;
                noteChanges();
            }
        }
        public virtual void setCheckOpenLoops(bool checkOpenLoops)
        {
            if (this.checkOpenLoops != checkOpenLoops)
            {
                this.checkOpenLoops = checkOpenLoops;
                noteChanges();
            }
        }
        public virtual void setCheckOverlaps(bool checkOverlaps)
        {
            if (this.checkOverlaps != checkOverlaps)
            {
                this.checkOverlaps = checkOverlaps;
                noteChanges();
            }
        }
        public virtual void setCheckSelfIntersections(bool checkSelfIntersections)
        {
            if (this.checkSelfIntersections != checkSelfIntersections)
            {
                this.checkSelfIntersections = checkSelfIntersections;
                noteChanges();
            }
        }
        /// <summary>
        /// Accepts any value, including out-of-range ones, which just leave nothing selected; when
        /// the newly selected entry is an open loop, its heal candidates are recomputed with the
        /// current tolerance before listeners are notified.
        /// </summary>
        public virtual void setCurrentAnalysisDataIndex(int index)
        {
            if (currentAnalysisDataIndex != index)
            {
                currentAnalysisDataIndex = index;
                BlockAnalysisData blockAnalysisData = getCurrentAnalysisData();
                if (blockAnalysisData != null && blockAnalysisData is OpenLoopAnalysisData)
                {
                    ((OpenLoopAnalysisData) blockAnalysisData).setHealTolerance(tolerance);
                }
                noteChanges();
            }
        }
        public virtual void setDefaultAnalysisDataIndex()
        {
            // Selecting -1 clears the selection; if the index is already -1 nothing happens and no
            // notification is sent.
            setCurrentAnalysisDataIndex(-1);
        }
        /// <summary>
        /// The value is stored only when the selected entry is an open loop, and that loop's heal
        /// candidates are then recomputed; otherwise the value is dropped and getTolerance keeps
        /// returning the old one. Listeners are notified in both cases.
        /// </summary>
        public virtual void setTolerance(double tolerance)
        {
            BlockAnalysisData blockAnalysisData = getCurrentAnalysisData();
            if (blockAnalysisData is OpenLoopAnalysisData)
            {
                this.tolerance = tolerance;
                ((OpenLoopAnalysisData) blockAnalysisData).setHealTolerance(tolerance);
            }
            noteChanges();
        }
        [JavaFlags(4)]
        public override void onActivate()
        {
            // Registers the observer with the context, resets it to the current primitive
            // selection and pushes one update, so listeners hear of the activation once; this
            // relies on the observer created when a context was given.
            base.onActivate();
            getContext().addCurrentSelectionObserver(selectionObserver);
            Selection selection = getContext().getPrimitiveSelection();
            selectionObserver.reset(selection);
            selectionObserver.updateSelectionObserver(selection, null);
        }
        [JavaFlags(4)]
        public override void onDeactivate()
        {
            // Unregisters the observer and drops the selection and the results before the base
            // class deactivates, so a later activation starts with an empty list.
            getContext().removeCurrentSelectionObserver(selectionObserver);
            currentAnalysisDataIndex = -1;
            analysisDataList.clear();
            base.onDeactivate();
        }
        /// <summary>
        /// Returns the filtered primitives themselves (not their figures) whose figure reports
        /// itself degenerate.
        /// </summary>
        private Sequence analyzeDegenerateFigures()
        {
            Sequence degenerateFiguresData = new Array();
            Sequence primitives = getSession().getDefinition().getDisplayPrimitives(complexFigurePrimitiveFilter);
            ForwardIterator iter = primitives.start();
            IBlockPrimitive primitive;
            while (!iter.atEnd())
            {
                primitive = (IBlockPrimitive)iter.nextElement();
                if (primitive.getFigure().isDegenerate())
                {
                    degenerateFiguresData.add(primitive);
                }
            }
            return degenerateFiguresData;
        }
        /// <summary>
        /// Finds pairs of open-figure ends that sit at the same point but are not tied together.
        /// Each non-degenerate open figure offers its start and end reference points; ends that
        /// already have a coincidence are skipped.
        /// </summary>
        private Sequence analyzeDisjointEnds()
        {
            BlockAnalysisMediator blockAnalysisMediator = this;
            Sequence disjointRefPoints = new Array();
            Sequence primitives = getSession().getDefinition().getDisplayPrimitives(complexFigurePrimitiveFilter);
            HashMap refPoints = new HashMap();
            ForwardIterator iter = primitives.start();
            IBlockPrimitive primitive;
            FigureUV figure;
            IReferencePointUV startRefPoint;
            IReferencePointUV endRefPoint;
            while (!iter.atEnd())
            {
                primitive = (IBlockPrimitive)iter.nextElement();
                figure = primitive.getFigure();
                // Closed and degenerate figures have no free ends, so they are not considered.
                if (!figure.isDegenerate() && figure.isOpen())
                {
                    startRefPoint = primitive.getReferencePoint(figure.getStart());
                    endRefPoint = primitive.getReferencePoint(figure.getEnd());
                    if (startRefPoint != null && !blockAnalysisMediator.hasCoincidence(startRefPoint))
                    {
                        PointUV point = startRefPoint.getPoint();
                        // Ends are matched by using their PointUV as the hash key, so the match
                        // follows PointUV equality and hashing, not a distance tolerance.
                        IReferencePointUV coincidentPoint = (IReferencePointUV) refPoints.get(point);
                        if (coincidentPoint == null)
                        {
                            refPoints.add(point, startRefPoint);
                        }
                        else
                        {
                            // A match adds both ends to the result and removes the key. Example:
                            // with three free ends at one point P, the first is stored, the second
                            // pairs with it (two are added), and the third is stored again and,
                            // having no partner, is not reported. The result therefore always has
                            // an even length.
                            disjointRefPoints.add(coincidentPoint);
                            disjointRefPoints.add(startRefPoint);
                            refPoints.remove(point);
                        }
                    }
                    if (endRefPoint != null && !blockAnalysisMediator.hasCoincidence(endRefPoint))
                    {
                        PointUV point = endRefPoint.getPoint();
                        IReferencePointUV coincidentPoint = (IReferencePointUV) refPoints.get(point);
                        if (coincidentPoint == null)
                        {
                            refPoints.add(point, endRefPoint);
                        }
                        else
                        {
                            disjointRefPoints.add(coincidentPoint);
                            disjointRefPoints.add(endRefPoint);
                            refPoints.remove(point);
                        }
                    }
                }
            }
            return disjointRefPoints;
        }
        /// <summary>
        /// Lists end reference points of open, non-degenerate figures that no other open figure
        /// shares, comparing every display primitive with every other (unfiltered), which is
        /// quadratic in the number of primitives.
        /// </summary>
        private Sequence analyzeGaps()
        {
            Sequence gaps = new Array();
            Sequence primitives = getSession().getDefinition().getDisplayPrimitives();
            ForwardIterator iter = primitives.start();
            IBlockPrimitive primitive;
            FigureUV figure;
            bool isStartPointConnected;
            bool isEndPointConnected;
            while (!iter.atEnd())
            {
                primitive = (IBlockPrimitive)iter.nextElement();
                figure = primitive.getFigure();
                if (!figure.isDegenerate() && figure.isOpen())
                {
                    // Despite their names, these flags stay true while no other open figure has
                    // been found at that end; a match sets them false, and ends whose flag is
                    // still true are reported as gaps.
                    isStartPointConnected = true;
                    isEndPointConnected = true;
                    ForwardIterator iterTest = primitives.start();
                    while (!iterTest.atEnd())
                    {
                        IBlockPrimitive testPrimitive = (IBlockPrimitive)iterTest.nextElement();
                        FigureUV testFigure = testPrimitive.getFigure();
                        // The figure itself, and any other figure that compares equal to it, is
                        // skipped, as are degenerate and closed figures.
                        if (!figure.Equals(testFigure) && !testFigure.isDegenerate() && testFigure.isOpen())
                        {
                            // Points are compared with exact Equals, with no tolerance.
                            if (figure.getStart().Equals(testFigure.getStart()) || figure.getStart().Equals(testFigure.getEnd()))
                            {
                                if (isStartPointConnected)
                                {
                                    isStartPointConnected = false;
                                }
                            }
                            if (figure.getEnd().Equals(testFigure.getStart()) || figure.getEnd().Equals(testFigure.getEnd()))
                            {
                                if (isEndPointConnected)
                                {
                                    isEndPointConnected = false;
                                }
                            }
                            // Once both ends have found a match, the remaining primitives cannot
                            // change the result, so the inner scan stops.
                            if (!isStartPointConnected && !isEndPointConnected)
                            {
                                break;
                            }
                        }
                    }
                    if (isStartPointConnected)
                    {
                        gaps.add(primitive.getReferencePoint(figure.getStart()));
                    }
                    if (isEndPointConnected)
                    {
                        gaps.add(primitive.getReferencePoint(figure.getEnd()));
                    }
                }
            }
            return gaps;
        }
        /// <summary>
        /// Compares every sub-figure of each filtered primitive with the sub-figures of every later
        /// primitive (k &gt; i), so each pair of primitives is examined once. Sub-figures of the
        /// same composite primitive are never compared with one another. Self-intersections and
        /// crossings go to selfIntersections, overlapping stretches go to overlaps.
        /// </summary>
        private void analyzeIntersections(Sequence selfIntersections, Sequence overlaps)
        {
            BlockAnalysisMediator blockAnalysisMediator = this;
            Sequence primitives = getSession().getDefinition().getDisplayPrimitives(complexFigurePrimitiveFilter);
            for (int i = 0; i < primitives.size(); i++)
            {
                IBlockPrimitive primitive = (IBlockPrimitive) primitives.at(i);
                FigureUV figure = primitive.getFigure();
                Sequence figures = new Array();
                // A composite figure is split into its parts so that each part is tested on its
                // own; any other figure becomes a one-element list.
                if (figure is CompositeFigureUV)
                {
                    figures = ((CompositeFigureUV) figure).getFigures();
                }
                else
                {
                    figures.pushBack(figure);
                }
                // Skips a composite whose part list is missing or empty.
                if (figures == null || figures.size() <= 0)
                {
                    continue;
                }
                for (int j = 0; j < figures.size(); j++)
                {
                    FigureUV figure1 = (FigureUV) figures.at(j);
                    if (!figure1.isDegenerate())
                    {
                        // Self-intersections are recorded once per non-degenerate part, with a
                        // null second primitive.
                        Sequence selfIntersectionPoints = figure1.getSelfIntersections();
                        if (!selfIntersectionPoints.isEmpty())
                        {
                            selfIntersections.add(new Pair(new Pair(primitive, null), selfIntersectionPoints));
                        }
                        // This pair loop runs again for each part j of the first primitive, so one
                        // pair of primitives can produce several entries, one for each pair of
                        // parts.
                        for (int k = i + 1; k < primitives.size(); k++)
                        {
                            IBlockPrimitive primitive2 = (IBlockPrimitive) primitives.at(k);
                            FigureUV figure2 = primitive2.getFigure();
                            Sequence figures2 = new Array();
                            if (figure2 is CompositeFigureUV)
                            {
                                figures2 = ((CompositeFigureUV) figure2).getFigures();
                            }
                            else
                            {
                                figures2.pushBack(figure2);
                            }
                            if (figures2 == null || figures2.size() <= 0)
                            {
                                continue;
                            }
                            for (int l = 0; l < figures2.size(); l++)
                            {
                                FigureUV figure22 = (FigureUV) figures2.at(l);
                                if (figure22.isDegenerate())
                                {
                                    continue;
                                }
                                Sequence figureIntersections = new Array();
                                Sequence figureOverlaps = new Array();
                                FigureUV.analyzeIntersections(figure1, figure22, figureIntersections, figureOverlaps);
                                // Example: two lines use 0.00001, any other pair 0.0001; this
                                // absolute distance decides when a point counts as a figure end.
                                double epsilon = blockAnalysisMediator.getEndIntersectionTolerance(figure1, figure22);
                                Sequence points = new Array();
                                Sequence pointsCollection = new Array();
                                ForwardIterator iter1 = figureIntersections.start();
                                while (!iter1.atEnd())
                                {
                                    PointCollectionUV collection = (PointCollectionUV)iter1.nextElement();
                                    if (collection.countPoints() == 1)
                                    {
                                        PointUV point = (PointUV)collection.getPoints().front();
                                        // A single crossing point that is an end of both open
                                        // figures within epsilon is taken to be a shared endpoint
                                        // and is not reported.
                                        if (figure1.isOpen() && figure22.isOpen() && ((figure1.getStart().equals(point, epsilon) || figure1.getEnd().equals(point, epsilon)) && (figure22.getStart().equals(point, epsilon) || figure22.getEnd().equals(point, epsilon))))
                                        {
                                            continue;
                                        }
                                        points.add(point);
                                    }
                                    else if (collection.countPoints() > 1)
                                    {
                                        // A two-point result between exactly one line and one
                                        // non-line is treated as two separate crossings, not as an
                                        // overlap; each point is kept unless it is an end of both
                                        // figures.
                                        if (collection.countPoints() == 2 && (figure1 is LineUV && !(figure22 is LineUV) || figure22 is LineUV && !(figure1 is LineUV)))
                                        {
                                            PointUV point1 = collection.getPoint(0);
                                            PointUV point2 = collection.getPoint(1);
                                            if (!(figure1.getStart().equals(point1, epsilon) || figure1.getEnd().equals(point1, epsilon)) || !(figure22.getStart().equals(point1, epsilon) || figure22.getEnd().equals(point1, epsilon)))
                                            {
                                                points.add(point1);
                                            }
                                            if (!(figure1.getStart().equals(point2, epsilon) || figure1.getEnd().equals(point2, epsilon)) || !(figure22.getStart().equals(point2, epsilon) || figure22.getEnd().equals(point2, epsilon)))
                                            {
                                                points.add(point2);
                                            }
                                            continue;
                                        }
                                        // Any other result with several points, such as two lines
                                        // along one stretch, is treated as an overlap.
                                        pointsCollection.add(collection);
                                    }
                                }
                                ForwardIterator iter2 = figureOverlaps.start();
                                while (!iter2.atEnd())
                                {
                                    PointCollectionUV collection = (PointCollectionUV)iter2.nextElement();
                                    // Overlap collections with a single point are ignored.
                                    if (collection.countPoints() > 1)
                                    {
                                        pointsCollection.add(collection);
                                    }
                                }
                                if (!points.isEmpty())
                                {
                                    selfIntersections.add(new Pair(new Pair(primitive, primitive2), points));
                                }
                                if (!pointsCollection.isEmpty())
                                {
                                    overlaps.add(new Pair(new Pair(primitive, primitive2), pointsCollection));
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies every non-degenerate filtered figure into one search composite, asks it for its
        /// open figures, and maps each open figure or chain back to its primitives. Each non-empty
        /// group becomes one open loop, given as a sequence of primitives.
        /// </summary>
        private Sequence analyzeOpenLoops()
        {
            Sequence openLoops = new Array();
            CompositeFigureUV searchFigure = new CompositeFigureUV();
            HashMap searchTable = new HashMap();
            Sequence primitives = getSession().getDefinition().getDisplayPrimitives(complexFigurePrimitiveFilter);
            ForwardIterator iter = primitives.start();
            IBlockPrimitive primitive;
            FigureUV figureCopy;
            while (!iter.atEnd())
            {
                primitive = (IBlockPrimitive)iter.nextElement();
                if (!primitive.getFigure().isDegenerate())
                {
                    // The composite is built from copies rather than the primitives' own figures;
                    // the copy is the key used to find the primitive again.
                    figureCopy = primitive.getFigure().copy();
                    searchFigure.addFigure(figureCopy);
                    searchTable.add(figureCopy, primitive);
                }
            }
            Sequence searchOpenFigures = searchFigure.getOpenFigures();
            iter = searchOpenFigures.start();
            while (!iter.atEnd())
            {
                Sequence loop = new Array();
                primitive = null;
                figureCopy = (FigureUV)iter.nextElement();
                if (figureCopy is CompositeFigureUV)
                {
                    CompositeFigureUV loopFigure = (CompositeFigureUV) figureCopy;
                    for (int i = 0; i < loopFigure.countFigures(); i++)
                    {
                        FigureUV openFigure = loopFigure.getFigure(i);
                        // Parts whose copy is not found in the table are left out of the loop; a
                        // loop with no parts found is dropped.
                        primitive = (IBlockPrimitive) searchTable.get(openFigure);
                        if (primitive != null)
                        {
                            loop.add(primitive);
                        }
                    }
                }
                else
                {
                    primitive = (IBlockPrimitive) searchTable.get(figureCopy);
                    if (primitive != null)
                    {
                        loop.add(primitive);
                    }
                }
                if (!loop.isEmpty())
                {
                    openLoops.add(loop);
                }
            }
            return openLoops;
        }
        /// <summary>
        /// Maps every endpoint of open, non-degenerate display primitives (unfiltered) to the
        /// primitives that end there, then reports each point shared by more than two. Example:
        /// three lines meeting at P give a list of size 3 and are reported; two lines meeting at P
        /// give size 2 and are not.
        /// </summary>
        private Sequence analyzePolyvalentNodes()
        {
            Sequence multiValueNodes = new Array();
            Sequence primitives = getSession().getDefinition().getDisplayPrimitives();
            HashMap nodesTable = new HashMap();
            ForwardIterator iter = primitives.start();
            IBlockPrimitive primitive;
            FigureUV figure;
            while (!iter.atEnd())
            {
                primitive = (IBlockPrimitive)iter.nextElement();
                figure = primitive.getFigure();
                if (!figure.isDegenerate() && figure.isOpen())
                {
                    PointUV startPoint = figure.getStart();
                    Sequence startPrimitives = (Sequence) nodesTable.get(startPoint);
                    if (startPrimitives == null)
                    {
                        // A new list holding this primitive is created for the first primitive
                        // seen at a point; points are matched by exact PointUV hashing.
                        nodesTable.add(startPoint, new Array(1, primitive));
                    }
                    else
                    {
                        startPrimitives.add(primitive);
                        // The list was already changed in place, so this put stores the same
                        // object again.
                        nodesTable.put(startPoint, startPrimitives);
                    }
                    PointUV endPoint = figure.getEnd();
                    Sequence endPrimitives = (Sequence) nodesTable.get(endPoint);
                    if (endPrimitives == null)
                    {
                        nodesTable.add(endPoint, new Array(1, primitive));
                    }
                    else
                    {
                        endPrimitives.add(primitive);
                        nodesTable.put(endPoint, endPrimitives);
                    }
                }
            }
            HashMapIterator iter0 = nodesTable.begin();
            while (!iter0.atEnd())
            {
                PointUV node = (PointUV) iter0.key();
                Sequence primitivesData = (Sequence) iter0.value();
                if (primitivesData.size() > 2)
                {
                    multiValueNodes.add(new Pair(primitivesData, node));
                }
                iter0.advance();
            }
            return multiValueNodes;
        }
        /// <summary>
        /// Absolute end-matching distance for analyzeIntersections; two lines get the tighter
        /// value, any other pair of figure types the looser one.
        /// </summary>
        private double getEndIntersectionTolerance(FigureUV figure1, FigureUV figure2)
        {
            double factor;
            if (figure1 is LineUV && figure2 is LineUV)
            {
                factor = 0.00001;
            }
            else
            {
                factor = 0.0001;
            }
            return factor;
        }
        /// <summary>
        /// Collects the open-loop entries currently in the list. While analyze() is running, this
        /// holds only the entries added so far.
        /// </summary>
        private Sequence getOpenLoopsData()
        {
            Sequence result = new Array();
            ForwardIterator iter = analysisDataList.start();
            BlockAnalysisData data;
            while (!iter.atEnd())
            {
                data = (BlockAnalysisData)iter.nextElement();
                if (data is OpenLoopAnalysisData)
                {
                    result.add(data);
                }
            }
            return result;
        }
        /// <summary>
        /// An end counts as already joined when it is constrained and either belongs to more than
        /// one primitive or has an external constraint of type 6 whose reference figures both begin
        /// and end with a reference point. Unconstrained ends are never treated as joined.
        /// </summary>
        private bool hasCoincidence(IReferencePointUV refPoint)
        {
            if (refPoint != null && refPoint.isConstrained())
            {
                Sequence relatedPrimitives = getSession().findPrimitivesRelatedTo(refPoint);
                if (relatedPrimitives.size() > 1)
                {
                    return true;
                }
                java.util.Enumeration iter = getSession().findExternalConstraints(refPoint).elements();
                while (iter.hasMoreElements())
                {
                    IConstraintUV constraint = (IConstraintUV) iter.nextElement();
                    if (constraint.getType() == 6)
                    {
                        Sequence referenceFigures = constraint.getReferenceFigures();
                        if (referenceFigures != null && referenceFigures.front() is IReferencePointUV && referenceFigures.back() is IReferencePointUV)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Base for every result entry: it holds the localized display name, and by default reports
        /// that it cannot heal and that heal() does nothing and returns false.
        /// </summary>
        [Inner, JavaFlags(1057)]
        public abstract class BlockAnalysisData
        {
            private string name;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            [JavaFlags(4)]
            public BlockAnalysisData(BlockAnalysisMediator mediator, string name)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                this.name = name;
            }
            public virtual bool canHeal()
            {
                return false;
            }
            public virtual string getName()
            {
                return name;
            }
            public virtual bool heal()
            {
                return false;
            }
            public virtual bool isHealingAvailable()
            {
                return false;
            }
            /// <summary>
            /// Returns the object from base.MemberwiseClone, a shallow copy that shares the
            /// mediator and all referenced sequences.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        /// <summary>
        /// Result for one primitive whose figure is degenerate; healing removes that primitive.
        /// </summary>
        [Inner, JavaFlags(49)]
        public sealed class DegenerateAnalysisData : BlockAnalysisData
        {
            private IBlockPrimitive primitive;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            [JavaFlags(0)]
            public DegenerateAnalysisData(BlockAnalysisMediator mediator, IBlockPrimitive primitive) : base(mediator, LString.getLocalizedString("CLIENT_DEGENERATE_FIGURE"))
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                this.primitive = primitive;
            }
            public override bool canHeal()
            {
                return true;
            }
            public IBlockPrimitive getPrimitive()
            {
                return primitive;
            }
            public override bool heal()
            {
                // Removes only this primitive through the session and reports success without
                // checking the outcome.
                mediator.getSession().removePrimitives(new Array(1, primitive), true, true);
                return true;
            }
            public override bool isHealingAvailable()
            {
                return true;
            }
        }
        /// <summary>
        /// Result holding the unmatched end pairs from analyzeDisjointEnds as one flat sequence.
        /// </summary>
        [Inner, JavaFlags(49)]
        public sealed class DisjointEndsAnalysisData : BlockAnalysisData
        {
            private Sequence disjointRefPoints;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            [JavaFlags(0)]
            public DisjointEndsAnalysisData(BlockAnalysisMediator mediator, Sequence disjointRefPoints) : base(mediator, LString.getLocalizedString("CLIENT_DISJOINT_ENDS"))
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                this.disjointRefPoints = disjointRefPoints;
            }
            public override bool canHeal()
            {
                return true;
            }
            public Sequence getDisjointReferencePoints()
            {
                return disjointRefPoints;
            }
            public override bool heal()
            {
                // Asks the session to connect disjoint ends across all display primitives
                // (unfiltered), not just the stored points, and always reports success.
                mediator.getSession().connectDisjointEnds(mediator.getSession().getDefinition().getDisplayPrimitives());
                return true;
            }
            public override bool isHealingAvailable()
            {
                return true;
            }
        }
        /// <summary>
        /// Orders reference points by their distance from a root point, nearest first, using a
        /// strict less-than; updateHealingOptions uses it to rank candidate ends.
        /// </summary>
        [JavaFlags(49), Inner, JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
        public sealed class DistanceSortPredicate : BinaryPredicate
        {
            private PointUV rootPoint;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            public DistanceSortPredicate(BlockAnalysisMediator mediator, PointUV rootPoint)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                this.rootPoint = rootPoint;
            }
            public bool execute(object object1, object object2)
            {
                IReferencePointUV refPoint1 = (IReferencePointUV) object1;
                IReferencePointUV refPoint2 = (IReferencePointUV) object2;
                return refPoint1.getPoint().distance(rootPoint) < refPoint2.getPoint().distance(rootPoint);
            }
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        /// <summary>
        /// Crossing points between two primitives, or inside one primitive when secondPrimitive is
        /// null.
        /// </summary>
        [JavaFlags(49), Inner]
        public sealed class IntersectionAnalysisData : BlockAnalysisData
        {
            private IBlockPrimitive firstPrimitive;
            private IBlockPrimitive secondPrimitive;
            private Sequence intersectionPoints;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            [JavaFlags(0)]
            public IntersectionAnalysisData(BlockAnalysisMediator mediator, IBlockPrimitive firstPrimitive, IBlockPrimitive secondPrimitive, Sequence intersectionPoints) : base(mediator, LString.getLocalizedString("CLIENT_INTERSECTI"))
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                this.firstPrimitive = firstPrimitive;
                this.secondPrimitive = secondPrimitive;
                this.intersectionPoints = intersectionPoints;
            }
            public IBlockPrimitive getFirstPrimitive()
            {
                return firstPrimitive;
            }
            public Sequence getIntersectionPoints()
            {
                return intersectionPoints;
            }
            public IBlockPrimitive getSecondPrimitive()
            {
                return secondPrimitive;
            }
        }
        /// <summary>
        /// One open chain of primitives with its combined figure and its two free-end reference
        /// points. updateHealingOptions fills in the nearby ends that heal() joins it to.
        /// </summary>
        [JavaFlags(49), Inner]
        public sealed class OpenLoopAnalysisData : BlockAnalysisData
        {
            private Sequence openLoopPrimitives;
            private CompositeFigureUV openLoopFigure;
            [JavaFlags(0)]
            public IReferencePointUV openLoopStartRefPoint;
            [JavaFlags(0)]
            public IReferencePointUV openLoopEndRefPoint;
            private FigureUV startAdjacentLoop;
            private FigureUV endAdjacentLoop;
            private IReferencePointUV startAdjacentRefPoint;
            private IReferencePointUV endAdjacentRefPoint;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            [JavaFlags(0)]
            public OpenLoopAnalysisData(BlockAnalysisMediator mediator, Sequence openLoopPrimitives) : base(mediator, LString.getLocalizedString("CLIENT_OPEN_LOOP"))
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                this.openLoopPrimitives = openLoopPrimitives;
                // A single primitive is wrapped directly, without copying its figure.
                if (openLoopPrimitives.size() == 1)
                {
                    IBlockPrimitive primitive = (IBlockPrimitive) openLoopPrimitives.front();
                    this.openLoopFigure = new CompositeFigureUV(new Array(1, primitive.getFigure()));
                }
                else
                {
                    CompositeFigureUV openLoopFigure = new CompositeFigureUV();
                    ForwardIterator iter = openLoopPrimitives.start();
                    while (!iter.atEnd())
                    {
                        openLoopFigure.addFigure(((IBlockPrimitive)iter.nextElement()).getFigure().copy());
                    }
                    // Several primitives are joined from copies; only when they form exactly one
                    // open figure is openLoopFigure set, otherwise it stays null and the end
                    // points stay null too.
                    if (openLoopFigure.getOpenFigures().size() == 1)
                    {
                        FigureUV loopFigure = (FigureUV) openLoopFigure.getOpenFigures().front();
                        if (loopFigure is CompositeFigureUV)
                        {
                            this.openLoopFigure = (CompositeFigureUV) loopFigure;
                        }
                        else
                        {
                            this.openLoopFigure = new CompositeFigureUV(new Array(1, loopFigure));
                        }
                    }
                }
                if (this.openLoopFigure != null)
                {
                    // Each end reference point is taken from the first primitive that has a
                    // reference point at the loop's start or end position.
                    ForwardIterator iter = openLoopPrimitives.start();
                    while (!iter.atEnd())
                    {
                        IBlockPrimitive primitive = (IBlockPrimitive)iter.nextElement();
                        if (openLoopStartRefPoint == null)
                        {
                            openLoopStartRefPoint = primitive.getReferencePoint(this.openLoopFigure.getStart());
                        }
                        if (openLoopEndRefPoint == null)
                        {
                            openLoopEndRefPoint = primitive.getReferencePoint(this.openLoopFigure.getEnd());
                        }
                    }
                }
                // Missing ends are only logged; isHealingAvailable then refuses healing when more
                // than one open loop exists.
                if (openLoopStartRefPoint == null || openLoopEndRefPoint == null)
                {
                    ApplicationContext.log("OpenLoopAnalysisData : Could not find open end reference point");
                }
            }
            /// <summary>
            /// True when either end has a candidate, which only exists after setHealTolerance has
            /// run with a large enough tolerance.
            /// </summary>
            public override bool canHeal()
            {
                int healable = canHealStart() || canHealEnd() ? 1 : 0;
                return healable != 0;
            }
            public bool canHealEnd()
            {
                int healable = endAdjacentRefPoint != null ? 1 : 0;
                return healable != 0;
            }
            public bool canHealStart()
            {
                int healable = startAdjacentRefPoint != null ? 1 : 0;
                return healable != 0;
            }
            public PointUV getHealPointForEnd()
            {
                return endAdjacentRefPoint == null ? null : endAdjacentRefPoint.getPoint();
            }
            public PointUV getHealPointForStart()
            {
                return startAdjacentRefPoint == null ? null : startAdjacentRefPoint.getPoint();
            }
            public FigureUV getHealLoopForEnd()
            {
                return endAdjacentLoop;
            }
            public FigureUV getHealLoopForStart()
            {
                return startAdjacentLoop;
            }
            public FigureUV getOpenLoopFigure()
            {
                return openLoopFigure;
            }
            public IReferencePointUV getLoopEndRefPoint()
            {
                return openLoopEndRefPoint;
            }
            public IReferencePointUV getLoopStartRefPoint()
            {
                return openLoopStartRefPoint;
            }
            /// <summary>
            /// Joins the loop's free ends to their candidates inside one change transaction, adding
            /// relation 16 between each end and its candidate. Returns false if an end and its
            /// candidate do not end at exactly equal points afterwards; an end with no candidate
            /// does not cause failure.
            /// </summary>
            public override bool heal()
            {
                BlockAnalysisMediator.OpenLoopAnalysisData blockAnalysisDataOpenLoopAnalysisData = this;
                IBlockDefinitionSession session = mediator.getSession();
                Sequence fixedReferenceFigures = new Array();
                bool isHealSuccessful = true;
                // When the start joins to the loop's own end, nothing is collected, so no
                // reference figure is fixed or released.
                if (!blockAnalysisDataOpenLoopAnalysisData.isHealSelfConnecting())
                {
                    ForwardIterator iter = openLoopPrimitives.start();
                    while (!iter.atEnd())
                    {
                        ForwardIterator iter0 = ((IBlockPrimitive)iter.nextElement()).getReferenceFigures().start();
                        while (!iter0.atEnd())
                        {
                            IReferenceFigureUV referenceFigure = (IReferenceFigureUV)iter0.nextElement();
                            // Despite the list's name, it gathers the reference figures that are
                            // not fixed yet, so that only those are fixed here and released again
                            // below, leaving figures that were already fixed as they were.
                            if (!referenceFigure.isFixed())
                            {
                                fixedReferenceFigures.add(referenceFigure);
                            }
                        }
                    }
                }
                session.openChangeTransaction();
                ForwardIterator iter1 = fixedReferenceFigures.start();
                while (!iter1.atEnd())
                {
                    session.fixReferenceFigure((IReferenceFigureUV)iter1.nextElement());
                }
                if (startAdjacentRefPoint != null)
                {
                    Sequence relations = new Array();
                    relations.add(getLoopStartRefPoint());
                    relations.add(startAdjacentRefPoint);
                    mediator.getSession().addBlockRelations(16, relations, true);
                }
                if (endAdjacentRefPoint != null)
                {
                    Sequence relations = new Array();
                    relations.add(getLoopEndRefPoint());
                    relations.add(endAdjacentRefPoint);
                    mediator.getSession().addBlockRelations(16, relations, true);
                }
                ForwardIterator iter2 = fixedReferenceFigures.start();
                while (!iter2.atEnd())
                {
                    session.unfixReferenceFigure((IReferenceFigureUV)iter2.nextElement());
                }
                // The transaction is closed before the positions are checked, so the check sees
                // the result of the relation calls.
                session.closeChangeTransaction();
                if (startAdjacentRefPoint != null && !getLoopStartRefPoint().getPoint().Equals(startAdjacentRefPoint.getPoint()))
                {
                    isHealSuccessful = false;
                }
                if (endAdjacentRefPoint != null && !getLoopEndRefPoint().getPoint().Equals(endAdjacentRefPoint.getPoint()))
                {
                    isHealSuccessful = false;
                }
                return isHealSuccessful;
            }
            /// <summary>
            /// When this is the only open loop, healing is refused for a loop made of a single
            /// figure that is neither a spline nor a polyline. When there are several loops, it is
            /// refused if any loop lacks a start or end reference point; otherwise it is allowed.
            /// </summary>
            public override bool isHealingAvailable()
            {
                Sequence openLoopsData = mediator.getOpenLoopsData();
                bool result;
                if (openLoopsData.size() == 1)
                {
                    if (openLoopFigure.countFigures() == 1)
                    {
                        FigureUV figure = openLoopFigure.getFigure(0);
                        if (!(figure is SplineUV) && !(openLoopFigure.getFigure(0) is PolyLineUV))
                        {
                            result = false;
                            return result;
                        }
                    }
                }
                else
                {
                    ForwardIterator iter = openLoopsData.start();
                    while (!iter.atEnd())
                    {
                        OpenLoopAnalysisData data = (OpenLoopAnalysisData)iter.nextElement();
                        if (data.getLoopStartRefPoint() == null || data.getLoopEndRefPoint() == null)
                        {
                            result = false;
                            return result;
                        }
                    }
                }
                result = true;
                return result;
            }
            /// <summary>
            /// Recomputes the start and end candidates for the given distance; called whenever the
            /// entry is selected or the tolerance changes.
            /// </summary>
            public void setHealTolerance(double tolerance)
            {
                BlockAnalysisMediator.OpenLoopAnalysisData blockAnalysisDataOpenLoopAnalysisData = this;
                blockAnalysisDataOpenLoopAnalysisData.updateHealingOptions(tolerance);
            }
            /// <summary>
            /// Returns the first primitive related to refPoint1 whose reference figures include
            /// refPoint2, or null when either point is null or no primitive has both.
            /// </summary>
            private IBlockPrimitive getCommonParentPrimitive(IReferencePointUV refPoint1, IReferencePointUV refPoint2)
            {
                IBlockPrimitive result;
                if (refPoint1 == null || refPoint2 == null)
                {
                    result = null;
                }
                else
                {
                    java.util.Enumeration iter = mediator.getSession().findPrimitivesRelatedTo(refPoint1).elements();
                    while (iter.hasMoreElements())
                    {
                        IBlockPrimitive primitive = (IBlockPrimitive) iter.nextElement();
                        Sequence refPoints = primitive.getReferenceFigures();
                        if (refPoints.contains(refPoint2))
                        {
                            result = primitive;
                            return result;
                        }
                    }
                    result = null;
                }
                return result;
            }
            /// <summary>
            /// True when the start candidate is this loop's own end, meaning the loop would close
            /// on itself.
            /// </summary>
            private bool isHealSelfConnecting()
            {
                int selfConnecting = startAdjacentRefPoint != null && startAdjacentRefPoint.Equals(openLoopEndRefPoint) ? 1 : 0;
                return selfConnecting != 0;
            }
            /// <summary>
            /// Clears all candidates first, so they stay null when healing is not available or
            /// nothing lies within tolerance.
            /// </summary>
            private void updateHealingOptions(double tolerance)
            {
                BlockAnalysisMediator.OpenLoopAnalysisData blockAnalysisDataOpenLoopAnalysisData = this;
                startAdjacentLoop = null;
                startAdjacentRefPoint = null;
                endAdjacentLoop = null;
                endAdjacentRefPoint = null;
                if (isHealingAvailable())
                {
                    // Every open loop's start and end reference points are keyed to that loop's
                    // figure, so a chosen candidate can be mapped back to the loop it belongs to.
                    HashMap refPoints = new HashMap();
                    ForwardIterator iter = mediator.getOpenLoopsData().start();
                    while (!iter.atEnd())
                    {
                        OpenLoopAnalysisData data = (OpenLoopAnalysisData)iter.nextElement();
                        FigureUV figure = data.getOpenLoopFigure();
                        refPoints.add(data.getLoopStartRefPoint(), figure);
                        refPoints.add(data.getLoopEndRefPoint(), figure);
                    }
                    Sequence sortRefPoints = new Array();
                    java.util.Enumeration iter0 = refPoints.keys();
                    while (iter0.hasMoreElements())
                    {
                        sortRefPoints.add(iter0.nextElement());
                    }
                    Sequence sortRefPoints0 = new Array();
                    java.util.Enumeration iter1 = refPoints.keys();
                    while (iter1.hasMoreElements())
                    {
                        sortRefPoints0.add(iter1.nextElement());
                    }
                    PointUV startPoint = blockAnalysisDataOpenLoopAnalysisData.openLoopStartRefPoint.getPoint();
                    PointUV endPoint = blockAnalysisDataOpenLoopAnalysisData.openLoopEndRefPoint.getPoint();
                    // This loop's own start point is in the list at distance zero and normally
                    // sorts first, so the nearest other end is read from index 1, and likewise for
                    // the end list.
                    Sorting.sort(sortRefPoints, new DistanceSortPredicate(mediator, startPoint));
                    Sorting.sort(sortRefPoints0, new DistanceSortPredicate(mediator, endPoint));
                    IReferencePointUV refPoint = (IReferencePointUV) sortRefPoints.at(1);
                    // Example: tolerance 0.001, start at (0,0), other ends at distances 0.0005 and
                    // 0.002; the end at 0.0005 becomes the start candidate and the one at 0.002 is
                    // never considered.
                    if (java.lang.Math.abs(startPoint.distance(refPoint.getPoint())) <= tolerance)
                    {
                        startAdjacentRefPoint = refPoint;
                        IBlockPrimitive parentPrimitive = blockAnalysisDataOpenLoopAnalysisData.getCommonParentPrimitive(openLoopStartRefPoint, startAdjacentRefPoint);
                        // A candidate on the same primitive as the loop start is rejected unless
                        // that primitive is a spline; the next nearest end, at index 2, is then
                        // tried with the same tolerance.
                        if (parentPrimitive != null && !(parentPrimitive.getFigure() is SplineUV))
                        {
                            startAdjacentRefPoint = null;
                            if (sortRefPoints.size() > 2)
                            {
                                refPoint = (IReferencePointUV) sortRefPoints.at(2);
                                if (java.lang.Math.abs(startPoint.distance(refPoint.getPoint())) <= tolerance)
                                {
                                    startAdjacentRefPoint = refPoint;
                                }
                            }
                        }
                        if (startAdjacentRefPoint != null && !blockAnalysisDataOpenLoopAnalysisData.isHealSelfConnecting())
                        {
                            startAdjacentLoop = (FigureUV) refPoints.get(startAdjacentRefPoint);
                        }
                    }
                    // When the start joins the loop's own end, that one join closes the loop, so
                    // no end candidate is looked for.
                    if (!blockAnalysisDataOpenLoopAnalysisData.isHealSelfConnecting())
                    {
                        refPoint = (IReferencePointUV) sortRefPoints0.at(1);
                        if (java.lang.Math.abs(endPoint.distance(refPoint.getPoint())) <= tolerance)
                        {
                            endAdjacentRefPoint = refPoint;
                            IBlockPrimitive parentPrimitive = blockAnalysisDataOpenLoopAnalysisData.getCommonParentPrimitive(openLoopEndRefPoint, endAdjacentRefPoint);
                            if (parentPrimitive != null && !(parentPrimitive.getFigure() is SplineUV))
                            {
                                endAdjacentRefPoint = null;
                                if (sortRefPoints0.size() > 2)
                                {
                                    refPoint = (IReferencePointUV) sortRefPoints0.at(2);
                                    if (java.lang.Math.abs(endPoint.distance(refPoint.getPoint())) <= tolerance)
                                    {
                                        endAdjacentRefPoint = refPoint;
                                    }
                                }
                            }
                            // Both ends may not join the same point, so a shared candidate is kept
                            // only for the start.
                            if (startAdjacentRefPoint != null && endAdjacentRefPoint == startAdjacentRefPoint)
                            {
                                endAdjacentRefPoint = null;
                            }
                            if (endAdjacentRefPoint != null)
                            {
                                endAdjacentLoop = (FigureUV) refPoints.get(endAdjacentRefPoint);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Overlap result between two primitives; each collection in the sequence has more than one
        /// point.
        /// </summary>
        [JavaFlags(49), Inner]
        public sealed class OverlapAnalysisData : BlockAnalysisData
        {
            private IBlockPrimitive firstPrimitive;
            private IBlockPrimitive secondPrimitive;
            private Sequence overlapPointsCollection;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            [JavaFlags(0)]
            public OverlapAnalysisData(BlockAnalysisMediator mediator, IBlockPrimitive firstPrimitive, IBlockPrimitive secondPrimitive, Sequence overlapPointsCollection) : base(mediator, LString.getLocalizedString("CLIENT_OVERLAP"))
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                this.firstPrimitive = firstPrimitive;
                this.secondPrimitive = secondPrimitive;
                this.overlapPointsCollection = overlapPointsCollection;
            }
            public IBlockPrimitive getFirstPrimitive()
            {
                return firstPrimitive;
            }
            public Sequence getOverlapPointsCollection()
            {
                return overlapPointsCollection;
            }
            public IBlockPrimitive getSecondPrimitive()
            {
                return secondPrimitive;
            }
        }
        /// <summary>
        /// Many-way node result; it uses the same display name key as the intersection result, so
        /// both kinds show the same name.
        /// </summary>
        [JavaFlags(49), Inner]
        public sealed class PolyvalentNodeAnalysisData : BlockAnalysisData
        {
            private PointUV node;
            private Sequence primitives;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            [JavaFlags(0)]
            public PolyvalentNodeAnalysisData(BlockAnalysisMediator mediator, Sequence primitives, PointUV node) : base(mediator, LString.getLocalizedString("CLIENT_INTERSECTI"))
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                this.primitives = primitives;
                this.node = node;
            }
            public PointUV getNode()
            {
                return node;
            }
            public Sequence getPrimitives()
            {
                return primitives;
            }
        }
        /// <summary>
        /// Accepts every object that is not a complex-figure primitive, including objects that are
        /// not primitives at all.
        /// </summary>
        [JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;"), Inner]
        public class NonComplexFigureFilter : UnaryPredicate
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            public virtual bool execute(object argument)
            {
                int isSimple = !(argument is IComplexFigurePrimitive) ? 1 : 0;
                return isSimple != 0;
            }
            public NonComplexFigureFilter(BlockAnalysisMediator mediator)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        [JavaFlags(32), Inner]
        public class SelectionChangeObserver : SelectionObserver
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private BlockAnalysisMediator mediator;
            /// <summary>
            /// Ignores the selection and the argument, and only tells the mediator to notify its
            /// listeners.
            /// </summary>
            public override void updateSelectionObserver(Selection selection, object argument)
            {
                mediator.noteChanges();
            }
            public SelectionChangeObserver(BlockAnalysisMediator mediator)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
