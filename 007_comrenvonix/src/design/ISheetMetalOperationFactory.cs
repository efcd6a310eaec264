/*
 * Builds sheet metal operations and the producers they use, returning ITopologyOperation or a
 * narrower interface. Tab, dimple and punch each have an overload that starts from an existing
 * operation of that kind plus a sketchMap, a parameterMap and an oldSCStoNewSCS transform. A
 * lofted flange takes two calls in order: newLoftedTransition first, then newLoftedFlangeOperation
 * with its result.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISheetMetalOperationFactory : IRemote
    {
        /// <summary>
        /// The shortest tab form takes only a sketch and a reversed flag.
        /// </summary>
        ITopologyOperation newTabOperation(IDesignSketch sketch, bool isReversed);

        /// <summary>
        /// Takes an existing ITabOperation with the two HashMaps and the transform; the dimple and
        /// punch overloads of this shape take the same three trailing arguments.
        /// </summary>
        ITopologyOperation newTabOperation(ITabOperation oldTabOperation,
            com.fenvovio.jgl.HashMap sketchMap,
            com.fenvovio.jgl.HashMap parameterMap,
            com.renvonix.geometry.TransformXYZ oldSCStoNewSCS);

        /// <summary>
        /// This tab form names its sketch and takes a tab primitive, the old sketch, a depth
        /// parameter with an integer depthType, a reverseThickness flag and a parent design state.
        /// </summary>
        ITopologyOperation newTabOperation(
            IDesignSketch profileSketch,
            com.renvonix.engineering.IBlockPrimitive tabPrimitive,
            string tabSketchName,
            IDesignSketch oldSketch,
            com.renvonix.parametrics.IDoubleParameter depthParameter,
            int depthType,
            bool reverseThickness,
            IDesignState parent);

        /// <summary>
        /// Unlike the other operation builders here, this one is typed to return
        /// IMockFlangeOperation.
        /// </summary>
        IMockFlangeOperation newMockFlangeOperation(
            com.renvonix.topology.IEdge edge,
            com.renvonix.parametrics.IDoubleParameter length,
            com.renvonix.parametrics.IDoubleParameter bendRadius,
            com.renvonix.parametrics.IAngleParameter bendAngle,
            bool isReversed);

        ITopologyOperation newSMFilletOperation(
            com.fenvovio.jgl.Sequence selection,
            com.renvonix.parametrics.IDoubleParameter radiusParameter);

        /// <summary>
        /// The three chamfer overloads differ only after the first setback: a second setback, an
        /// IAngleParameter, or nothing. A call passing an IAngleParameter third binds to the
        /// overload that takes the angle.
        /// </summary>
        ITopologyOperation newSMChamferDDOperation(
            com.fenvovio.jgl.Sequence selection,
            com.renvonix.parametrics.IDoubleParameter leftSetback,
            com.renvonix.parametrics.IDoubleParameter rightSetback);

        ITopologyOperation newSMChamferDDOperation(
            com.fenvovio.jgl.Sequence selection,
            com.renvonix.parametrics.IDoubleParameter leftSetback,
            com.renvonix.parametrics.IAngleParameter angle);

        ITopologyOperation newSMChamferDDOperation(
            com.fenvovio.jgl.Sequence selection,
            com.renvonix.parametrics.IDoubleParameter setback);

        /// <summary>
        /// The inputs come in groups: depth and draft angle, then the alignment and cutout flags,
        /// then includeRounding with die and punch radii, then roundProfileCorners with a profile
        /// radius. The radius parameters are in the signature even when their flag is false.
        /// </summary>
        ITopologyOperation newDimpleOperation(
            IDesignSketch sketch,
            com.renvonix.parametrics.IDoubleParameter depthParameter,
            com.renvonix.parametrics.IAngleParameter draftAngleParameter,
            bool alignmentInside,
            bool isMaterialCutout,
            bool includeRounding,
            com.renvonix.parametrics.IDoubleParameter dieRadiusParameter,
            com.renvonix.parametrics.IDoubleParameter punchRadiusParameter,
            bool roundProfileCorners,
            com.renvonix.parametrics.IDoubleParameter profileRadiusParameter);
        ITopologyOperation newDimpleOperation(
            com.renvonix.design.SM.IDimpleOperation oldDimpleOperation,
            com.fenvovio.jgl.HashMap sketchMap,
            com.fenvovio.jgl.HashMap parameterMap,
            com.renvonix.geometry.TransformXYZ oldSCStoNewSCS);
        /// <summary>
        /// Punch takes only a sketch; its second overload has the same shape as the tab and dimple
        /// ones but takes SM.IPunchOperation.
        /// </summary>
        ITopologyOperation newPunchOperation(IDesignSketch sketch);
        ITopologyOperation newPunchOperation(
            com.renvonix.design.SM.IPunchOperation oldPunchOperation,
            com.fenvovio.jgl.HashMap sketchMap,
            com.fenvovio.jgl.HashMap parameterMap,
            com.renvonix.geometry.TransformXYZ oldSCStoNewSCS);
        /// <summary>
        /// Unbend takes a reference face plus the bend faces, while newRebendOperation takes only
        /// the bend faces.
        /// </summary>
        ITopologyOperation newUnbendOperation(com.renvonix.topology.IFace referenceFace, com.fenvovio.jgl.Sequence bendFaces);
        ITopologyOperation newRebendOperation(com.fenvovio.jgl.Sequence bendFaces);
        ITopologyOperation newClosedCornerOperation(com.renvonix.topology.IEdge seamEdge, int nJointType);

        /// <summary>
        /// The first two flange overloads take the same parameters up to sketchName, and this one
        /// adds a trailing parent. bendReliefTypeParameter is an IIntegerParameter and the k-factor
        /// and relief sizes are double parameters, the same types ISheetMetalAnchor returns for
        /// those settings.
        /// </summary>
        ITopologyOperation newFlangeOperation(
            com.renvonix.topology.IEdge edgeForFlange,
            int legLengthType,
            com.renvonix.parametrics.IDoubleParameter legLengthParameter,
            com.renvonix.parametrics.IDoubleParameter bendRadiusParameter,
            com.renvonix.parametrics.IAngleParameter bendAngleParameter,
            int bendAlignmentType,
            bool reversed,
            bool isBendOnly,
            bool matchTaper,
            bool useUnfoldLength,
            com.renvonix.parametrics.IDoubleParameter kFactorParameter,
            com.renvonix.parametrics.IDoubleParameter unfoldLengthParameter,
            com.renvonix.parametrics.IIntegerParameter bendReliefTypeParameter,
            com.renvonix.parametrics.IDoubleParameter bendReliefDepthParameter,
            com.renvonix.parametrics.IDoubleParameter bendReliefWidthParameter,
            bool trimSideBends,
            string sketchName,
            IDesignState parent);

        ITopologyOperation newFlangeOperation(com.renvonix.topology.IEdge edgeForFlange,
            int legLengthType,
            com.renvonix.parametrics.IDoubleParameter legLengthParameter,
            com.renvonix.parametrics.IDoubleParameter bendRadiusParameter,
            com.renvonix.parametrics.IAngleParameter bendAngleParameter,
            int bendAlignmentType,
            bool reversed,
            bool isBendOnly,
            bool matchTaper,
            bool useUnfoldLength,
            com.renvonix.parametrics.IDoubleParameter kFactorParameter,
            com.renvonix.parametrics.IDoubleParameter unfoldLengthParameter,
            com.renvonix.parametrics.IIntegerParameter bendReliefTypeParameter,
            com.renvonix.parametrics.IDoubleParameter bendReliefDepthParameter,
            com.renvonix.parametrics.IDoubleParameter bendReliefWidthParameter,
            bool trimSideBends,
            string sketchName);

        /// <summary>
        /// This flange starts from a sketch and ends with isV6Flange in place of sketchName and
        /// parent.
        /// </summary>
        ITopologyOperation newFlangeOperation(
            IDesignSketch sketch,
            com.renvonix.topology.IEdge edgeForFlange,
            int legLengthType,
            com.renvonix.parametrics.IDoubleParameter legLengthParameter,
            com.renvonix.parametrics.IDoubleParameter bendRadiusParameter,
            com.renvonix.parametrics.IAngleParameter bendAngleParameter,
            int bendAlignmentType,
            bool reversed,
            bool isBendOnly,
            bool matchTaper,
            bool useUnfoldLength,
            com.renvonix.parametrics.IDoubleParameter kFactorParameter,
            com.renvonix.parametrics.IDoubleParameter unfoldLengthParameter,
            com.renvonix.parametrics.IIntegerParameter bendReliefTypeParameter,
            com.renvonix.parametrics.IDoubleParameter bendReliefDepthParameter,
            com.renvonix.parametrics.IDoubleParameter bendReliefWidthParameter,
            bool trimSideBends,
            bool isV6Flange);

        /// <summary>
        /// Takes depth with an integer depthType, a seed primitive with its seedAutomatic flag, and
        /// the same useUnfoldLength, k-factor and unfold length trio as the flange overloads.
        /// </summary>
        ITopologyOperation newContourFlangeOperation(IDesignSketch sketch,
            com.renvonix.topology.IEdge edgeForFlange,
            bool reverseThickness,
            com.renvonix.parametrics.IDoubleParameter depth,
            int depthType,
            com.renvonix.parametrics.IDoubleParameter bendRadius,
            bool seedAutomatic,
            com.renvonix.engineering.IBlockPrimitive seedPrimitive,
            bool useUnfoldLength,
            com.renvonix.parametrics.IDoubleParameter kFactorParameter,
            com.renvonix.parametrics.IDoubleParameter unfoldLengthParameter);

        ITopologyOperation newLoftedFlangeOperation(
            com.renvonix.design.SM.ILoftedTransition transition,
            bool reverseThickness,
            com.renvonix.parametrics.IDoubleParameter kFactor);

        /// <summary>
        /// Here type is a java.lang.Integer object, while the other integer arguments in this
        /// factory are plain ints.
        /// </summary>
        com.renvonix.design.SM.ILoftedTransition newLoftedTransition(
            com.renvonix.topology.ILoftable profile1,
            com.renvonix.topology.ILoftable profile2,
            com.renvonix.parametrics.IDoubleParameter seamWidth,
            java.lang.Integer type);

        /// <summary>
        /// The rectangle, circle and ellipse producers share their first six inputs and end with
        /// seamWidth; only the size inputs in between differ. basePlane is typed as a plain
        /// IRemote.
        /// </summary>
        IRectangleProfileProducer newRectangleProfileProducer(IRemote basePlane,
            IDesignMember planeMember,
            com.renvonix.parametrics.IDoubleParameter offset,
            com.renvonix.parametrics.IDoubleParameter centerOffsetU,
            com.renvonix.parametrics.IDoubleParameter centerOffsetV,
            com.renvonix.parametrics.IAngleParameter angle,
            com.renvonix.parametrics.IDoubleParameter width,
            com.renvonix.parametrics.IDoubleParameter height,
            com.renvonix.parametrics.IDoubleParameter roundRadius,
            com.renvonix.parametrics.IDoubleParameter seamWidth);

        ICircleProfileProducer newCircleProfileProducer(IRemote basePlane,
            IDesignMember planeMember,
            com.renvonix.parametrics.IDoubleParameter offset,
            com.renvonix.parametrics.IDoubleParameter centerOffsetU,
            com.renvonix.parametrics.IDoubleParameter centerOffsetV,
            com.renvonix.parametrics.IAngleParameter angle,
            com.renvonix.parametrics.IDoubleParameter diameter,
            com.renvonix.parametrics.IDoubleParameter seamWidth);

        IEllipseProfileProducer newEllipseProfileProducer(IRemote basePlane,
            IDesignMember planeMember,
            com.renvonix.parametrics.IDoubleParameter offset,
            com.renvonix.parametrics.IDoubleParameter centerOffsetU,
            com.renvonix.parametrics.IDoubleParameter centerOffsetV,
            com.renvonix.parametrics.IAngleParameter angle,
            com.renvonix.parametrics.IDoubleParameter majorDiameter,
            com.renvonix.parametrics.IDoubleParameter minorDiameter,
            com.renvonix.parametrics.IDoubleParameter seamWidth);

        /// <summary>
        /// A producer from newRectangleProfileProducer can be passed here, since
        /// IRectangleProfileProducer extends IOffsetAngleProfileProducer, which extends
        /// ILoftedFlangeProfileProducer.
        /// </summary>
        void updateProfilePlane(ILoftedFlangeProfileProducer profile, IRemote basePlane, IMember planeMember);
    }
}
