/*
 * Defines a sheet-metal flange as a union sketch operation on a part. The constructor stores the
 * edge proxy and the flange settings, and takes ownership of the non-null parameter objects.
 * Getters fall back to the part's sheet metal anchor for values left null. applyBooleanToPart
 * resolves the chosen edge and its match on the other layer of the sheet, may rebuild the flange
 * sketch from those two edges, and then runs the base step. newClosedFigureToolBody builds the
 * flange tool through the solid body factory, and applyToolToPart unions it into the part using
 * the one-slot boolean context array allocated in the constructor.
 */
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.ops
{
    [JavaInterfaces("1;com/renvonix/design/SM/IFlangeOperation;")] public partial class FlangeOperation : BooleanSketchOperation, com.renvonix.design.SM.IFlangeOperation
    {
        /// <summary>
        /// Proxy to the part edge the flange is built on. getEdge resolves it against the workspace
        /// on each call and returns null when the proxy itself is null.
        /// </summary>
        private OperationTargetProxy edgeProxy;

        private int legLengthType;

        private DoubleParameter legLength;

        private DoubleParameter bendRadius;

        private AngleParameter bendAngle;

        /// <summary>
        /// Passed through to the factory and to the sketch update. setisPreV91Flange swaps the
        /// values 0 and 3 when the mode changes.
        /// </summary>
        private int bendAlignmentType;

        private bool reversed;

        private bool isBendOnly;

        private bool matchTaper;

        private bool useUnfoldLength;

        /// <summary>
        /// Stays null until getKFactor or applyBooleanToPart creates one from the anchor's value.
        /// </summary>
        private DoubleParameter kFactor;

        private DoubleParameter unfoldLength;

        /// <summary>
        /// When this field or either bend relief field below is null, the getters and
        /// applyBooleanToPart read the anchor's current value instead.
        /// </summary>
        private IntegerParameter bendReliefTypeParameter;

        private DoubleParameter bendReliefDepth;

        private DoubleParameter bendReliefWidth;

        private bool trimSideBends;

        private DesignSession m_objSession;

        private bool creatingFlange;

        private bool isV6Flange;

        /// <summary>
        /// Starts false in the constructor and changes only through setisPreV91Flange, which also
        /// remaps bendAlignmentType.
        /// </summary>
        private bool isFlangePreV91;

        /// <summary>
        /// Shorter form that passes creatingFlange as true and isV6Flange as false.
        /// </summary>
        public FlangeOperation(DesignSketch sketch, OperationTargetProxy edgeProxy, int legLengthType, DoubleParameter legLength, DoubleParameter bendRadius, AngleParameter bendAngle, int bendAlignmentType, bool reversed, bool isBendOnly, bool matchTaper, bool useUnfoldLength, DoubleParameter kFactor, DoubleParameter unfoldLength, IntegerParameter bendReliefTypeParameter, DoubleParameter bendReliefDepth, DoubleParameter bendReliefWidth, bool trimSideBends)
            : this(sketch, edgeProxy, legLengthType, legLength, bendRadius, bendAngle, bendAlignmentType, reversed, isBendOnly, matchTaper, useUnfoldLength, kFactor, unfoldLength, bendReliefTypeParameter, bendReliefDepth, bendReliefWidth, trimSideBends, true, false)
        {
        }

        public FlangeOperation(DesignSketch sketch, OperationTargetProxy edgeProxy, int legLengthType, DoubleParameter legLength, DoubleParameter bendRadius, AngleParameter bendAngle, int bendAlignmentType, bool reversed, bool isBendOnly, bool matchTaper, bool useUnfoldLength, DoubleParameter kFactor, DoubleParameter unfoldLength, IntegerParameter bendReliefTypeParameter, DoubleParameter bendReliefDepth, DoubleParameter bendReliefWidth, bool trimSideBends, bool creatingFlange, bool isV6Flange)
            : base(sketch, com.renvonix.topology.BooleanOperator.UNION_OPERATOR)
        {
            // Flanges are excluded from patterning, and copyTransform and mirror also return null
            // for this type.
            setIsPatternable(false);
            FigureUV figure = sketch.getFigure();
            this.edgeProxy = edgeProxy;
            this.reversed = reversed;
            this.isBendOnly = isBendOnly;
            this.matchTaper = matchTaper;
            this.useUnfoldLength = useUnfoldLength;
            this.trimSideBends = trimSideBends;
            this.legLengthType = legLengthType;
            this.bendAlignmentType = bendAlignmentType;
            this.bendReliefTypeParameter = bendReliefTypeParameter;
            this.legLength = legLength;
            this.bendRadius = bendRadius;
            // Only non-null parameters are made owned by this operation. legLength and
            // bendReliefTypeParameter are stored without any change of owner.
            if (bendRadius != null)
            {
                bendRadius.setOwner(this);
            }
            this.bendAngle = bendAngle;
            if (bendAngle != null)
            {
                bendAngle.setOwner(this);
            }
            this.kFactor = kFactor;
            if (kFactor != null)
            {
                kFactor.setOwner(this);
            }
            this.unfoldLength = unfoldLength;
            if (unfoldLength != null)
            {
                unfoldLength.setOwner(this);
            }
            this.bendReliefDepth = bendReliefDepth;
            if (bendReliefDepth != null)
            {
                bendReliefDepth.setOwner(this);
            }
            this.bendReliefWidth = bendReliefWidth;
            if (bendReliefWidth != null)
            {
                bendReliefWidth.setOwner(this);
            }
            this.creatingFlange = creatingFlange;
            this.isV6Flange = isV6Flange;
            this.isFlangePreV91 = false;
            // One-slot array shared by two steps: newClosedFigureToolBody passes it to
            // createFlange, and applyToolToPart hands its first element to applySpecialBoolean.
            this.booleanContext = new ACISUTILSLib.ISpecialBooleanContext[1];
        }

        /// <summary>
        /// Returns null, so no transformed copy of a flange is produced.
        /// </summary>
        public override TopologyOperation copyTransform(com.renvonix.geometry.TransformXYZ transform)
        {
            return null;
        }

        public override TopologyOperation mirror(com.renvonix.geometry.PlaneXYZ plane)
        {
            return null;
        }

        /// <summary>
        /// Resolves the proxy against the current workspace on every call. The cast assumes the
        /// resolved target is an edge.
        /// </summary>
        public virtual com.renvonix.topology.IEdge getEdge()
        {
            com.renvonix.topology.IEdge result = null;
            if (edgeProxy != null)
            {
                return (com.renvonix.topology.IEdge)(edgeProxy.findSimpleTarget(getWorkspace()));
            }
            return result;
        }

        public virtual OperationTargetProxy getEdgeProxy()
        {
            return this.edgeProxy;
        }

        public virtual int getLegLengthType()
        {
            return this.legLengthType;
        }

        public virtual IDoubleParameter getLegLength()
        {
            return this.legLength;
        }

        public virtual IDoubleParameter getBendRadius()
        {
            return this.bendRadius;
        }

        public virtual IAngleParameter getBendAngle()
        {
            return this.bendAngle;
        }

        public virtual int getBendAlignmentType()
        {
            return this.bendAlignmentType;
        }

        public virtual bool getReversed()
        {
            return this.reversed;
        }

        public virtual bool getIsBendOnly()
        {
            return this.isBendOnly;
        }

        public virtual bool getMatchTaper()
        {
            return this.matchTaper;
        }

        public virtual bool getUseUnfoldLength()
        {
            return this.useUnfoldLength;
        }

        /// <summary>
        /// On the first call, creates a scale parameter holding the anchor's k-factor value at that
        /// moment and keeps returning that same object afterwards. Later changes to the anchor are
        /// therefore not seen here.
        /// </summary>
        public virtual IDoubleParameter getKFactor()
        {
            if (kFactor == null)
            {
                kFactor = (DoubleParameter)((getWorkspace().getEngineeringSession().newScaleParameter(null, new java.lang.Double(((DoubleParameter)((DesignPart)getDesign()).getSheetMetalAnchor().getKFactor()).getDoubleValue()))));
                kFactor.setOwner(this);
            }
            return this.kFactor;
        }

        /// <summary>
        /// On the first call, creates an unfold length with a default value of 1, owned by this
        /// operation.
        /// </summary>
        public virtual IDoubleParameter getUnfoldLength()
        {
            if (unfoldLength == null)
            {
                unfoldLength = (DoubleParameter)((getWorkspace().getEngineeringSession().newDoubleParameter(null, new java.lang.Double(1d))));
                unfoldLength.setOwner(this);
            }
            return this.unfoldLength;
        }

        /// <summary>
        /// Unlike getKFactor, this falls back to the anchor's parameter on every call without
        /// storing it, so it follows changes to the anchor.
        /// </summary>
        public virtual IIntegerParameter getBendReliefType()
        {
            IIntegerParameter result;
            if (bendReliefTypeParameter != null)
            {
                result = bendReliefTypeParameter;
            }
            else
            {
                result = ((DesignPart)getDesign()).getSheetMetalAnchor().getBendReliefType();
            }
            return result;
        }

        /// <summary>
        /// Same fallback as getBendReliefType: the anchor's depth is used whenever no depth was
        /// given.
        /// </summary>
        public virtual IDoubleParameter getBendReliefDepth()
        {
            IDoubleParameter result;
            if (bendReliefDepth != null)
            {
                result = bendReliefDepth;
            }
            else
            {
                result = ((DesignPart)getDesign()).getSheetMetalAnchor().getBendReliefDepth();
            }
            return result;
        }

        /// <summary>
        /// Same fallback as getBendReliefType: the anchor's width is used whenever no width was
        /// given.
        /// </summary>
        public virtual IDoubleParameter getBendReliefWidth()
        {
            IDoubleParameter result;
            if (bendReliefWidth != null)
            {
                result = bendReliefWidth;
            }
            else
            {
                result = ((DesignPart)getDesign()).getSheetMetalAnchor().getBendReliefWidth();
            }
            return result;
        }

        public virtual bool getTrimSideBends()
        {
            return trimSideBends;
        }

        public virtual bool getisV6Flange()
        {
            return this.isV6Flange;
        }

        public virtual void setisV6Flange(bool isV6Flange)
        {
            this.isV6Flange = isV6Flange;
        }

        public virtual bool getisPreV91Flange()
        {
            return this.isFlangePreV91;
        }

        /// <summary>
        /// Keeps the alignment type in step with the mode. Turning the mode on with type 0 gives 3,
        /// and turning it off with type 3 gives 0. Any other type is left unchanged.
        /// </summary>
        public virtual void setisPreV91Flange(bool isPreV91Flange)
        {
            this.isFlangePreV91 = isPreV91Flange;
            if (isPreV91Flange)
            {
                if (bendAlignmentType == 0)
                {
                    bendAlignmentType = 3;
                }
            }
            else if (bendAlignmentType == 3)
            {
                bendAlignmentType = 0;
            }
        }

        public virtual void updateIsPreV91Flange()
        {
            bool isPreV91 = false;
            DesignPart part = (DesignPart)getDesign();
            bool preservePreV91Flanges = part.getPreservePreV91Flanges();
            // When the part doesn't preserve these flanges, the mode is cleared regardless of the
            // state's version.
            if (!preservePreV91Flanges)
            {
                isPreV91 = false;
            }
            else
            {
                com.renvonix.design.server.Design design = getDesign();
                DesignState state = getStateLocal();
                com.renvonix.utils.ProductVersion version = state.getVersion();
                int majorVersion = version.getMajorVersion();
                int minorVersion = version.getMinorVersion();
                // Versions below 9, or exactly 9.0, set the flag. For example, 8.5 and 9.0 give
                // true, while 9.1 and 10.0 give false.
                if (version.getMajorVersion() < 9 || (version.getMajorVersion() == 9 && version.getMinorVersion() == 0))
                {
                    isPreV91 = true;
                }
                else
                {
                    isPreV91 = false;
                }
            }
            // Goes through the setter so that bendAlignmentType is remapped as well.
            setisPreV91Flange(isPreV91);
        }

        /// <summary>
        /// Finds the edge on the other layer of the sheet that matches layerEdge. It walks the
        /// edges of the side face touching layerEdge and returns a straight layer edge that is not
        /// layerEdge itself. That edge's layer face must carry sheet metal IDs swapped relative to
        /// layerEdge's face, and its length must be within 1e-6 of layerEdge's. Returns null when
        /// there is no side face or no edge matches.
        /// </summary>
        private IEdge getSMOpposingLayerEdge(IEdge layerEdge)
        {
            FlangeOperation op = this;
            double thickness = ((DesignPart)op.getDesign()).getSheetMetalAnchor().getThickness().getDoubleValue();
            IFace nonLayerFace = op.getNonLayerFace(layerEdge);
            if (nonLayerFace == null)
            {
                return null;
            }
            IFace layerFace = op.getLayerFace(layerEdge);
            int[] layerIds = new int[1];
            int[] oppositeIds = new int[1];
            // Fills the two one-element arrays with the face's own ID and the ID of its opposite
            // face.
            layerFace.getSheetMetalIDs(layerIds, oppositeIds);
            com.fenvovio.jgl.Sequence edges = nonLayerFace.getEdges();
            com.fenvovio.jgl.ForwardIterator iter = edges.start();
            while (!iter.atEnd())
            {
                IEdge candidate = (IEdge)iter.nextElement();
                if (candidate.isLayerEdge() && !op.isSameEdge(layerEdge, candidate) && candidate.isStraight() && layerEdge.isStraight())
                {
                    IFace candidateFace = op.getLayerFace(candidate);
                    int[] candidateIds = new int[1];
                    int[] candidateOppositeIds = new int[1];
                    candidateFace.getSheetMetalIDs(candidateIds, candidateOppositeIds);
                    // Swapped IDs place the candidate's face opposite the original one. For
                    // example, IDs 4 and 7 on the original face match 7 and 4 on the candidate.
                    if (layerIds[0] == candidateOppositeIds[0] && oppositeIds[0] == candidateIds[0])
                    {
                        double layerLength = layerEdge.getPerimeter();
                        double candidateLength = candidate.getPerimeter();
                        // Absolute length tolerance: 10.0 and 10.0000005 match, but 10.0 and
                        // 10.00001 don't.
                        if (System.Math.Abs(layerLength - candidateLength) <= 1e-06)
                        {
                            return candidate;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first face of the edge that is not a layer face, or null if there is none.
        /// </summary>
        private IFace getNonLayerFace(IEdge edge)
        {
            com.fenvovio.jgl.ForwardIterator iter = edge.getFaces().start();
            while (!iter.atEnd())
            {
                IFace face = (IFace)iter.nextElement();
                if (!face.isLayerFace())
                {
                    return face;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first layer face of the edge, or null if there is none.
        /// </summary>
        private IFace getLayerFace(IEdge edge)
        {
            com.fenvovio.jgl.ForwardIterator iter = edge.getFaces().start();
            while (!iter.atEnd())
            {
                IFace face = (IFace)iter.nextElement();
                if (face.isLayerFace())
                {
                    return face;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares start with start and end with end, so the same segment running in the opposite
        /// direction does not count as the same edge.
        /// </summary>
        private bool isSameEdge(IEdge thisEdge, IEdge thatEdge)
        {
            PointXYZ thisStart = thisEdge.getStartPoint();
            PointXYZ thisEnd = thisEdge.getEndPoint();
            PointXYZ thatStart = thatEdge.getStartPoint();
            PointXYZ thatEnd = thatEdge.getEndPoint();
            return thisStart.Equals(thatStart) && thisEnd.Equals(thatEnd);
        }

        protected internal override void applyBooleanToPart(DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction) 
        {
            FlangeOperation fgOp = this;
            validateSketchForComplexFigurePrimitives();
            DesignWorkspace wrkSpace = this.getWorkspace();
            com.renvonix.engineering.server.EngineeringSession engSession = wrkSpace.getEngineeringSession();
            DesignSession session = null;
            if (engSession is DesignSession)
            {
                session = (DesignSession) engSession;
            }
            // Without a DesignSession the method returns before the base step, so nothing is
            // applied to the part.
            if (session == null)
            {
                return;
            }
            com.renvonix.topology.IEdge faceEdge = fgOp.getEdge();
            // Find the edge on the other side of the sheet metal part
            com.renvonix.topology.IEdge opposingFaceEdge = fgOp.getSMOpposingLayerEdge(faceEdge);
            OperationTargetProxy faceEdgeProxy = null;
            OperationTargetProxy opposingFaceEdgeProxy = null;
            // Decides which proxy stands for the face edge and which for the opposing edge. When
            // reversed, the stored proxy becomes the opposing one, and a new proxy built from the
            // member that owns the face edge stands for the face edge. Otherwise the stored proxy
            // is the face edge, and the new proxy wraps the opposing edge.
            if (reversed)
            {
                com.renvonix.utils.Guid faceEdgeMemberId = session.getWorkspaceLocal().getTopologyContext().getMemberGuid(faceEdge);
                IDesignMember faceEdgeMember = session.getWorkspaceLocal().getTopologyContext().findMember(faceEdgeMemberId);
                faceEdgeProxy = session.newTargetProxyWithSMOpcode(faceEdgeMember, faceEdge, 102);
                opposingFaceEdgeProxy = edgeProxy;
            }
            else
            {
                faceEdgeProxy = edgeProxy;
                com.renvonix.utils.Guid faceEdgeMemberId = session.getWorkspaceLocal().getTopologyContext().getMemberGuid(faceEdge);
                IDesignMember faceEdgeMember = session.getWorkspaceLocal().getTopologyContext().findMember(faceEdgeMemberId);
                opposingFaceEdgeProxy = session.newTargetProxyWithSMOpcode(faceEdgeMember, opposingFaceEdge, 102);
            }

            DesignPart part = (DesignPart)fgOp.getDesign();
            DoubleParameter thickness = (DoubleParameter)part.getSheetMetalAnchor().getThickness();
            // Materialises the lazy defaults so updateFlangeSketch receives a non-null k-factor
            // and unfold length. Both values also stay in the fields afterwards.
            if (kFactor == null)
            {
                kFactor = (DoubleParameter)getKFactor();
            }
            if (unfoldLength == null)
            {
                unfoldLength = (DoubleParameter)getUnfoldLength();
            }
            // The sketch is rebuilt only when its plane comes from an AxisAnglePlaneProducer.
            // Relief values not set on this operation are taken from the anchor.
            if (((DesignSketch)getSketch()).getPlaneProducer() is AxisAnglePlaneProducer)
            {
                OperationTargetProxy proxy = ((AxisAnglePlaneProducer)((DesignSketch)getSketch()).getPlaneProducer()).getAxisProxy();
                com.renvonix.topology.ITopologyObject target = proxy.findTopologyTarget(getWorkspace());

                DesignSketch sketch = session.updateFlangeSketch((DesignSketch)getSketch(), faceEdgeProxy, opposingFaceEdgeProxy, bendAngle, bendAlignmentType,
                                                                bendRadius, thickness, useUnfoldLength, kFactor, unfoldLength,
                                                                matchTaper, trimSideBends, legLengthType, legLength,            // bool, bool, int, IDoubleParameter
                                                                reversed, bendReliefTypeParameter == null ? part.getSheetMetalAnchor().getBendReliefType().getInteger().intValue() : bendReliefTypeParameter.getInteger().intValue(),
                                                                bendReliefDepth == null ? (DoubleParameter) part.getSheetMetalAnchor().getBendReliefDepth() : bendReliefDepth,
                                                                bendReliefWidth == null ? (DoubleParameter)part.getSheetMetalAnchor().getBendReliefWidth() : bendReliefWidth,
                                                                isV6Flange, isFlangePreV91);

                ((DesignSketch)getSketch()).updateDependencies(this);
            }
            base.applyBooleanToPart(state, transaction);
        }


        /// <exception cref="com.renvonix.topology.TopologyException"></exception>
        protected internal override com.renvonix.topology.server.SolidBody newClosedFigureToolBody(com.renvonix.topology.server.TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, com.fenvovio.jgl.HashMap loopIdMap) 
        {
            FlangeOperation fl = this;
            // Builds a planar body from the sketch's closed figures. A null result raises
            // InvalidGeometryForOperationException.
            com.renvonix.topology.server.SolidBody retval = com.renvonix.topology.server.SolidBodyFactory.getSingleton().newPlanarBodyByFigures(transaction, plane, figure.getClosedFigures());
            if (retval == null)
            {
                throw new InvalidGeometryForOperationException(this);
            }
            Design design = fl.getDesign();
            DesignPart part = (DesignPart) design;
            double defaultBendRad = part.getSheetMetalAnchor().getMinimumBendRadius().getDoubleValue();
            // A bend radius set below the anchor's minimum is rejected. A null radius passes this
            // check and falls back to that minimum further down.
            if (bendRadius != null && bendRadius.getDoubleValue() < defaultBendRad)
            {
                throw new com.renvonix.acis.ACISException("SERVER_BEND_RADIUS_IS", true);
            }

            double thickness = part.getSheetMetalAnchor().getThickness().getDoubleValue();
            IEdge edge = fl.getEdge();
            Design d1 = fl.getDesign();
            ISolidBody sb = null;
            if (d1 is DesignPart)
            {
                sb = ((DesignPart)d1).getSolidBody();
            }
            // The factory builds on the part's existing solid body. If there is no body, or the
            // design is not a DesignPart, an ACISException is thrown. Null parameters fall back to
            // the anchor's values, except leg length, bend angle and unfold length, which default
            // to 1 (the angle as 1 radian).
            if (sb != null)
            {
                retval = com.renvonix.topology.server.SolidBodyFactory.getSingleton().createFlange(transaction, sb, edge, retval, thickness, legLengthType, legLength != null ? legLength.getDoubleValue() : 1, bendRadius != null ? bendRadius.getDoubleValue() : part.getSheetMetalAnchor().getMinimumBendRadius().getDoubleValue(), bendAngle != null ? bendAngle.getAngle().getRadians() : 1,
                                bendAlignmentType, reversed, isBendOnly, matchTaper, useUnfoldLength, kFactor != null ? kFactor.getDoubleValue() : part.getSheetMetalAnchor().getKFactor().getDoubleValue(), unfoldLength != null ? unfoldLength.getDoubleValue() : 1,
                                bendReliefTypeParameter != null ? bendReliefTypeParameter.getInteger().intValue() : part.getSheetMetalAnchor().getBendReliefType().getInteger().intValue(), bendReliefDepth != null ? bendReliefDepth.getDoubleValue() : part.getSheetMetalAnchor().getBendReliefDepth().getDoubleValue(),
                                bendReliefWidth != null ? bendReliefWidth.getDoubleValue() : part.getSheetMetalAnchor().getBendReliefWidth().getDoubleValue(), trimSideBends, booleanContext);
            }
            else
            {
                throw new com.renvonix.acis.ACISException("No basebody found!", false);
            }
            return retval;
        }

        /// <summary>
        /// Unions the flange tool into the state's body using the context slot that was passed to
        /// createFlange. Does nothing when the state has no body.
        /// </summary>
        protected internal override void applyToolToPart(DesignPartState state, com.renvonix.topology.server.TopologyTransaction transaction, com.renvonix.topology.server.SolidBody tool) 
        {
            com.renvonix.topology.server.SolidBody solidBody = state.getSolidBody();
            if (solidBody != null)
            {
                solidBody.applySpecialBoolean(transaction, com.renvonix.topology.BooleanOperator.UNION_OPERATOR, tool, booleanContext[0]);
            }
        }
    }
}
