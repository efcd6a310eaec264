/*
 * Holds and checks the edit state of a sheet-metal flange operation, then builds a new operation
 * from it in newOperation. onActivate loads the state from the current flange operation or, with
 * none, seeds it in startCreatingNewFlange from values saved at the last newOperation call,
 * falling back to the session's sheet-metal anchor. Edge selections reach processEdge through the
 * nested rebroadcaster, which clears the opposing layer edge and adjoining direction that
 * getOpposingLayerEdge caches. Setting the K-factor or the unfold length recomputes the other, and
 * canCommit checks whichever one useUnfoldLength selects.
 */
using System;
using com.renvonix.design;
using com.renvonix.design.SM;

namespace com.renvonix.design.client.SM
{
    public class FlangeMediator : com.renvonix.design.client.TopologyMediator
    {
        /// <summary>
        /// Sketch for the flange. It is non-null only after updateCurrentOperation finds one on the
        /// edited flange. It chooses the factory overload in newOperation and skips the leg-length
        /// check in canCommit.
        /// </summary>
        private IDesignSketch sketch;
        private com.renvonix.parametrics.IDoubleParameter legLengthParameter;
        private com.renvonix.parametrics.IAngleParameter bendAngleParameter;
        private com.renvonix.parametrics.IDoubleParameter bendRadiusParameter;
        private com.renvonix.parametrics.IDoubleParameter bendReliefDepthParameter;
        private com.renvonix.parametrics.IDoubleParameter bendReliefWidthParameter;
        private com.renvonix.parametrics.IDoubleParameter kFactorParameter;
        private com.renvonix.parametrics.IDoubleParameter unfoldLengthParameter;
        private com.renvonix.parametrics.IIntegerParameter bendReliefTypeParameter;
        private bool matchTaper;
        private bool reverseBend;
        private bool trimSideBends;
        private int alignmentType;
        private bool useUnfoldLength;
        private bool isBendOnly;
        private int legLengthType;
        /// <summary>
        /// Cached result of getOpposingLayerEdge for the selected edge. It is cleared by
        /// processEdge and onDeactivate so that a new selection is searched again.
        /// </summary>
        private com.renvonix.topology.IEdge opposingLayerEdge;
        /// <summary>
        /// Direction of the non-layer edge that starts at the selected edge's end point.
        /// getOpposingLayerEdge fills it as a side effect, under the same cache rules as
        /// opposingLayerEdge.
        /// </summary>
        private com.renvonix.geometry.VectorXYZ adjoiningNonLayerEdgeDirection;
        /// <summary>
        /// State saved when the bend angle crosses 180 degrees or bend-only is switched on, so that
        /// it can be restored when the change is undone. previousLegLength being null means there
        /// is nothing to restore.
        /// </summary>
        private java.lang.Double previousLegLength;
        private int previousAlignmentType;
        private int previousLegLengthType;
        /// <summary>
        /// Values saved from the last created flange by newOperation. startCreatingNewFlange uses
        /// them to seed the next flange. A null entry makes it fall back to the anchor or to
        /// built-in values.
        /// </summary>
        private object defaultLegLengthParameter;
        private object defaultBendAngleParameter;
        private object defaultBendRadiusParameter;
        private object defaultReliefTypeParameter;
        private object defaultReliefDepthParameter;
        private object defaultReliefWidthParameter;
        private object defaultKFactorParameter;
        private object defaultUnfoldLengthParameter;
        private java.lang.Integer defaultLegLengthType;
        private java.lang.Integer defaultAlignmentType;
        private java.lang.Boolean defaultIsBendOnly;
        private java.lang.Boolean defaultReverseBend;
        private java.lang.Boolean defaultMatchTaper;
        private java.lang.Boolean defaultTrimSideBends;
        private java.lang.Boolean defaultUseUnfoldLength;
        /// <summary>
        /// Both flags come from the edited flange in updateCurrentOperation. newOperation resets
        /// them to false after use, so a following new flange starts without them.
        /// </summary>
        private bool isV6FlangeEditing;
        private bool preV91Flange;
        private com.renvonix.utils.SelectionRebroadcaster rebroadcaster;

        /// <summary>
        /// The same instance is passed as both the owner and the notable of the rebroadcaster.
        /// onActivate registers it as a selection observer, and onDeactivate removes it.
        /// </summary>
        public FlangeMediator(com.renvonix.design.client.DesignContext context)
            : base(context, java.lang.Class.FromType(typeof(com.renvonix.design.SM.IFlangeOperation)))
        {
            this.rebroadcaster = new EdgeSelectionRebroadcaster(this, this);
        }

        /// <summary>
        /// Returns false at the first failing check, so the base check and the edge check run only
        /// when every parameter passes.
        /// </summary>
        public override bool canCommit()
        {
            // The angle must be valid and not negative. The next check also rejects exactly 0 and
            // exactly 2π, so only angles strictly between them are allowed.
            if (this.bendAngleParameter == null || !this.bendAngleParameter.isValid() || this.bendAngleParameter.getAngle().isLessThan(com.renvonix.geometry.AngleUV.ZERO))
                return false;
            com.renvonix.geometry.AngleUV angle = this.bendAngleParameter.getAngle();
            if (angle.Equals(com.renvonix.geometry.AngleUV.ZERO) || angle.Equals(com.renvonix.geometry.AngleUV.TWO_PI))
                return false;
            // Leg length is checked only for a full flange (not bend-only) that has no sketch. It
            // must then be valid and greater than zero.
            if (((!this.getBendOnly())) && this.legLengthParameter != null && this.sketch == null)
            {
                if (!this.legLengthParameter.isValid() || !com.renvonix.design.BoundsChecker.checkDistancePositiveNonZero(this.legLengthParameter.getDouble()))
                    return false;
            }
            if (!checkBendRadius(this.bendRadiusParameter))
                return false;
            // Derives the K-factor from the unfold length and requires it to be within 0..1.
            // Example: unfold length 3.0, angle π/2 (about 1.5708 radians), radius 1.0, thickness
            // 2.0 gives 3.0/1.5708 ≈ 1.910, then (1.910 − 1.0)/2.0 ≈ 0.455, which passes.
            if (this.useUnfoldLength)
            {
                if (this.unfoldLengthParameter == null || !this.unfoldLengthParameter.isValid())
                    return false;
                double kFactorFromLenth = 0;
                double lenth = 0;
                double thickness = getSession().getSheetMetalAnchor().getThickness().getDoubleValue();
                lenth = this.unfoldLengthParameter.getDoubleValue() / angle.getRadians();
                kFactorFromLenth = (lenth - this.bendRadiusParameter.getDoubleValue()) / thickness;
                if (kFactorFromLenth < 0 || kFactorFromLenth > 1)
                    return false;
            }
            else if (this.kFactorParameter == null || !this.kFactorParameter.isValid() || this.kFactorParameter.getDoubleValue() < 0 || this.kFactorParameter.getDoubleValue() > 1)
                return false;
            // A relief type of 0 skips both relief checks. Any other type needs a valid depth and
            // width, each greater than zero.
            if (this.bendReliefTypeParameter.getInteger().intValue() != 0)
            {
                if (this.bendReliefDepthParameter == null || !this.bendReliefDepthParameter.isValid() || !com.renvonix.design.BoundsChecker.checkDistancePositiveNonZero(this.bendReliefDepthParameter.getDouble()))
                    return false;
                if (this.bendReliefWidthParameter == null || !this.bendReliefWidthParameter.isValid() || !com.renvonix.design.BoundsChecker.checkDistancePositiveNonZero(this.bendReliefWidthParameter.getDouble()))
                    return false;
            }
            // Only the first topology object counts. It must be an EdgeInstance that passes
            // isEdgeValid, which also fills the opposing-edge cache.
            bool isValidEdge = false;
            com.fenvovio.jgl.Sequence topologySequence = this.getTopologyObjects();
            if (topologySequence.size() > 0)
            {
                object oldObject = topologySequence.front();
                if (oldObject is EdgeInstance)
                {
                    EdgeInstance edgeInstance = (EdgeInstance)oldObject;
                    isValidEdge = isEdgeValid(edgeInstance);
                }
            }
            return base.canCommit() && isValidEdge && this.getBendRadius() != null;
        }

        public virtual void commitChanges()
        {
            this.commitPendingChanges();
        }

        /// <summary>
        /// Computed lazily: when the cache is empty, getOpposingLayerEdge is run on the first
        /// selected edge only for its side effect. The result can still be null if no adjoining
        /// non-layer edge starts at that edge's end point.
        /// </summary>
        public virtual com.renvonix.geometry.VectorXYZ getAdjoiningNonLayerEdgeDirection()
        {
            if (this.adjoiningNonLayerEdgeDirection == null)
            {
                com.fenvovio.jgl.Sequence topologySequence = this.getTopologyObjects();
                if (topologySequence.size() > 0)
                {
                    object oldObject = topologySequence.front();
                    if (oldObject is EdgeInstance)
                    {
                        EdgeInstance edgeInstance = (EdgeInstance)oldObject;
                        this.getOpposingLayerEdge(edgeInstance.getEdge());
                    }
                }
            }
            return adjoiningNonLayerEdgeDirection;
        }

        public virtual int getAlignmentType()
        {
            return this.alignmentType;
        }

        public virtual com.renvonix.parametrics.IAngleParameter getBendAngle()
        {
            return this.bendAngleParameter;
        }

        public virtual bool getBendOnly()
        {
            return this.isBendOnly;
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getBendRadius()
        {
            return this.bendRadiusParameter;
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getBendReliefDepth()
        {
            return this.bendReliefDepthParameter;
        }

        public virtual com.renvonix.parametrics.IIntegerParameter getBendReliefType()
        {
            return this.bendReliefTypeParameter;
        }

        /// <summary>
        /// Reads the relief type from the session's sheet-metal anchor, not the value this mediator
        /// is editing.
        /// </summary>
        public virtual com.renvonix.parametrics.IIntegerParameter getBendReliefTypeGlobalValue()
        {
            return this.getContext().getCurrentSession().getSheetMetalAnchor().getBendReliefType();
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getBendReliefWidth()
        {
            return this.bendReliefWidthParameter;
        }

        /// <summary>
        /// True only when the bend angle equals π exactly (a 180-degree fold). A null angle
        /// parameter gives false.
        /// </summary>
        public virtual bool getHem()
        {
            if (this.bendAngleParameter != null)
                return com.renvonix.geometry.AngleUV.PI.Equals(this.bendAngleParameter.getAngle());
            return false;
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getKFactor()
        {
            return this.kFactorParameter;
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getLegLength()
        {
            return this.legLengthParameter;
        }

        public virtual int getLegLengthType()
        {
            return this.legLengthType;
        }

        public virtual bool getMatchTaper()
        {
            return this.matchTaper;
        }

        public virtual bool getReverseBend()
        {
            return this.reverseBend;
        }

        public virtual bool getTrimSideBends()
        {
            return this.trimSideBends;
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getUnfoldLength()
        {
            return this.unfoldLengthParameter;
        }

        public virtual bool getUseUnfoldLength()
        {
            return this.useUnfoldLength;
        }

        /// <summary>
        /// An edge is accepted only if all of these hold: it has no surface, its part exists and is
        /// current, it is straight, it is a layer edge, and an opposing layer edge is found for it.
        /// Null input gives false.
        /// </summary>
        public virtual bool isEdgeValid(EdgeInstance edgeInstance)
        {
            if (edgeInstance != null)
            {
                if (edgeInstance.getSurface() != null)
                    return false;
                com.renvonix.design.client.PartInstance partInstance = edgeInstance.getPart();
                if (partInstance == null || !partInstance.isCurrent())
                    return false;
                com.renvonix.topology.IEdge edge = edgeInstance.getEdge();
                if (edge.isStraight() && edge.isLayerEdge())
                    return this.getOpposingLayerEdge(edge) != null;
            }
            return false;
        }

        /// <summary>
        /// Looks only at the first topology object. It gives false when nothing is selected or the
        /// first object is not an EdgeInstance.
        /// </summary>
        public virtual bool isSelectedEdgeOnBend()
        {
            com.fenvovio.jgl.Sequence topologySequence = this.getTopologyObjects();
            if (topologySequence.size() > 0)
            {
                object oldObject = topologySequence.front();
                if (oldObject is EdgeInstance)
                {
                    EdgeInstance edgeInstance = (EdgeInstance)oldObject;
                    return edgeInstance.getEdge().isOnBend();
                }
            }
            return false;
        }

        public virtual bool isPreV91Flange()
        {
            return this.preV91Flange;
        }

        /// <summary>
        /// Alignment type 0 and type 3 are swapped here to match the flag. A pre-V91 flange turns 0
        /// into 3, and clearing the flag turns 3 back into 0. Other values are left as they are.
        /// </summary>
        public virtual void setIsPreV91Flange(bool bIsPreV91Flange)
        {
            this.preV91Flange = bIsPreV91Flange;
            if (bIsPreV91Flange)
            {
                if (this.alignmentType == 0)
                    this.alignmentType = 3;
            }
            else
            {
                if (this.alignmentType == 3)
                    this.alignmentType = 0;
            }
            this.noteChanges();
        }

        /// <summary>
        /// While the pre-V91 flag is set, a requested 0 is stored as 3. This matches
        /// setIsPreV91Flange.
        /// </summary>
        public virtual void setAlignmentType(int value)
        {
            this.alignmentType = value;
            if (this.preV91Flange && this.alignmentType == 0)
                this.alignmentType = 3;
            this.noteChanges();
        }

        /// <summary>
        /// The angle is read before and after the change, so only a crossing of the 180-degree line
        /// triggers the extra steps. Example: going from 90 to 200 saves both types and forces them
        /// to 2; going from 200 back to 90 restores them. A change from 190 to 200 touches neither.
        /// </summary>
        public virtual void setBendAngle(object value)
        {
            double oldAngle = this.bendAngleParameter.getAngle().getDegrees();

            this.modifyParameterValue(this.bendAngleParameter, value);

            double newAngle = this.bendAngleParameter.getAngle().getDegrees();

            //
            //  If we go from less than 180 to greater than or equal, don't allow
            //  invalid settings, including invalid bend side.
            //
            //  Similarly, if we go back from greater than or equal to 180 to less
            //  than 180, restore any earlier state.
            //
            if (oldAngle < 180 && newAngle >= 180)
            {
                this.previousAlignmentType = this.getAlignmentType();
                this.previousLegLengthType = this.getLegLengthType();

                this.setAlignmentType(2);
                this.setLegLengthType(2);
            }
            else if (oldAngle >= 180 && newAngle < 180)
            {
                this.setAlignmentType(this.previousAlignmentType);
                this.setLegLengthType(this.previousLegLengthType);
            }
        }

        /// <summary>
        /// Turning bend-only on saves the alignment type and leg length, then sets the leg length
        /// to 0. Turning it off restores both only if a leg length was saved, so a repeated off
        /// does nothing.
        /// </summary>
        public virtual void setBendOnly(bool value)
        {
            this.isBendOnly = value;
            if (this.isBendOnly)
            {
                this.previousAlignmentType = this.getAlignmentType();
                this.previousLegLength = this.legLengthParameter.getDouble();
                this.setLegLength(new java.lang.Double(0d));
                this.noteChanges();
            }
            else if (this.previousLegLength != null)
            {
                this.setAlignmentType(this.previousAlignmentType);
                this.setLegLength(this.previousLegLength);
                this.noteChanges();
            }
        }

        public virtual void setBendRadius(object value)
        {
            this.modifyParameterValue(this.bendRadiusParameter, value);
            this.noteChanges();
        }

        public virtual void setBendReliefDepth(object value)
        {
            this.modifyParameterValue(this.bendReliefDepthParameter, value);
            this.noteChanges();
        }

        public virtual void setBendReliefType(object value)
        {
            this.modifyParameterValue(this.bendReliefTypeParameter, value);
            this.noteChanges();
        }

        /// <summary>
        /// Replaces the relief-type parameter with a new integer parameter instead of modifying the
        /// existing one, unlike the object overload above.
        /// </summary>
        public virtual void setBendReliefType(int bendReliefType)
        {
            bendReliefTypeParameter = newIntegerParameter(bendReliefType);
            this.noteChanges();
        }

        public virtual void setBendReliefWidth(object value)
        {
            this.modifyParameterValue(this.bendReliefWidthParameter, value);
            this.noteChanges();
        }

        /// <summary>
        /// The unfold length is recomputed from the new K-factor after the change, so the two stay
        /// in step.
        /// </summary>
        public virtual void setKFactor(object value)
        {
            this.modifyParameterValue(this.kFactorParameter, value);
            this.updateUnfoldLenghtParameter();
            this.noteChanges();
        }

        public virtual void setLegLength(object value)
        {
            this.modifyParameterValue(this.legLengthParameter, value);
        }

        public virtual void setLegLengthType(int type)
        {
            this.legLengthType = type;
            this.noteChanges();
        }

        public virtual void setMatchTaper(bool value)
        {
            this.matchTaper = value;
        }

        public virtual void setReverseBend(bool value)
        {
            this.reverseBend = value;
            this.noteChanges();
        }

        public virtual void setTrimSideBends(bool value)
        {
            this.trimSideBends = value;
        }

        /// <summary>
        /// Recomputes the K-factor from the new unfold length, the reverse of setKFactor.
        /// </summary>
        public virtual void setUnfoldLength(object value)
        {
            this.modifyParameterValue(this.unfoldLengthParameter, value);
            this.updateKFactorParameter();
        }

        public virtual void setUseUnfoldLength(bool value)
        {
            this.useUnfoldLength = value;
            this.noteChanges();
        }

        /// <summary>
        /// Unfold length is (K-factor × thickness + bend radius) × bend-angle value. The K-factor
        /// is read from kFactorParameter and the thickness from the session's sheet-metal anchor.
        /// </summary>
        public virtual double calculateUnfoldLenth(double kFactor)
        {
            double lenth = 0;
            double thickness = getSession().getSheetMetalAnchor().getThickness().getDoubleValue();
            lenth = (this.kFactorParameter.getDoubleValue() * thickness + this.getBendRadius().getDoubleValue()) * this.getBendAngle().getDoubleValue();
            return lenth;
        }

        /// <summary>
        /// Inverse of the unfold formula, and the same computation canCommit uses: (unfold length /
        /// angle in radians − bend radius) / thickness. The result is not clamped, so it can fall
        /// outside 0..1.
        /// </summary>
        public virtual double calculateKFactor(double unfoldLength)
        {
            double kFactor = 0;
            double lenth = 0;
            double thickness = getSession().getSheetMetalAnchor().getThickness().getDoubleValue();
            lenth = this.unfoldLengthParameter.getDoubleValue() / this.getBendAngle().getAngle().getRadians();
            kFactor = (lenth - this.bendRadiusParameter.getDoubleValue()) / thickness;
            return kFactor;
        }

        public virtual void updateUnfoldLenghtParameter()
        {
            double kFactor = this.kFactorParameter.getDoubleValue();
            java.lang.Double dunfoldLengthParameter = new java.lang.Double(calculateUnfoldLenth(kFactor));
            this.modifyParameterValue(this.unfoldLengthParameter, dunfoldLengthParameter);
        }

        public virtual void updateKFactorParameter()
        {
            double unfoldLength = this.unfoldLengthParameter.getDoubleValue();
            java.lang.Double dkFactorParameter = new java.lang.Double(calculateKFactor(unfoldLength));
            this.modifyParameterValue(this.kFactorParameter, dkFactorParameter);
        }

        /// <summary>
        /// The outer loop stops at the first EdgeInstance, whatever kind of edge it is. If that
        /// edge is not a straight layer edge, normal stays null and no operation is built.
        /// Otherwise a normal is taken from the first of its faces that is a layer face.
        /// </summary>
        public override com.renvonix.design.ITopologyOperation newOperation()
        {
            com.fenvovio.jgl.ForwardIterator it = this.getTopologyObjects().start();
            com.renvonix.topology.IEdge edge = null;
            com.renvonix.geometry.VectorXYZ normal = null;
            while (edge == null && it.hasMoreElements())
            {
                object uiObject = it.nextElement();
                if (uiObject is com.renvonix.design.client.EdgeInstance)
                {
                    edge = ((com.renvonix.design.client.EdgeInstance)uiObject).getEdge();
                    if (edge.isStraight() && edge.isLayerEdge())
                    {
                        com.fenvovio.jgl.ForwardIterator faceIt = edge.getFaces().start();
                        while (normal == null && faceIt.hasMoreElements())
                        {
                            com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)faceIt.nextElement();
                            if (face.isLayerFace())
                            {
                                // A cylindrical face has no single normal, so the axis
                                // perpendicular to its tangent plane at the edge's end point is
                                // used instead.
                                if (face.isCylindrical())
                                    normal = face.getTangentPlane(edge.getEndPoint()).getAxisPerpendicular(edge.getEndPoint()).direction;
                                else
                                    normal = face.getNormal();
                            }
                        }
                    }
                }
            }
            com.renvonix.design.ITopologyOperation operation = null;
            if (edge != null && normal != null)
            {
                // With a sketch, the edited flange's sketch and V6 flag are passed on. Without
                // one, a unique indexed sketch name is made from the design's existing sketches
                // and a localized base name.
                if (this.sketch != null)
                {
                    java.lang.System.@out.println("####  FlangeMediator - Calling Constructor with Sketch");
                    operation = this.getContext().getSheetMetalOperationFactory().newFlangeOperation(this.sketch, edge, this.legLengthType, this.legLengthParameter, this.bendRadiusParameter, this.bendAngleParameter, this.alignmentType, this.reverseBend, this.isBendOnly, this.matchTaper, this.useUnfoldLength, this.kFactorParameter, this.unfoldLengthParameter, this.bendReliefTypeParameter, this.bendReliefDepthParameter, this.bendReliefWidthParameter, this.trimSideBends, this.isV6FlangeEditing);
                }
                else
                {
                    java.lang.System.@out.println("####  FlangeMediator - Calling Constructor No Sketch");
                    string name;
                    name = com.renvonix.utils.ObjectDomainNames.createUniqueIndexedName(this.getContext().getCurrentDesign().getDesign().getSketches(), com.renvonix.executive.locale.LString.getLocalizedString("DLG_SketchContext_687"));
                    operation = this.getContext().getSheetMetalOperationFactory().newFlangeOperation(edge, this.legLengthType, this.legLengthParameter, this.bendRadiusParameter, this.bendAngleParameter, this.alignmentType, this.reverseBend, this.isBendOnly, this.matchTaper, this.useUnfoldLength, this.kFactorParameter, this.unfoldLengthParameter, this.bendReliefTypeParameter, this.bendReliefDepthParameter, this.bendReliefWidthParameter, this.trimSideBends, name);
                }
            }
            // The current values are saved as defaults for the next startCreatingNewFlange, even
            // when no operation was built above.
            this.defaultBendAngleParameter = this.saveParameter(this.bendAngleParameter);
            this.defaultLegLengthParameter = this.saveParameter(this.legLengthParameter);
            this.defaultBendRadiusParameter = this.saveParameter(this.bendRadiusParameter);
            this.defaultReliefTypeParameter = this.saveParameter(this.bendReliefTypeParameter);
            this.defaultReliefDepthParameter = this.saveParameter(this.bendReliefDepthParameter);
            this.defaultReliefWidthParameter = this.saveParameter(this.bendReliefWidthParameter);
            this.defaultKFactorParameter = this.saveParameter(this.kFactorParameter);
            this.defaultUnfoldLengthParameter = this.saveParameter(this.unfoldLengthParameter);
            this.defaultLegLengthType = new java.lang.Integer(this.legLengthType);
            this.defaultAlignmentType = new java.lang.Integer(this.alignmentType);
            this.defaultIsBendOnly = new java.lang.Boolean(this.isBendOnly);
            this.defaultReverseBend = new java.lang.Boolean(this.reverseBend);
            this.defaultMatchTaper = new java.lang.Boolean(this.matchTaper);
            this.defaultTrimSideBends = new java.lang.Boolean(this.trimSideBends);
            this.defaultUseUnfoldLength = new java.lang.Boolean(this.useUnfoldLength);
            this.isV6FlangeEditing = false;
            this.preV91Flange = false;
            return operation;
        }

        /// <summary>
        /// The sketch is cleared first. An existing flange operation then supplies every parameter
        /// and flag; with none, new parameters are created. updateCurrentOperation later restores
        /// the sketch when editing.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            this.getContext().addCurrentSelectionObserver(this.rebroadcaster);
            com.renvonix.design.ISheetMetalAnchor sheetMetalAnchor = ((IDesignSession)this.getContext().getEngineeringSession()).getSheetMetalAnchor();
            this.sketch = null;
            com.renvonix.design.SM.IFlangeOperation flangeOperation = (com.renvonix.design.SM.IFlangeOperation)this.getCurrentOperation();
            if (flangeOperation != null)
            {
                this.legLengthType = flangeOperation.getLegLengthType();
                this.legLengthParameter = flangeOperation.getLegLength();
                this.bendRadiusParameter = flangeOperation.getBendRadius();
                this.bendAngleParameter = flangeOperation.getBendAngle();
                this.bendReliefTypeParameter = flangeOperation.getBendReliefType();
                this.bendReliefDepthParameter = flangeOperation.getBendReliefDepth();
                this.bendReliefWidthParameter = flangeOperation.getBendReliefWidth();
                this.kFactorParameter = flangeOperation.getKFactor();
                this.unfoldLengthParameter = flangeOperation.getUnfoldLength();
                // A flange without an unfold length gets one from the saved default, or else from
                // one display distance unit converted to model units.
                if (this.unfoldLengthParameter == null)
                {
                    this.unfoldLengthParameter = this.defaultUnfoldLengthParameter == null ? this.newDoubleParameter(this.displayToModelDistanceUnits(1)) : this.newDoubleParameter(this.defaultUnfoldLengthParameter);
                }
                this.alignmentType = flangeOperation.getBendAlignmentType();
                this.matchTaper = flangeOperation.getMatchTaper();
                this.reverseBend = flangeOperation.getReversed();
                this.trimSideBends = flangeOperation.getTrimSideBends();
                this.useUnfoldLength = flangeOperation.getUseUnfoldLength();
                this.isBendOnly = flangeOperation.getIsBendOnly();
                // Clearing the saved leg length means turning bend-only off in this session
                // restores nothing until bend-only has been switched on again.
                this.previousLegLength = null;
            }
            else
            {
                this.startCreatingNewFlange();
            }
        }

        /// <summary>
        /// After a commit the mediator is set up for another new flange from the just-saved
        /// defaults, under a fresh indexed default name.
        /// </summary>
        public override void onPostCommitReset()
        {
            base.onPostCommitReset();
            this.startCreatingNewFlange();
            this.setName(this.getIndexedName(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FlangePage_Default_Name")));
        }

        /// <summary>
        /// Parameters are created while the session records and observes. The finally block stops
        /// that even if creation throws. The flag fields are set after it from the saved defaults.
        /// </summary>
        public virtual void startCreatingNewFlange()
        {
            this.getSession().startRecordingAndObserving();
            try
            {
                // Get defaults from sheetmetal dialog
                com.renvonix.design.ISheetMetalAnchor sheetMetal = ((IDesignSession)this.getContext().getEngineeringSession()).getSheetMetalAnchor();

                //  Create parameters
                this.bendReliefTypeParameter = (this.defaultReliefTypeParameter == null) ? this.newIntegerParameter(0) : this.newIntegerParameter(this.defaultReliefTypeParameter);
                // With no saved default, the relief type is taken from the anchor. A string value
                // is passed as a Pair holding that value twice, and any other value is passed
                // directly.
                if (this.defaultReliefTypeParameter == null)
                {
                    if (((sheetMetal.getBendReliefType().getValue()) is string))
                        this.modifyParameterValue(this.bendReliefTypeParameter, new com.fenvovio.jgl.Pair(sheetMetal.getBendReliefType().getValue(), sheetMetal.getBendReliefType().getValue()));
                    else
                        this.modifyParameterValue(this.bendReliefTypeParameter, sheetMetal.getBendReliefType().getValue());
                }
                this.bendReliefDepthParameter = (this.defaultReliefDepthParameter == null) ? this.newDoubleParameter(0) : this.newDoubleParameter(this.defaultReliefDepthParameter);
                // The relief depth, the bend radius, the relief width and the K-factor below
                // follow one pattern: with no saved default, each is given a Pair holding the
                // matching anchor parameter's name twice.
                if (this.defaultReliefDepthParameter == null)
                    this.modifyParameterValue(this.bendReliefDepthParameter, new com.fenvovio.jgl.Pair(sheetMetal.getBendReliefDepth().getName(), sheetMetal.getBendReliefDepth().getName()));

                if (this.defaultLegLengthParameter != null && this.defaultLegLengthParameter is java.lang.Double)
                {
                    java.lang.Double curDouble = (java.lang.Double)this.defaultLegLengthParameter;
                    // A saved leg length of 0 (as left by bend-only) is not reused. One display
                    // distance unit is used instead.
                    if (curDouble.doubleValue() == 0)
                    {
                        this.legLengthParameter = this.newDoubleParameter(this.displayToModelDistanceUnits(1));
                    }
                    else
                    {
                        this.legLengthParameter = this.newDoubleParameter(this.defaultLegLengthParameter);
                    }
                }
                else
                {
                    this.legLengthParameter = this.newDoubleParameter(this.displayToModelDistanceUnits(1));
                }
                // With no saved angle, the bend angle defaults to 90 degrees.
                this.bendAngleParameter = (this.defaultBendAngleParameter == null) ? this.newAngleParameter(com.renvonix.geometry.AngleUV.fromDegrees(90)) : this.newAngleParameter(this.defaultBendAngleParameter);
                this.bendRadiusParameter = (this.defaultBendRadiusParameter == null) ? this.newDoubleParameter(0) : this.newDoubleParameter(this.defaultBendRadiusParameter);
                if (this.defaultBendRadiusParameter == null)
                    this.modifyParameterValue(this.bendRadiusParameter, new com.fenvovio.jgl.Pair(sheetMetal.getGlobalBendRadius().getName(), sheetMetal.getGlobalBendRadius().getName()));
                this.bendReliefWidthParameter = (this.defaultReliefWidthParameter == null) ? this.newDoubleParameter(0) : this.newDoubleParameter(this.defaultReliefWidthParameter);
                if (this.defaultReliefWidthParameter == null)
                    this.modifyParameterValue(this.bendReliefWidthParameter, new com.fenvovio.jgl.Pair(sheetMetal.getBendReliefWidth().getName(), sheetMetal.getBendReliefWidth().getName()));
                if (this.defaultKFactorParameter != null)
                {
                    // A saved K-factor held as a Double becomes a scale parameter from its numeric
                    // value. Any other saved form is passed through as it is.
                    if (this.defaultKFactorParameter is java.lang.Double)
                    {
                        java.lang.Double curDouble = (java.lang.Double)this.defaultKFactorParameter;
                        this.kFactorParameter = this.newScaleParameter(curDouble.doubleValue());
                    }
                    else
                    {
                        this.kFactorParameter = this.newScaleParameter(this.defaultKFactorParameter);
                    }
                }
                else
                {
                    this.kFactorParameter = this.newScaleParameter(0);
                    this.modifyParameterValue(this.kFactorParameter, new com.fenvovio.jgl.Pair(sheetMetal.getKFactor().getName(), sheetMetal.getKFactor().getName()));
                }

                // The unfold length is computed from the parameters just created, so it matches
                // their K-factor, radius and angle. A saved default still takes priority over it.
                double unfoldLength = this.calculateUnfoldLenth(this.kFactorParameter.getDoubleValue());

                //  Create the unfold length parameter
                this.unfoldLengthParameter = this.defaultUnfoldLengthParameter == null ? this.newDoubleParameter(unfoldLength) : this.newDoubleParameter(this.defaultUnfoldLengthParameter);

                // Runs while the parameters exist, so any saved leg length is restored. isBendOnly
                // is then overwritten from the saved default below.
                this.setBendOnly(false);
                this.sketch = null;
            }
            finally
            {
                this.getSession().stopRecordingAndObserving();
            }

            //  Get defaults from previous usage
            this.matchTaper = this.defaultMatchTaper == null ? false : this.defaultMatchTaper.booleanValue();
            this.reverseBend = this.defaultReverseBend == null ? false : this.defaultReverseBend.booleanValue();
            this.trimSideBends = this.defaultTrimSideBends == null ? false : this.defaultTrimSideBends.booleanValue();
            double degrees = this.bendAngleParameter.getAngle().getDegrees();
            // At 180 degrees or more the leg-length type is forced to 2, the same value
            // setBendAngle forces. Below that, the saved type is used, or 0.
            this.legLengthType = degrees < 180 ? (this.defaultLegLengthType == null ? 0 : this.defaultLegLengthType.intValue()) : 2;
            // With no saved default, the alignment type is 2.
            this.alignmentType = this.defaultAlignmentType == null ? 2 : this.defaultAlignmentType.intValue();
            this.useUnfoldLength = this.defaultUseUnfoldLength == null ? false : this.defaultUseUnfoldLength.booleanValue();
            this.isBendOnly = this.defaultIsBendOnly == null ? false : this.defaultIsBendOnly.booleanValue();
        }

        /// <summary>
        /// Clears the selection cache so that the next activation searches the edge again, then
        /// lets the base class deactivate.
        /// </summary>
        public override void onDeactivate()
        {
            this.getContext().removeCurrentSelectionObserver(this.rebroadcaster);
            this.opposingLayerEdge = null;
            this.adjoiningNonLayerEdgeDirection = null;
            base.onDeactivate();
        }

        /// <summary>
        /// Used when editing: it restores the flange's first sketch, if any, and selects its edge
        /// as the target. The pre-V91 flag is applied through its setter so that the alignment type
        /// is remapped.
        /// </summary>
        public override void updateCurrentOperation()
        {
            com.renvonix.design.SM.IFlangeOperation flange = (com.renvonix.design.SM.IFlangeOperation)this.getCurrentOperation();
            if (flange.getSketches().size() > 0)
            {
                this.sketch = (com.renvonix.design.IDesignSketch)flange.getSketches().front();
            }

            com.renvonix.topology.IEdge edge = flange.getEdge();
            com.fenvovio.jgl.Sequence targetList = new com.fenvovio.jgl.Array();
            targetList.add(edge);
            this.selectTargetTopology(targetList);
            this.isV6FlangeEditing = flange.getisV6Flange();
            this.setIsPreV91Flange(flange.getisPreV91Flange());
        }

        /// <summary>
        /// Searches the edges of the selected edge's non-layer face for a straight layer edge on
        /// the opposite layer. Both results are stored in fields and are only filled while still
        /// null, so a found value holds until processEdge or onDeactivate clears it. It returns
        /// null for an edge with no non-layer face, an unbent layer face, or a non-straight edge.
        /// </summary>
        public virtual com.renvonix.topology.IEdge getOpposingLayerEdge(com.renvonix.topology.IEdge edge)
        {
            double thickness = getSession().getSheetMetalAnchor().getThickness().getDoubleValue();
            com.renvonix.topology.IFace nonLayerFace = getNonLayerFace(edge);
            if (nonLayerFace == null)
                return null;
            com.renvonix.topology.IFace layerFace = getLayerFace(edge);
            if (layerFace.isUnbent() || !edge.isStraight())
                return null;
            int[] thisCurID = new int[1];
            int[] thisLCRID = new int[1];
            bool success = layerFace.getSheetMetalIDs(thisCurID, thisLCRID);
            // check other edges 
            com.fenvovio.jgl.Sequence edges = nonLayerFace.getEdges();
            com.renvonix.geometry.PointXYZ thisEndPnt = edge.getEndPoint();
            com.fenvovio.jgl.ForwardIterator it = edges.start();
            while (!it.atEnd())
            {
                com.renvonix.topology.IEdge otherEdge = (com.renvonix.topology.IEdge)it.nextElement();
                if (!isSameEdge(edge, otherEdge) && otherEdge.isStraight())
                {
                    if (this.opposingLayerEdge == null && otherEdge.isLayerEdge())
                    {
                        // make sure the ids match
                        com.renvonix.topology.IFace layerFace2 = getLayerFace(otherEdge);
                        int[] otherCurID = new int[1];
                        int[] otherLCRID = new int[1];
                        success = false;
                        success = layerFace2.getSheetMetalIDs(otherCurID, otherLCRID);
                        // The sheet-metal IDs must match crosswise: this face's first ID equals
                        // the other face's second, and the reverse. The two edge lengths must also
                        // agree to within 1e-06.
                        if (success && thisCurID[0] == otherLCRID[0] && thisLCRID[0] == otherCurID[0])
                        {
                            double thisPerim = edge.getPerimeter();
                            double thatPerim = otherEdge.getPerimeter();
                            if (Math.Abs(thisPerim - thatPerim) <= 1e-06)
                                this.opposingLayerEdge = otherEdge;
                        }
                    }
                    if (this.adjoiningNonLayerEdgeDirection == null && !otherEdge.isLayerEdge())
                    {
                        if (otherEdge.getStartPoint().Equals(thisEndPnt))
                        {
                            adjoiningNonLayerEdgeDirection = otherEdge.getDirection();
                        }
                    }
                }
            }
            return this.opposingLayerEdge;
        }

        /// <summary>
        /// Returns the first face of the edge that is not a layer face, or null if all of them are
        /// layer faces.
        /// </summary>
        public virtual com.renvonix.topology.IFace getNonLayerFace(com.renvonix.topology.IEdge edge)
        {
            com.fenvovio.jgl.ForwardIterator it = edge.getFaces().start();
            while (!it.atEnd())
            {
                com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)it.nextElement();
                if (!face.isLayerFace())
                    return face;
            }
            return null;
        }

        /// <summary>
        /// Returns the first layer face of the edge, or null if it has none.
        /// </summary>
        public virtual com.renvonix.topology.IFace getLayerFace(com.renvonix.topology.IEdge edge)
        {
            com.fenvovio.jgl.ForwardIterator it = edge.getFaces().start();
            while (!it.atEnd())
            {
                com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)it.nextElement();
                if (face.isLayerFace())
                    return face;
            }
            return null;
        }

        /// <summary>
        /// Compares end points in the same order only. An edge with its start and end swapped does
        /// not count as the same edge.
        /// </summary>
        public virtual bool isSameEdge(com.renvonix.topology.IEdge thisEdge, com.renvonix.topology.IEdge thatEdge)
        {
            com.renvonix.geometry.PointXYZ thisStart = thisEdge.getStartPoint();
            com.renvonix.geometry.PointXYZ thisEnd = thisEdge.getEndPoint();
            com.renvonix.geometry.PointXYZ thatStart = thatEdge.getStartPoint();
            com.renvonix.geometry.PointXYZ thatEnd = thatEdge.getEndPoint();
            return thisStart.Equals(thatStart) && thisEnd.Equals(thatEnd);
        }

        public override com.renvonix.utils.SelectionRebroadcaster getRebroadcaster()
        {
            return rebroadcaster;
        }

        /// <summary>
        /// Clears both cached results before validating, so isEdgeValid searches the newly selected
        /// edge. A valid edge that lies on a bend forces alignment type 2.
        /// </summary>
        private void processEdge(object @object)
        {
            if (@object is EdgeInstance)
            {
                this.opposingLayerEdge = null;
                this.adjoiningNonLayerEdgeDirection = null;
                EdgeInstance edgeInstance = (EdgeInstance)@object;
                if (this.isEdgeValid(edgeInstance))
                {
                    com.renvonix.topology.IEdge edge = edgeInstance.getEdge();
                    if (edge.isOnBend())
                    {
                        setAlignmentType(2);
                    }
                }
            }
        }

        /// <summary>
        /// The radius must be present, valid and accepted by BoundsChecker.checkRadius.
        /// </summary>
        private bool checkBendRadius(com.renvonix.parametrics.IDoubleParameter bendRadiusParam)
        {
            if (bendRadiusParam == null || !bendRadiusParam.isValid() || !com.renvonix.design.BoundsChecker.checkRadius(bendRadiusParam.getDouble()))
                return false;
            return true;
        }

        /// <summary>
        /// Filters the current selection for the mediator. Topology instances are passed on after
        /// processEdge sees them, and every other object is dropped by returning null.
        /// </summary>
        public class EdgeSelectionRebroadcaster : com.renvonix.utils.SelectionRebroadcaster
        {
            private FlangeMediator owner;

            public EdgeSelectionRebroadcaster(FlangeMediator owner, com.renvonix.utils.Notable notable)
                : base(notable)
            {
                this.owner = owner;
            }

            public override object rebroadcastObject(object candidate)
            {
                // Every topology instance is passed on, but processEdge acts only on EdgeInstance
                // values.
                if (candidate is com.renvonix.design.client.TopologyInstance)
                {
                    this.owner.processEdge(candidate);
                    return candidate;
                }
                return null;
            }
        }
    }
}
