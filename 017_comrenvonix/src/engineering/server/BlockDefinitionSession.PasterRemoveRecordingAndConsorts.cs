/*
 * Records edits to a block definition as session change items, keeps derived display state in step
 * with the definition, and creates helper consorts on demand. Parent-session notices come in
 * through the nested observable. It either calls updateParentSession at once or hands the call to
 * the parameter session's update thread broker. That method evaluates the definition, refreshes
 * reference points of primitives with auxiliary points, and then notifies this session's own
 * observers. Removal helpers turn a set of primitives, constraints, dimensions, parameters or
 * constraint symbols into one recorded change per element, and the paster routes copied content
 * through the same record methods.
 */
using System;
using com;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using System.Collections.Generic;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using Array = com.fenvovio.jgl.Array;
using Enumeration = java.util.Enumeration;

namespace com.renvonix.engineering.server
{
    public abstract partial class BlockDefinitionSession : ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
    {
        // Observable trampoline for parameter session changes
        [InnerAttribute]
        [JavaInterfaces("1;com/renvonix/engineering/server/IEngineeringSessionObserver;")]
        [JavaFlags(34)]
        private class BlockObservable : RemoteObservable, IEngineeringSessionObserver
        {
            /// <summary>
            /// Session whose parent updates this observer forwards; both paths through
            /// updateEngineeringSession end in its updateParentSession.
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private BlockDefinitionSession session;

            /// <summary>
            /// Handles a change notice from the parent session. With a broker, the call is wrapped
            /// in a BinaryFunctionImpl and handed to the broker, with parentSession and argument as
            /// its two operands. Without a broker, updateParentSession runs directly on the calling
            /// thread.
            /// </summary>
            public virtual void updateEngineeringSession(IEngineeringSession parentSession, object argument)
            {
                // Without a parameter session the notice is dropped, so no evaluation or observer
                // notification follows.
                if (session.parameterSession == null) return;
                IThreadBroker broker = session.parameterSession.getUpdateThreadBroker();
                if (broker == null)
                {
                    session.updateParentSession(parentSession, argument);
                }
                else
                {
                    broker.execute(null, new BinaryFunctionImpl(this), parentSession, argument);
                }
            }

            [JavaFlags(2)]
            public BlockObservable(BlockDefinitionSession session)
            {
                this.session = session;
                if (session == null)
                    ObjectImpl.getClass(session);
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }

            [JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
            [JavaFlags(32)]
            [InnerAttribute]
            public class BinaryFunctionImpl : BinaryFunction
            {
                /// <summary>
                /// Observable carried by the function so that the deferred call can still reach the
                /// session when the broker runs it.
                /// </summary>
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                [JavaFlags(32770)]
                private BlockObservable observable;

                /// <summary>
                /// The broker gets the parent session as first and the argument as second, in the
                /// order used in updateEngineeringSession, and the cast relies on that order. The
                /// result is always null because the update yields nothing.
                /// </summary>
                public virtual Object execute(Object first, Object second)
                {
                    observable.session.updateParentSession((IEngineeringSession)first, second);
                    return null;
                }

                public BinaryFunctionImpl(BlockObservable observable)
                {
                    this.observable = observable;
                    if (observable == null)
                        ObjectImpl.getClass(observable);
                }

                [JavaFlags(4227077)]
                [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                public virtual Object MemberwiseClone()
                {
                    ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }

                [JavaFlags(4227073)]
                public override String ToString()
                {
                    return ObjectImpl.jloToString(this);
                }
            }
        }

        // Inner class for pasting blocks
        [JavaFlags(34)]
        [InnerAttribute]
        private partial class BlockPaster : BlockCopier
        {
            /// <summary>
            /// Copier whose callbacks record each pasted primitive, reference figure and dependent
            /// point as a change on this session. The base copier is built with the source
            /// definition and this session's definition as target.
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private BlockDefinitionSession session;

            /// <summary>
            /// session.definition is read in the base-constructor call, before the field is
            /// assigned, so a null session fails there, before any check in the body.
            /// </summary>
            [JavaFlags(0)]
            public BlockPaster(BlockDefinitionSession session, BlockDefinition source) : base(source, session.definition)
            {
                this.session = session;
                if (session == null)
                    ObjectImpl.getClass(session);
            }

            [JavaFlags(4)]
            public override void addPrimitive(BlockPrimitive primitive, bool display)
            {
                // The display flag is passed through unchanged, and the third argument is false
                // for every pasted primitive.
                session.recordAddPrimitive(primitive, display, false);
            }

            [JavaFlags(4)]
            public override void addReferenceFigure(BlockPrimitive primitive, ReferenceFigureUV refFigure)
            {
                session.recordAddReferenceFigure(primitive, refFigure);
            }

            [JavaFlags(4)]
            public override void addDependentPoint(ReferencePointUV refPoint, IPointHolderUV dependent)
            {
                session.recordAddDependentPoint(refPoint, dependent);
            }
        }

        /// <summary>
        /// Re-creates a constraint of a known type between figure1 and figure2 (with their help
        /// data) and records it, returning the new constraint or null. The source constraint
        /// supplies only its type and values: distance, angle and status, radius and diameter flag,
        /// or equal-distance figure type. Each case asserts how many figures the source had: one
        /// for radius, four for equal distance, two otherwise.
        /// </summary>
        private ConstraintUV recordProperConstraint(ConstraintUV constraint, Sequence figures, ReferenceFigureUV figure1, Object helpData1, ReferenceFigureUV figure2, Object helpData2)
        {
            ConstraintUV result = null;
            int constraintType = constraint.getType();
            switch (constraintType)
            {
                case 0:
                    ErrorHandling.assert(figures.size() == 2);
                    result = recordConstrainDistance(figure1, figure2, null, ((ConstraintDistanceUV)constraint).getValue());
                    break;
                case 1:
                    ErrorHandling.assert(figures.size() == 2);
                    ConstraintAngleUV angleConstraint = (ConstraintAngleUV)constraint;
                    result = recordConstrainAngle(figure1, figure2, angleConstraint.getAngle(), angleConstraint.getAngleStatus());
                    break;
                case 2:
                    ErrorHandling.assert(figures.size() == 2);
                    result = recordConstrainConcentric(figure1, figure2);
                    break;
                case 3:
                    ErrorHandling.assert(figures.size() == 1);
                    // Whether the source implements IConstraintDiameterUV decides the diameter
                    // flag, so a diameter is recreated as a diameter.
                    result = recordConstrainRadius((ReferenceCircleUV)figure1, ((ConstraintCircularUV)constraint).getRadius(), constraint is IConstraintDiameterUV);
                    break;
                case 21:
                    ErrorHandling.assert(figures.size() == 2);
                    result = recordConstrainCollinear((ReferenceAxisUV)figure1, (ReferenceAxisUV)figure2);
                    break;
                case 18:
                    ErrorHandling.assert(figures.size() == 2);
                    result = recordConstrainNormal(figure1, helpData1, figure2, helpData2);
                    break;
                case 4:
                    ErrorHandling.assert(figures.size() == 2);
                    result = recordConstrainParallel(figure1, figure2);
                    break;
                case 5:
                    ErrorHandling.assert(figures.size() == 2);
                    result = recordConstrainPerpendicular(figure1, figure2);
                    break;
                case 6:
                    ErrorHandling.assert(figures.size() == 2);
                    result = recordConstrainCoincident(figure1, helpData1, figure2, helpData2);
                    break;
                case 7:
                    ErrorHandling.assert(figures.size() == 2);
                    result = recordConstrainTangent(figure1, helpData1, figure2, helpData2);
                    break;
                case 12:
                    ErrorHandling.assert(figures.size() == 2);
                    result = recordConstrainEqualRadius((ReferenceCircleUV)figure1, (ReferenceCircleUV)figure2);
                    break;
                // Equal distance keeps all four source figures but puts figure1 wherever a figure
                // equals figure2. Example: figures a, b, c, d with figure2 = c and figure1 = x
                // give a, b, x, d. The rebuilt sequence is cloned before it is passed on.
                case 13:
                    ErrorHandling.assert(figures.size() == 4);
                    Sequence figs = new Array();
                    {
                        ForwardIterator it = figures.start();
                        while (!it.atEnd())
                        {
                            ReferenceFigureUV f = (ReferenceFigureUV)it.get();
                            if (f.isEqual(figure2))
                            {
                                figs.add(figure1);
                            }
                            else
                            {
                                figs.add(f);
                            }
                            it.advance();
                        }
                    }
                    result = recordConstrainEqualDistance((Sequence)figs.MemberwiseClone(), ((IConstraintEqualDistanceUV)constraint).getFiguresType());
                    break;
                // These types record nothing and leave result null, so callers get null for them.
                case 8:
                case 9:
                case 10:
                case 11:
                case 14:
                case 15:
                case 16:
                case 17:
                case 20:
                    break;
                // Any type not listed reports notYetImplemented and also returns null.
                default:
                    ErrorHandling.notYetImplemented();
                    break;
            }
            return result;
        }

        /// <summary>
        /// For a closed B-spline, records removal of the start and end reference points, taken from
        /// its first and second secondary reference figures, together with what depends on them.
        /// Open curves record nothing. A missing secondary gives a null point, and with neither
        /// point present nothing is recorded.
        /// </summary>
        private void recordRemoveBSplineBounds(BlockPrimitive bsplinePrimitive)
        {
            BlockDefinitionSession @this = this;
            BSplineCurveUV figure = (BSplineCurveUV)bsplinePrimitive.getFigure();
            if (figure.isClosed())
            {
                ReferenceBSplineCurveUV primary = (ReferenceBSplineCurveUV)bsplinePrimitive.getPrimaryReferenceFigureLocal();
                Sequence secondaries = bsplinePrimitive.getSecondaryReferenceFigures();
                ReferencePointUV startPoint = (secondaries.size() > 0 ? (ReferencePointUV)secondaries.at(0) : null);
                ReferencePointUV endPoint = (secondaries.size() > 1 ? (ReferencePointUV)secondaries.at(1) : null);
                if (startPoint != null || endPoint != null)
                {
                    OrderedSet refFigures = new OrderedSet();
                    if (startPoint != null)
                    {
                        refFigures.add(startPoint);
                    }
                    if (endPoint != null)
                    {
                        refFigures.add(endPoint);
                    }
                    // Constraints on the two points are gathered first, narrowed to those removed
                    // along with this primitive, and then mapped to the dimensions tied to those
                    // constraints.
                    OrderedSet constraints = getAllConstraints(refFigures);
                    Sequence removedConstraints = @this.getRemovedConstraints(new Array(1, bsplinePrimitive), constraints, refFigures);
                    Sequence removedDimensions = @this.getRemovedDimensions(new Array(1, bsplinePrimitive), removedConstraints);
                    {
                        // A dimension that drives another listed dimension is taken out of the
                        // list, so only the driven one is removed here.
                        ForwardIterator it = removedDimensions.start();
                        while (!it.atEnd())
                        {
                            BlockDimension blockDimension = (BlockDimension)it.get();
                            Object driver = blockDimension.getDimension().getDriver();
                            if (driver != null && removedDimensions.contains(driver))
                            {
                                removedDimensions.remove(driver);
                            }
                            it.advance();
                        }
                    }
                    {
                        // Fixed points are unfixed before removal, except the definition's snap
                        // reference point, which keeps its fixed state.
                        ForwardIterator it = refFigures.start();
                        while (!it.atEnd())
                        {
                            ReferenceFigureUV refFigure = (ReferenceFigureUV)it.nextElement();
                            if (refFigure.isFixed() && !refFigure.isEqual(definition.getSnapReferencePoint()))
                            {
                                recordUnfixGeometry(refFigure);
                            }
                        }
                    }
                    // Constraints and dimensions are recorded as removed before the points they
                    // refer to, and the end point is removed before the start point.
                    @this.recordRemoveConstraints(removedConstraints);
                    @this.recordRemoveDimensions(removedDimensions);
                    if (endPoint != null)
                    {
                        recordRemoveReferenceFigure(bsplinePrimitive, endPoint);
                    }
                    if (startPoint != null)
                    {
                        recordRemoveReferenceFigure(bsplinePrimitive, startPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Records removal of each constraint in sequence order; an empty sequence records nothing.
        /// </summary>
        private void recordRemoveConstraints(Sequence removedConstraints)
        {
            ForwardIterator it = removedConstraints.start();
            while (!it.atEnd())
            {
                ConstraintUV constraint = (ConstraintUV)it.nextElement();
                recordRemoveConstraint(constraint);
            }
        }

        /// <summary>
        /// Records removal of each dimension in the order the container enumerates them.
        /// </summary>
        private void recordRemoveDimensions(Container removedDimensions)
        {
            Enumeration elements = removedDimensions.elements();
            while (elements.hasMoreElements())
            {
                BlockDimension blockDimension = (BlockDimension)elements.nextElement();
                recordRemoveDimension(blockDimension);
            }
        }

        /// <summary>
        /// Records a parameter edit for each element that owns parameters. Elements of any other
        /// kind, including non-primitives, are passed over.
        /// </summary>
        private void recordRemoveParameters(Container removedPrimitives)
        {
            BlockDefinitionSession @this = this;
            Enumeration elements = removedPrimitives.elements();
            while (elements.hasMoreElements())
            {
                Object primitive = elements.nextElement();
                if (primitive is IBlockParameterOwningPrimitive)
                {
                    @this.recordRemovePrimitiveOwnedParameter((IBlockParameterOwningPrimitive)primitive);
                }
            }
        }

        private void recordRemovePrimitiveOwnedParameter(IBlockParameterOwningPrimitive paramOwningPrimitive)
        {
            recordSessionChange(new ParameterEditItem(this, paramOwningPrimitive));
        }

        /// <summary>
        /// Records one PrimitiveRemoveItem and then posts a localized collaboration message. Each
        /// removed primitive therefore yields one change and one message.
        /// </summary>
        [JavaFlags(4)]
        public virtual void recordRemovePrimitive(Primitive primitive, bool removeOutdatedPrimitives)
        {
            this.recordSessionChange(new PrimitiveRemoveItem(this, primitive));
            this.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_14"));
        }

        /// <summary>
        /// Records removal of each Primitive in the container, with optional progress. Progress
        /// starts at the container size and is consumed once per element, including skipped
        /// non-Primitive ones, so the count reaches the size. The finally block stops progress even
        /// when a removal throws, and a null context makes no progress calls.
        /// </summary>
        private void recordRemovePrimitives(Container primitives, bool removeOutdatedPrimitives, IBusyBodyContextObject busyBodyContextObj)
        {
            if (busyBodyContextObj != null)
            {
                BusyBodyManager.start(busyBodyContextObj, primitives.size());
                BusyBodyManager.setProgressText(busyBodyContextObj, LString.getLocalizedString("DELETING_OBJECTS"));
            }
            try
            {
                ForwardIterator pit = primitives.start();
                while (!pit.atEnd())
                {
                    Object primitive = pit.nextElement();
                    if (primitive is Primitive)
                    {
                        recordRemovePrimitive((Primitive)primitive, removeOutdatedPrimitives);
                    }
                    if (busyBodyContextObj != null)
                    {
                        BusyBodyManager.consume(busyBodyContextObj);
                    }
                }
            }
            finally
            {
                if (busyBodyContextObj != null)
                {
                    BusyBodyManager.stop(busyBodyContextObj);
                }
            }
        }

        /// <summary>
        /// Records the tagged field removal and posts its own localized collaboration message.
        /// </summary>
        private void recordRemoveTaggedFieldDefinition(TaggedFieldDefinition taggedFieldDefinition)
        {
            recordSessionChange(new TaggedFieldRemoveItem(this, taggedFieldDefinition));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__REMOVE_15"));
        }

        private void recordStartReferenceFigureTransform(ReferenceFigureUV refFigure, com.renvonix.geometry.PointUV startPoint)
        {
            recordSessionChange(new TransformStartItem(this, refFigure, startPoint));
        }

        /// <summary>
        /// Takes the figure and start point from pendingRefFigure and pendingStartPoint rather than
        /// from arguments, so the stop item describes the transform held in those fields.
        /// </summary>
        private void recordStopReferenceFigureTransform()
        {
            ReferenceFigureUV refFigure = pendingRefFigure;
            com.renvonix.geometry.PointUV refStartPoint = pendingStartPoint;
            recordSessionChange(new TransformStopItem(this, refFigure, refStartPoint));
        }

        /// <summary>
        /// Removes what each constraint symbol stands for. Several symbols can show one constraint,
        /// so a set of constraints already handled makes each one removed once. A symbol without a
        /// constraint works on block relations of its primitive. Type 32768 drops the external
        /// association and the primitive's 8192 relations; type 8192 drops relations on one
        /// reference figure chosen by placement zone.
        /// </summary>
        private void removeConstraintsForSymbols(Sequence constraintSymbols)
        {
            HashSet removedConstraints = new HashSet();
            {
                ForwardIterator csit = constraintSymbols.start();
                while (!csit.atEnd())
                {
                    ConstraintSymbol constraintSymbol = (ConstraintSymbol)csit.nextElement();
                    IConstraintUV constraint = (IConstraintUV)constraintSymbol.getConstraint();
                    if (constraint != null && removedConstraints.get(constraint) == null)
                    {
                        removedConstraints.add(constraint);
                        removeConstraint((IConstraintUV)orb.narrow(constraintSymbol.getConstraint()));
                    }
                    else if (constraint == null)
                    {
                        BlockPrimitive primitive = (BlockPrimitive)orb.narrow((IRemote)constraintSymbol.getPrimitive());
                        FigureUV figure = primitive.getFigure();
                        int constraintType = constraintSymbol.getConstraintType();
                        if (constraintType == 32768)
                        {
                            recordRemoveExternalAssociation(primitive);
                            deleteBlockRelations(8192, new Array(1, primitive));
                        }
                        else if (constraintType == 8192)
                        {
                            Sequence refFigs = new Array();
                            // Zone 8 selects the primitive itself. Zones 16, 32 and 64 select the
                            // reference point at the figure's start, end or centroid. Zones 16384
                            // and 32768 select the major or minor radius point. Any other zone
                            // leaves refFigs empty when deleteBlockRelations is called.
                            switch (constraintSymbol.getPlacementZone())
                            {
                                case 8:
                                    refFigs.add(primitive);
                                    break;
                                case 16:
                                    refFigs.add(primitive.getReferencePoint(figure.getStart()));
                                    break;
                                case 32:
                                    refFigs.add(primitive.getReferencePoint(figure.getEnd()));
                                    break;
                                case 64:
                                    refFigs.add(primitive.getReferencePoint(figure.getCentroid()));
                                    break;
                                case 16384:
                                    refFigs.add(primitive.getReferencePoint(figure.getMajorRadiusPoint()));
                                    break;
                                case 32768:
                                    refFigs.add(primitive.getReferencePoint(figure.getMinorRadiusPoint()));
                                    break;
                            }
                            this.deleteBlockRelations(8192, refFigs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes reference points for each displayed primitive that uses several reference
        /// points. The flag is cleared first and set again only when such a primitive is found.
        /// Once a pass finds none, later calls return at once until the flag is set true again.
        /// </summary>
        private void updateMultipleRefPointUserPrimitives()
        {
            BlockDefinitionSession @this = this;
            if (!mayHaveMultipleRefPointUsers) return;
            mayHaveMultipleRefPointUsers = false;
            {
                ForwardIterator pit = definition.getDisplayPrimitives().start();
                while (pit.hasMoreElements())
                {
                    Object primitive = pit.nextElement();
                    if (primitive is IMultipleRefPointUser)
                    {
                        mayHaveMultipleRefPointUsers = true;
                        @this.updateMultipleRefPointUsers((BlockPrimitive)primitive);
                    }
                }
            }
        }

        /// <summary>
        /// Brings the primitive's reference points in line with its auxiliary points. Points at
        /// matching positions are reused, missing ones are created in both the reference set and
        /// the primitive, and unmatched ones are removed.
        /// </summary>
        private void updateMultipleRefPointUsers(BlockPrimitive primitive)
        {
            Sequence refFigures = primitive.getReferenceFigures();
            ReferenceSetUV refSet = null;
            Array existingRefPointsLocal = new Array();
            {
                ForwardIterator rfit = refFigures.start();
                while (rfit.hasMoreElements())
                {
                    Object refFigure = rfit.nextElement();
                    if (refFigure is ReferencePointUV)
                    {
                        existingRefPointsLocal.add(refFigure);
                    }
                    if (refFigure is ReferenceSetUV)
                    {
                        refSet = (ReferenceSetUV)refFigure;
                    }
                }
            }
            // Auxiliary points are offset by the primary reference point when that figure is a
            // point, and by the origin otherwise. The primary point is taken out of the candidate
            // list, so it is never removed at the end.
            com.renvonix.geometry.PointUV offset = com.renvonix.geometry.PointUV.ORIGIN_UV;
            {
                IReferenceFigureUV refFigure = primitive.getPrimaryReferenceFigure();
                if (refFigure is IReferencePointUV)
                {
                    IReferencePointUV refPoint = (IReferencePointUV)refFigure;
                    offset = refPoint.getPoint();
                    existingRefPointsLocal.remove(refPoint);
                }
            }
            IMultipleRefPointUser refPointUser = (IMultipleRefPointUser)primitive;
            HashMap auxilaryPoints = refPointUser.getAuxilaryPoints();
            {
                Enumeration auxPointsElements = auxilaryPoints.elements();
                // Each matched existing point leaves the list, so two auxiliary points at one
                // position need two existing points. Example: primary at (5,5), auxiliary (1,0)
                // and (2,0), existing (6,5) and (9,9). The point at (6,5) is kept, (7,5) is
                // created and (9,9) is removed.
                while (auxPointsElements.hasMoreElements())
                {
                    bool exists = false;
                    com.renvonix.geometry.PointUV auxPoint = (com.renvonix.geometry.PointUV)auxPointsElements.nextElement();
                    auxPoint = auxPoint.add(offset);
                    {
                        ForwardIterator rpit = existingRefPointsLocal.start();
                        while (!exists && rpit.hasMoreElements())
                        {
                            ReferencePointUV existingRefPoint = (ReferencePointUV)rpit.nextElement();
                            if (auxPoint.Equals(existingRefPoint.getPoint()))
                            {
                                existingRefPointsLocal.remove(existingRefPoint);
                                exists = true;
                            }
                        }
                    }
                    if (!exists)
                    {
                        ReferencePointUV newRefPoint = newReferencePointLocal(auxPoint);
                        refSet.includeFigure(newRefPoint);
                        primitive.addReferenceFigure(newRefPoint);
                    }
                }
            }
            {
                // Points still listed matched no auxiliary point and are removed from both the
                // primitive and the reference set.
                ForwardIterator rpit = existingRefPointsLocal.start();
                while (rpit.hasMoreElements())
                {
                    ReferencePointUV refPoint = (ReferencePointUV)rpit.nextElement();
                    primitive.removeReferenceFigure(refPoint);
                    refSet.removeIncludedFigure(refPoint);
                }
            }
            refPointUser.resetCachedData();
        }

        /// <summary>
        /// Keeps the DOF callouts of each displayed primitive in step with its primary reference
        /// figure's DOF status. Callouts of primitives no longer displayed are dropped first. Each
        /// remaining callout is re-anchored to its primitive and removed if its status no longer
        /// fits. A new one is added when none matches and callouts are shown.
        /// </summary>
        private void updateDOFPropertyAnnotations()
        {
            BlockDefinitionSession @this = this;
            Sequence displayPrimitives = definition.getDisplayPrimitives();
            HashMap annotationHolderPrims = definition.getAnnotationHolders();
            {
                HashMapIterator annIt = annotationHolderPrims.begin();
                while (!annIt.atEnd())
                {
                    AnnotationHolder annotationHolder = (AnnotationHolder)annIt.key();
                    BlockPrimitive primitive = (BlockPrimitive)annIt.value();
                    if (!displayPrimitives.contains(primitive))
                    {
                        definition.removeAnnotationHolder(annotationHolder);
                    }
                    annIt.advance();
                }
            }
            for (ForwardIterator primit = displayPrimitives.start(); !primit.atEnd(); )
            {
                bool addAnnotation = true;
                bool foundLowerDofAnnotation = false;
                bool foundHigherDofAnnotation = false;
                BlockPrimitive primitive = (BlockPrimitive)primit.nextElement();
                int currentDofStatus = primitive.getPrimaryReferenceFigure().getDOFStatus();
                // Holder keys are copied into a sequence first, since the loop below can remove
                // holders from the map while walking them.
                Enumeration annotationHolders = annotationHolderPrims.keys(primitive);
                Sequence annotHolders = new Array();
                while (annotationHolders.hasMoreElements())
                {
                    annotHolders.add(annotationHolders.nextElement());
                }
                for (ForwardIterator annotPit = annotHolders.start(); !annotPit.atEnd(); )
                {
                    IAnnotationHolder annotationHolder = (IAnnotationHolder)annotPit.nextElement();
                    Annotation annotation = annotationHolder.getAnnotation();
                    IPointProducerXYZ anchorPoint = annotation.getAnchorPoint();
                    for (ForwardIterator leadersPit = annotation.getLeaders().start(); !leadersPit.atEnd(); )
                    {
                        Leader leader = (Leader)leadersPit.nextElement();
                        IPointProducerXYZ toPointProducer = leader.getToPoint();
                        // The offset from leader target to anchor is measured before the target is
                        // recomputed and then added to the new target. The callout thus keeps its
                        // place relative to the moved point.
                        VectorXYZ offsetVector = new VectorXYZ(toPointProducer.getPoint(), anchorPoint.getPoint());
                        if (toPointProducer is AtPrimitivePointHolderXYZ)
                        {
                            AtPrimitivePointHolderXYZ pointHolder = (AtPrimitivePointHolderXYZ)toPointProducer;
                            pointHolder.setPrimitive(primitive);
                            pointHolder.calculateTargetPoint();
                            PointHolderXYZ realPointHolder = new PointHolderXYZ(toPointProducer.getPoint().add(offsetVector.asPoint()));
                            annotation.setAnchorPoint(realPointHolder);
                            leader.setFromPoint(realPointHolder);
                        }
                    }
                    int dofStatus = annotation.getStatus();
                    if (dofStatus != currentDofStatus)
                    {
                        // Status 2 on an elliptical figure is shown by two callouts, of status 3
                        // and 4, so those are kept and noted rather than removed. Otherwise a
                        // callout that does not match is removed.
                        if (currentDofStatus == 2 && primitive.getFigure() is EllipticalFigureUV)
                        {
                            if (dofStatus == 3)
                            {
                                foundLowerDofAnnotation = true;
                            }
                            if (dofStatus == 4)
                            {
                                foundHigherDofAnnotation = true;
                            }
                        }
                        else
                        {
                            definition.removeAnnotationHolder((AnnotationHolder)annotationHolder);
                        }
                    }
                    else
                    {
                        addAnnotation = false;
                    }
                }
                // A callout already at the current status means nothing is added. Only statuses 2,
                // 3 and 4 get callouts, and only when callouts are shown.
                if (!addAnnotation) continue;
                if (!@this.showDOFCallouts) continue;
                if (currentDofStatus != 2 && currentDofStatus != 3 && currentDofStatus != 4) continue;
                // An elliptical figure at status 2 gets whichever of the status 3 and status 4
                // callouts it lacks. Example: an ellipse at status 2 with a status 3 callout gets
                // only a status 4 one.
                if (currentDofStatus == 2 && primitive.getFigure() is EllipticalFigureUV)
                {
                    if (!foundLowerDofAnnotation)
                    {
                        @this.addDOFPropertyAnnotation(primitive, 3);
                    }
                    if (!foundHigherDofAnnotation)
                    {
                        @this.addDOFPropertyAnnotation(primitive, 4);
                    }
                }
                else
                {
                    @this.addDOFPropertyAnnotation(primitive, currentDofStatus);
                }
            }
        }

        /// <summary>
        /// Statuses are set when DOF colour or callouts are shown. Callouts are refreshed only
        /// after setReferenceFiguresStatus and only when callouts are shown.
        /// </summary>
        private void updateDOFStatus()
        {
            BlockDefinitionSession @this = this;
            if (!@this.showDOFCallouts && !@this.showDOFColor) return;
            @this.setReferenceFiguresStatus();
            if (@this.showDOFCallouts)
            {
                @this.updateDOFPropertyAnnotations();
            }
        }

        /// <summary>
        /// Re-evaluates the definition, refreshes primitives that use several reference points,
        /// then marks this session changed and hands the same argument to its own observers.
        /// </summary>
        private void updateParentSession(IEngineeringSession parentSession, Object argument)
        {
            BlockDefinitionSession @this = this;
            this.evaluateDefinition();
            @this.updateMultipleRefPointUserPrimitives();
            this.setChanged();
            this.notifyObservers(argument);
        }

        /// <summary>
        /// Removes each non-null parameter of the primitive from the parameter session when
        /// toRemove is true, and restores each one otherwise.
        /// </summary>
        private void editPrimitiveParameters(IBlockParameterOwningPrimitive paramOwningPrimitive, bool toRemove)
        {
            Restorer restorer = null;
            for (Enumeration paramEnumerator = paramOwningPrimitive.getParameters(); paramEnumerator.hasMoreElements(); )
            {
                IParameter parameter = (Parameter)paramEnumerator.nextElement();
                if (parameter != null)
                {
                    if (toRemove)
                    {
                        restorer = this.parameterSession.removeParameter(parameter);
                    }
                    else
                    {
                        this.parameterSession.restoreParameter(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// Each consort getter creates its consort on first use through createConstraintConsort
        /// with its own index, from 0 here up to 9 for the coincident consort. The result is cast
        /// to the expected type and cached in a field, so later calls return the same instance.
        /// </summary>
        public virtual AutoDimensionManagerUV getAutoDimManager()
        {
            if (this.autoDimManager == null)
            {
                this.autoDimManager = (AutoDimensionManagerUV)this.createConstraintConsort(0);
            }
            return this.autoDimManager;
        }

        public virtual BlockRelationsConsort getBlockRelationsConsort()
        {
            if (this.relations == null)
            {
                this.relations = (BlockRelationsConsort)this.createConstraintConsort(1);
            }
            return this.relations;
        }

        public virtual ChamferConsort getChamferConsort()
        {
            if (this.chamferConsort == null)
            {
                this.chamferConsort = (ChamferConsort)this.createConstraintConsort(2);
            }
            return this.chamferConsort;
        }

        public virtual ExtensionConsort getExtensionConsort()
        {
            if (this.extensionConsort == null)
            {
                this.extensionConsort = (ExtensionConsort)this.createConstraintConsort(3);
            }
            return this.extensionConsort;
        }

        public virtual FilletConsort getFilletConsort()
        {
            if (this.filletConsort == null)
            {
                this.filletConsort = (FilletConsort)this.createConstraintConsort(4);
            }
            return this.filletConsort;
        }

        public virtual NormalConstraintConsort getNormalConstraintConsort()
        {
            if (this.normalConstraintConsort == null)
            {
                this.normalConstraintConsort = (NormalConstraintConsort)this.createConstraintConsort(5);
            }
            return this.normalConstraintConsort;
        }

        public virtual OffsetConsort getOffsetConsort()
        {
            if (this.offsetConsort == null)
            {
                this.offsetConsort = (OffsetConsort)this.createConstraintConsort(6);
            }
            return this.offsetConsort;
        }

        public virtual TangentConsort getTangentConsort()
        {
            if (this.tangentConsort == null)
            {
                this.tangentConsort = (TangentConsort)this.createConstraintConsort(7);
            }
            return this.tangentConsort;
        }

        public virtual TrimConsort getTrimConsort()
        {
            if (this.trimConsort == null)
            {
                this.trimConsort = (TrimConsort)this.createConstraintConsort(8);
            }
            return this.trimConsort;
        }

        public virtual CoincidentConstraintConsort getCoincidentConsort()
        {
            if (this.coincidentConsort == null)
            {
                this.coincidentConsort = (CoincidentConstraintConsort)this.createConstraintConsort(9);
            }
            return this.coincidentConsort;
        }

        /// <summary>
        /// Autosave is always allowed for this session.
        /// </summary>
        public virtual bool canAutosave()
        {
            return true;
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
