/*
 * Builds the tool solid that extrudes a sketch profile along a boundary condition's direction and
 * merges it into a part. The boundary condition's type decides the handling: through-all,
 * mid-plane, up-to-surface or to-next. It also supplies the depth parameter, the direction and the
 * target proxies. Through-all extrudes, and face-to-plane extrudes with zero offset, replace the
 * stored depth with twice an estimate built from the design and sketch extents. To-next conditions
 * skip the base class's tool-body path and extrude directly against the existing solid body, while
 * copies and mirrors rebuild a fresh operation from a transformed sketch and boundary condition.
 */
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.net;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
/// <summary>
/// The sketch, draft, offsets, gap type and operator are handled by the base class, and all end
/// behaviour comes from boundaryCondition.
/// </summary>
public sealed class ExtrudeSketchOperation : DraftSketchOperation, IExtrudeSketchOperation, IExtrudeSketchProducer {
    private BoundaryCondition boundaryCondition;
    /// <summary>
    /// Fallback depth for maxThroughAllDepth when the diagonal of the combined extent is zero,
    /// negative or NaN.
    /// </summary>
    private static double MAX_THROUGH_ALL_DEPTH = 1000000;

    /// <summary>
    /// When set, newToolBody uses the V2 extrude for a single up-to tool body and then clears the
    /// flag, so the setting lasts for one such body at most.
    /// </summary>
    private bool isV2StyleExtrude = false;

    public ExtrudeSketchOperation(DesignSketch sketch, BoundaryCondition boundaryCondition, AngleParameter draftAngle, DoubleParameter outsideOffset, DoubleParameter insideOffset, int gapType, BooleanOperator @operator)
        : base(sketch, draftAngle, outsideOffset, insideOffset, gapType, @operator) {
        this.boundaryCondition = boundaryCondition;
        DoubleParameter depthParam = boundaryCondition.getDepthLocal();
        // Every new operation starts on the standard extrude path, including those built by
        // copyTransform and mirror.
        setV2StyleExtrude( false );
        // Registers this operation as owner of the depth parameter; conditions without a local
        // depth return null and are skipped.
        if (depthParam != null) depthParam.setOwner(this);
    }
    public void setV2StyleExtrude(bool isV2StyleExtrude) {
        this.isV2StyleExtrude = isV2StyleExtrude;
    }
    public IBoundaryCondition getBoundaryCondition() {
        return boundaryCondition;
    }
    /// <summary>
    /// Adds the boundary condition's depth, when there is one, to the parameters the base class
    /// exposes.
    /// </summary>
    public override Sequence getParameters() {
        Sequence parameters = base.getParameters();
        DoubleParameter depthParam = boundaryCondition.getDepthLocal();

        if (depthParam != null) parameters.add(depthParam );

        return parameters;
    }
    public DimensionStyle getDefaultDimensionStyle() {
        return getWorkspace().getDefaultDimStyle();
    }
    public override TopologyOperation copyTransform(TransformXYZ transform) {
            return copyTransform(transform, false);
    }
    /// <summary>
    /// Builds an independent operation from a transformed sketch and boundary condition and from
    /// copies of the draft and offset parameters; pattern instances also record the transform they
    /// were made with.
    /// </summary>
    public override TopologyOperation copyTransform(TransformXYZ transform, bool isGeometryPatternInstance) {
        DesignSketch sketch = getSketchLocal().copyTransform(transform);
        BoundaryCondition boundaryCondition = (BoundaryCondition) this.boundaryCondition.copyTransform(transform, false, isGeometryPatternInstance);
        TopologyOperation result = new ExtrudeSketchOperation(sketch, boundaryCondition,
                getDraftAngleCopy(),
                getOutsideOffsetCopy(), getInsideOffsetCopy(), getGapType(), getOperator());
        if (result != null) {
            if (isGeometryPatternInstance) {
                result.setGeometryPatternInstanceTrue();
                result.setGeometryPatternTransform(transform);
            }
        }
        return result;
    }
    /// <summary>
    /// Collects the base proxies, the boundary condition's target topology, and the entity behind
    /// the direction when that direction comes from a topology, an axis or a plane normal; other
    /// direction producers add nothing.
    /// </summary>
    public override Sequence getTargetProxies() {
        Sequence targetProxies = base.getTargetProxies();
    	OperationTargetProxy lastSuccessfulProxy = boundaryCondition.getTargetTopologyProxy();

        if (lastSuccessfulProxy != null)
            targetProxies.add(lastSuccessfulProxy);

        OperationTargetProxy axisProxy = null;
        IVectorProducerXYZ  directionProducer = boundaryCondition.getDirectionProducer();

        if (directionProducer is TopologyDirectionProducer) {
            axisProxy = ((TopologyDirectionProducer)boundaryCondition.getDirectionProducer()).getTopoProxy();
        } else if (directionProducer is AxisDirectionProducer) {
            axisProxy = ((AxisDirectionProducer)boundaryCondition.getDirectionProducer()).getAxisProxy();
        } else if (directionProducer is PlaneNormalProducer) {
            axisProxy = ((PlaneNormalProducer)boundaryCondition.getDirectionProducer()).getPlaneProxy();
        } else {
            axisProxy = null;
        }

        if (axisProxy != null) {
            targetProxies.add(axisProxy);
        }

        return  targetProxies;
    }
    public override TopologyOperation mirror(PlaneXYZ plane) {
            return mirror(plane, false);
    }
    /// <summary>
    /// Works like copyTransform, but mirrors the sketch, applies the plane's mirror transform to
    /// the boundary condition and stores that transform on pattern instances.
    /// </summary>
    public override TopologyOperation mirror(PlaneXYZ plane, bool isGeometryPatternInstance) {
        DesignSketch sketch = getSketchLocal().mirror(plane);
        BoundaryCondition boundaryCondition = (BoundaryCondition) this.boundaryCondition.copyTransform(plane.mirrorAbout(), false, isGeometryPatternInstance);
        TopologyOperation result = new ExtrudeSketchOperation(sketch, boundaryCondition,
                getDraftAngleCopy(), getOutsideOffsetCopy(), getInsideOffsetCopy(), getGapType(), getOperator());
        if (result != null) {
            if (isGeometryPatternInstance) {
                result.setGeometryPatternInstanceTrue();
                result.setGeometryPatternTransform(plane.mirrorAbout());
            }
        }
        return result;
    }
    /// <summary>
    /// Rebuilds this operation's dimensions from the workspace's current distance and angle
    /// formats, unit options and default dimension style once the base dependencies are updated.
    /// </summary>
    public override void updateDependencies() {
        base.updateDependencies();
        DesignWorkspace design = getWorkspace();
        ExtrudeSketchConsort ds = new ExtrudeSketchConsort(this, design.getDistanceFactory().newFormat(), design.getAngleFactory().newFormat(), design.getUnitOptions(), design.getDefaultDimStyle(), design.getDefaultUnitConversionFactor());
        ds.updateDimensions();
        this.setDimensions(ds.getAllDimensions());
    }
    /// <summary>
    /// Returns the larger of two values: the diagonal of the design extents grown by the sketch
    /// profile's extents mapped into 3D, and 1.5 times the actual depth of an offset-topology
    /// condition. Example: a diagonal of 50 and an actual depth of 40 give 60.
    /// </summary>
    private double maxThroughAllDepth(PlaneXYZ sketchPlane, FigureUV sketchFigureUV) {
    	double offsetDepth = 0;

    	if( boundaryCondition is OffsetTopologyEndCondition ){
    		OffsetTopologyEndCondition endCondition = (OffsetTopologyEndCondition)boundaryCondition;
    		offsetDepth = endCondition.getActualDepth();
    		offsetDepth *= 1.5;
    	}

    	ExtentXYZ designExtent = getDesign().getExtents();
    	ExtentUV planarExtent = sketchFigureUV.getExtents();
    	ExtentXYZ transformedExtent = sketchPlane.mapUVtoXYZ(planarExtent);
    	designExtent = designExtent.add(transformedExtent);
        PointXYZ designExtentUpper = designExtent.upper;
        PointXYZ  designExtentLower = designExtent.lower;
        double designDepth = designExtentUpper.distance(designExtentLower);
        designDepth = !(designDepth > 0) ? MAX_THROUGH_ALL_DEPTH : designDepth;
        double o = java.lang.Math.max( designDepth, offsetDepth );
    	return o;
    }
    /// <summary>
    /// Bounded and up-to extrudes go one way from the sketch plane, while through-all and mid-plane
    /// extrudes are built symmetrically about it.
    /// </summary>
    protected internal override SolidBody newClosedFigureToolBody(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, HashMap loopIdMap) {
        ExtrudeSketchOperation self = this;
        bool throughAll = boundaryCondition is ThroughAllEndCondition;
        bool midPlane = boundaryCondition is  MidPlaneCondition;
        bool isOffsetTop = boundaryCondition is OffsetTopologyEndCondition;

        bool isPlanarFaceToPlane = false;
        OperationTargetProxy lastProxy;
        // It counts as face-to-plane when an offset-topology condition has no topology member but
        // does have a target proxy whose target is not an IDesignSlave.
        if (isOffsetTop) {
            lastProxy = boundaryCondition.getTargetTopologyProxy();
            if (((OffsetTopologyEndCondition)boundaryCondition).getTopologyMember() == null
                && lastProxy != null && !(lastProxy.getProxiedTarget() is IDesignSlave))
                isPlanarFaceToPlane = true;
        }

        double offsetTop = !isOffsetTop ? 0 : ((OffsetTopologyEndCondition)boundaryCondition).getTopologyOffset();

        // Through-all and zero-offset face-to-plane extrudes both use twice the through-all
        // estimate; every other case uses the condition's actual depth.
        double depth = throughAll || (isPlanarFaceToPlane && offsetTop == 0.0) ?
                       self.maxThroughAllDepth (plane, figure)*2 :
                       boundaryCondition.getActualDepth();
        SolidBody toolBody;
         if (!throughAll && !midPlane) {
            OperationTargetProxy target = boundaryCondition.getTargetTopologyProxy();
            IRemote upToGeometry = null;

            // geometry pattern instance
            if (getIsGeometryPatternInstance()) {
                // Pattern instances do not resolve the target again. They reuse the condition's
                // surface holder, and only for a zero-offset face-to-plane case that has a target.
                upToGeometry = (isPlanarFaceToPlane && offsetTop == 0.0) && target != null ? ((OffsetTopologyEndCondition)boundaryCondition).getSurfaceHolder() : null;
            } else {

                if (target != null) {
                    upToGeometry = target.findSimpleTarget(getWorkspace());
                }

                // Stores the resolved target in the condition's surface holder, which is what the
                // pattern-instance branch above reads.
                if (upToGeometry != null) {
                        SurfaceHolder sh = ((OffsetTopologyEndCondition)boundaryCondition).getSurfaceHolder();

                        if (sh != null)
                            sh.setSurface(upToGeometry);
                }

                // Only a zero-offset face-to-plane extrude stops at the geometry; any other case
                // still fills the holder but extrudes by depth.
                if (!isPlanarFaceToPlane || offsetTop != 0.0) {
                    upToGeometry = null;
                }

                // The up-to geometry must be a Face or an IDesignPlane; anything else falls back
                // to a plain depth extrude.
                if (!(upToGeometry is Face) && ! (upToGeometry is IDesignPlane )) {
                        upToGeometry = null;
                }
            }

            toolBody = self.newToolBody(transaction, plane, figure, upToGeometry, depth,
                                getActualDraftAngle(), loopIdMap);
        } else {
            AngleUV draftAngle = getActualDraftAngle();

            // With no draft, the symmetric tool is one full-depth extrude from the plane shifted
            // back by half the depth; for example, a depth of 20 runs from -10 to +10 along the
            // direction.
            if (draftAngle.Equals(AngleUV.ZERO)) {
                plane = TransformXYZ.newTranslation(boundaryCondition.getDirection().scale(-depth/2)).transform(plane);
                toolBody = self.newToolBody(transaction, plane, figure, null, depth,
                                getActualDraftAngle(), loopIdMap);
            } else {
                // With a draft, two half-depth bodies are extruded in opposite directions from the
                // unshifted plane and unioned into one tool.
                depth = depth / 2;
                SolidBody body1 = self.newToolBody(transaction, plane, figure, null, depth,
                                                   getActualDraftAngle(), loopIdMap);
                body1.applyBoolean(transaction, BooleanOperator.UNION_OPERATOR, self.newToolBody(transaction, plane, figure, null, -depth,
                                    getActualDraftAngle(), loopIdMap));
                toolBody = body1;
            }
         }
         return toolBody;
    }
    /// <summary>
    /// Turns the profile into a planar body and extrudes it along the direction scaled by
    /// actualDepth, so a negative depth extrudes the other way.
    /// </summary>
    private SolidBody newToolBody(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, IRemote upToGeometry, double actualDepth, AngleUV draftAngle, HashMap loopIdMap) {
        SolidBody sketchBody = createPlanarBody(transaction, plane, figure);
        SolidBody extrudedBody;
    	// The V2 path runs only with up-to geometry; it receives the face, or null for a plane,
    	// and writes the depth-negative result returned through returnBool back onto the
    	// condition.
    	if (upToGeometry != null && this.isV2StyleExtrude ) {
	        bool[] returnBool = new bool[1];
    	    returnBool[0] = boundaryCondition.getIsDepthNegative();
    	    Face face =
    	        upToGeometry is Face ? (Face)upToGeometry : null;
            extrudedBody = SolidBodyFactory.getSingleton().extrudeAlongVectorV2(transaction, sketchBody,
              boundaryCondition.getDirection().scale(actualDepth), draftAngle, face, returnBool);
    	    boundaryCondition.setIsDepthNegative( returnBool[0] );
    	    setV2StyleExtrude( false );
        } else {
			TransformXYZ  parameterSpaceTransform = null;
			// assert that upToGeometry is returned, else throw exception
			if( upToGeometry is SurfaceHolder && !((SurfaceHolder )upToGeometry).hasTarget() )
				throw new PatternOperation.PatternException("SERVER_DEPENDENT_GEOMETRY_NOT", true);
			// else continue
    	    extrudedBody = SolidBodyFactory.getSingleton().extrudeAlongVector(transaction, sketchBody,
                boundaryCondition.getDirection().scale(actualDepth), draftAngle, upToGeometry, parameterSpaceTransform,
                loopIdMap != null ? loopIdMap : getSketch().getLoopIdMap());
    	}
    	return extrudedBody;
    }
    /// <summary>
    /// Rejects offset-topology conditions whose target is missing and sends thin features and
    /// non-to-next conditions to the base class; otherwise it checks the sketch and extrudes to the
    /// next face.
    /// </summary>
    protected internal override void applyBooleanToPart(DesignPartState state, TopologyTransaction transaction) {
        ExtrudeSketchOperation self = this;

        if ( boundaryCondition != null && boundaryCondition is IOffsetTopologyEndCondition &&
        	  ((IOffsetTopologyEndCondition)boundaryCondition).getTopologyTarget() == null ) {
        	throw new UnavailableTargetException();
        }

        if (isThin() || !(boundaryCondition is IToNextEndCondition)) {
			base.applyBooleanToPart(state, transaction);
        } else {
            if (self.hasComplexFigurePrimitives()) {
                throw new DisjointLoopsNotSupportedException(this);
            }
            FigureUV figure = getSketch().getFigure();
            if (figure == null) {
                throw new InvalidSketchException(this);
            }
            if (figure.hasPolyvalentPoints() && !isSharedEndPointsSketchValid()) {
                throw new EndpointSharedWithMultiplePrimitives(this);
            }

            // An open figure with an extent diagonal of 1e-06 or more is rejected, while smaller,
            // NaN or infinite diagonals are passed over as degenerate.
            for (ForwardIterator iterator = figure.getOpenFigures().start(); !iterator.atEnd(); iterator.advance()) {
                FigureUV openFigure = (FigureUV)iterator.get();
                ExtentUV extent = openFigure.getExtents();
                double dist = extent.upper.distance(extent.lower);
                if (!double.IsNaN(dist) && !double.IsInfinity(dist) && dist >= 1e-06) {
                    throw new OpenFigureNotSupportedException(this);
                }
            }

            PlaneXYZ plane = getSketch().getPlane();
            self.extrudeFigureToNext(state, transaction, plane, figure, null);
        }
    }
    /// <summary>
    /// Extrudes a single-face profile by twice the through-all depth against the existing solid,
    /// passing the operator to the factory, and replaces the part's solid body with the result.
    /// </summary>
    private void extrudeFigureToNext(DesignPartState state, TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, HashMap loopIdMap) {
        ExtrudeSketchOperation self = this;
        SolidBody existingBody = state.getSolidBody();

        if (existingBody == null) {
            throw new NoExistingSolidBodyException();
        }
        SolidBody sketchBody = createPlanarBody(transaction, plane, figure);
        TopologySummary topologySummary = sketchBody.getTopologySummary(8388608);
        int faceCount = topologySummary.getFaceCount();
        // More than one face means the profile has disjoint loops, which the to-next extrude
        // rejects.
        if (faceCount > 1) {
            throw new DisjointLoopsNotSupportedException(this);
        }

        double actualDepth = self.maxThroughAllDepth(plane, figure)*2;

        VectorXYZ direction = boundaryCondition.getDirection().scale(actualDepth);
        AngleUV draftAngle = getActualDraftAngle();
        SolidBody unionBody = SolidBodyFactory.getSingleton().extrudeAlongVectorToNext(transaction, sketchBody, direction, draftAngle,
            existingBody, getOperator(), loopIdMap != null ? loopIdMap : getSketch().getLoopIdMap());
        DesignPart owner = (DesignPart)state.getDesign();
        owner.setSolidBody(unionBody);
    }
    /// <summary>
    /// Per-figure entry for to-next conditions: figures with a degenerate extent (NaN, infinite or
    /// under 1e-06) return false, and the rest are extruded to the next face and return true.
    /// </summary>
    public override bool applyToolBodyFigure(DesignPartState state, TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, HashMap loopIdMap) {
        ExtrudeSketchOperation self = this;

        if (!(boundaryCondition is IToNextEndCondition)) {
            return base.applyToolBodyFigure(state, transaction, plane, figure, loopIdMap);
        }
        ExtentUV extent = figure.getExtents();
        double dist = extent.upper.distance(extent.lower);
        if (double.IsNaN(dist) || double.IsInfinity(dist) || dist < 1e-06) {
            return false;
        }

        self.extrudeFigureToNext(state, transaction, plane, figure, loopIdMap);
        return true;
    }

   /**
    * An application referred to a geometry that is not available.
    * ex a topology to end condition is referencing a non-existent topology.
    */
   public class UnavailableTargetException : TopologyException
   {
      // Write no constructors other than this. Because some yutz is likely to
      // just blat a string into the object.

      public UnavailableTargetException()
         : base("SERVER_TARGET_NOT_AVAILABLE", true)
      {
      }
   }
}
}
