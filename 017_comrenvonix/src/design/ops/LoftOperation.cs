/*
 * Builds a solid by lofting through an ordered list of stages, optionally steered by guide curves,
 * and hands the result to the inherited boolean step. The constructor copies the stages, guide
 * curves and per-stage take-off factors, angles and tangency flags into its own arrays, and stores
 * four skin flags plus a guide-curve type. When the operation is applied, applyBooleanToPart first
 * rejects unsupported sketches. It then resolves stages and guide curves to topology, builds
 * profile wires, derives one take-off direction per stage and packs the flags into an option
 * integer for SolidBodyFactory.loftProfilesWithTakeOff. copyTransform and mirror build fresh
 * operations from transformed targets and reuse every other setting.
 */
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design.server;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.design.ops
{
    /// <summary>
    /// <p>The Loft Operation is a variety of topology operation class.</p>
    /// </summary>
    [JavaInterfaces("1;com/renvonix/design/ILoftOperation;")]
    public class LoftOperation:BooleanOperation , ILoftOperation
    {
        /// <summary>
        /// Ordered stages, each a DesignSketch or an OperationTargetProxy, since getTargetProxies
        /// keeps only those two kinds; position i pairs with entry i of the take-off factors,
        /// angles and tangency flags and with the i-th computed take-off vector.
        /// </summary>
        private Sequence loftStages;
        /// <summary>
        /// Per-stage take-off factors held as java.lang.Double; they also decide the default
        /// tangency flags in the constructor.
        /// </summary>
        private Sequence takeOffValues;
        private bool useSimplifiedSurfaces;
        private bool useMinimumTwist;
        private bool formClosedBody;
        private bool minimizeCurvature;
        private Sequence guideCurves;
        private Sequence takeOffAngles;
        private Sequence tangencyControls;
        /// <summary>
        /// Stored as given and passed unchanged to loftProfilesWithTakeOff; nothing here reads its
        /// value.
        /// </summary>
        private int intGuideCurveType;

        /// <summary>
        /// Loft Operation Constructor
        /// </summary>
        /// <param name="workspace">The workspace of the implementation object</param>
        /// <param name="loftStages">The Sequence of Target arrayobjects (either Additions, Targets or Sketches using the Loft menu item) </param>
        /// <param name="selectedGuideCurveElements">The Sequence of Elements (Face or DesignSketch) </param>
        /// <param name="tangencyControlArray">The Sequence of Tangency control flags for each Taget or Sketch </param>
        /// <param name="takeOffAngleArray">The Sequence of Take off Angles for each Taget or Sketch </param>
        /// <param name="takeOffFactorArray">The Sequence of Take off relative factors for each Taget or Sketch </param>
        /// <param name="useSimplified">Use simplified surfaces if possible? Boolean </param>
        /// <param name="minimizeTwist">Use the minimum twist? Boolean </param>
        /// <param name="closedBody">Form a closed body? Boolean </param>
        /// <param name="isMinimizeCurvature">Minimize surface curvature? Boolean </param>
        /// <param name="guideCurveType">type of sketch used for guide curves </param>
        /// <param name="operator">Operator for this operation object </param>
        public LoftOperation(DesignWorkspace workspace, Sequence loftStages, Sequence selectedGuideCurveElements, Sequence tangencyControlArray, Sequence takeOffAngleArray, Sequence takeOffFactorArray, bool useSimplified, bool minimizeTwist, bool closedBody, bool isMinimizeCurvature, int guideCurveType, BooleanOperator @operator):base(workspace, @operator)
        {
            // Every sequence field gets a new Array filled through Copying.copy, so the operation
            // does not store the caller's sequence objects themselves.
            this.loftStages = new Array();
            takeOffValues = new Array();
            guideCurves = new Array();
            takeOffAngles = new Array();
            tangencyControls = new Array();
            Copying.copy(loftStages, this.loftStages);
            Copying.copy(selectedGuideCurveElements, guideCurves);
            Copying.copy(takeOffFactorArray, takeOffValues);
            Copying.copy(takeOffAngleArray, takeOffAngles);
            // With no tangency array, one flag per stage is derived from its take-off factor: 1
            // when the factor is above zero, else 0. For example, factors [0.0, 1.5, 0.0] give [0,
            // 1, 0]. The factor sequence must hold at least as many java.lang.Double entries as
            // there are stages, or the index or cast fails.
            if (tangencyControlArray == null)
            {
                for (int i = loftStages.size(), j = 0; j < i; j++)
                {
                    if (((java.lang.Double)takeOffValues.at(j)).doubleValue() > 0)
                    {
                        tangencyControls.add(new java.lang.Integer(1));
                    }
                    else
                    {
                        tangencyControls.add(new java.lang.Integer(0));
                    }
                }
            }
            else
            {
                // An explicit array is copied as is, which is how copyTransform and mirror keep
                // the original flags rather than recomputing them.
                Copying.copy(tangencyControlArray, tangencyControls);
            }
            // These four flags are combined into one integer by getSkinOptionsAsLong when the loft
            // is applied.
            useSimplifiedSurfaces = useSimplified;
            useMinimumTwist = minimizeTwist;
            formClosedBody = closedBody;
            this.minimizeCurvature = isMinimizeCurvature;
            intGuideCurveType = guideCurveType;
        }

        /// <summary>
        /// Returns an Sequence of <code>ITopologyObject</code>s. The objects are the ultimate targets of the boolean operation. These targets produce another <code>ITopologyObject</code>.
        /// </summary>
        /// <returns>The Sequence containing the ITopologyObjects (Face or Wire (boundary path))</returns>
        public override Sequence getTargets()
        {
            // Starts from the base class proxies, appends the raw stages and resolves them. A
            // stage that fails to resolve is logged and dropped, so the result can be shorter than
            // the stage list.
            Sequence arrTargetProxies = base.getTargetProxies();
            Copying.copy(loftStages, arrTargetProxies);
            return this.getLoftTargetsFromProxies(arrTargetProxies);
        }

        /// <summary>
        /// Same as getTargets, but an unresolvable stage raises InvalidTargetForLoftException;
        /// applyBooleanToPart relies on this so that the target count matches the stage count.
        /// </summary>
        public virtual Sequence getTargetsWithExceptions()
        {
            Sequence arrTargetProxies = base.getTargetProxies();
            Copying.copy(loftStages, arrTargetProxies);
            return this.getLoftTargetsFromProxiesWithExceptions(arrTargetProxies);
        }

        /// <summary>
        /// Returns the Sequence of guide curves for this loft
        /// </summary>
        /// <returns>The Sequence containing the guide curve ITopologyObjects (Face or Wire (boundary path))</returns>
        public virtual Sequence getTargetsForGuideCurves()
        {
            // Resolves guide curves instead of stages, with the same logging-and-skip behaviour on
            // failure.
            Sequence arrTargetProxies = base.getTargetProxies();
            Copying.copy(guideCurves, arrTargetProxies);
            return this.getLoftTargetsFromProxies(arrTargetProxies);
        }

        /// <summary>
        /// Strict variant for guide curves; used by applyBooleanToPart so that a bad guide curve
        /// stops the loft.
        /// </summary>
        public virtual Sequence getTargetsForGuideCurvesWithExceptions()
        {
            Sequence arrTargetProxies = base.getTargetProxies();
            Copying.copy(guideCurves, arrTargetProxies);
            return this.getLoftTargetsFromProxiesWithExceptions(arrTargetProxies);
        }

        /// <summary>
        /// Only stages and guide curves are transformed. The tangency, angle and factor sequences
        /// are passed through, and because the tangency array is non-null the new constructor
        /// copies it rather than deriving it again.
        /// </summary>
        public override TopologyOperation copyTransform(TransformXYZ transform)
        {
            return new LoftOperation(getWorkspace(), copyTransformTargets(transform, loftStages), copyTransformTargets(transform, guideCurves), tangencyControls, takeOffAngles, takeOffValues, useSimplifiedSurfaces, useMinimumTwist, formClosedBody, minimizeCurvature, intGuideCurveType, getOperator());
        }

        /// <summary>
        /// Mirrors stages and guide curves about the plane; all per-stage values and flags carry
        /// over unchanged, as in copyTransform.
        /// </summary>
        public override TopologyOperation mirror(PlaneXYZ plane)
        {
            return new LoftOperation(getWorkspace(), mirrorTargets(plane, loftStages), mirrorTargets(plane, guideCurves), tangencyControls, takeOffAngles, takeOffValues, useSimplifiedSurfaces, useMinimumTwist, formClosedBody, minimizeCurvature, intGuideCurveType, getOperator());
        }

        /// <summary>
        /// Returns a Sequence of <code>DesignSketch</code>s. The objects are the boolean operation's target designsketch objects;
        /// usually used to infer an implict dependency upon a DesignSketch (and a parialeer isolation upon protecting a TrimSketch).
        /// </summary>
        /// <returns>The Sequence containing the DesignSketchs</returns>
        public override Sequence getSketches()
        {
            // Adds every DesignSketch found among the stages and among the guide curves to the
            // base class list; proxies and other items are ignored.
            Sequence arrSketches = base.getSketches();
            ForwardIterator iterSketches = loftStages.start();
            while (!iterSketches.atEnd())
            {
                object oSketch = iterSketches.nextElement();
                if (oSketch is DesignSketch)
                {
                    arrSketches.add(oSketch);
                }
            }
            ForwardIterator iterGuideCurves = guideCurves.start();
            while (!iterGuideCurves.atEnd())
            {
                object oCurve = iterGuideCurves.nextElement();
                if (oCurve is DesignSketch)
                {
                    arrSketches.add(oCurve);
                }
            }
            return arrSketches;
        }

        /// <summary>
        /// Returns a Sequence of <code>DesignSketchXYZ</code>s. The objects are the boolean operation's target designsketch objects;
        /// usually used to infer an implict dependency upon a DesignSketch (and a parialeer isolation upon protecting a TrimSketch).
        /// </summary>
        /// <returns>The Sequence containing the DesignSketchXYZs</returns>
        public override Sequence getSketchXYZs()
        {
            // Only guide curves are scanned here, because stages are handled as 2D sketches or
            // proxies, not DesignSketchXYZ.
            Sequence arrSketchesXYZ = base.getSketchXYZs();
            ForwardIterator iterGuideCurves = guideCurves.start();
            while (!iterGuideCurves.atEnd())
            {
                object oCurve = iterGuideCurves.nextElement();
                if (oCurve is DesignSketchXYZ)
                {
                    arrSketchesXYZ.add(oCurve);
                }
            }
            return arrSketchesXYZ;
        }

        /// <summary>
        /// Contributes 64 to the option value built in getSkinOptionsAsLong.
        /// </summary>
        public virtual bool minimizeTwist()
        {
            return useMinimumTwist;
        }

        /// <summary>
        /// Contributes 32 to the option value, passed there as bConnectEnds.
        /// </summary>
        public virtual bool closedBody()
        {
            return formClosedBody;
        }

        /// <summary>
        /// Contributes 128 to the option value.
        /// </summary>
        public virtual bool useSimplified()
        {
            return useSimplifiedSurfaces;
        }

        /// <summary>
        /// Contributes 16 to the option value.
        /// </summary>
        public virtual bool isMinimizeCurvature()
        {
            return minimizeCurvature;
        }

        public virtual int getGuideCurveType()
        {
            return intGuideCurveType;
        }

        /// <summary>
        /// Stages are matched with Equals, but guide curves with reference equality (==); a guide
        /// curve counts only if it is this exact sketch object.
        /// </summary>
        public override bool includesSketch(DesignSketch sketch)
        {
            ForwardIterator iL1 = loftStages.start();
            while (!iL1.atEnd())
            {
                if (sketch.Equals(iL1.nextElement()))
                {
                    return true;
                }
            }
            ForwardIterator iL2 = guideCurves.start();
            while (iL2.hasMoreElements())
            {
                if (sketch == iL2.get())
                {
                    return true;
                }
                iL2.advance();
            }
            return false;
        }

        /// <summary>
        /// Only guide curves can hold a DesignSketchXYZ, so stages are not checked.
        /// </summary>
        public override bool includesSketchXYZ(DesignSketchXYZ sketch)
        {
            ForwardIterator iL = guideCurves.start();
            while (iL.hasMoreElements())
            {
                if (sketch == iL.get())
                {
                    return true;
                }
                iL.advance();
            }
            return false;
        }

        /// <summary>
        /// Returns a copy of the Sequence of loft stages: <code>DesignSketch</code>s and <code>OperationTargetProxy</code>s.
        /// </summary>
        /// <returns>The Sequence containing the loft stages</returns>
        public virtual Sequence getLoftStages()
        {
            // Hands back a clone so that callers, including applyBooleanToPart, work on their own
            // sequence object rather than the field.
            return ((Sequence)loftStages.MemberwiseClone());
        }

        public virtual Sequence getLoftableGuideCurves()
        {
            return (Sequence)guideCurves.MemberwiseClone();
        }

        /// <summary>
        /// A DesignSketch stage contributes its plane proxy and an OperationTargetProxy stage
        /// contributes itself; stages of any other type add nothing.
        /// </summary>
        public override Sequence getTargetProxies()
        {
            Sequence arrTargetProxies = base.getTargetProxies();
            ForwardIterator iterTargetProxies = loftStages.start();
            while (!iterTargetProxies.atEnd())
            {
                object oTarget = iterTargetProxies.nextElement();
                if (oTarget is DesignSketch)
                {
                    arrTargetProxies.add(((DesignSketch)oTarget).getPlaneProxy());
                }
                else if (oTarget is OperationTargetProxy)
                {
                    arrTargetProxies.add(oTarget);
                }
            }
            return arrTargetProxies;
        }

        /// <summary>
        /// Returns a clone of the per-stage factors; the same pattern applies to the angle and
        /// tangency getters below.
        /// </summary>
        public virtual Sequence getTakeOffValues()
        {
            return ((Sequence)takeOffValues.MemberwiseClone());
        }

        public virtual Sequence getTakeOffAngles()
        {
            return ((Sequence)takeOffAngles.MemberwiseClone());
        }

        public virtual Sequence getTangencyControls()
        {
            return ((Sequence)tangencyControls.MemberwiseClone());
        }

        /// <summary>
        /// Takes its first pass over the resolved targets and collects one reference point each: a
        /// sketch's centroid, a face's extent centroid or a design point's position. Targets of
        /// other types add no point, which shifts later indices. The second pass walks the stages
        /// in order and appends one vector per stage to takeOffVectors.
        /// </summary>
        private void getTakeOffData(Sequence takeOffVectors, Sequence targetFacesAndSketches)
        {
            Array facePoints = new Array();
            ForwardIterator iterFacesAndSketches = targetFacesAndSketches.start();
            while (!iterFacesAndSketches.atEnd())
            {
                object curTopo = iterFacesAndSketches.get();
                if (curTopo is DesignSketch)
                {
                    DesignSketch curSketch = (DesignSketch)curTopo;
                    PointXYZ curSketchCenter = curSketch.getSketchCentroidProducer().getPoint();
                    facePoints.add(curSketchCenter);
                }
                else if (curTopo is IFace)
                {
                    IFace curFace = (IFace)curTopo;
                    ExtentXYZ faceExtents = curFace.getExtents();
                    facePoints.add(faceExtents.getCentroid());
                }
                else if (curTopo is DesignPoint)
                {
                    DesignPoint curPt = (DesignPoint)curTopo;
                    facePoints.add(curPt.getPoint());
                }
                iterFacesAndSketches.advance();
            }
            // curStageNo indexes facePoints, so it assumes the collected points line up with the
            // stages; applyBooleanToPart asserts that the target count equals the stage count.
            int curStageNo = 0;
            ForwardIterator iterStages = loftStages.start();
            while (!iterStages.atEnd())
            {
                object curStage = iterStages.get();
                if (curStage is DesignSketch)
                {
                    DesignSketch sketch = (DesignSketch)curStage;
                    VectorXYZ planeNormal = sketch.getPlane().normal;
                    VectorXYZ stageToMajorAxis;
                    // The first stage looks forward from point 0 to point 1, so it needs at least
                    // two collected points. Every later stage looks back from the previous point
                    // to its own.
                    if (curStageNo == 0)
                    {
                        PointXYZ member = (PointXYZ)facePoints.at(0);
                        PointXYZ member1 = (PointXYZ)facePoints.at(1);
                        stageToMajorAxis = new VectorXYZ(member, member1);
                    }
                    else
                    {
                        PointXYZ member2 = (PointXYZ)facePoints.at(curStageNo - 1);
                        PointXYZ member3 = (PointXYZ)facePoints.at(curStageNo);
                        stageToMajorAxis = new VectorXYZ(member2, member3);
                    }
                    // Turns the sketch normal so it points along the stage-to-stage direction. For
                    // example, with points (0,0,0) then (0,0,10) the direction is (0,0,10); a
                    // normal of (0,0,-1) gives a dot product of -10, so it is negated to (0,0,1).
                    // A zero dot product also negates.
                    if (planeNormal.dotProduct(stageToMajorAxis) > 0)
                    {
                        takeOffVectors.add(planeNormal);
                    }
                    else
                    {
                        takeOffVectors.add(planeNormal.negate());
                    }
                }
                else
                {
                    // Non-sketch stages get a fixed (1,0,0) placeholder so that the vector list
                    // keeps one entry per stage.
                    takeOffVectors.add(new VectorXYZ(1d, 0d, 0d));
                }
                curStageNo++;
                iterStages.advance();
            }
        }

        /// <summary>
        /// Starts from 13 and adds a power of two per enabled flag: 128 for simplified surfaces, 64
        /// for minimum twist, 32 for connected ends and 16 for minimum curvature. For example,
        /// simplified and closed only gives 13+128+32=173, and all four give 253. Each step is
        /// computed in double and converted back through Utilities.doubleToInt.
        /// </summary>
        private int getSkinOptionsAsLong(bool bSimplifySurface, bool bMinTwist, bool bConnectEnds, bool bMinCurvature)
        {
            int nOptions = 13;
            double dOption = 0;
            if (bSimplifySurface)
            {
                dOption = java.lang.Math.pow(2, 7);
            }
            nOptions = Utilities.doubleToInt(nOptions + dOption);
            dOption = 0;
            if (bMinTwist)
            {
                dOption = java.lang.Math.pow(2, 6);
            }
            nOptions = Utilities.doubleToInt(nOptions + dOption);
            dOption = 0;
            if (bConnectEnds)
            {
                dOption = java.lang.Math.pow(2, 5);
            }
            nOptions = Utilities.doubleToInt(nOptions + dOption);
            dOption = 0;
            if (bMinCurvature)
            {
                dOption = java.lang.Math.pow(2, 4);
            }
            nOptions = Utilities.doubleToInt(nOptions + dOption);
            return nOptions;
        }

        protected internal override void applyBooleanToPart(DesignPartState state, TopologyTransaction transaction)
        {
            // This local clone hides the field; later uses of loftStages in this method, including
            // the size assertion, refer to it.
            Sequence loftStages = getLoftStages();
            if (loftStages != null && !(loftStages.isEmpty()))
            {
                ForwardIterator i = loftStages.start();
                while (!i.atEnd())
                {
                    object current = i.get();
                    if (current is DesignSketch)
                    {
                        DesignSketch sketch = (DesignSketch)current;
                        // Checks the sketches first, before any targets are resolved; a stage
                        // sketch with complex figures stops the loft at once.
                        if (sketch.hasComplexFigures())
                        {
                            throw new ComplexFigureSketchsNotSupportedException();
                        }
                        PlaneXYZ plane = sketch.getPlane();
                        FigureUV figure = sketch.getFigure();
                        // An open figure is allowed only when it is degenerate. If its extent
                        // diagonal is at least 1e-6 and is a finite number, the loft is refused;
                        // for example, extents (0,0) to (3,4) give 5 and throw, while a NaN or
                        // infinite diagonal is let through.
                        ForwardIterator openFigureEnum = figure.getOpenFigures().start();
                        while (!openFigureEnum.atEnd())
                        {
                            FigureUV openFigure = (FigureUV)openFigureEnum.get();
                            ExtentUV extents = openFigure.getExtents();
                            double distance = extents.upper.distance(extents.lower);
                            if (!java.lang.Double.isNaN(distance) && !(java.lang.Double.isInfinite(distance)) && distance >= 1.0e-06)
                            {
                                throw new OpenFigureNotSupportedException(this);
                            }
                            openFigureEnum.advance();
                        }
                    }
                    i.advance();
                }
            }
            // Strict resolution, so any stage that cannot be resolved aborts the operation here
            // with InvalidTargetForLoftException.
            Sequence arrTargets = getTargetsWithExceptions();
            int numOfTargets = arrTargets.size();
            int nOptions = getSkinOptionsAsLong(useSimplifiedSurfaces, useMinimumTwist, formClosedBody, minimizeCurvature);
            ErrorHandling.assert(numOfTargets == loftStages.size());
            Sequence takeOffVectors = new Array();
            // Take-off directions come from the resolved targets, so they are computed only after
            // resolution succeeds.
            getTakeOffData(takeOffVectors, arrTargets);
            // These record whether any profile is a face or a point; guide curves are refused
            // later if either is set.
            bool profileIsFace = false;
            bool profileIsPoint = false;
            TopologyContainer profiles = transaction.getContext().newContainer();
            ForwardIterator iTarget = arrTargets.start();
            while (!iTarget.atEnd())
            {
                if (iTarget.get() is DesignSketch)
                {
                    // A sketch whose figure is a single NodeUV becomes a one-point wire at its
                    // centroid on the sketch plane instead of a figure wire.
                    if (((DesignSketch)iTarget.get()).getFigure() is NodeUV)
                    {
                        PointUV center = null;
                        center = ((DesignSketch)iTarget.get()).getFigure().getCentroid();
                        PlaneXYZ plane = ((DesignSketch)iTarget.get()).getPlane();
                        profiles.add(WireFactory.getSingleton().newInstance(transaction, plane, center));
                        profileIsPoint = true;
                    }
                    else
                    {
                        // The ILoftable cast throws InvalidCastException for a target that does
                        // not implement that interface, before getTopologyProfile is reached.
                        profiles.add(getTopologyProfile(transaction, (ILoftable)iTarget.get()));
                    }
                }
                else if (iTarget.get() is DesignPoint)
                {
                    // A design point becomes a one-point wire at its 3D location and marks the
                    // loft as using points.
                    PointXYZ point = ((DesignPoint)iTarget.get()).getPoint();
                    profiles.add(WireFactory.getSingleton().newInstance(transaction, point));
                    profileIsPoint = true;
                }
                else
                {
                    ITopologyObject xproFace;
                    // For these targets getTopologyProfile returns a Face unchanged; only a Face
                    // result sets profileIsFace, and any type it does not handle yields null,
                    // which is still added.
                    xproFace = getTopologyProfile(transaction, (ILoftable)iTarget.get());
                    if (xproFace is Face)
                    {
                        profileIsFace = true;
                    }
                    profiles.add(xproFace);
                }
                iTarget.advance();
            }
            int nNonGuideCurves = profiles.countContents();
            Sequence arrGuideCurves = getTargetsForGuideCurvesWithExceptions();
            // Guide curves can only be combined with wire profiles; a face or point profile
            // anywhere in the loft raises the matching exception.
            if (arrGuideCurves.size() > 0)
            {
                if (profileIsFace)
                {
                    throw new LoftBetweenFacesWithGuidesNotSupportedException(this);
                }
                if (profileIsPoint)
                {
                    throw new LoftUsingPointsWithGuidesNotSupportedException(this);
                }
            }
            TopologyContainer guideCurves = transaction.getContext().newContainer();
            ForwardIterator iterGuideCurves = arrGuideCurves.start();
            while (!iterGuideCurves.atEnd())
            {
                object oGuideCurve = iterGuideCurves.get();
                // Guide sketches get the same complex-figure check as stage sketches; each guide
                // curve is then turned into a wire, or left as a face, through getTopologyProfile.
                if (oGuideCurve is DesignSketch && ((DesignSketch)oGuideCurve).hasComplexFigures())
                {
                    throw new ComplexFigureSketchsNotSupportedException();
                }
                guideCurves.add(getTopologyProfile(transaction, oGuideCurve));
                iterGuideCurves.advance();
            }
            // Uses the stored per-stage sequences directly together with the computed vectors and
            // options; the built solid is passed to applyToolToPart as the tool body.
            applyToolToPart(state, transaction, SolidBodyFactory.getSingleton().loftProfilesWithTakeOff(transaction, profiles, guideCurves, takeOffValues, takeOffVectors, takeOffAngles, intGuideCurveType, nOptions));
        }

        /// <summary>
        /// Wraps the face in an OperationTargetProxy and appends it as the last stage;
        /// getTargetProxies passes such proxies through unchanged.
        /// </summary>
        private void addTargetFace(IFace face)
        {
            loftStages.add(new OperationTargetProxy(face));
        }

        /// <summary>
        /// Turns a loft source into a profile. A Face is returned as it is, a DesignSketch gives a
        /// wire from its plane and 2D figure, and a DesignSketchXYZ or bare FigureXYZ gives a wire
        /// from the 3D figure. Any other type gives null.
        /// </summary>
        private ITopologyObject getTopologyProfile(TopologyTransaction transaction, object source)
        {
            if (source is Face)
            {
                return (Face)source;
            }
            else if (source is DesignSketch)
            {
                return WireFactory.getSingleton().newInstance(transaction, ((DesignSketch)source).getPlane(), ((DesignSketch)source).getFigure());
            }
            else if (source is DesignSketchXYZ)
            {
                return WireFactory.getSingleton().newInstance(transaction, ((DesignSketchXYZ)source).getFigureXYZ());
            }
            else if (source is FigureXYZ)
            {
                return WireFactory.getSingleton().newInstance(transaction, (FigureXYZ)source);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns an empty sequence unless the workspace owns a DesignPart and the input is
        /// non-empty. Proxies are resolved through findSimpleTarget, and only topology objects and
        /// design points are kept. A TopologyException is logged and that entry skipped, while
        /// items that are not proxies, such as sketches, pass through unchanged.
        /// </summary>
        private Sequence getLoftTargetsFromProxies(Sequence proxies)
        {
            Sequence arrTargets = new Array();
            Design design = getWorkspace().getOwnedDesignLocal();
            if (design is DesignPart && !(proxies.isEmpty()))
            {
                ForwardIterator proxyEnum = proxies.start();
                while (!proxyEnum.atEnd())
                {
                    object proxy = proxyEnum.nextElement();
                    if (proxy is OperationTargetProxy)
                    {
                        try
                        {
                            object topo = ((OperationTargetProxy)proxy).findSimpleTarget(getWorkspace());
                            if (topo is ITopologyObject)
                            {
                                arrTargets.add(topo);
                            }
                            else if (topo is DesignPoint)
                            {
                                arrTargets.add(topo);
                            }
                        }
                        catch (TopologyException exp)
                        {
                            ApplicationContext.logException(exp);
                        }
                    }
                    else
                    {
                        arrTargets.add(proxy);
                    }
                }
            }
            return arrTargets;
        }

        /// <summary>
        /// Mirrors getLoftTargetsFromProxies but fails hard. A proxy that resolves to anything
        /// other than a topology object or design point raises InvalidTargetForLoftException, and a
        /// TopologyException from findSimpleTarget is not caught.
        /// </summary>
        private Sequence getLoftTargetsFromProxiesWithExceptions(Sequence proxies)
        {
            Sequence arrTargets = new Array();
            Design design = getWorkspace().getOwnedDesignLocal();
            if (design is DesignPart && !(proxies.isEmpty()))
            {
                ForwardIterator proxyEnum = proxies.start();
                while (!proxyEnum.atEnd())
                {
                    object proxy = proxyEnum.nextElement();
                    if (proxy is OperationTargetProxy)
                    {
                        object topo = ((OperationTargetProxy)proxy).findSimpleTarget(getWorkspace());
                        if (topo is ITopologyObject)
                        {
                            arrTargets.add(topo);
                        }
                        else if (topo is DesignPoint)
                        {
                            arrTargets.add(topo);
                        }
                        else
                        {
                            throw new InvalidTargetForLoftException((OperationTargetProxy)proxy);
                        }
                    }
                    else
                    {
                        arrTargets.add(proxy);
                    }
                }
            }
            return arrTargets;
        }

        /// <summary>
        /// Raised by applyBooleanToPart when a stage sketch has an open figure whose extent
        /// diagonal is not degenerate; it keeps a reference to the owning operation.
        /// </summary>
        [InnerAttribute]
        public class OpenFigureNotSupportedException:TopologyException
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private LoftOperation operation;

            public OpenFigureNotSupportedException(LoftOperation owner):base("SERVER_9002_OPEN_FIGURES", true)
            {
                operation = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            public override object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        } 

        /// <summary>
        /// Raised when guide curves are given and at least one resolved profile is a Face.
        /// </summary>
        [InnerAttribute]
        public class LoftBetweenFacesWithGuidesNotSupportedException:TopologyException
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private LoftOperation operation;

            public LoftBetweenFacesWithGuidesNotSupportedException(LoftOperation owner):base("SERVER_LOFT_BETWEEN_FACES_WITH_GUIDE_CURVE", true)
            {
                operation = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            public override object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        } 

        /// <summary>
        /// Raised when guide curves are given and any profile was built from a point, either a
        /// DesignPoint or a single-node sketch.
        /// </summary>
        [InnerAttribute]
        public class LoftUsingPointsWithGuidesNotSupportedException:TopologyException
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private LoftOperation operation;

            public LoftUsingPointsWithGuidesNotSupportedException(LoftOperation owner):base("SERVER_LOFT_USING_POINTS_WITH_GUIDE_CURVE", true)
            {
                operation = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            public override object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }

        /// <summary>
        /// Raised by the strict resolution path; its message is the localized text followed by the
        /// proxy's string form, and unlike its sibling exceptions it passes false as the second
        /// base argument.
        /// </summary>
        [JavaFlags(44)]
        public class InvalidTargetForLoftException:TopologyException
        {
            public InvalidTargetForLoftException(OperationTargetProxy proxy):base(renvonix.executive.locale.LString.getLocalizedString("SERVER_INVALID_TARGET_FOR_LOFT") + proxy, false) {}

            public override object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }
    }
}
