/*
 * Builds sketch primitives from picked design objects and answers constraint questions for the
 * sketch, mostly through the sketch's constraint context and its relations consort. Remote
 * references are passed through orb.narrow before they are compared or handed to the context. The
 * distance and radius tests add a trial constraint, evaluate the definition, read its status and
 * then remove it; the distance test also restores a geometry snapshot. Adding relations runs
 * inside a change transaction: open, record a snapshot before, add, then either record a snapshot
 * after and close, or cancel. Constraints are split into external and internal by subtracting what
 * the consort reports as internal.
 */
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.sketchXYZ;
using com.renvonix.constraint;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;

namespace com.renvonix.design.server.sketchXYZ {

    public partial class SketchXYZSession : ReplicatingSession, com.renvonix.design.sketchXYZ.ISketchXYZSession, ISketchXYZSessionReplicatedInternal, com.renvonix.engineering.ISketchConstraintSession {
        /// <summary>
        /// Dispatches on the runtime type of source, moves its geometry into sketch space with the
        /// target proxy's transform, and wraps the needed points or planes as new reference
        /// figures. Returns null when source matches no branch, a face has no normal plane, or no
        /// geometry could be obtained. The recorded source is the producer when a branch made one,
        /// otherwise the target proxy.
        /// </summary>
        public virtual IFigurePrimitiveXYZ newPrimitiveForObject(IMember context, IRemote source, PointXYZ pickPoint, bool display, bool rememberAssociation, bool isHelper, IDesignSketch sketchUV) {
            IDesignMember member = (IDesignMember) context;
            IFigurePrimitiveXYZ primitive = null;
            IGeometryProducer producer = null;

            // Carries the same value as rememberAssociation; the primitive constructors get this
            // copy, while setPrimitiveSource below gets the argument itself.
            bool localAssociationFlag = rememberAssociation;
            // Made before the dispatch because every branch uses its transform, and it is the
            // fallback source when no producer is created.
            OperationTargetProxy targetProxy = designSession.newTargetProxy(member, source);

            if (source is IEdge) {
                IEdge edge = (IEdge) source;

                // With a pick point the edge becomes an axis at the picked end; the producer is
                // kept so it, not the proxy, becomes the primitive's source.
                if (pickPoint != null) {
                    EdgeEndAxisInfoHolder info = new EdgeEndAxisInfoHolder(context, edge, pickPoint);
                    producer = designSession.getGeometryProducer(info);
                    AxisXYZ axis = (AxisXYZ) producer.calculateValidGeometry();
                    // No valid axis means nothing is built, and the method returns before any
                    // reference points are created.
                    if (axis == null)
                        return null;

                    // The axis is stored as a line primitive between two new reference points, not
                    // as a reference axis.
                    LineXYZ line = axis.asLine();
                    PointXYZ start = line.getStart();
                    PointXYZ end = line.getEnd();

                    IReferencePointXYZ startRef = newReferencePoint(start);
                    IReferencePointXYZ endRef = newReferencePoint(end);

                    primitive = newLinePrimitive(startRef, endRef, display, localAssociationFlag, getHeaderProperties());
                }
                else {
                    // Without a pick point the whole edge is mapped to a figure and moved into
                    // sketch space in place before it is wrapped.
                    FigureXYZ figure = edge.mapToFigureXYZ();
                    if (figure == null)
                        return null;

                    TransformXYZ transform = targetProxy.getTransform();
                    figure.applyTransform(transform);
                    primitive = newPrimitive(figure, display, localAssociationFlag, getHeaderProperties());
                }
            }
            else if (source is IFace) {
                IFace face = (IFace) source;

                // Faces without a normal plane leave primitive null, so the method returns null
                // for them.
                if (face.hasNormalPlane()) {
                    PlaneXYZ normalPlane = face.getNormalPlane();
                    TransformXYZ transform = targetProxy.getTransform();
                    normalPlane = transform.transform(normalPlane);

                    IReferencePlaneXYZ surfaceRef = newReferencePlane(normalPlane);
                    // Records the reference plane through recordForceGeometryInSolution before the
                    // plane primitive is built on it.
                    forceGeometryInSolution(surfaceRef);

                    primitive = newPlanePrimitive(surfaceRef, display, localAssociationFlag);
                }
            }
            else if (source is IDesignPlane) {
                IDesignPlane plane = (IDesignPlane) source;
                PlaneXYZ normalPlane = plane.getPlane();
                TransformXYZ transform = targetProxy.getTransform();
                normalPlane = transform.transform(normalPlane);

                IReferencePlaneXYZ surfaceRef = newReferencePlane(normalPlane);
                forceGeometryInSolution(surfaceRef);

                primitive = newPlanePrimitive(surfaceRef, display, localAssociationFlag);
            }
            else if (source is IDesignAxis) {
                IDesignAxis axis = (IDesignAxis) source;
                // Uses the axis's own line when it has one, otherwise builds one with
                // newLineForAxis; the null check below tests the transformed line.
                LineXYZ line = (axis.getLine() != null) ? axis.getLine() : newLineForAxis(axis);
                line = targetProxy.getTransform().transform(line);
                if (line != null) {
                    PointXYZ start = line.getStart();
                    PointXYZ end = line.getEnd();

                    IReferencePointXYZ startRef = newReferencePoint(start);
                    IReferencePointXYZ endRef = newReferencePoint(end);

                    primitive = newLinePrimitive(startRef, endRef, display, localAssociationFlag, getHeaderProperties());
                }
            }
            else if (source is IVertex || source is IDesignPoint) {
                // Vertices and design points share one path; both end as a node primitive on one
                // new reference point.
                PointXYZ point = source is IVertex ?
                    ((IVertex) source).getPoint() :
                    ((IDesignPoint) source).getPoint();
                point = targetProxy.getTransform().transform(point);

                if (point != null) {
                    IReferencePointXYZ pointRef = newReferencePoint(point);
                    primitive = newNodePrimitive(pointRef, display, localAssociationFlag, true);
                }
            }
            else if (source is IBlockPrimitive) {
                // Casts to the concrete BlockPrimitive and SimpleFigureUV, so other
                // implementations would throw InvalidCastException.
                BlockPrimitive blkPrimitive = (BlockPrimitive) source;
                SimpleFigureUV figure = (SimpleFigureUV) blkPrimitive.getFigure();
                PlaneXYZ plane = sketchUV.getPlane();
                // The UV figure is lifted onto sketchUV's plane, so sketchUV must not be null on
                // this path.
                FigureXYZ figureXYZ = figure.mapToFigureXYZ(plane);
                figureXYZ.applyTransform(targetProxy.getTransform());

                primitive = newPrimitive(figureXYZ, display, localAssociationFlag, getHeaderProperties());
                // The block primitive's integer ID, written as a decimal string, names the figure
                // within sketchUV for the producer, which then becomes the recorded source.
                string sketchFigureID = java.lang.Integer.toString(blkPrimitive.getID());
                producer = designSession.getSketchFigureProducer(context, sketchUV, sketchFigureID);
            }
            else if (source is IReferencePointUV) {
                // Delegates to the node builder with true for rememberAssociation whatever was
                // passed, and returns at once, so the setPrimitiveSource call below is skipped
                // here.
                return newPrimitiveNodeForObject(context, source, pickPoint, display, true, isHelper, sketchUV, true);
            }

            // A source is recorded only when some branch produced a primitive.
            if (primitive != null) {
                setPrimitiveSource(primitive, (producer != null ? producer : targetProxy), rememberAssociation, isHelper);
            }

            return primitive;
        }

        /// <summary>
        /// Scans every design state in order and returns the first defined sketch whose block
        /// definition display primitives contain the given primitive, or null when none does.
        /// </summary>
        public virtual IDesignSketch findSketchForPrimitive(IBlockPrimitive blockPrimitive) {
            ForwardIterator iterator = designSession.getAllStates().start();

            while (iterator.hasMoreElements()) {
                IDesignState state = (IDesignState) iterator.nextElement();

                if (state.definesSketch()) {
                    IDesignSketch sketch = state.getDefinedSketch();

                    if (sketch != null && sketch.getBlockDefinition().getDisplayPrimitives().contains(blockPrimitive))
                        return sketch;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a planar angle test constraint with AngleUV.PI and 0, and reports true only when
        /// its check of the two axes returns 0. Unlike the distance and radius tests, it does not
        /// narrow the references or try a trial solve.
        /// </summary>
        public virtual bool canConstrainAngle(IReferenceAxisXYZ refStart, IReferenceAxisXYZ refEnd) {
            com.renvonix.constraint.server.ConstraintContextXYZ constraintContext = sketch.getConstraintContext();

            Sequence sequence = new Array();
            sequence.add(refStart);
            sequence.add(refEnd);

            com.renvonix.constraint.server.ConstraintPlanarAngleXYZ testAngle = constraintContext.newPlanarAngleConstraint(AngleUV.PI, 0);
            return (testAngle.check(refStart, refEnd) == 0) ? true : false;
        }

        /// <summary>
        /// Narrows both references, then checks a distance constraint of 1.0. A check result of 0
        /// means allowed. Results 1 or 2 lead to a trial solve that returns true only if the solved
        /// status equals TANGENT_CONTINUOUS_CONSORT. Any other result means false.
        /// </summary>
        public virtual bool canConstrainDistance(IReferenceFigureXYZ refStart, IReferenceFigureXYZ refEnd) {
            refStart = (IReferenceFigureXYZ) orb.narrow(refStart);
            refEnd = (IReferenceFigureXYZ) orb.narrow(refEnd);

            com.renvonix.constraint.server.ConstraintContextXYZ constraintContext = sketch.getConstraintContext();
            com.renvonix.constraint.server.ConstraintDistanceXYZ testDistance = constraintContext.newDistanceConstraint(1.0d);

            int result = testDistance.check(refStart, refEnd);

            if (result == 0)
                return true;
            if (result == 1 || result == 2) {
                // The snapshot is taken before the trial constraint, so geometry moved by
                // evaluateDefinition can be put back afterwards.
                Sequence snapshot = com.renvonix.constraint.server.ResizerXYZ.getSnapshot(sketch.getConstraintContext());

                testDistance.constrain(refStart, refEnd);
                evaluateDefinition();
                int status = testDistance.getStatus();
                // The trial constraint is removed right after its status is read, so it never
                // stays in the sketch whatever the outcome.
                testDistance.remove();

                // A resizer over the same context, with flag true, puts back the geometry captured
                // before the trial.
                com.renvonix.constraint.server.ResizerXYZ resizer = new com.renvonix.constraint.server.ResizerXYZ(sketch.getConstraintContext(), true);
                resizer.restoreSnapshot(snapshot);

                return (status == TANGENT_CONTINUOUS_CONSORT) ? true : false;
            }
            return false;
        }

        /// <summary>
        /// The test radius is the circle's current radius, so the trial constraint matches the
        /// existing geometry. Check results are handled as in canConstrainDistance, but no snapshot
        /// is taken; the definition is evaluated again after the trial constraint is removed.
        /// </summary>
        public virtual bool canConstrainRadius(IReferenceCircleXYZ refCircle) {
            refCircle = (IReferenceCircleXYZ) orb.narrow(refCircle);

            com.renvonix.constraint.server.ConstraintContextXYZ constraintContext = sketch.getConstraintContext();
            com.renvonix.constraint.server.ConstraintCircularXYZ testCircular = constraintContext.newRadiusConstraint(refCircle.getCircle().getRadius());

            int result = testCircular.check(refCircle);

            if (result == 0)
                return true;
            if (result == 1 || result == 2) {
                testCircular.constrain(refCircle);
                evaluateDefinition();

                int status = testCircular.getStatus();
                testCircular.remove();

                // Re-evaluates with the trial constraint gone, so the solved state no longer
                // reflects it.
                evaluateDefinition();

                return (status == TANGENT_CONTINUOUS_CONSORT) ? true : false;
            }

            return false;
        }

        /// <summary>
        /// Same as the three-argument form with no help points.
        /// </summary>
        public virtual bool checkSketchRelations(int type, Sequence items) {
            return checkSketchRelations(type, items, null);
        }

        /// <summary>
        /// A negative constraint balance answers false without asking the consort. A balance of 0,
        /// which is also reported when there is no sketch or context, lets the check go ahead.
        /// items are narrowed as a container; helpPoints are passed as they are.
        /// </summary>
        public virtual bool checkSketchRelations(int type, Sequence items, Sequence helpPoints) {
            return (getConstraintBalance() >= 0)
                ? getSketchRelationsConsort().checkRelations(type, (Sequence) orb.narrowContainer(items), helpPoints)
                : false;
        }

        /// <summary>
        /// Detaches the parent observer and terminates the design sketch before base teardown; each
        /// null check lets close run when that part was never set up.
        /// </summary>
        public override void closeSession() {
            if (designSession != null) {
                designSession.deleteObserver(parentObserver);
            }

            if (designSketch != null) {
                designSketch.terminate();
            }
            designSketch = null;

            base.closeSession();
        }

        /// <summary>
        /// Constraints attached to one narrowed reference figure, as reported by the sketch's
        /// constraint context.
        /// </summary>
        public virtual Sequence findConstraints(IReferenceFigureXYZ figureA) {
            return sketch.getConstraintContext().findConstraints((IReferenceFigureXYZ) orb.narrow(figureA));
        }

        /// <summary>
        /// Constraints shared by both narrowed reference figures.
        /// </summary>
        public virtual Sequence findConstraints(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB) {
            return sketch.getConstraintContext().findConstraints((IReferenceFigureXYZ) orb.narrow(figureA), (IReferenceFigureXYZ) orb.narrow(figureB));
        }

        /// <summary>
        /// The cast throws InvalidCastException when figure is not a reference figure.
        /// </summary>
        public virtual Sequence findExternalConstraints(IRemote figure) {
            Sequence external = findExternalConstraints((IReferenceFigureXYZ) figure);

            return external;
        }

        /// <summary>
        /// Takes all constraints on the figure and drops those the consort reports as internal to
        /// the primitives that use it. For example, with constraints A, B and C and internal {B},
        /// the result is A and C. A null constraint list gives an empty result.
        /// </summary>
        public virtual Sequence findExternalConstraints(IReferenceFigureXYZ figure) {
            Sequence external = new Array();
            IReferenceFigureXYZ refFigure = (IReferenceFigureXYZ) orb.narrow(figure);
            Sequence constraints = findConstraints(refFigure);
            if (constraints == null)
                return external;

            // Get figure constraints related to primitives
            Sequence relatedPrimitives = findPrimitivesRelatedTo(refFigure);
            Sequence internals = getSketchRelationsConsort().findReferenceFigureInternalConstraints(refFigure, relatedPrimitives);

            java.util.Enumeration enumera = constraints.elements();
            while (enumera.hasMoreElements()) {
                IConstraintXYZ constraint = (IConstraintXYZ) enumera.nextElement();
                if (internals.contains(constraint))
                    continue;

                external.add(constraint);
            }
            return external;
        }

        /// <summary>
        /// Collects constraints on each of the primitive's reference figures, plus constraints
        /// shared by each pair of successive reference points in that order, then drops those the
        /// consort reports as internal to the primitive. For figures P1, line, P2, the pairs
        /// checked are just P1 and P2, because lastPoint is only updated on points.
        /// </summary>
        public virtual Sequence findExternalConstraints(IPrimitiveXYZ primitive) {
            Sequence external = new Array();
            Sequence externalAll = new Array();
            PrimitiveXYZ refPrimitive = (PrimitiveXYZ) orb.narrow(primitive);
            Sequence refFigures = refPrimitive.getReferenceFigures();

            IReferenceFigureXYZ lastPoint = null;

            ForwardIterator iterator = refFigures.start();
            while (!iterator.atEnd()) {
                IReferenceFigureXYZ refFigure = (IReferenceFigureXYZ) iterator.get();
                // External Constraints
                Sequence constraints = findConstraints(refFigure);
                Sequence pointConstraints = null;

                if (refFigure is IReferencePointXYZ) {
                    if (lastPoint != null)
                        pointConstraints = findConstraints(lastPoint, (IReferencePointXYZ) refFigure);
                    lastPoint = (IReferencePointXYZ) refFigure;
                }

                if (constraints != null) {
                    java.util.Enumeration enumera = constraints.elements();
                    while (enumera.hasMoreElements()) {
                        object constraint = enumera.nextElement();
                        // The contains test removes duplicates, so a constraint reached through
                        // two figures, or through both a figure and a point pair, is listed once.
                        if (!externalAll.contains(constraint))
                            externalAll.add(constraint);
                    }
                }
                if (pointConstraints != null) {
                    java.util.Enumeration enumera = pointConstraints.elements();
                    while (enumera.hasMoreElements()) {
                        object constraint = enumera.nextElement();
                        if (!externalAll.contains(constraint))
                            externalAll.add(constraint);
                    }
                }
                iterator.advance();
            }

            // Internal Constraints
            Sequence internals = getSketchRelationsConsort().findPrimitiveInternalConstraints(refPrimitive);

            java.util.Enumeration allEnumera = externalAll.elements();
            while (allEnumera.hasMoreElements()) {
                // Casts to the concrete server ConstraintXYZ, unlike the interface cast in the
                // figure overload, so entries must be that class.
                com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ) allEnumera.nextElement();
                if (internals.contains(constraint))
                    continue;
                external.add(constraint);
            }

            return external;
        }

        public virtual Sequence findExternalConstraints(IPrimitive primitive) {
            Sequence external = null;

            return external;
        }

        /// <summary>
        /// Returns the first related FigurePrimitiveXYZ whose figure is a NodeXYZ, or null. Normal
        /// primitives are searched before construction primitives, following the order of
        /// findPrimitivesRelatedTo.
        /// </summary>
        public virtual IFigurePrimitiveXYZ findNodePrimitive(IReferencePointXYZ refPoint) {
            ForwardIterator iterator = findPrimitivesRelatedTo(refPoint).start();

            while (iterator.hasMoreElements()) {
                object item = iterator.nextElement();

                if (item is FigurePrimitiveXYZ) {
                    FigurePrimitiveXYZ primitive = (FigurePrimitiveXYZ) item;
                    if (primitive.getFigure() is NodeXYZ) {
                        return primitive;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The cast throws InvalidCastException for anything that is not a reference figure.
        /// </summary>
        public virtual Sequence findPrimitivesRelatedTo(IRemote referenceFigure) {
            return findPrimitivesRelatedTo((IReferenceFigureXYZ) referenceFigure);
        }

        /// <summary>
        /// A null figure gives an empty sequence. Otherwise the narrowed reference is looked for
        /// among the reference figures of every normal primitive, then every construction
        /// primitive, so the result lists normal matches first.
        /// </summary>
        public virtual Sequence findPrimitivesRelatedTo(IReferenceFigureXYZ referenceFigure) {
            Sequence relatedPrimitives = new Array();
            if (referenceFigure == null)
                return relatedPrimitives;

            referenceFigure = (IReferenceFigureXYZ) orb.narrow(referenceFigure);

            Sequence primitives = sketch.getNormalPrimitives();
            ForwardIterator iterator = primitives.start();
            while (!iterator.atEnd()) {
                PrimitiveXYZ primitive = (PrimitiveXYZ) iterator.nextElement();
                if (primitive.getReferenceFigures().contains(referenceFigure)) {
                    relatedPrimitives.add(primitive);
                }
            }

            primitives = sketch.getConstructionPrimitives();
            iterator = primitives.start();
            while (!iterator.atEnd()) {
                PrimitiveXYZ primitive = (PrimitiveXYZ) iterator.nextElement();
                if (primitive.getReferenceFigures().contains(referenceFigure)) {
                    relatedPrimitives.add(primitive);
                }
            }

            return relatedPrimitives;
        }

        public virtual void fixPrimitivesOnLayers(Sequence layers) {
        }

        /// <summary>
        /// Forwards straight to recordForceGeometryInSolution.
        /// </summary>
        public virtual void forceGeometryInSolution(IReferenceFigureXYZ inputGeometry) {
            recordForceGeometryInSolution(inputGeometry);
        }

        public virtual AnnotationOptions getAnnotationOptions() {
            return designSession.getAnnotationOptions();
        }

        public virtual Sequence getConstraints() {
            // Falls back to an empty sequence when there is no sketch or no constraint context.
            return (sketch == null || sketch.getConstraintContext() == null) ? new Array() : sketch.getConstraintContext().getConstraints();
        }

        public virtual int getConstraintBalance() {
            // A missing sketch or context reads as balance 0, which the relation checks treat as
            // not over-constrained.
            return (sketch == null || sketch.getConstraintContext() == null) ? 0 : sketch.getConstraintContext().getConstraintBalance();
        }

        public virtual com.renvonix.constraint.server.ConstraintContextXYZ getConstraintContextXYZ() {
            return (sketch != null) ? sketch.getConstraintContext() : null;
        }

        public virtual EntityLayerManager getEntityLayerManager() {
            EntityLayerManager manager = null;

            return manager;
        }

        public virtual string getGeometryStatus(IReferenceFigureXYZ figure) {
            string status = "";

            return status;
        }

        /// <summary>
        /// Created on first use with (0, null) and then reused, so every primitive built afterwards
        /// gets the same instance.
        /// </summary>
        public virtual EntityHeaderProperties getHeaderProperties() {
            if (headerProperties == null)
                headerProperties = new EntityHeaderProperties(0, null);
            return headerProperties;
        }

        public virtual IEngineeringSession getParameterSession() {
            return designSession;
        }

        public virtual IEngineeringSession getParameterSession(IDimensionPrimitiveXYZ dimension) {
            // A null dimension gives null; any other dimension gets the design session.
            return (dimension == null) ? null : designSession;
        }

        /// <summary>
        /// The center and helper reference points are removed from the context's list when they are
        /// set, so callers never see them.
        /// </summary>
        public virtual Sequence getReferencePoints() {
            Sequence points = sketch.getConstraintContext().getReferencePoints();

            if (centerRefPoint != null)
                points.remove(centerRefPoint);
            if (helperRefPoint != null)
                points.remove(helperRefPoint);

            return points;
        }

        public virtual DesignSketchXYZ getDesignSketchXYZ() {
            return designSketch;
        }

        /// <summary>
        /// Display primitives are the normal primitives; this returns null rather than an empty
        /// sequence when there is no sketch.
        /// </summary>
        public virtual Sequence getDisplayPrimitives() {
            return getNormalPrimitives();
        }

        /// <summary>
        /// Guide primitives are the construction primitives, and the result is null when there is
        /// no sketch.
        /// </summary>
        public virtual Sequence getGuidePrimitives() {
            return getConstructionPrimitives();
        }

        public virtual Sequence getNormalPrimitives() {
            Sequence primitives;
            if (sketch != null) {
                primitives = sketch.getNormalPrimitives();
            }
            else
                primitives = null;
            return primitives;
        }

        public virtual Sequence getConstructionPrimitives() {
            Sequence primitives;
            if (sketch != null) {
                primitives = sketch.getConstructionPrimitives();
            }
            else
                primitives = null;
            return primitives;
        }

        public virtual UnitOptions getUnitOptions() {
            return designSession.getUnitOptions();
        }

        public virtual bool hasNormalPrimitiveXYZChanged(int index) {
            bool changed = false;

            return changed;
        }

        public virtual bool hasEqualSizeConstraint(IFigurePrimitiveXYZ PrimitiveXYZ) {
            bool hasEqualSize = false;

            return hasEqualSize;
        }

        public virtual bool hasMidPointConstraint(IFigurePrimitiveXYZ PrimitiveXYZ) {
            bool hasMidPoint = false;
            bool dummy = false;

            return (hasMidPoint && dummy) ? true : false;
        }

        /// <summary>
        /// The public reference-figure factories below each forward to their matching Local method.
        /// </summary>
        public virtual IReferenceAxisXYZ newReferenceAxis(PointXYZ start, PointXYZ end) {
            IReferenceAxisXYZ axis = newReferenceAxisLocal(start, end);

            return axis;
        }

        public virtual IReferenceAxisXYZ newReferenceAxis(AxisXYZ axis) {
            IReferenceAxisXYZ refAxis = newReferenceAxisLocal(axis);

            return refAxis;
        }

        public virtual IReferencePlaneXYZ newReferencePlane(PlaneXYZ plane) {
            IReferencePlaneXYZ refPlane = newReferencePlaneLocal(plane);

            return refPlane;
        }

        public virtual IReferencePointXYZ newReferencePoint(PointXYZ point) {
            IReferencePointXYZ refPoint = newReferencePointLocal(point);

            return refPoint;
        }

        public virtual void unFixPrimitivesOnLayers(Sequence layers) {
        }

        /// <summary>
        /// Same as the full form, with no help points and fixHelpParam false.
        /// </summary>
        public virtual bool addSketchRelations(int type, Sequence items, bool checkFirst) {
            return addSketchRelations(type, items, null, false, checkFirst);
        }

        /// <summary>
        /// With checkFirst false, the check is skipped; when the check fails, no transaction is
        /// opened and the result is false. Otherwise the relations are added inside a change
        /// transaction. The transaction is kept, and true returned, only if the add succeeds and
        /// the post-add test passes.
        /// </summary>
        public virtual bool addSketchRelations(int type, Sequence items, Sequence helpPoints, bool fixHelpParam, bool checkFirst) {
            Sequence refItems = (Sequence) orb.narrowContainer(items);

            if (!checkFirst || checkSketchRelations(type, items, helpPoints)) {
                openChangeTransaction();

                recordDefinitionSnapshotBeforeChange();

                // Taken before the add: when the balance is non-negative and the items' status
                // checks out, the same conditions must still hold after the add, or the change is
                // cancelled. When they did not hold before, any successful add is kept.
                bool needsTest = (getConstraintBalance() >= 0) && getSketchRelationsConsort().checkStatus(refItems);

                if (getSketchRelationsConsort().addRelations(type, refItems, helpPoints, fixHelpParam)) {
                    if (!needsTest || (getConstraintBalance() >= 0 && getSketchRelationsConsort().checkStatus(refItems))) {
                        recordDefinitionSnapshotAfterChange();

                        closeChangeTransaction();
                        // The collaboration message is posted only after the transaction has
                        // closed.
                        getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_14"));
                        return true;
                    }
                }
                // Reached when addRelations fails or the post-add test fails; it undoes the
                // transaction opened above before returning false.
                cancelChangeTransaction();
            }
            return false;
        }
    }
}
