/*
 * Records geometry, constraint, dimension and parameter edits on a block definition as session
 * change items. It also supplies the private helpers that build reference figures, constraints and
 * DOF annotations for the definition's primitives. Most public record methods wrap their arguments
 * in a nested change item and pass it to recordSessionChange; the composite removals record the
 * affected constraints before the dimension. The constraint context of the shared definition field
 * is the common state behind evaluation, snapshots, status queries and new axes and sets. The
 * static suppressEvaluation flag is shared by every session instance, and remote interfaces are
 * narrowed through orb before use as local objects.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
namespace com.renvonix.engineering.server
{
    abstract public partial class BlockDefinitionSession : ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
    {
        public virtual void recordRemoveExternalAssociation(BlockPrimitive primitive)
        {
            this.recordSessionChange(new BlockDefinitionSession.RemoveExternalAssociationItem(this, primitive));
        }
        //  <param name="primitive"> the primitive that is to be removed </param>
        //  <param name="refFigure"> a reference figure of the specified primitive </param> 
        public virtual void recordRemoveExternalConstraints(BlockPrimitive primitive, ReferenceFigureUV refFigure)
        {
            // The primitive is wrapped in a one-element sequence because getRemovedDimensions
            // works on a collection of primitives.
            BlockDefinitionSession session = this;
            Sequence primitives = new com.fenvovio.jgl.Array();
            primitives.add(primitive);
            // Only constraints tied to this one reference figure are collected, not every
            // constraint on the primitive.
            Sequence externalConstraints = this.findExternalConstraints(refFigure);
            Sequence removedDimensions = session.getRemovedDimensions(primitives, externalConstraints);
            ForwardIterator dimensionIt = removedDimensions.start();
            // A constraint that drives one of the dimensions being removed is taken out of the
            // constraint list. It then travels only with its dimension instead of also being
            // passed to the constraint removal.
            while (!dimensionIt.atEnd())
            {
                BlockDimension dimension = (BlockDimension)(dimensionIt.get());
                object driver = dimension.getDimension().getDriver();
                // A dimension with no driver, or one driven by a constraint outside this set,
                // leaves the list unchanged.
                if ((driver != null) && (externalConstraints.contains(driver)))
                {
                    externalConstraints.remove(driver);
                }
                dimensionIt.advance();
            }
            // Constraints are recorded before dimensions, so the constraint removal items precede
            // the dimension removal items in the session's change record.
            session.recordRemoveConstraints(externalConstraints);
            session.recordRemoveDimensions(removedDimensions);
        }
        //  <param name="refFigure"> the reference figure to remove </param> 
        public virtual void recordRemoveForcedGeometryFromSolution(ReferenceFigureUV refFigure)
        {
            // A figure that is not currently forced into the solution records nothing, so calling
            // this twice or on an unforced figure is harmless.
            if (refFigure.isForcedInSolution())
            {
                this.recordSessionChange(new BlockDefinitionSession.RemoveForcedGeometryFromSolutionItem(this, refFigure));
            }
        }
        //  <param name="primitive"> the primitive containing the reference figure </param>
        //  <param name="refFigure"> a reference figure of the specified primitive </param> 
        public virtual void recordRemoveReferenceFigure(BlockPrimitive primitive, ReferenceFigureUV refFigure)
        {
            this.recordSessionChange(new BlockDefinitionSession.RemoveReferenceFigureItem(this, primitive, refFigure));
        }
        //  <param name="refSet"> the reference set to remove from constraint context </param> 
        public virtual void recordRemoveReferenceSet(ReferenceSetUV refSet)
        {
            this.recordSessionChange(new BlockDefinitionSession.RemoveReferenceSetItem(this, refSet));
        }
        //  <param name="refFigure"> the reference figure to release </param> 
        public virtual void recordUnfixGeometry(ReferenceFigureUV refFigure)
        {
            this.recordSessionChange(new BlockDefinitionSession.UnfixGeometryItem(this, refFigure));
        }
        //  <param name="refFigure"> the reference figure (auxiliary point) to release </param>
        //  <param name="constraint"> the constraint to release </param> 
        public virtual void recordUnfixParameter(ReferenceFigureUV refFigure, ConstraintPairUV constraint)
        {
            // The item takes the constraint first and the reference figure second, the reverse of
            // this method's parameter order.
            this.recordSessionChange(new BlockDefinitionSession.UnfixParameterItem(this, constraint, refFigure));
        }
        public virtual void reEvaluateDefinition()
        {
            BlockDefinitionSession session = this;
            // The whole constraint context is re-evaluated before the DOF status is refreshed, so
            // the status reflects the new solution rather than the previous one.
            definition.getConstraintContext().reEvaluateALL(0);
            session.updateDOFStatus();
        }
        //  <param name="snapshot"> the snap shot of reference figures to restore </param> 
        public virtual void restoreDefinitionSnapshot(Sequence snapshot)
        {
            // A fresh resizer is built over the current constraint context on every call; the
            // snapshot sequence supplies the reference figure states it restores.
            ResizerUV resizer = new ResizerUV(definition.getConstraintContext(), true);
            resizer.restoreSnapshot(snapshot);
        }
        //  <param name="suppressEvaluation">      whether or not to evaluate the dimension </param>
        public virtual void setSuppressEvaluation(bool suppressEvaluation)
        {
            // The flag is static, so setting it here changes evaluation suppression for every
            // block definition session, not just this one.
            BlockDefinitionSession.suppressEvaluation = suppressEvaluation;
            ConstraintContextUV constraintContext = definition.getConstraintContext();
            // The context is marked dirty exactly when evaluation is not suppressed: passing true
            // leaves it clean, and passing false marks it dirty so it will be evaluated.
            constraintContext.setDirty((suppressEvaluation)?false:true);
        }
        //  <param name="existingRefFigure"> a previously existing reference figure </param>
        //  <param name="locationPoint"> the new location point </param> 
        public virtual void updateExistingRefPoint(Pair existingRefFigure, PointUV locationPoint)
        {
            // The pair holds the existing reference point first and a boxed Boolean fixed state
            // second; a missing entry means there is nothing to update.
            if (existingRefFigure == null)
            {
                return;
            }
            ReferencePointUV refPoint = (ReferencePointUV)existingRefFigure.first;
            bool isFixed = ((java.lang.Boolean)existingRefFigure.second).booleanValue();
            // The point is moved before it is fixed again, so a previously fixed point ends up
            // fixed at the new location rather than at the old one.
            this.setReferencePoint(refPoint, locationPoint);
            if (isFixed)
            {
                this.fixReferenceFigure(refPoint);
            }
        }
        /// <returns> the new angle parameter </returns>
        /// <throws>  ParameterException if the parameter could not be added  </throws>
        public virtual AngleParameter recordAddAngleParameter(AngleUV value)
        {
            IEngineeringSessionServerOnly session = (IEngineeringSessionServerOnly)getParameterSession();
            // The parameter is created without a name (null) through the server-only session and
            // only then recorded as an addition.
            AngleParameter parameter = ((AngleParameter)(session.newAngleParameter(null, value)));
            this.recordAddParameter(parameter);
            return parameter;
        }
        /// <returns> the new double parameter </returns>
        /// <throws>  ParameterException if the parameter could not be added  </throws>
        public virtual DoubleParameter recordAddDoubleParameter(double value)
        {
            IEngineeringSessionServerOnly session = (IEngineeringSessionServerOnly)getParameterSession();
            // The primitive double is boxed as java.lang.Double because the parameter session
            // takes a Java object value.
            DoubleParameter parameter = ((DoubleParameter)(session.newDoubleParameter(null, new java.lang.Double(value))));
            this.recordAddParameter(parameter);
            return parameter;
        }
        /// <returns> the new integer parameter </returns>
        /// <throws>  ParameterException if the parameter could not be added  </throws>
        public virtual IntegerParameter recordAddIntegerParameter(int value)
        {
            IEngineeringSessionServerOnly session = (IEngineeringSessionServerOnly)getParameterSession();
            IntegerParameter parameter = ((IntegerParameter)(session.newIntegerParameter(null, new java.lang.Integer(value))));
            this.recordAddParameter(parameter);
            return parameter;
        }
        /// <param name="parameter"> the new parameter </param>
        /// <throws>  ParameterException if the parameter could not be added  </throws>
        public virtual void recordAddParameter(Parameter parameter)
        {
            IEngineeringSessionServerOnly session = (IEngineeringSessionServerOnly)getParameterSession();
            // The parameter session is handed to the change item together with the parameter.
            this.recordSessionChange(new BlockDefinitionSession.AddParameterItem(this, parameter, session));
        }
        private void  createBendCenterConstraint(LineUV line, DecoratorPrimitive primitive)
        {
            // Both endpoints come from the unclipped figure, so the constraint uses the full line
            // rather than its displayed, clipped portion.
            BendCenterFigureUV figure = (BendCenterFigureUV)primitive.getUnclippedFigure();
            ReferencePointUV startPoint = this.newReferencePointLocal(figure.getLineStart());
            ReferencePointUV endPoint = this.newReferencePointLocal(figure.getLineEnd());
            // The incoming line argument is replaced by a line built from the two new reference
            // points, so the constrained line matches the points exactly.
            line = new LineUV(startPoint.getPoint(), endPoint.getPoint());
            this.recordConstrainLine(primitive, line, startPoint, endPoint);
            var refFigures = primitive.getReferenceFigures();
            // After the line is constrained, every reference figure of the primitive is fixed, not
            // only the two new endpoints.
            for (var en = refFigures.start(); en.hasMoreElements(); )
            {
                ReferenceFigureUV refFigure = (ReferenceFigureUV)en.nextElement();
                refFigure.fix();
            }
        }
        private void  createCenterLineConstraint(LineUV line, DecoratorPrimitive primitive)
        {
            // Same sequence as for a bend center: new local points at the unclipped center line
            // ends, a constrained line between them, then every reference figure of the primitive
            // is fixed.
            CenterLineUV figure = (CenterLineUV)primitive.getUnclippedFigure();
            ReferencePointUV startPoint = this.newReferencePointLocal(figure.getLineStart());
            ReferencePointUV endPoint = this.newReferencePointLocal(figure.getLineEnd());
            line = new LineUV(startPoint.getPoint(), endPoint.getPoint());
            this.recordConstrainLine(primitive, line, startPoint, endPoint);
            var refFigures = primitive.getReferenceFigures();
            for (var en = refFigures.start(); en.hasMoreElements(); )
            {
                ReferenceFigureUV refFigure = (ReferenceFigureUV)en.nextElement();
                refFigure.fix();
            }
        }
        private void  createCenterMarkConstraint(DecoratorPrimitive primitive, PointUV pickedPoint)
        {
            bool hasAddedFigure = false;
            CenterMarkUV figure = (CenterMarkUV)primitive.getUnclippedFigure();
            PointUV centroid = figure.getCentroid();
            // A centroid point is added only if the primitive has no reference point there yet.
            // Repeated calls therefore do not stack duplicate centroid points.
            if (primitive.getReferencePoint(centroid) == null)
            {
                this.recordAddReferenceFigure(primitive, this.newReferencePointLocal(centroid));
                hasAddedFigure = true;
            }
            if (pickedPoint != null)
            {
                // The picked point selects the mark line nearest to it. That line is constrained
                // only when no reference point already sits on its start.
                LineUV line = figure.getNearestLine(pickedPoint);
                if (primitive.getReferencePoint(line.getStart()) == null)
                {
                    this.recordConstrainLine(primitive, line, this.newReferencePointLocal(line.getStart()), this.newReferencePointLocal(line.getEnd()));
                    hasAddedFigure = true;
                }
            }
            // Fixing runs only when something new was added. A second call with the same pick adds
            // nothing and leaves the figures' fixed state untouched.
            if (hasAddedFigure)
            {
                var refFigures = primitive.getReferenceFigures();
                for (var en = refFigures.start(); en.hasMoreElements(); )
                {
                    ReferenceFigureUV refFigure = (ReferenceFigureUV)en.nextElement();
                    refFigure.fix();
                }
            }
        }
        /// <summary>
        /// The existingRefFigures map is keyed by IPrimitive.PRIMARY_REF_FIGURE for the main point
        /// and by each auxiliary point key for the others. Each value is a pair of the reference
        /// point and its boxed fixed state, which lets a rebuild reuse and move earlier points
        /// instead of creating new ones.
        /// </summary>
        private void  recordMulipleRefPointUser(PointUV locationPoint, IMultipleRefPointUser multiRefPointUser, com.fenvovio.jgl.HashMap existingRefFigures)
        {
            BlockPrimitive primitive = (BlockPrimitive)multiRefPointUser;
            ReferencePointUV refPoint = null;
            Pair existingRefFigure = (Pair)existingRefFigures.get(IPrimitive.PRIMARY_REF_FIGURE);
            if (existingRefFigure != null)
            {
                updateExistingRefPoint(existingRefFigure, locationPoint);
                refPoint = (ReferencePointUV)(existingRefFigure.first);
            }
            else
            {
                // A new primary point is created with newReferencePoint, while auxiliary points
                // below use newReferencePointLocal.
                refPoint = (ReferencePointUV)this.newReferencePoint(locationPoint);
            }
            this.recordForceGeometryInSolution(refPoint);
            Sequence refFigures = new com.fenvovio.jgl.Array();
            refFigures.add(refPoint);
            this.recordAddReferenceFigure(primitive, refPoint);
            // The primary point is tied to the user's location point holder, so the holder follows
            // the solved position.
            this.recordAddDependentPoint(refPoint, multiRefPointUser.getLocationPointHolder());
            com.fenvovio.jgl.HashMap auxilaryPoints = multiRefPointUser.getAuxilaryPoints();
            HashMapIterator it = auxilaryPoints.begin();
            while (!it.atEnd())
            {
                // Each auxiliary point sits at its stored offset from the location. For example,
                // location (10, 5) with offset (2, 0) gives a point at (12, 5), which is reused
                // from the map when one exists for that key.
                Pair pointKey = (Pair)it.key();
                PointUV offset = (PointUV)it.value();
                ReferencePointUV offsetPoint = null;
                existingRefFigure = (Pair)existingRefFigures.get(pointKey);
                if (existingRefFigure != null)
                {
                    this.updateExistingRefPoint(existingRefFigure, offset.add(locationPoint));
                    offsetPoint = (ReferencePointUV)(existingRefFigure.first);
                }
                else
                {
                    offsetPoint = this.newReferencePointLocal(offset.add(locationPoint));
                }
                refFigures.add(offsetPoint);
                this.recordAddReferenceFigure(primitive, offsetPoint);
                it.advance();
            }
            // add an horizontal axis
            ConstraintContextUV constraints = this.definition.getConstraintContext();
            // The axis runs from the location point to the same point offset by (1, 0). It is then
            // constrained parallel to the system horizontal axis and coincident with the primary
            // point.
            ReferenceAxisUV axis = constraints.newReferenceAxis(locationPoint, locationPoint.offset(1, 0));
            refFigures.add(axis);
            this.recordAddReferenceFigure(primitive, axis);
            this.recordConstrainParallel(this.definition.getSystemHorizontalReferenceAxis(), axis);
            this.recordConstrainCoincident(refPoint, axis);
            // The reference set groups the primary point, every auxiliary point and the axis, in
            // that order. It is forced into the solution like the primary point.
            ReferenceSetUV refSet = constraints.newReferenceSet();
            this.recordAddReferenceSet(primitive, refSet, refFigures);
            this.recordForceGeometryInSolution(refSet);
        }
        public virtual void recordRemoveDimension(BlockDimension dimension)
        {
            Object dim = dimension.getDimension().getDriver();
            // Only a driver that is a constraint is narrowed and removed; a null driver or any
            // other driver goes straight to the dimension removal.
            if (dim is IConstraintUV)
            {
                ConstraintUV constraint = (ConstraintUV)this.orb.narrow((IConstraintUV)dim);
                // The driving constraint is recorded for removal before the dimension itself.
                this.recordRemoveConstraint(constraint);
            }
            this.recordSessionChange(new BlockDefinitionSession.RemoveBlockDimensionItem(this, dimension));
        }
        public virtual void recordRemoveHatch(Hatch hatch)
        {
            this.recordSessionChange(new BlockDefinitionSession.RemoveHatchItem(this, hatch));
            // After the removal is recorded, a localized message is posted to the collaboration
            // session.
            this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_13"));
        }
        public virtual void recordRemoveInstance(BlockInstance instance)
        {
            this.recordSessionChange(new BlockDefinitionSession.RemoveInstanceItem(this, instance));
        }
        //  <exception cref="ParameterException"> if value was not accepted </exception>
        public virtual Pair setDrivingDimensionValue(BlockDimension dimension, Object value)
        {
            Parameter parameter = dimension.getParameterLocal();
            IEngineeringSession session = this.getParameterSession(dimension);
            ConstraintContextUV constraintContext = definition.getConstraintContext();
            // The transaction variable is null when the session already had a current parameter
            // transaction; otherwise it holds the one opened here.
            IParameterTransaction transaction = ((session.getCurrentParameterTransaction()) == null) ? session.openParameterTransaction() : null;
            // The old value is taken as the parameter's equation when it has one and as its plain
            // value otherwise, so the returned pair can reinstate either form.
            Object oldValue = (parameter.hasEquation()) ? parameter.getEquation() : parameter.getValue();
            session.setParameterValue(parameter, value);
            // With a transaction already open, the dimension's cached data is reset and the
            // context evaluated immediately. When this call opened the transaction, it closes that
            // transaction instead.
            if (transaction == null)
            {
                dimension.resetCachedData();
                constraintContext.evaluateAll();
            }
            else
            {
                session.closeParameterTransaction();
            }
            // The pair always carries Boolean.FALSE first and the previous value or equation
            // second.
            return new Pair(java.lang.Boolean.FALSE, oldValue);
        }
        //  DOF annotation code
        private void  addDOFPropertyAnnotation(BlockPrimitive primitive, int primaryDOFStatus)
        {
            // Primitives that cannot carry a DOF annotation get nothing added.
            if (!primitive.canHaveDOFAnnotation())
            {
                return;
            }
            DOFPropertyAnnotation annotation = new DOFPropertyAnnotation(primitive, 0, this.getAnnotationOptions(), this.getHeaderProperties());
            annotation.setStatus(primaryDOFStatus);
            AtPrimitivePointHolderXYZ anchorPointHolder = new AtPrimitivePointHolderXYZ(primitive, primaryDOFStatus);
            // The anchor status sequence holds the anchor point as a PointXYZ at its front and the
            // attachment point index as a boxed Integer at its back.
            Sequence anchorPointStatus = anchorPointHolder.getAnchorPointStatus();
            annotation.setAttachmentPointIndex(((java.lang.Integer)anchorPointStatus.back()).intValue());
            PointHolderXYZ anchorPointProducer = new PointHolderXYZ((PointXYZ)anchorPointStatus.front());
            annotation.setAnchorPoint(anchorPointProducer);
            // The annotation's first leader is drawn from the fixed anchor point to the point
            // holder on the primitive.
            Leader leader = (Leader)annotation.getLeaders().front();
            leader.setToPoint(anchorPointHolder);
            leader.setFromPoint(anchorPointProducer);
            this.getBlockDefinition().addAnnotationHolder(new AnnotationHolder(annotation), primitive);
        }
        private void  addTransformedPrimitives(Sequence primitives, TransformUV transform, bool areDisplayPimitives, bool areFixed)
        {
            java.util.Enumeration primitiveEnum = primitives.elements();
            while (primitiveEnum.hasMoreElements())
            {
                BlockPrimitive primitive = (BlockPrimitive)primitiveEnum.nextElement();
                FigureUV figure = primitive.getFigure();
                // The transform is applied to the figure returned by the primitive. A new
                // primitive is then created from it with the given display and fixed flags and the
                // original header properties, one per input primitive.
                figure.applyTransform(transform);
                this.newPrimitive(figure, areDisplayPimitives, areFixed, primitive.getHeaderProperties());
            }
        }
        private void  buildPrimitiveReferenceFigures(IBlockPrimitive primitive)
        {
            BlockPrimitive blockPrimitive = (BlockPrimitive)primitive;
            // Reference figures are built only for a primitive that has no primary reference
            // figure yet; otherwise this is a no-op.
            if (blockPrimitive.getPrimaryReferenceFigureLocal() == null)
            {
                // The router runs between opening and closing a change transaction, so every
                // reference figure it produces falls inside that one transaction.
                this.openChangeTransaction();
                FigureRouter builder = new BlockDefinitionSession.BuildReferenceFiguresRouter(this, blockPrimitive);
                builder.execute(blockPrimitive.getFigure());
                this.closeChangeTransaction();
            }
        }
        private bool  checkDimensionStatus(BlockDimension blockDimension)
        {
            Object driver = blockDimension.getDimension().getDriver();
            // A dimension whose driver is not a constraint counts as status 0. Only statuses 0 and
            // 11 return true; every other constraint status returns false.
            int constStatus = (!(driver is IConstraintUV)) ? 0 : ((IConstraintUV)driver).getStatus();
            switch (constStatus)
            {
                case 0:
                case 11:
                    return true;
            }
            return false;
        }
        private void  deepCopyDefinitionsAndAdd(BlockDefinition newDefinition, com.fenvovio.jgl.Container localDefinitions)
        {
            // Only sequence containers are handled; any other container kind adds nothing.
            if (localDefinitions is com.fenvovio.jgl.Sequence)
            {
                com.fenvovio.jgl.Sequence localSequence = (com.fenvovio.jgl.Sequence)localDefinitions;
                ForwardIterator it = localSequence.start();
                while (!it.atEnd())
                {
                    var taggedDef = (TaggedFieldDefinition)it.nextElement();
                    // Each element is added to the new definition as retrieved from the local
                    // sequence.
                    newDefinition.addTaggedFieldDefinition(taggedDef);
                }
            }
        }
        /// <summary>
        /// Collects, recursively, every display primitive connected to the given one through
        /// coincident endpoints. For example, a line from (0,0) to (1,0) and one from (1,0) to
        /// (1,1) are linked because the first end equals the second start.
        /// </summary>
        private void  findAdjacentPrimitives(IBlockPrimitive blockPrimitive, HashSet adjacentPrimitives)
        {
            BlockDefinitionSession session = this;
            FigureUV blockFigure = blockPrimitive.getFigure();
            PointUV startPoint = blockFigure.getStart();
            PointUV endPoint = blockFigure.getEnd();
            Sequence displayPrimitives = getDefinition().getDisplayPrimitives();
            ForwardIterator dpIt = displayPrimitives.start();
            while (!dpIt.atEnd())
            {
                IBlockPrimitive dispPrimitive = (IBlockPrimitive)dpIt.nextElement();
                if (blockPrimitive.Equals(dispPrimitive))
                {
                }
                else
                {
                    FigureUV dispFigure = dispPrimitive.getFigure();
                    PointUV dpStartPoint = dispFigure.getStart();
                    PointUV dpEndPoint = dispFigure.getEnd();
                    // Any of the four start and end pairings counts as a touch when the points
                    // agree within a tolerance of 1e-06.
                    if ((startPoint.equals(dpEndPoint, 1e-06)) || (endPoint.equals(dpStartPoint, 1e-06)) || (startPoint.equals(dpStartPoint, 1e-06)) || (endPoint.equals(dpEndPoint, 1e-06)))
                    {
                        // The set's add returns null only when the primitive was not already
                        // present. Recursion therefore continues only from newly found primitives,
                        // which keeps the search from looping around closed profiles.
                        Object found = adjacentPrimitives.add(dispPrimitive);
                        if (found == null)
                        {
                            session.findAdjacentPrimitives(dispPrimitive, adjacentPrimitives);
                        }
                    }
                }
            }
            // The starting primitive is added last, so the result contains it as well as its
            // neighbors.
            adjacentPrimitives.add(blockPrimitive);
        }
        //  <param name="primitive"> the primitive the reference figure belongs to </param>
        //  <param name="isStart"> true if start point is to be found, false if end point </param> 
        private IReferencePointUV findNearestReferencePoint(IBlockPrimitive primitive, bool isStart)
        {
            BlockPrimitive blockPrimitive = (BlockPrimitive)this.orb.narrow(primitive);
            FigureUV figure = blockPrimitive.getFigure();
            LineUV line = null;
            CircularArcUV arc = null;
            PointUV point = null;
            // Only lines and circular arcs have a usable start and end here; every other figure
            // type returns null.
            if (figure is LineUV)
            {
                line = (LineUV)figure;
            }
            else if (figure is CircularArcUV)
            {
                arc = (CircularArcUV)figure;
            }
            else
            {
                return null;
            }
            if (isStart)
            {
                point = (line == null) ? arc.getStart() : line.getStart();
            }
            else
            {
                point = (line == null) ? arc.getEnd() : line.getEnd();
            }
            // The chosen endpoint is resolved to whichever of the primitive's reference points
            // lies nearest to it.
            return blockPrimitive.findNearestReferencePoint(point);
        }
        private String getGeometryStatusString(IReferenceFigureUV figure)
        {
            // The one-element array acts as an output slot that getGeometryStatus fills with the
            // status text, while its return value is the numeric status type.
            String[] s = new String[1];
            this.definition.getConstraintContext().getGeometryStatus((ReferenceFigureUV)this.orb.narrow(figure), s);
            return s[0];
        }
        private int getGeometryStatusType(IReferenceFigureUV figure)
        {
            String[] s = new String[1];
            return this.definition.getConstraintContext().getGeometryStatus((ReferenceFigureUV)this.orb.narrow(figure), s);
        }
        private int getMagnitudeStatus(BlockPrimitive primitive)
        {
            FigureUV figure = primitive.getFigure();
            // Codes returned: 2 when the primitive's size can be constrained, 1 when it cannot.
            // For lines this is decided by the distance between the endpoint reference points, and
            // for circles and circular arcs by the radius.
            if (figure is LineUV)
            {
                IReferencePointUV startPoint = primitive.getReferencePoint(figure.getStart());
                IReferencePointUV endPoint = primitive.getReferencePoint(figure.getEnd());
                return (this.canConstrainDistance(startPoint, endPoint, null)) ? 2 : 1;
            }
            else if (figure is CircleUV || figure is CircularArcUV)
            {
                return (this.canConstrainRadius((IReferenceCircleUV)primitive.getPrimaryReferenceFigure())) ? 2 : 1;
            }
            else if (figure is EllipseUV || figure is EllipticalArcUV)
            {
                EllipticalFigureUV ellipticalFigure = (EllipticalFigureUV)figure;
                IReferencePointUV centerPoint = primitive.getReferencePoint(ellipticalFigure.getCenter());
                IReferencePointUV majorPoint = primitive.getReferencePoint(ellipticalFigure.getMajorRadiusPoint());
                IReferencePointUV minorPoint = primitive.getReferencePoint(ellipticalFigure.getMinorRadiusPoint());
                bool majorOk = this.canConstrainDistance(centerPoint, majorPoint, null);
                bool minorOk = this.canConstrainDistance(centerPoint, minorPoint, null);
                // For ellipses both radii are checked from the center point: both constrainable
                // gives 2, only the major gives 3, only the minor gives 4, neither gives 1.
                if (majorOk && minorOk)
                {
                    return 2;
                }
                else if (majorOk)
                {
                    return 3;
                }
                else if (minorOk)
                {
                    return 4;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                // Figure types not listed above always report 2.
                return 2;
            }
        }
        private int getReferenceFigureStatus(ReferenceFigureUV refFigure)
        {
            BlockDefinitionSession session = this;
            // Geometry status types 1, 10 and 3 map to 0; every other type maps to 2.
            switch (session.getGeometryStatusType(refFigure))
            {
                case 1:
                case 10:
                case 3:
                    return 0;
                default:
                    return 2;
            }
        }
        private ReferenceSetUV getReferenceSet(BlockPrimitive primitive)
        {
            // Returns the first reference set among the primitive's reference figures, or null
            // when it has none.
            ForwardIterator refIt = primitive.getReferenceFigures().start();
            while (!refIt.atEnd())
            {
                Object refFigure = refIt.nextElement();
                if (refFigure is ReferenceSetUV)
                {
                    return (ReferenceSetUV)refFigure;
                }
            }
            return null;
        }
        /*  Finds the external constraints that need to removed before
    *  sourcePrimitives can be removed. Adds cascaded constraints.
    *  <p>
    *  All ReferenceFigures are considered unless ReferencePoints that are
    *  not also reference figures of the sourcePrimitives.  This allows
    *  shared points (e.g. among Sketch primitives forming a profile) to
    *  be retained if some of the otherwise referenced primitives are
    *  being removed.
    *
    *  @param sourcePrimitives the primitives being removed
    *  @param allConstraints all constraints
    *  @param allRefFigures the reference figures of the sources
    *  @return an empty Sequence if no constraints were directly influenced by the sourcePrimitives or
    *          a Sequence containing 1 or more Constraints if the sources are influenced.
    */
        private Sequence getRemovedConstraints(com.fenvovio.jgl.Container sourcePrimitives, com.fenvovio.jgl.OrderedSet allConstraints, com.fenvovio.jgl.OrderedSet allRefFigures)
        {
            // A constraint is removed when it touches a source reference figure that is not a
            // point, or a point not shared with other primitives. A constraint that touches only
            // shared points is removed only if it is a midpoint, equal distance, intersection or
            // symmetry constraint that is also external to a source primitive.
            BlockDefinitionSession session = this;
            Sequence removedConstraints = new com.fenvovio.jgl.Array();
            Sequence sourceRefExternalConstraints = new com.fenvovio.jgl.Array();
            bool _commonExternalsCollected_ = false;
            ForwardIterator consIt = allConstraints.start();
            while (!consIt.atEnd())
            {
                ConstraintUV constraint = (ConstraintUV)consIt.nextElement();
                // The constraint's reference figures are copied into an ordered set so they can be
                // intersected with the source figures; only the overlap is examined.
                OrderedSet refFiguresCopy = new OrderedSet();
                Copying.copy(constraint.getReferenceFigures(), refFiguresCopy);
                OrderedSet refFiguresInt = refFiguresCopy.intersection(allRefFigures);
                ForwardIterator refOnSourceIt = refFiguresInt.start();
                while (!refOnSourceIt.atEnd())
                {
                    IReferenceFigureUV refFigure = (IReferenceFigureUV)refOnSourceIt.nextElement();
                    if ((!(refFigure is IReferencePointUV)) || (!session.isReferencePointShared(sourcePrimitives, (IReferencePointUV)refFigure)))
                    {
                        removedConstraints.add(constraint);
                        // Breaking after the add keeps each constraint in the result at most once,
                        // even when several of its figures qualify.
                        break;
                    }
                    if ((constraint is ConstraintMidPointUV) || (constraint is ConstraintEqualDistanceUV) || (constraint is ConstraintIntersectionUV) || (constraint is ConstraintSymmetryUV))
                    {
                        // found a cascade case here, determine the other end that
                        // must be considered second
                        if (!_commonExternalsCollected_)
                        {
                            ForwardIterator sourceIt = sourcePrimitives.start();
                            while (!sourceIt.atEnd())
                            {
                                Primitive primitive = (Primitive)sourceIt.nextElement();
                                Sequence externals = findExternalConstraints(primitive);
                                Copying.copy(externals, sourceRefExternalConstraints);
                            }
                            _commonExternalsCollected_ = true;
                        }
                        if (sourceRefExternalConstraints.contains(constraint))
                        {
                            removedConstraints.add(constraint);
                            break;
                        }
                    }
                }
            }
            return removedConstraints;
        }
    }
}
