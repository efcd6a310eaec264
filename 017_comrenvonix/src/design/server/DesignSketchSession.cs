/*
 * Runs a sketch-editing session on top of a design session: it keeps its own undo history and
 * observation context, and converts design topology, axes and points into sketch primitives on a
 * working plane. setupSketchSession fixes the plane and the latest non-sketch design state.
 * isProjectionToSketchValid, findPrimitiveForObject and newPrimitiveForObject read that state ID
 * and plane when judging or building primitives. Reference axes and points are added or changed
 * through ChangeItem subclasses recorded inside a change transaction, and their apply and unapply
 * steps notify the design session's observation context. commit or commitAsChild hands the result
 * back to the design session, which keeps, creates or cancels the sketch according to whether one
 * already exists and whether the definition is empty.
 */
using com;
using com.renvonix.design.ops;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java;
using java.awt;
using java.io;
using java.lang;
using java.text;
using java.util;
using System;
using System.ComponentModel;

namespace com.renvonix.design.server
{
    [JavaInterfaces("3;com/renvonix/design/IDesignSketchSession;com/renvonix/engineering/server/IBlockDefinitionSessionReplicatedInternal;com/renvonix/design/server/IDesignSketchSessionReplicatedInternal;")]
    public class DesignSketchSession : BlockDefinitionSession, IDesignSketchSession, IBlockDefinitionSessionReplicatedInternal, IDesignSketchSessionReplicatedInternal
    {
        /// <summary>
        /// Observation context owned by the sketch session; its summaries are
        /// SketchObservationSummary objects, and each finished summary is passed back to the owning
        /// session.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class SketchObservationContext : ObservationContext
        {
            /// <summary>
            /// Back-reference set by the constructor; noteSummary depends on it being non-null.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignSketchSession owner;

            /// <summary>
            /// Each observation pass gets a fresh summary of the sketch-specific type, so the
            /// summary can also travel as a block event.
            /// </summary>
            [JavaFlags(4)]
            public override ObservationSummary newSummary()
            {
                return new SketchObservationSummary();
            }

            /// <summary>
            /// Forwards the completed summary to the owner's noteChanges, which is how observed
            /// sketch edits reach the rest of the session.
            /// </summary>
            [JavaFlags(4)]
            public override void noteSummary(ObservationSummary summary)
            {
                this.owner.noteChanges(summary);
            }

            public SketchObservationContext(DesignSketchSession owner)
            {
                this.owner = owner;
            }
        }

        /// <summary>
        /// Observation summary that also serves as an IBlockEvent, so one object carries the
        /// observations and acts as the event.
        /// </summary>
        [JavaFlags(42)]
        [JavaInterfaces("1;com/renvonix/engineering/IBlockEvent;")]
        private class SketchObservationSummary : ObservationSummary, IBlockEvent
        {
            /// <summary>
            /// The event's observations are the summary itself, so no copy is made.
            /// </summary>
            public virtual ObservationSummary getObservations()
            {
                return this;
            }

            [JavaFlags(2)]
            public SketchObservationSummary()
            {
            }
        }

        /// <summary>
        /// Undoable change that swaps the geometry producer of an existing reference axis and
        /// replaces the operation of the design state that holds it; the previous producer and
        /// operation are captured before recording so unapply can restore them.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class AxisModification : ChangeItem
        {
            /// <summary>
            /// Owning sketch session; its session field supplies the design session's observation
            /// context.
            /// </summary>
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSketchSession owner;

            [JavaFlags(16)]
            public readonly DesignAssociatedAxis axis;

            [JavaFlags(16)]
            public readonly Design design;

            [JavaFlags(16)]
            public readonly IGeometryProducer newProducer;

            [JavaFlags(16)]
            public readonly DesignState state;

            [JavaFlags(16)]
            public readonly DesignOperation previousOperation;

            [JavaFlags(16)]
            public readonly IGeometryProducer previousProducer;

            /// <summary>
            /// Applies the new producer inside the design session's observation context, so the
            /// modify note belongs to that pass. The axis is recomputed before the state gets its
            /// new DesignAxisOperation. Current inhabitants are refreshed only after observing
            /// stops.
            /// </summary>
            [JavaFlags(4)]
            public override object implementApply()
            {
                this.owner.session.getObservationContext().startObserving();
                this.axis.setAxisProducer(this.newProducer);
                this.axis.updateAxis();
                this.state.setOperation(new DesignAxisOperation(this.axis));
                this.owner.session.getObservationContext().newModifyNote(this.axis, this.design);
                this.owner.session.getObservationContext().stopObserving();
                this.owner.session.updateCurrentInhabitants();
                return null;
            }

            /// <summary>
            /// Mirror of implementApply: restores the saved producer and the saved operation object
            /// rather than building a new one, then emits the same modify note so observers see the
            /// reversal.
            /// </summary>
            [JavaFlags(4)]
            public override object implementUnapply()
            {
                this.owner.session.getObservationContext().startObserving();
                this.axis.setAxisProducer(this.previousProducer);
                this.axis.updateAxis();
                this.state.setOperation(this.previousOperation);
                this.owner.session.getObservationContext().newModifyNote(this.axis, this.design);
                this.owner.session.getObservationContext().stopObserving();
                this.owner.session.updateCurrentInhabitants();
                return null;
            }

            public AxisModification(DesignSketchSession owner, DesignAssociatedAxis axis, IGeometryProducer newProducer, DesignState state, Design design, IGeometryProducer previousProducer, DesignOperation previousOperation)
            {
                this.owner = owner;
                this.axis = axis;
                this.newProducer = newProducer;
                this.state = state;
                this.design = design;
                this.previousProducer = previousProducer;
                this.previousOperation = previousOperation;
            }
        }

        /// <summary>
        /// Undoable change for a reference point, matching AxisModification step for step: the new
        /// producer and a fresh DesignPointOperation on apply, and the saved producer and operation
        /// on unapply.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class PointModification : ChangeItem
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSketchSession owner;

            [JavaFlags(16)]
            public readonly Design design;

            [JavaFlags(16)]
            public readonly IGeometryProducer newProducer;

            [JavaFlags(16)]
            public readonly DesignState state;

            [JavaFlags(16)]
            public readonly DesignOperation previousOperation;

            [JavaFlags(16)]
            public readonly IGeometryProducer previousProducer;

            [JavaFlags(16)]
            public readonly DesignAssociatedPoint point;

            /// <summary>
            /// Same order as the axis case: observe, set the producer, recompute the point, set the
            /// operation, note the modification, stop observing, then refresh inhabitants.
            /// </summary>
            [JavaFlags(4)]
            public override object implementApply()
            {
                this.owner.session.getObservationContext().startObserving();
                this.point.setPointProducer(this.newProducer);
                this.point.updatePoint();
                this.state.setOperation(new DesignPointOperation(this.point));
                this.owner.session.getObservationContext().newModifyNote(this.point, this.design);
                this.owner.session.getObservationContext().stopObserving();
                this.owner.session.updateCurrentInhabitants();
                return null;
            }

            /// <summary>
            /// Puts back the producer and operation captured when the change was built, so undo
            /// returns the state to exactly the operation it had before.
            /// </summary>
            [JavaFlags(4)]
            public override object implementUnapply()
            {
                this.owner.session.getObservationContext().startObserving();
                this.point.setPointProducer(this.previousProducer);
                this.point.updatePoint();
                this.state.setOperation(this.previousOperation);
                this.owner.session.getObservationContext().newModifyNote(this.point, this.design);
                this.owner.session.getObservationContext().stopObserving();
                this.owner.session.updateCurrentInhabitants();
                return null;
            }

            public PointModification(DesignSketchSession owner, DesignAssociatedPoint point, IGeometryProducer newProducer, DesignState state, Design design, IGeometryProducer previousProducer, DesignOperation previousOperation)
            {
                this.owner = owner;
                this.point = point;
                this.newProducer = newProducer;
                this.state = state;
                this.design = design;
                this.previousProducer = previousProducer;
                this.previousOperation = previousOperation;
            }
        }

        /// <summary>
        /// Undoable change that adds a new design state for a reference axis; the state is created
        /// on apply and remembered so unapply can remove it.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class NewAxisChange : ChangeItem
        {
            /// <summary>
            /// Null until the first apply; each apply replaces it with the newly created state.
            /// </summary>
            private DesignState state;

            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSketchSession owner;

            [JavaFlags(16)]
            public readonly DesignAxis axis;

            [JavaFlags(16)]
            public readonly Design design;

            [JavaFlags(16)]
            public readonly DesignAxisOperation operation;

            /// <summary>
            /// Creates a new current state named after the axis, so every apply, including a redo,
            /// produces a new state object, and then posts an add note on the design session's
            /// observation context.
            /// </summary>
            [JavaFlags(4)]
            public override object implementApply()
            {
                this.state = this.design.newCurrentState(this.operation, this.axis.getName());
                this.owner.session.getObservationContext().newAddNote(this.state, this.design);
                return null;
            }

            /// <summary>
            /// Removes the state created by the most recent apply; this relies on implementApply
            /// having run first, otherwise state is null.
            /// </summary>
            [JavaFlags(4)]
            public override object implementUnapply()
            {
                this.design.removeState(this.state);
                this.owner.session.getObservationContext().newRemoveNote(this.state, this.design);
                return null;
            }

            public NewAxisChange(DesignSketchSession owner, Design design, DesignAxisOperation operation, DesignAxis axis)
            {
                this.owner = owner;
                this.design = design;
                this.operation = operation;
                this.axis = axis;
            }
        }

        /// <summary>
        /// Point counterpart of NewAxisChange: it adds a current state named after the point and
        /// removes that same state on unapply.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class NewPointChange : ChangeItem
        {
            private DesignState state;

            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSketchSession owner;

            [JavaFlags(16)]
            public readonly Design design;

            [JavaFlags(16)]
            public readonly DesignPointOperation operation;

            [JavaFlags(16)]
            public readonly DesignPoint point;

            /// <summary>
            /// A redo creates a new state rather than reusing the one that was removed, and the
            /// field then tracks the new one.
            /// </summary>
            [JavaFlags(4)]
            public override object implementApply()
            {
                this.state = this.design.newCurrentState(this.operation, this.point.getName());
                this.owner.session.getObservationContext().newAddNote(this.state, this.design);
                return null;
            }

            /// <summary>
            /// Depends on implementApply having stored the state; removal is reported with a remove
            /// note so observers drop it.
            /// </summary>
            [JavaFlags(4)]
            public override object implementUnapply()
            {
                this.design.removeState(this.state);
                this.owner.session.getObservationContext().newRemoveNote(this.state, this.design);
                return null;
            }

            public NewPointChange(DesignSketchSession owner, Design design, DesignPointOperation operation, DesignPoint point)
            {
                this.owner = owner;
                this.design = design;
                this.operation = operation;
                this.point = point;
            }
        }

        /// <summary>
        /// Undo/redo history for this sketch session alone, kept apart from the design session's
        /// own history.
        /// </summary>
        private ChangeContext changes;
        private DesignSession session;
        /// <summary>
        /// Null while editing a sketch that has not been committed yet; commit branches on this to
        /// modify an existing sketch or create a new one.
        /// </summary>
        private DesignSketch sketch;
        /// <summary>
        /// Working plane in design coordinates. Only setActualPlane and setupSketchSession assign
        /// it, so getTransform and the projection methods need one of them to run first.
        /// </summary>
        private PlaneXYZ actualPlane;
        /// <summary>
        /// ID of the latest design state that does not define a sketch, or -1 when there is none;
        /// topology from states after it cannot be projected into the sketch.
        /// </summary>
        private int latestStateID;
        private ObservationContext observations;

        /// <summary>
        /// The base session receives the sketch's block definition, or null when the sketch does
        /// not exist yet.
        /// </summary>
        [JavaFlags(4)]
        public DesignSketchSession(DesignSession session, DesignSketch sketch)
            : base(session, sketch != null ? sketch.getDefinition() : null)
        {
            changes = new ChangeContext();
            observations = new SketchObservationContext(this);
            this.session = session;
            this.sketch = sketch;
        }

        /// <summary>
        /// Factory that logs any exception from the constructor and then calls the constructor once
        /// more; an exception from the second call is not caught here.
        /// </summary>
        public static DesignSketchSession newInstance(DesignSession session, DesignSketch sketch)
        {
            try
            {
                return new DesignSketchSession(session, sketch);
            }
            catch (System.Exception e)
            {
                Throwable throwable = ThrowableWrapper.wrapThrowable(e);
                java.lang.System.@out.println("DesignSketchSession.newInstance: replicated class load failed," + throwable.ToString());
                return new DesignSketchSession(session, sketch);
            }
        }

        /// <summary>
        /// Reports false rather than throwing when the history is absent.
        /// </summary>
        public override bool canRedo()
        {
            return changes != null && changes.canRedo();
        }

        public override bool canUndo()
        {
            return changes != null && changes.canUndo();
        }

        public override void resetChanges()
        {
            changes.reset();
        }

        /// <summary>
        /// Cancels every open transaction and then commits normally, so an existing sketch is still
        /// handed back through modifySketchInternal, and a new sketch with an empty definition is
        /// cancelled.
        /// </summary>
        public override void cancel()
        {
            changes.cancelAllTransactions();
            commit();
        }

        /// <summary>
        /// Default commit: an empty new sketch is discarded and the plane is adjusted.
        /// </summary>
        public override void commit()
        {
            commit(false, true);
        }

        public override void commit(bool keepEmptySketch)
        {
            commit(keepEmptySketch, true);
        }

        /// <summary>
        /// Does nothing without a design session. An existing sketch is modified. A new sketch is
        /// cancelled when there is no definition, or when keepEmptySketch is false and the
        /// definition has no figure, tagged fields or guide primitives; otherwise it is created.
        /// Afterwards, if a sketch is present, the state of its operation becomes the design's
        /// current state and is applied if needed. Example: a new sketch holding only one guide
        /// line is kept even when keepEmptySketch is false.
        /// </summary>
        public virtual void commit(bool keepEmptySketch, bool adjustPlane)
        {
            if (session == null)
            {
                return;
            }
            IBlockDefinition definition = getDefinition();
            if (sketch != null)
            {
                session.modifySketchInternal();
            }
            else
            {
                if (definition == null || (!keepEmptySketch && definition.getFigure() == null && definition.getTaggedFieldDefinitions().isEmpty() && definition.getGuidePrimitives().isEmpty()))
                {
                    session.cancelSketchInternal();
                }
                else
                {
                    session.newSketchInternal(adjustPlane);
                }
            }
            // The sketch field is read again here, after the design-session calls above; the
            // method stops quietly when there is no operation or no state.
            if (sketch != null)
            {
                IDesignOperation operation = sketch.getOperation();
                if (operation == null)
                {
                    return;
                }
                IDesignState state = operation.getState();
                if (state == null)
                {
                    return;
                }
                session.setCurrentState(state);
                if (!state.isApplied())
                {
                    session.applyCurrentState();
                }
            }
        }

        /// <summary>
        /// Same keep, create or cancel decision as commit, except that a new sketch is added
        /// beneath the given parent state. The step that sets and applies the current state is not
        /// performed here.
        /// </summary>
        public virtual void commitAsChild(bool keepEmptySketch, bool adjustPlane, DesignState parent)
        {
            if (session == null)
            {
                return;
            }
            IBlockDefinition definition = getDefinition();
            if (sketch != null)
            {
                session.modifySketchInternal();
            }
            else
            {
                if (definition == null || (!keepEmptySketch && definition.getFigure() == null && definition.getTaggedFieldDefinitions().isEmpty() && definition.getGuidePrimitives().isEmpty()))
                {
                    session.cancelSketchInternal();
                }
                else
                {
                    session.addNewSketchAsChild(adjustPlane, parent);
                }
            }
        }

        /// <summary>
        /// Maps the workspace's default unit string to the internal unit index.
        /// </summary>
        public override int getModelUnitsIndex()
        {
            return DelimiterSet.getInternalUnitIndex(session.getWorkspace().getDefaultUnitString());
        }

        public override double getModelUnitConversionFactor()
        {
            return session.getWorkspaceLocal().getDistanceFactory().getCurrentModelUnitConversionFactor();
        }

        /// <summary>
        /// Throws if no plane has been set yet, because actualPlane is dereferenced directly.
        /// </summary>
        public override TransformXYZ getTransform()
        {
            return actualPlane.asTransform();
        }

        public override bool isDeletionValid(object @object)
        {
            return true;
        }

        /// <summary>
        /// Observation starts before the transaction opens, and the close and cancel methods stop
        /// it again, so every open call must be matched by exactly one of them.
        /// </summary>
        public override void openChangeTransaction()
        {
            observations.startObserving();
            changes.openTransaction();
        }

        /// <summary>Close the transaction that openChangeTransaction opened, ending its observation.</summary>
        public override void closeChangeTransaction()
        {
            // The finally block stops observation even when closing the transaction throws, which
            // keeps the start and stop calls balanced.
            try
            {
                changes.closeTransaction();
            }
            finally
            {
                observations.stopObserving();
            }
        }

        /// <summary>Cancel the transaction that openChangeTransaction opened, undoing what was recorded in it.</summary>
        public override void cancelChangeTransaction()
        {
            // As with close, observation is stopped whatever the outcome of the cancel.
            try
            {
                changes.cancelTransaction();
            }
            finally
            {
                observations.stopObserving();
            }
        }

        /// <summary>
        /// Adds the change to this session's history; callers wrap it between openChangeTransaction
        /// and closeChangeTransaction.
        /// </summary>
        public override void recordSessionChange(ChangeItem change)
        {
            changes.recordChange(change);
        }

        /// <summary>
        /// Undo runs inside an observation pass, so the summary reaches noteChanges through the
        /// observation context. When nothing can be undone the pass is empty.
        /// </summary>
        public override void undoChange()
        {
            observations.startObserving();
            try
            {
                if (changes.canUndo())
                {
                    changes.undo();
                }
            }
            finally
            {
                observations.stopObserving();
            }
        }

        /// <summary>
        /// Redo mirrors undoChange: it checks the history first and always stops observing in
        /// finally.
        /// </summary>
        public override void redoChange()
        {
            observations.startObserving();
            try
            {
                if (changes.canRedo())
                {
                    changes.redo();
                }
            }
            finally
            {
                observations.stopObserving();
            }
        }

        public override void setAnnotationOwner(object owner)
        {
        }

        /// <summary>
        /// The factory decides from the producer whether an axis or a point is built. Each kind is
        /// recorded as its own undoable change; an inhabitant of any other kind is returned without
        /// any change being recorded.
        /// </summary>
        public virtual IDesignAssociatedGeometry addReferenceGeometry(IGeometryProducer geometryProducer)
        {
            DesignGeometryFactory designGeometryFactory = new DesignGeometryFactory(session.getWorkspaceLocal());
            NamedDesignInhabitant namedDesignInhabitant = designGeometryFactory.newDesignGeometry(geometryProducer);
            if (namedDesignInhabitant is DesignAxis)
            {
                recordNewAxis((DesignAxis)(object)namedDesignInhabitant);
            }
            else
            {
                if (namedDesignInhabitant is DesignPoint)
                {
                    recordNewPoint((DesignPoint)(object)namedDesignInhabitant);
                }
            }
            return (IDesignAssociatedGeometry)(object)namedDesignInhabitant;
        }

        /// <summary>
        /// Dispatches on the geometry's interface. A geometry that is neither an axis nor a point
        /// is ignored.
        /// </summary>
        public virtual void modifyReferenceGeometry(IDesignAssociatedGeometry geometry, IGeometryProducer geometryProducer)
        {
            if (geometry is IDesignAssociatedAxis)
            {
                modifyAxis((IDesignAssociatedAxis)(object)geometry, geometryProducer);
            }
            else
            {
                if (geometry is IDesignAssociatedPoint)
                {
                    modifyPoint((IDesignAssociatedPoint)(object)geometry, geometryProducer);
                }
            }
        }

        public virtual void cancelSketch()
        {
            session.cancelSketchInternal();
        }

        /// <summary>
        /// Returns null when the source is not topology, an axis or a point, or when a non-null
        /// context is not a design member. Root-member topology must come from a state no later
        /// than latestStateID. Only helper requests search: the first guide primitive that is a
        /// helper and whose source equals the proxy is returned. A non-helper request yields null.
        /// </summary>
        public override IBlockPrimitive findPrimitiveForObject(IRemote context, IRemote source, bool display, bool rememberAssociation, bool isHelper)
        {
            IBlockPrimitive result;
            if ((!(source is ITopologyObject) && !(source is IDesignAxis) && !(source is IDesignPoint)) || (context != null && !(context is IDesignMember)))
            {
                result = null;
            }
            else
            {
                IDesignMember context2 = (IDesignMember)(object)context;
                // Topology whose state or the reference state cannot be found is rejected, as is
                // topology from a state after the reference state, because that geometry did not
                // exist when the sketch was placed.
                if (session.isRootMember(context2) && source is ITopologyObject)
                {
                    Design ownedDesignLocal = session.getWorkspaceLocal().getOwnedDesignLocal();
                    DesignState designState = ownedDesignLocal.findStateForID(((ITopologyObject)(object)source).getStateID());
                    DesignState designState2 = ownedDesignLocal.findStateForID(latestStateID);
                    if (designState2 == null || designState == null || ownedDesignLocal.isStateAfter(designState, designState2))
                    {
                        result = null;
                        return result;
                    }
                }
                // The proxy pairs the member with the source and is compared with the stored
                // primitive sources by Equals, so matching relies on that method.
                OperationTargetProxy operationTargetProxy = session.newTargetProxy(context2, source);
                IBlockPrimitive result2 = null;
                if (isHelper)
                {
                    ForwardIterator forwardIterator = getDefinition().getGuidePrimitives().start();
                    while (!forwardIterator.atEnd())
                    {
                        com.renvonix.engineering.server.BlockPrimitive blockPrimitive = (com.renvonix.engineering.server.BlockPrimitive)forwardIterator.nextElement();
                        if (operationTargetProxy.Equals(blockPrimitive.getSource()) && blockPrimitive.isHelper())
                        {
                            result2 = blockPrimitive;
                            break;
                        }
                    }
                }
                result = result2;
            }
            return result;
        }

        /// <summary>
        /// Resolves a primitive's source back to its original member and target in the local
        /// workspace. The result is null when the source is not an OperationTargetProxy or when
        /// resolving it raises a TopologyException.
        /// </summary>
        public virtual Pair findSourceMemberPairForPrimitive(IBlockPrimitive primitive)
        {
            com.renvonix.engineering.server.BlockPrimitive blockPrimitive = (com.renvonix.engineering.server.BlockPrimitive)(object)Orb.getSingleton().narrow(primitive);
            object source = blockPrimitive.getSource();
            Pair result;
            if (source != null && source is OperationTargetProxy)
            {
                OperationTargetProxy operationTargetProxy = (OperationTargetProxy)source;
                try
                {
                    IMember memberOriginal = operationTargetProxy.getMemberOriginal(true);
                    object target = operationTargetProxy.findTarget(session.getWorkspaceLocal());
                    Pair pair = new Pair(memberOriginal, target);
                    result = pair;
                    return result;
                }
                catch (TopologyException)
                {
                    result = null;
                    return result;
                }
            }
            result = null;
            return result;
        }

        public virtual PlaneXYZ getActualPlane()
        {
            return actualPlane;
        }

        public virtual IDesignSession getDesignSession()
        {
            return session;
        }

        public virtual IDesignSketch getDesignSketch()
        {
            return sketch;
        }

        /// <summary>
        /// Applies the same type filter as findPrimitiveForObject. Here the state-order check is
        /// skipped for sectioned topology. The plane is moved into the source's coordinate frame
        /// through the inverse of the proxy transform and then tested by kind. Points and vertices
        /// always pass; a topology object that is not an edge, face or vertex fails.
        /// </summary>
        public virtual bool isProjectionToSketchValid(IRemote context, IRemote source, bool checkForValidFace)
        {
            bool result;
            if ((!(source is ITopologyObject) && !(source is IDesignAxis) && !(source is IDesignPoint)) || (context != null && !(context is IDesignMember)))
            {
                result = false;
            }
            else
            {
                if (source is ITopologyObject && session.isRootMember((IDesignMember)(object)context) && !((ITopologyObject)(object)source).isSectioned())
                {
                    Design ownedDesignLocal = session.getWorkspaceLocal().getOwnedDesignLocal();
                    DesignState designState = ownedDesignLocal.findStateForID(((ITopologyObject)(object)source).getStateID());
                    DesignState designState2 = ownedDesignLocal.findStateForID(latestStateID);
                    if (designState2 == null || designState == null || ownedDesignLocal.isStateAfter(designState, designState2))
                    {
                        result = false;
                        return result;
                    }
                }
                OperationTargetProxy operationTargetProxy = session.newTargetProxy((IDesignMember)(object)context, source);
                // Example: if the member's transform is a translation by (0,0,5), the inverse
                // shifts the sketch plane by (0,0,-5), so the plane is tested in the source's own
                // coordinates.
                PlaneXYZ plane = operationTargetProxy.getTransform().invert().transform(actualPlane);
                if (source is IEdge)
                {
                    result = canProjectEdgeToSketch((IEdge)(object)source, plane);
                }
                else
                {
                    if (source is IFace)
                    {
                        result = canProjectFaceToSketch((IFace)(object)source, plane, checkForValidFace);
                    }
                    else
                    {
                        if (source is IDesignAxis)
                        {
                            result = canProjectAxisToSketch((IDesignAxis)(object)source, plane);
                        }
                        else if (source is IDesignPoint || source is IVertex)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// This overload, which takes a view and a member GUID, builds nothing and returns null.
        /// </summary>
        public override IBlockPrimitive newPrimitiveForObject(IRemote context, IRemote source, IRemote sourceView, com.renvonix.utils.Guid sourceMemberGuid, bool display, bool rememberAssociation, bool isHelper)
        {
            ErrorHandling.assert(true);
            return null;
        }

        /// <summary>
        /// Builds one primitive from an edge, axis, point or vertex. The context is cast without a
        /// check, so callers must pass a design member, as isProjectionToSketchValid confirms. Any
        /// other source kind, or geometry that cannot be mapped, yields null, and no source is
        /// attached in that case.
        /// </summary>
        public override IBlockPrimitive newPrimitiveForObject(IRemote context, IRemote source, bool display, bool rememberAssociation, bool isHelper)
        {
            IDesignMember member = (IDesignMember)(object)context;
            IBlockPrimitive blockPrimitive = null;
            bool remember = rememberAssociation;
            OperationTargetProxy operationTargetProxy = session.newTargetProxy(member, source);
            PlaneXYZ plane = operationTargetProxy.getTransform().invert().transform(actualPlane);
            if (source is IEdge)
            {
                FigureUV figureUV = ((IEdge)(object)source).mapToFigureUV(plane);
                if (figureUV == null)
                {
                    return null;
                }
                // The figure is rescaled only when the transform's scaling component is outside
                // ±1e-06. For example, 2.0 doubles the figure while 0.0 leaves it unchanged.
                double scale = operationTargetProxy.getTransform().scalingComponent();
                if (scale < -1e-06 || scale > 1e-06)
                {
                    TransformUV transformUV = TransformUV.newScale(scale);
                    figureUV.applyTransform(transformUV);
                }
                blockPrimitive = newPrimitive(figureUV, display, remember, getHeaderProperties());
            }
            else
            {
                if (source is IDesignAxis)
                {
                    IDesignAxis designAxis = (IDesignAxis)(object)source;
                    // Axes without a stored line get a finite line from newLineForAxis, so they
                    // still give two endpoints to project.
                    LineXYZ lineXYZ = (designAxis.getLine() != null) ? designAxis.getLine() : newLineForAxis(designAxis);
                    if (lineXYZ != null)
                    {
                        PointXYZ start = lineXYZ.getStart();
                        PointXYZ end = lineXYZ.getEnd();
                        // Each endpoint is projected along the plane normal: a ray from the point
                        // to point+normal is intersected with the plane to get UV coordinates.
                        RayXYZ aray = new RayXYZ(start, start.add(plane.normal.asPoint()));
                        RayXYZ aray2 = new RayXYZ(end, end.add(plane.normal.asPoint()));
                        blockPrimitive = newLinePrimitive(newReferencePoint(plane.getRayIntersectUV(aray)), newReferencePoint(plane.getRayIntersectUV(aray2)), display, remember, getHeaderProperties());
                    }
                }
                else
                {
                    if (source is IVertex || source is IDesignPoint)
                    {
                        // A vertex supplies its point directly; otherwise the source is a design
                        // point. A null point produces no primitive.
                        PointXYZ pointXYZ = (!(source is IVertex)) ? ((IDesignPoint)(object)source).getPoint() : ((IVertex)(object)source).getPoint();
                        if (pointXYZ != null)
                        {
                            RayXYZ aray3 = new RayXYZ(pointXYZ, pointXYZ.add(plane.normal.asPoint()));
                            blockPrimitive = newNodePrimitive(newReferencePoint(plane.getRayIntersectUV(aray3)), display, remember);
                        }
                    }
                }
            }
            if (blockPrimitive != null)
            {
                // Only created primitives are linked to their proxy, which lets
                // findSourceMemberPairForPrimitive and findPrimitiveForObject trace them back
                // later.
                setPrimitiveSource(blockPrimitive, operationTargetProxy, rememberAssociation, isHelper);
            }
            return blockPrimitive;
        }

        /// <summary>
        /// Adjusts the plane by default, aligning it to the axes.
        /// </summary>
        public virtual void setActualPlane(PlaneXYZ actualPlane)
        {
            setActualPlane(actualPlane, true);
        }

        /// <summary>
        /// With adjustPlane false the given plane is stored as is; otherwise its axes-aligned form
        /// is stored.
        /// </summary>
        public virtual void setActualPlane(PlaneXYZ actualPlane, bool adjustPlane)
        {
            this.actualPlane = ((!adjustPlane) ? actualPlane : actualPlane.alignToAxes());
        }

        [JavaFlags(0)]
        public virtual void setDesignSketch(DesignSketch designSketch)
        {
            sketch = designSketch;
        }

        public override int countCurrentChangeTransactions()
        {
            return changes.countTransactions();
        }

        public override BlockDefinitionLibrary getLibrary()
        {
            return session.getWorkspaceLocal().getOwnedDesignLocal().getDefinitionsLocal();
        }

        /// <summary>
        /// Must run before projection. An existing sketch's own adjust-plane setting overrides the
        /// argument. The design states are then walked back, skipping those that define sketches,
        /// to find latestStateID. Example: with states A (solid), B (sketch) and C, where C is the
        /// state of the sketch being edited, the walk starts at B, skips it and stops at A.
        /// </summary>
        [JavaFlags(0)]
        public virtual void setupSketchSession(DesignSketch sketch, PlaneXYZ actualPlane, bool adjustPlane)
        {
            // A session may be set up again only for the sketch it already holds, or for its first
            // sketch.
            ErrorHandling.assert(this.sketch == null || this.sketch == sketch);
            this.sketch = sketch;
            if (sketch != null)
            {
                if (sketch.getAdjustPlane())
                {
                    this.actualPlane = actualPlane.alignToAxes();
                }
                else
                {
                    this.actualPlane = actualPlane;
                }
            }
            else
            {
                this.actualPlane = ((!adjustPlane) ? actualPlane : actualPlane.alignToAxes());
            }
            IDesignState designState = null;
            if (sketch != null)
            {
                ITopologyOperation operation = sketch.getOperation();
                // For an existing sketch the walk starts at the state before its own operation, so
                // the sketch itself never counts as the reference.
                designState = ((operation == null) ? session.getWorkspace().getOwnedDesign().getCurrentState() : operation.getState().getPrevious());
            }
            else
            {
                designState = session.getWorkspace().getOwnedDesign().getCurrentState();
            }
            while (designState != null)
            {
                if (!designState.definesSketch())
                {
                    break;
                }
                designState = designState.getPrevious();
            }
            // -1 marks that no non-sketch state exists, and findStateForID is then expected to
            // return nothing, which rejects root-member topology.
            latestStateID = ((designState == null) ? -1 : designState.getStateID());
            // Run last, after the sketch and plane are in place.
            initializeConstraintConsorts();
        }

        public override ObservationContext getObservationContext()
        {
            return observations;
        }

        /// <summary>
        /// Observation notes from this session are parented to the sketch, which is null until a
        /// new sketch is set.
        /// </summary>
        [JavaFlags(4)]
        public override object getObservationNoteParent()
        {
            return sketch;
        }

        /// <summary>
        /// Autosave is allowed only when no change transaction is open. For example, 2 open
        /// transactions give false and 0 give true.
        /// </summary>
        public override bool canAutosave()
        {
            bool autosaveAllowed = true;
            int noOpenTransactions;
            if (changes.countTransactions() > 0)
            {
                noOpenTransactions = 0;
            }
            else
            {
                noOpenTransactions = 1;
            }
            autosaveAllowed = (noOpenTransactions != 0);
            return autosaveAllowed;
        }

        /// <summary>
        /// Rejects an axis that is perpendicular to the plane and accepts every other axis.
        /// </summary>
        private bool canProjectAxisToSketch(IDesignAxis axis, PlaneXYZ plane)
        {
            bool flag = true;
            return (!axis.getAxis().isPerpendicular(plane)) ? flag : false;
        }

        /// <summary>
        /// Edges without an axis are accepted. Otherwise an edge is rejected only when it is
        /// straight and its axis is perpendicular to the plane; curved edges always pass.
        /// </summary>
        private bool canProjectEdgeToSketch(IEdge edge, PlaneXYZ plane)
        {
            bool result;
            if (edge.getAxis() == null)
            {
                result = true;
            }
            else
            {
                int collapsesToPoint;
                if (!edge.getAxis().isPerpendicular(plane) || !edge.isStraight())
                {
                    collapsesToPoint = 0;
                }
                else
                {
                    collapsesToPoint = 1;
                }
                result = ((collapsesToPoint == 0) ? true : false);
            }
            return result;
        }

        /// <summary>
        /// With checkForValidFace set, the face needs a normal plane and a normal whose dot product
        /// with the plane normal is not exactly 0.0. Every edge must then pass the edge test, so a
        /// face with no edges passes.
        /// </summary>
        private bool canProjectFaceToSketch(IFace face, PlaneXYZ plane, bool checkForValidFace)
        {
            if (checkForValidFace)
            {
                if (!face.hasNormalPlane())
                {
                    return false;
                }
                if (face.getNormal().dotProduct(plane.normal) == 0.0)
                {
                    return false;
                }
            }
            ForwardIterator forwardIterator = face.getEdges().start();
            while (!forwardIterator.atEnd())
            {
                if (!canProjectEdgeToSketch((IEdge)forwardIterator.nextElement(), plane))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fixed length used by newLineForAxis when the design has no extents; half of it is placed
        /// on each side of the axis origin.
        /// </summary>
        private double getUnitBasedExtents()
        {
            return 11.965940000000002;
        }

        /// <summary>
        /// Each consort getter is called once and its result discarded; the calls are made only for
        /// what the getters do when invoked during setup.
        /// </summary>
        private void initializeConstraintConsorts()
        {
            getAutoDimManager();
            getBlockRelationsConsort();
            getChamferConsort();
            getExtensionConsort();
            getFilletConsort();
            getNormalConstraintConsort();
            getOffsetConsort();
            getTangentConsort();
            getTrimConsort();
            getCoincidentConsort();
        }

        /// <summary>
        /// Narrows the remote axis and design to local objects and finds the state that holds the
        /// axis. The current producer and operation are captured before recording so the change can
        /// be undone. The change is recorded inside this session's transaction and the design
        /// session's recording pass, and an update message is then posted to collaborators.
        /// </summary>
        private void modifyAxis(IDesignAssociatedAxis axis, IGeometryProducer geometryProducer)
        {
            DesignAssociatedAxis associatedAxis = (DesignAssociatedAxis)(object)Orb.getSingleton().narrow(axis);
            Design design = (Design)(object)Orb.getSingleton().narrow(session.getWorkspace().getOwnedDesign());
            DesignState designState = (DesignState)(object)design.findReferenceGeometryState(axis);
            DesignOperation operationLocal = designState.getOperationLocal();
            IGeometryProducer previousProducer = associatedAxis.getGeometryProducer();
            openChangeTransaction();
            session.startRecordingAndObserving();
            recordSessionChange(new AxisModification(this, associatedAxis, geometryProducer, designState, design, previousProducer, operationLocal));
            session.stopRecordingAndObserving();
            closeChangeTransaction();
            session.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__UPDATE"));
        }

        /// <summary>
        /// Point counterpart of modifyAxis, with the same capture, nesting and notification steps.
        /// </summary>
        private void modifyPoint(IDesignAssociatedPoint point, IGeometryProducer geometryProducer)
        {
            DesignAssociatedPoint associatedPoint = (DesignAssociatedPoint)(object)Orb.getSingleton().narrow(point);
            Design design = (Design)(object)Orb.getSingleton().narrow(session.getWorkspace().getOwnedDesign());
            DesignState designState = (DesignState)(object)design.findReferenceGeometryState(point);
            DesignOperation operationLocal = designState.getOperationLocal();
            IGeometryProducer previousProducer = associatedPoint.getGeometryProducer();
            openChangeTransaction();
            session.startRecordingAndObserving();
            recordSessionChange(new PointModification(this, associatedPoint, geometryProducer, designState, design, previousProducer, operationLocal));
            session.stopRecordingAndObserving();
            closeChangeTransaction();
            session.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__UPDATE_1"));
        }

        /// <summary>
        /// Builds a finite line through the axis origin. With non-empty design extents, the axis
        /// computes start and end scales from vectors to the upper and lower corners. Without
        /// extents, half of getUnitBasedExtents is used for both. Example: origin (0,0,0),
        /// direction (2,0,0) and both scales 5.98297 give a line from (5.98297,0,0) to
        /// (-5.98297,0,0).
        /// </summary>
        private LineXYZ newLineForAxis(IDesignAxis designAxis)
        {
            AxisXYZ axis = designAxis.getAxis();
            ExtentXYZ extentXYZ = session.getWorkspace().getOwnedDesign().getExtentsAll(null);
            double startScale = 1.0;
            double endScale = 1.0;
            if (extentXYZ != null && !extentXYZ.isEmpty())
            {
                // The extents are combined with a zero-size extent at the origin before the corner
                // vectors are formed.
                extentXYZ = extentXYZ.add(new ExtentXYZ(PointXYZ.ORIGIN_XYZ, PointXYZ.ORIGIN_XYZ));
                VectorXYZ upperVector = new VectorXYZ(PointXYZ.ORIGIN_XYZ, extentXYZ.upper);
                VectorXYZ lowerVector = new VectorXYZ(extentXYZ.lower, PointXYZ.ORIGIN_XYZ);
                Sequence scaleFactor = axis.getScaleFactor(upperVector, lowerVector);
                startScale = ((java.lang.Double)scaleFactor.front()).doubleValue();
                endScale = ((java.lang.Double)scaleFactor.back()).doubleValue();
            }
            else
            {
                startScale = getUnitBasedExtents() / 2.0;
                endScale = startScale;
            }
            PointXYZ other = axis.direction.normalize().scale(startScale).asPoint();
            PointXYZ other2 = axis.direction.normalize().scale(endScale).asPoint();
            // The start point lies startScale along the direction and the end point lies endScale against it.
            LineXYZ lineXYZ = new LineXYZ(axis.origin.add(other), axis.origin.subtract(other2));
            return lineXYZ;
        }

        /// <summary>
        /// Builds the operation up front and records the state creation as one undoable change. The
        /// sketch transaction opens first, and recording on the design session is started and
        /// stopped inside it.
        /// </summary>
        private void recordNewAxis(DesignAxis axis)
        {
            Design design = (Design)(object)Orb.getSingleton().narrow(session.getWorkspace().getOwnedDesign());
            DesignAxisOperation operation = new DesignAxisOperation(axis);
            openChangeTransaction();
            session.startRecordingAndObserving();
            recordSessionChange(new NewAxisChange(this, design, operation, axis));
            session.stopRecordingAndObserving();
            closeChangeTransaction();
            session.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_8"));
        }

        /// <summary>
        /// Same recording as recordNewAxis, except that the design session's recording pass wraps
        /// the sketch transaction instead of running inside it.
        /// </summary>
        private void recordNewPoint(DesignPoint point)
        {
            Design design = (Design)(object)Orb.getSingleton().narrow(session.getWorkspace().getOwnedDesign());
            DesignPointOperation operation = new DesignPointOperation(point);
            session.startRecordingAndObserving();
            openChangeTransaction();
            recordSessionChange(new NewPointChange(this, design, operation, point));
            closeChangeTransaction();
            session.stopRecordingAndObserving();
            session.getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION__NEW_9"));
        }
    }
}
