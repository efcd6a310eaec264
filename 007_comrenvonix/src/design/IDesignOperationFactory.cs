/*
 * Declares a factory, itself an IRemote, whose methods each return a new modelling operation built
 * from parameter objects, Sequence selections, sketches and geometry producers. The return type
 * groups the results: most shape-changing features come back as ITopologyOperation, two-part
 * constraints as IDesignMateOperation, and a few kinds get their own narrower operation interface.
 * Most dimensions are passed as parameter interfaces rather than plain numbers. Several kinds have
 * overloads that differ only in argument types or count, so the static types at the call site pick
 * the method.
 */
using System;
using com.ms.vjsharp;
namespace com.renvonix.design
{
	
    /// <summary>
    /// The attributes mark the interface for interop and list its base interfaces after a count
    /// prefix that matches the names listed and the base list on the declaration; the other
    /// interfaces here follow the same pattern.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface()]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/IRemote;")]
	public interface IDesignOperationFactory : com.renvonix.net.IRemote
	{
		
		/// <summary>
		/// Angle mate takes the shared mate prefix of a type code and two member/target pairs, then
		/// the angle as a parameter object and a fixed VectorXYZ for the axis direction, with none
		/// of the alignment flags the other mates take.
		/// </summary>
		com.renvonix.design.IDesignMateOperation newAngleMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, com.renvonix.parametrics.IAngleParameter angle, com.renvonix.geometry.VectorXYZ angleAxisDirection);
		
		/// <summary>
		/// Takes only the associated geometry, unlike the member/target mates, and returns the
		/// narrower IAssociateMateOperation.
		/// </summary>
		com.renvonix.design.IAssociateMateOperation newAssociateMateOperation(com.renvonix.design.IDesignAssociatedGeometry geometry);
		
		/// <summary>
		/// The box is given by two plain PointXYZ corners, not parameter objects.
		/// </summary>
		com.renvonix.design.ITopologyOperation newBaseCatalogFeatureOperation(com.renvonix.geometry.PointXYZ upperCorner, com.renvonix.geometry.PointXYZ lowerCorner);
		
		/// <summary>
		/// Two-setback chamfer. This and the next overload both take four arguments and differ only
		/// in the third, IDoubleParameter versus IAngleParameter, so a bare null third argument is
		/// ambiguous and will not compile until it is cast.
		/// </summary>
		com.renvonix.design.ITopologyOperation newChamferDDOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter leftSetback, com.renvonix.parametrics.IDoubleParameter rightSetback, bool tangentPropagate);
		
		/// <summary>
		/// Setback-and-angle chamfer, chosen when the third argument is statically an
		/// IAngleParameter.
		/// </summary>
		com.renvonix.design.ITopologyOperation newChamferDDOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter leftSetback, com.renvonix.parametrics.IAngleParameter angle, bool tangentPropagate);
		
		/// <summary>
		/// Single-setback chamfer, chosen by the three-argument call.
		/// </summary>
		com.renvonix.design.ITopologyOperation newChamferDDOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter setback, bool tangentPropagate);
		
		/// <summary>
		/// Besides its parameter objects this takes a createChamfer flag and the callout as a plain
		/// string.
		/// </summary>
		com.renvonix.design.ITopologyOperation newExternalCosmeticThreadOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter minorDiameter, com.renvonix.parametrics.IDoubleParameter threadLength, bool createChamfer, System.String calloutString);
		
		/// <summary>
		/// Three separate setbacks plus an int version; the signature places no range on version.
		/// </summary>
		com.renvonix.design.ITopologyOperation newChamferVertexOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter setback1, com.renvonix.parametrics.IDoubleParameter setback2, com.renvonix.parametrics.IDoubleParameter setback3, int version);
		
		/// <summary>
		/// Component pattern around an axis given as a member/target pair; counts arrive as integer
		/// parameter objects and the angle and layer directions are reversed by two independent
		/// bools.
		/// </summary>
		com.renvonix.design.ICircularComponentPatternOperation newCircularComponentPatternOperation(com.renvonix.design.IPatternable patternSeed, com.renvonix.design.IMember axisMember, com.renvonix.net.IRemote axisTarget, com.renvonix.parametrics.IAngleParameter angleParam, com.renvonix.parametrics.IIntegerParameter circularNumber, com.renvonix.parametrics.IIntegerParameter layerNumber, com.renvonix.parametrics.IDoubleParameter layerSpacing, com.renvonix.parametrics.IAngleParameter layerTwist, bool angleDirectionReversed, bool layerDirectionReversed);
		
		/// <summary>
		/// Coincident, concentric and parallel mates share one argument list: the type code, two
		/// member/target pairs, then aligned, oriented, nonspecified and preferTargetAxis in that
		/// order. Because the four are positional bools, swapping two still compiles.
		/// </summary>
		com.renvonix.design.IDesignMateOperation newCoincidentMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis);
		
		/// <summary>
		/// Same argument list as the coincident mate; only the method called differs.
		/// </summary>
		com.renvonix.design.IDesignMateOperation newConcentricMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis);
		
		/// <summary>
		/// This overload adds a trailing createdBeforeV11 bool; the next one has the same arguments
		/// without it, so the argument count alone decides which is called.
		/// </summary>
		com.renvonix.design.IDesignMateOperation newDistanceMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, com.renvonix.parametrics.IDoubleParameter distance, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, bool createdBeforeV11);
		
		com.renvonix.design.IDesignMateOperation newDistanceMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, com.renvonix.parametrics.IDoubleParameter distance, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis);
		
		/// <summary>
		/// Same arguments as the second distance-mate overload, under a separate method name.
		/// </summary>
		com.renvonix.design.IDesignMateOperation newParallelDistanceMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, com.renvonix.parametrics.IDoubleParameter distance, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis);
		
		/// <summary>
		/// The neutral plane is typed as Object, so any reference compiles here; the signature does
		/// not constrain what is passed.
		/// </summary>
		com.renvonix.design.ITopologyOperation newFaceDraftOperation(com.fenvovio.jgl.Sequence faceProxies, System.Object draftNeutralPlane, com.renvonix.parametrics.IAngleParameter draftAngle, bool isDraftReversed);
		
		/// <summary>
		/// Edge draft takes both a face and an edge selection, again an Object for the direction
		/// plane, and no reverse flag, unlike the face draft.
		/// </summary>
		com.renvonix.design.ITopologyOperation newEdgeDraftOperation(com.fenvovio.jgl.Sequence faceProxies, com.fenvovio.jgl.Sequence edgeProxies, System.Object directionPlane, com.renvonix.parametrics.IAngleParameter draftAngle);
		
		com.renvonix.design.ITopologyOperation newExtrudeSketchOperation(com.renvonix.design.IDesignSketch sketch, com.renvonix.design.IBoundaryCondition boundaryCondition, com.renvonix.parametrics.IAngleParameter draftAngle, com.renvonix.parametrics.IDoubleParameter outsideOffset, com.renvonix.parametrics.IDoubleParameter insideOffset, bool isInward, int gapType, com.renvonix.topology.BooleanOperator @operator);
		
		/// <summary>
		/// Constant fillet with one setback for the whole selection; the overload below takes start
		/// and end radii as two Sequences instead and is chosen by argument count.
		/// </summary>
		com.renvonix.design.ITopologyOperation newFilletOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter setback, bool tangentPropagate);
		
		com.renvonix.design.ITopologyOperation newFilletOperation(com.fenvovio.jgl.Sequence selection, com.fenvovio.jgl.Sequence startRadiuses, com.fenvovio.jgl.Sequence endRadiuses, bool tangentPropagate);
		
		/// <summary>
		/// Helix sizing values are all parameter objects, while helixType, pitchType,
		/// startConditionType and endConditionType are plain ints, so the signature accepts any int
		/// for them; clockwise, reverse and parallelOrientation are separate bools.
		/// </summary>
		com.renvonix.design.ITopologyOperation newHelixOperation(com.renvonix.topology.BooleanOperator @operator, com.renvonix.design.IDesignSketch sketch, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.parametrics.IDoubleParameter height, com.renvonix.parametrics.IDoubleParameter pitch, com.renvonix.parametrics.IDoubleParameter revolutions, com.renvonix.parametrics.IDoubleParameter pitchRatio, com.renvonix.parametrics.IDoubleParameter pitchEnd, com.renvonix.parametrics.IAngleParameter taper, com.renvonix.parametrics.IAngleParameter startTransitionAngle, com.renvonix.parametrics.IAngleParameter startFlatAngle, com.renvonix.parametrics.IAngleParameter endTransitionAngle, com.renvonix.parametrics.IAngleParameter endFlatAngle, bool clockwise, bool reverse, bool parallelOrientation, int helixType, int pitchType, int startConditionType, int endConditionType);
		
		/// <summary>
		/// The hole definition travels as one Hole object together with the sketch passed as
		/// holeLocatingSketch.
		/// </summary>
		com.renvonix.design.ITopologyOperation newHoleOperation(com.renvonix.design.IDesignSketch holeLocatingSketch, com.renvonix.design.Hole hole);
		
		/// <summary>
		/// Feature-based circular pattern; the axis is given both as an axis producer and as its
		/// design member. The topology variant below replaces the feature Sequence with a seed
		/// face, a Sequence of noCrossFaces and a checkResults flag, and drops patternGeometry.
		/// </summary>
		com.renvonix.design.ITopologyOperation newCircularPatternOperation(com.fenvovio.jgl.Sequence features, com.renvonix.parametrics.IAngleParameter spacing, com.renvonix.parametrics.IIntegerParameter patternNo, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.design.IDesignMember axisMember, bool isReverse, bool patternGeometry);
		
		com.renvonix.design.ITopologyOperation newTopologyCircularPatternOperation(com.renvonix.topology.IFace seedFace, com.fenvovio.jgl.Sequence noCrossFaces, bool checkResults, com.renvonix.parametrics.IAngleParameter spacing, com.renvonix.parametrics.IIntegerParameter patternNo, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.design.IDesignMember axisMember, bool isReverse);
		
		/// <summary>
		/// Two-direction linear pattern: each direction has its own spacing, count, axis producer,
		/// member and reverse flag, suffixed 1 and 2.
		/// </summary>
		com.renvonix.design.ITopologyOperation newLinearPatternOperation(com.fenvovio.jgl.Sequence features, com.renvonix.parametrics.IDoubleParameter spacing1, com.renvonix.parametrics.IDoubleParameter spacing2, com.renvonix.parametrics.IIntegerParameter patternNo1, com.renvonix.parametrics.IIntegerParameter patternNo2, com.renvonix.geometry.IRemoteAxisProducerXYZ axis1, com.renvonix.design.IDesignMember axis1Member, com.renvonix.geometry.IRemoteAxisProducerXYZ axis2, com.renvonix.design.IDesignMember axis2Member, bool isReverse1, bool isReverse2, bool patternGeometry);
		
		/// <summary>
		/// Topology counterpart of the linear pattern, taking the same seed-face, noCrossFaces and
		/// checkResults arguments as the circular one.
		/// </summary>
		com.renvonix.design.ITopologyOperation newTopologyLinearPatternOperation(com.renvonix.topology.IFace seedFace, com.fenvovio.jgl.Sequence noCrossFaces, bool checkResults, com.renvonix.parametrics.IDoubleParameter spacing1, com.renvonix.parametrics.IDoubleParameter spacing2, com.renvonix.parametrics.IIntegerParameter patternNo1, com.renvonix.parametrics.IIntegerParameter patternNo2, com.renvonix.geometry.IRemoteAxisProducerXYZ axis1, com.renvonix.design.IDesignMember axis1Member, com.renvonix.geometry.IRemoteAxisProducerXYZ axis2, com.renvonix.design.IDesignMember axis2Member, bool isReverse1, bool isReverse2);
		
		/// <summary>
		/// Row, column and layer each get a member/target pair, a count, a spacing and a reversed
		/// flag, in three parallel groups of arguments.
		/// </summary>
		com.renvonix.design.ILinearComponentPatternOperation newLinearComponentPatternOperation(com.renvonix.design.IPatternable patternSeed, com.renvonix.design.IMember rowDirectionMember, com.renvonix.net.IRemote rowDirectionTarget, com.renvonix.design.IMember columnDirectionMember, com.renvonix.net.IRemote columnDirectionTarget, com.renvonix.design.IMember layerDirectionMember, com.renvonix.net.IRemote layerDirectionTarget, com.renvonix.parametrics.IIntegerParameter iRowNumber, com.renvonix.parametrics.IIntegerParameter iColumnNumber, com.renvonix.parametrics.IIntegerParameter iLayerNumber, com.renvonix.parametrics.IDoubleParameter iRowSpacing, com.renvonix.parametrics.IDoubleParameter iColumnSpacing, com.renvonix.parametrics.IDoubleParameter iLayerSpacing, bool rowDirectionReversed, bool columnDirectionReversed, bool layerDirectionReversed);
		
		/// <summary>
		/// Mirror takes a plane producer plus its design member, the same pairing the patterns use
		/// for axes.
		/// </summary>
		com.renvonix.design.ITopologyOperation newMirrorPatternOperation(com.fenvovio.jgl.Sequence features, com.renvonix.geometry.IRemotePlaneProducerXYZ plane, com.renvonix.design.IDesignMember planeMember, bool patternGeometry);
		
		/// <summary>
		/// Loft takes five Sequences, four shape bools, an int guideCurveType and a BooleanOperator
		/// named Operator, capitalised rather than escaped with @.
		/// </summary>
		com.renvonix.design.ITopologyOperation newLoftOperation(com.fenvovio.jgl.Sequence selectedElements, com.fenvovio.jgl.Sequence SelectedGuideCurveElements, com.fenvovio.jgl.Sequence tangencyControlArray, com.fenvovio.jgl.Sequence takeOffAngleArray, com.fenvovio.jgl.Sequence takeOffFactorArray, bool isSimplified, bool isMinTwisting, bool isClosedBody, bool isMinimizeCurvature, int guideCurveType, com.renvonix.topology.BooleanOperator Operator);
		
		/// <summary>
		/// Takes a whole assembly workspace rather than a selection, together with the boolean
		/// operator.
		/// </summary>
		com.renvonix.design.ITopologyOperation newDesignBooleanOperation(com.renvonix.design.IDesignWorkspace assemblyWorkspace, com.renvonix.topology.BooleanOperator Operator);
		
		/// <summary>
		/// Plugs and blanks are passed as two separate Sequences.
		/// </summary>
		com.renvonix.design.ITopologyOperation newMoldCavityOperation(com.fenvovio.jgl.Sequence plugs, com.fenvovio.jgl.Sequence blanks);
		
		com.renvonix.design.IDesignMateOperation newParallelMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis);
		
		/// <summary>
		/// Perpendicular mate takes only the type code and the two member/target pairs, with no
		/// flags.
		/// </summary>
		com.renvonix.design.IDesignMateOperation newPerpendicularMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget);
		
		/// <summary>
		/// Remove takes only the selection; offset adds one distance, and the move overloads below
		/// add an int moveType and its inputs.
		/// </summary>
		com.renvonix.design.ITopologyOperation newRemoveFaceOperation(com.fenvovio.jgl.Sequence selection);
		
		com.renvonix.design.ITopologyOperation newOffsetFaceOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter offset);
		
		/// <summary>
		/// All five move overloads start with the selection and an int moveType; the remaining
		/// arguments pick the form: three axis distances, a plane with from and to points, a single
		/// offset, an axis with an offset, or a transform with a vector. This one and the next both
		/// take five arguments, and the axis and transform forms both take four, so nulls in the
		/// distinguishing positions are ambiguous. Nothing in the signatures ties a moveType value
		/// to a particular overload.
		/// </summary>
		com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.parametrics.IDoubleParameter moveX, com.renvonix.parametrics.IDoubleParameter moveY, com.renvonix.parametrics.IDoubleParameter moveZ);
		
		com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.geometry.IRemotePlaneProducerXYZ plane, com.renvonix.geometry.IRemotePointProducerXYZ fromPoint, com.renvonix.geometry.IRemotePointProducerXYZ toPoint);
		
		com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.parametrics.IDoubleParameter offset);
		
		com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.parametrics.IDoubleParameter offset);
		
		com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.geometry.TransformXYZ directMoveTransform, com.renvonix.geometry.VectorXYZ directMoveVector);
		
		/// <summary>
		/// Revolve takes the same sketch, offsets, gap type and operator as extrude, but an axis
		/// and sweep angle in place of the boundary condition and draft, and no inward flag.
		/// </summary>
		com.renvonix.design.ITopologyOperation newRevolveSketchOperation(com.renvonix.design.IDesignSketch sketch, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.parametrics.IAngleParameter sweepAngle, com.renvonix.parametrics.IDoubleParameter outsideOffset, com.renvonix.parametrics.IDoubleParameter insideOffset, int gapType, com.renvonix.topology.BooleanOperator @operator);
		
		/// <summary>
		/// Shell takes one thickness parameter plus a separate face Sequence and DoubleArray of
		/// thicknesses, and a shellInside flag.
		/// </summary>
		com.renvonix.design.ITopologyOperation newShellOperation(com.fenvovio.jgl.Sequence removedFaces, com.renvonix.parametrics.IDoubleParameter thickness, com.fenvovio.jgl.Sequence multiThickFaces, com.fenvovio.jgl.adapters.DoubleArray thicknesses, bool shellInside);
		
		/// <summary>
		/// Uniform scale; the next overload takes one factor per axis and is chosen by argument
		/// count.
		/// </summary>
		com.renvonix.design.ITopologyOperation newScaleOperation(com.renvonix.parametrics.IDoubleParameter scaleFactor, bool isAboutCentroid);
		
		com.renvonix.design.ITopologyOperation newScaleOperation(com.renvonix.parametrics.IDoubleParameter scaleFactorX, com.renvonix.parametrics.IDoubleParameter scaleFactorY, com.renvonix.parametrics.IDoubleParameter scaleFactorZ, bool isAboutCentroid);
		
		/// <summary>
		/// Builds a primitive from a FigureXYZ, with the given boolean operator.
		/// </summary>
		com.renvonix.design.ITopologyOperation newSolidPrimitiveOperation(com.renvonix.geometry.FigureXYZ figure, com.renvonix.topology.BooleanOperator @operator);
		
		/// <summary>
		/// Sweep takes its path objects in a Sequence and ints for gapType and sweepType; the
		/// to-geometry target is a member/target pair plus a plain double offset, not a parameter
		/// object.
		/// </summary>
		com.renvonix.design.ITopologyOperation newSweepSketchOperation(com.renvonix.design.IDesignSketch sketch, com.fenvovio.jgl.Sequence pathObjects, com.renvonix.parametrics.IAngleParameter draftAngle, com.renvonix.parametrics.IDoubleParameter outsideOffset, com.renvonix.parametrics.IDoubleParameter insideOffset, bool isRigid, int gapType, com.renvonix.topology.BooleanOperator @operator, int sweepType, com.renvonix.design.IDesignMember toGeometryMember, com.renvonix.net.IRemote toGeometryTarget, double toGeometryOffset);
		
		/// <summary>
		/// Tangent mate in its short form with an int tangentFlag; the overload below adds a
		/// distance parameter, a plain double tangentOffset and preferTargetAxis.
		/// </summary>
		com.renvonix.design.IDesignMateOperation newTangentMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, int tangentFlag, bool aligned, bool oriented, bool nonspecified);
		
		com.renvonix.design.IDesignMateOperation newTangentMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, int tangentFlag, com.renvonix.parametrics.IDoubleParameter distance, double tangentOffset, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis);
		
		/// <summary>
		/// Pairs associated geometry with a geometry producer and returns the base geometry
		/// operation type that the plane and point operation interfaces extend.
		/// </summary>
		com.renvonix.design.IDesignGeometryOperation newDesignGeometryOperation(com.renvonix.design.IDesignAssociatedGeometry geometry, com.renvonix.design.IGeometryProducer geometryProducer);
		
		/// <summary>
		/// Besides the surface, this takes an entity string wrapper and a TransformXYZ.
		/// </summary>
		com.renvonix.design.ITopologyOperation newInsertSurfaceOperation(com.renvonix.design.IDesignSurface surface, com.renvonix.topology.IEntityStringWrapper entityStringWrapper, com.renvonix.geometry.TransformXYZ transform);
		
		/// <summary>
		/// Trim takes only the surface and an isReversed flag, and returns its own
		/// ITrimModelOperation.
		/// </summary>
		com.renvonix.design.ITrimModelOperation newTrimModelOperation(com.renvonix.design.IDesignSurface surface, bool isReversed);
		
		/// <summary>
		/// Thicken adds a both-sides flag, a thickness parameter and the operator to the surface
		/// and isReversed flag.
		/// </summary>
		com.renvonix.design.IThickenSurfaceOperation newThickenSurfaceOperation(com.renvonix.design.IDesignSurface surface, bool isReversed, bool isBothSides, com.renvonix.parametrics.IDoubleParameter dThickness, com.renvonix.topology.BooleanOperator @operator);
	}
}
