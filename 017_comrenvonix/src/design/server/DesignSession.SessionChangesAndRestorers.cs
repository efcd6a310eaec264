/*
 * Provides the undo and redo pieces of a design session: change items that apply and unapply
 * edits, items that create, remove and restore sketch states, and restorer objects that put
 * captured state back. Change items such as suppression toggling, member transformation and state
 * exploding capture restorers or an inverse while applying, then reuse them when unapplied or
 * reapplied. The composite restorers run smaller restorers in a fixed order, and call the owning
 * session's updateCurrentState right after a state restorer runs. Every nested type except
 * SessionChange stores the enclosing DesignSession as owner, and most use it to reach the
 * session's implement methods, contexts and flags.
 */
using System;
using System.ComponentModel;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;
namespace com.renvonix.design.server {
    public partial class DesignSession: com.renvonix.engineering.server.EngineeringSession, com.renvonix.design.server.IDesignSessionServerOnly {
        /// <summary>
        /// A change of the session that is replayed on redo; undoing it is left to the snapshots
        /// recorded around it (AssemblySnapshotBeforeChangeItem, AssemblySnapshotAfterChangeItem).
        /// </summary>
        public abstract partial class SessionChange: com.renvonix.utils.ChangeItem  {
            /// <summary>
            /// Set by the first implementApply call and never cleared. So redo gets first = true
            /// exactly once per instance, even across later unapply and apply cycles.
            /// </summary>
            private bool applied;

            public SessionChange(DesignSession session) {
            }

            /// <summary>
            /// Implementations perform the change. first is true only on the initial apply, so work
            /// that must happen once can be keyed on it.
            /// </summary>
            public abstract void redo(bool first);

            public override object implementApply() {
                // Read before applied is set. The first call sees applied false and passes first =
                // true, and every later call passes false.
                bool first = !applied;
                applied = true;
                redo(first);
                return null;
            }

            public override object implementUnapply() {
                return null;
            }

            public virtual object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Change that suppresses or unsuppresses a set of targets, recording restorers on its
        /// first apply and replaying them afterwards.
        /// </summary>
        public class SuppressionToggleChange: com.renvonix.utils.ChangeItem {
            /// <summary>
            /// Restorers from the configuration context, one per suppressible target, filled on the
            /// first apply. The field is null until then, and stays null if no target was
            /// suppressible.
            /// </summary>
            public Sequence togglingRestorers;
            /// <summary>
            /// Targets that are DesignInclusion with isFlexible true, gathered on the first apply
            /// so later applies and unapplies can flip their flexibility without rescanning.
            /// </summary>
            public Sequence flexibleInclusions;
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            /// <summary>
            /// True to suppress the targets, false to unsuppress. It also fixes the flexible
            /// direction: apply sets flexible to !suppress, and unapply sets it to suppress.
            /// </summary>
            public readonly bool suppress;
            /// <summary>
            /// Objects to toggle. Entries that are not ISuppressible are ignored, though the first
            /// entry is still used for the modify note.
            /// </summary>
            public readonly Sequence targets;
            public override Object implementApply() {
                // A non-null list means the targets were scanned on an earlier apply, so redo just
                // reruns the captured restorers. Unapply calls restore on the same objects, so the
                // direction of each run comes from the restorers themselves, not from this method.
                if (togglingRestorers != null) {
                    com.fenvovio.jgl.ForwardIterator iterator = togglingRestorers.start();
                    while (!iterator.atEnd()) {
                        com.renvonix.utils.Restorer restorer = (com.renvonix.utils.Restorer)iterator.nextElement();
                        restorer.restore();
                    }
                }
                else {
                    // First apply: walk every target, skipping those that are not ISuppressible.
                    com.fenvovio.jgl.ForwardIterator iterator = targets.start();
                    while (!iterator.atEnd()) {
                        Object target = iterator.nextElement();
                        if (target is com.renvonix.engineering.ISuppressible) {
                            // The target is replaced by the orb's narrowed remote form before it
                            // is handed to the configuration context and tested against
                            // DesignInclusion.
                            target = owner.orb.narrow((com.renvonix.net.IRemote)target);
                            if (togglingRestorers == null) {
                                // Created lazily. If no target qualifies the field stays null, and
                                // the next apply scans the targets again.
                                togglingRestorers = new com.fenvovio.jgl.Array();
                            }
                            // Notifies the configuration context of the suppression change and
                            // keeps the restorer it returns for both undo and redo.
                            togglingRestorers.add(owner.design.getConfigurationContext().onSuppressionStateChanging(target, suppress));
                            if (target is DesignInclusion) {
                                DesignInclusion inclusion = (DesignInclusion)target;
                                if (inclusion.isFlexible()) {
                                    if (flexibleInclusions == null) {
                                        flexibleInclusions = new com.fenvovio.jgl.Array();
                                    }
                                    flexibleInclusions.add(inclusion);
                                }
                            }
                        }
                    }
                }
                // Example: with suppress true, flexible inclusions are made non-flexible here and
                // flexible again on unapply.
                if (flexibleInclusions != null) {
                    ((DesignAssembly)owner.design).setFlexible(flexibleInclusions, !suppress);
                }
                // Regeneration runs only when the session has autoRegenerate set. Otherwise the
                // design is left as it is until regenerated elsewhere.
                if (owner.autoRegenerate) {
                    owner.regenerateDesign(false);
                }
                // targets.at(0) is read, so one visibility note names only the first target, even
                // when several were toggled.
                owner.getObservationContext().newModifyNote(targets.at(0), this, com.renvonix.engineering.IEngineeringSession.VISIBILITY);
                return null;
            }
            public override Object implementUnapply() {
                // Undo replays the captured restorers. If the first apply found no suppressible
                // target, the list is null and nothing is restored here.
                if (togglingRestorers != null) {
                    com.fenvovio.jgl.ForwardIterator iterator = togglingRestorers.start();
                    while (!iterator.atEnd()) {
                        com.renvonix.utils.Restorer restorer = (com.renvonix.utils.Restorer)iterator.nextElement();
                        restorer.restore();
                    }
                }
                // Uses the opposite flag from apply, returning flexible inclusions to their
                // earlier flexibility.
                if (flexibleInclusions != null) {
                    ((DesignAssembly)owner.design).setFlexible(flexibleInclusions, suppress);
                }
                if (owner.autoRegenerate) {
                    owner.regenerateDesign(false);
                }
                owner.getObservationContext().newModifyNote(targets.at(0), this, com.renvonix.engineering.IEngineeringSession.VISIBILITY);
                return null;
            }
            /// <summary>
            /// Both capture lists start null, so the first implementApply does the target scan.
            /// </summary>
            public SuppressionToggleChange(com.renvonix.design.server.DesignSession outer, com.fenvovio.jgl.Sequence seq, bool up) {
                {
                    // Calling GetType on a null outer throws NullReferenceException, so a change
                    // cannot be built without its session. The other constructors below use the
                    // same check.
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                targets = seq;
                suppress = up;
                togglingRestorers = null;
                flexibleInclusions = null;
            }
            public virtual object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Change that moves a design member by a transform. Undo either applies the inverse
        /// transform or rolls back constraint evaluation.
        /// </summary>
        public class TransformMemberChange: com.renvonix.utils.ChangeItem {
            /// <summary>
            /// Set on the first reversible apply as transform.invert() and reused afterwards. It
            /// stays null for changes that are not reversible.
            /// </summary>
            public TransformXYZ inverse;
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly DesignAssembly assembly;
            public readonly com.renvonix.constraint.IReferenceFigureXYZ referenceFigure;
            /// <summary>
            /// Chooses a full undoEvaluation over undoEvaluationToPrevious on the rollback path,
            /// and forces the shared flag argument to true.
            /// </summary>
            public readonly bool evaluateAll;
            public readonly DesignMember member;
            /// <summary>
            /// When true, undo applies the inverse transform instead of rolling back constraint
            /// evaluation.
            /// </summary>
            public readonly bool reversible;
            public readonly bool finalOption;
            public readonly AxisXYZ axis;
            public readonly int mode;
            public readonly TransformXYZ transform;
            public readonly bool secondaryOption;
            public override Object implementApply() {
                // The argument reversible || evaluateAll is true when either is set. For example,
                // reversible false with evaluateAll true still passes true. Undo uses the same
                // argument list and changes only the transform.
                owner.implementTransformMember(member, transform, mode, referenceFigure, axis, false, reversible || evaluateAll, secondaryOption, true, finalOption);
                // Inverted once. Later redos keep the first inverse, which stays valid because
                // transform is readonly.
                if (reversible && inverse == null) {
                    inverse = transform.invert();
                }
                return null;
            }
            public override Object implementUnapply() {
                // Reversible path: moving by the inverse with the same mode, reference figure and
                // axis takes the member back.
                if (inverse != null) {
                    owner.implementTransformMember(member, inverse, mode, referenceFigure, axis, false, reversible || evaluateAll, secondaryOption, true, finalOption);
                }
                else {
                    // Non-reversible path: evaluateAll chooses a full undoEvaluation; otherwise
                    // the constraint context rolls back only to its previous evaluation.
                    if (evaluateAll) {
                        assembly.getConstraintContext().undoEvaluation();
                    }
                    else {
                        assembly.getConstraintContext().undoEvaluationToPrevious();
                    }
                    // Only the rollback path raises a select note for the member here; the inverse
                    // path raises none in this method.
                    owner.getObservationContext().newSelectNote(member);
                }
                return null;
            }
            public TransformMemberChange(com.renvonix.design.server.DesignSession outer, com.renvonix.design.server.DesignMember targetMember, com.renvonix.geometry.TransformXYZ memberTransform, int transformMode, com.renvonix.constraint.IReferenceFigureXYZ figure, com.renvonix.geometry.AxisXYZ alongAxis, bool reversibleChange, bool evaluateAllConstraints, bool secondaryFlag, bool finalFlag, com.renvonix.design.server.DesignAssembly ownerAssembly) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                member = targetMember;
                transform = memberTransform;
                mode = transformMode;
                referenceFigure = figure;
                axis = alongAxis;
                reversible = reversibleChange;
                evaluateAll = evaluateAllConstraints;
                secondaryOption = secondaryFlag;
                finalOption = finalFlag;
                assembly = ownerAssembly;
                // Starts null, so an unapply before any reversible apply takes the constraint
                // rollback path.
                inverse = null;
            }
            public virtual object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Restores an operation target proxy to a given slave, along with the session's clean
        /// state.
        /// </summary>
        public class SlaveTargetRestorer: com.renvonix.utils.Restorer {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            /// <summary>
            /// The session's dirty flag as captured when this restorer was made.
            /// </summary>
            public readonly bool wasDirty;
            public readonly com.renvonix.design.server.DesignSlave slave;
            public readonly com.renvonix.design.ops.OperationTargetProxy proxy;
            /// <summary>
            /// Points the proxy back at the captured slave, then clears the session's dirty flag
            /// only if it was clean at capture. If wasDirty is true, the flag is left as it is now.
            /// </summary>
            public override void restore() {
                proxy.setProxiedTarget(slave);
                if (!wasDirty) {
                    owner.clearDirtyInternal();
                }
            }
            public SlaveTargetRestorer(com.renvonix.design.server.DesignSession outer, com.renvonix.design.ops.OperationTargetProxy targetProxy, com.renvonix.design.server.DesignSlave targetSlave, bool dirty) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                proxy = targetProxy;
                slave = targetSlave;
                wasDirty = dirty;
            }
            public override object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Creation item for a planar sketch: makes a new design state and can remove and restore
        /// it.
        /// </summary>
        public class NewSketchItem: com.renvonix.utils.StandardNewItem {
            /// <summary>
            /// Set by implementNew. implementRemove and implementRestore use it, so implementNew
            /// must run before either of them.
            /// </summary>
            private DesignState state;
            /// <summary>
            /// Restorer from onNewDesignState. It runs on both remove and restore, so each run has
            /// to reverse the configuration effect of the one before.
            /// </summary>
            private com.renvonix.utils.Restorer configurationRestorer;
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly PlaneXYZ sketchPlane;
            public readonly BlockDefinition sketchBlock;
            public readonly bool isVisible;
            public readonly String sketchName;
            public readonly com.renvonix.design.ops.OperationTargetProxy stackTarget;
            public readonly com.renvonix.design.server.DesignSketchSession sketchSession;
            public override void implementNew() {
                // Creates the sketch state from the stored arguments, then registers it with the
                // configuration context. The order matters because registration needs the new
                // state.
                state = owner.implementNewSketch(sketchSession, sketchPlane, stackTarget, sketchBlock, sketchName, isVisible);
                configurationRestorer = owner.design.getConfigurationContext().onNewDesignState(state);
            }
            public override com.renvonix.utils.Restorer implementRemove() {
                // Removes the state first, then undoes its configuration registration. The
                // returned state restorer is later handed back to implementRestore.
                com.renvonix.utils.Restorer stateRestorer = owner.implementRemoveState(state);
                configurationRestorer.restore();
                return stateRestorer;
            }
            public override void implementRestore(com.renvonix.utils.Restorer stateRestorer) {
                // Puts the state back using the restorer from implementRemove, then reruns the
                // configuration restorer.
                owner.implementRestoreState(state, stateRestorer);
                configurationRestorer.restore();
            }
            public NewSketchItem(com.renvonix.design.server.DesignSession outer, com.renvonix.design.server.DesignSketchSession session, com.renvonix.geometry.PlaneXYZ plane, com.renvonix.design.ops.OperationTargetProxy stacked, com.renvonix.engineering.server.BlockDefinition block, String name, bool visible) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                sketchSession = session;
                sketchPlane = plane;
                stackTarget = stacked;
                sketchBlock = block;
                sketchName = name;
                isVisible = visible;
            }
            public virtual object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Creation item for an XYZ sketch, with the same state and configuration handling as
        /// NewSketchItem.
        /// </summary>
        public class NewSketchXYZItem: com.renvonix.utils.StandardNewItem {
            private DesignState state;
            private com.renvonix.utils.Restorer configurationRestorer;
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly com.renvonix.design.server.sketchXYZ.SketchXYZ sketch;
            public readonly String sketchName;
            public readonly com.renvonix.design.server.sketchXYZ.SketchXYZSession sketchSession;
            /// <summary>
            /// Same create-then-register order as NewSketchItem, using the XYZ sketch and its
            /// session.
            /// </summary>
            public override void implementNew() {
                state = owner.implementNewSketchXYZ(sketchSession, sketch, sketchName);
                configurationRestorer = owner.design.getConfigurationContext().onNewDesignState(state);
            }
            public override com.renvonix.utils.Restorer implementRemove() {
                com.renvonix.utils.Restorer stateRestorer = owner.implementRemoveState(state);
                configurationRestorer.restore();
                return stateRestorer;
            }
            public override void implementRestore(com.renvonix.utils.Restorer stateRestorer) {
                owner.implementRestoreState(state, stateRestorer);
                configurationRestorer.restore();
            }
            public NewSketchXYZItem(com.renvonix.design.server.DesignSession outer, com.renvonix.design.server.sketchXYZ.SketchXYZSession session, com.renvonix.design.server.sketchXYZ.SketchXYZ sketchxyz, String name) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                sketchSession = session;
                sketch = sketchxyz;
                sketchName = name;
            }
            public virtual object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Change that explodes a design state and undoes it through the restorer the session
        /// returns.
        /// </summary>
        public class ExplodeStateChange: com.renvonix.utils.ChangeItem {
            private DesignState state;
            /// <summary>
            /// Replaced on every apply with the restorer from implementExplodeState, so unapply
            /// undoes the most recent explode and needs a prior apply.
            /// </summary>
            private com.renvonix.utils.Restorer explodeRestorer;
            private com.renvonix.utils.Restorer configurationRestorer;
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly DesignState targetState;
            public override Object implementApply() {
                // The current state is refreshed after both exploding and restoring, so the
                // session reflects the changed state.
                explodeRestorer = owner.implementExplodeState(targetState);
                owner.updateCurrentState();
                return null;
            }
            public override Object implementUnapply() {
                explodeRestorer.restore();
                owner.updateCurrentState();
                return null;
            }
            public ExplodeStateChange(com.renvonix.design.server.DesignSession outer, com.renvonix.design.server.DesignState st) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                targetState = st;
            }
            public virtual object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Runs three restorers together as a single undo step.
        /// </summary>
        public class TripleRestorer: com.renvonix.utils.Restorer {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly com.renvonix.utils.Restorer firstRestorer;
            public readonly com.renvonix.utils.Restorer optionalRestorer;
            public readonly com.renvonix.utils.Restorer secondRestorer;
            /// <summary>
            /// Runs firstRestorer, then secondRestorer, then optionalRestorer. Only the last is
            /// null-checked, so the first two must be non-null.
            /// </summary>
            public override void restore() {
                firstRestorer.restore();
                secondRestorer.restore();
                if (optionalRestorer != null) {
                    optionalRestorer.restore();
                }
            }
            public TripleRestorer(com.renvonix.design.server.DesignSession outer, com.renvonix.utils.Restorer firstStep, com.renvonix.utils.Restorer secondStep, com.renvonix.utils.Restorer optionalStep) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                firstRestorer = firstStep;
                secondRestorer = secondStep;
                optionalRestorer = optionalStep;
            }
            public override object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Four-step restorer built around a state restorer.
        /// </summary>
        public class StateRestorerGroup: com.renvonix.utils.Restorer {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly com.renvonix.utils.Restorer thirdRestorer;
            public readonly com.renvonix.utils.Restorer stateRestorer;
            public readonly com.renvonix.utils.Restorer firstRestorer;
            public readonly com.renvonix.utils.Restorer lastRestorer;
            /// <summary>
            /// Every step is optional. updateCurrentState runs right after stateRestorer and before
            /// thirdRestorer and lastRestorer, so those later steps see the refreshed current
            /// state. With a null stateRestorer, no refresh happens.
            /// </summary>
            public override void restore() {
                if (firstRestorer != null) {
                    firstRestorer.restore();
                }
                if (stateRestorer != null) {
                    stateRestorer.restore();
                    owner.updateCurrentState();
                }
                if (thirdRestorer != null) {
                    thirdRestorer.restore();
                }
                if (lastRestorer != null) {
                    lastRestorer.restore();
                }
            }
            public StateRestorerGroup(com.renvonix.design.server.DesignSession outer, com.renvonix.utils.Restorer firstStep, com.renvonix.utils.Restorer stateStep, com.renvonix.utils.Restorer thirdStep, com.renvonix.utils.Restorer lastStep) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                firstRestorer = firstStep;
                stateRestorer = stateStep;
                thirdRestorer = thirdStep;
                lastRestorer = lastStep;
            }
            public override object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Runs two restorers in order.
        /// </summary>
        public class PairRestorer: com.renvonix.utils.Restorer {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly com.renvonix.utils.Restorer secondRestorer;
            public readonly com.renvonix.utils.Restorer firstRestorer;
            /// <summary>
            /// Both steps are optional and run first, then second. With both null this does
            /// nothing.
            /// </summary>
            public override void restore() {
                if (firstRestorer != null) {
                    firstRestorer.restore();
                }
                if (secondRestorer != null) {
                    secondRestorer.restore();
                }
            }
            public PairRestorer(com.renvonix.design.server.DesignSession outer, com.renvonix.utils.Restorer firstStep, com.renvonix.utils.Restorer secondStep) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                firstRestorer = firstStep;
                secondRestorer = secondStep;
            }
            public override object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Hands a captured sequence of exploded views back to the session.
        /// </summary>
        public class ExplodedViewsRestorer: com.renvonix.utils.Restorer {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly com.fenvovio.jgl.Sequence explodedViews;
            public override void restore() {
                // A null sequence makes this restorer do nothing.
                if (explodedViews != null) {
                    owner.implementRestoreAssemblyExplodedViews(explodedViews);
                }
            }
            public ExplodedViewsRestorer(com.renvonix.design.server.DesignSession outer, com.fenvovio.jgl.Sequence seq) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                explodedViews = seq;
            }
            public override object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        /// <summary>
        /// Puts back a member's matings through the session.
        /// </summary>
        public class MatingsRestorer: com.renvonix.utils.Restorer {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly IDesignMember member;
            public readonly com.fenvovio.jgl.Sequence related;
            public readonly com.fenvovio.jgl.Sequence matings;
            public override void restore() {
                // Only matings is checked. member and related are passed through as captured, even
                // if null.
                if (matings != null) {
                    owner.implementRestoreMatings(member, related, matings);
                }
            }
            public MatingsRestorer(com.renvonix.design.server.DesignSession outer, com.fenvovio.jgl.Sequence seq, IDesignMember designmember, com.fenvovio.jgl.Sequence relatedSeq) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                matings = seq;
                member = designmember;
                related = relatedSeq;
            }
            public override object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        public class StateUpdateRestorer: com.renvonix.utils.Restorer {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly com.renvonix.utils.Restorer firstRestorer;
            public readonly com.renvonix.utils.Restorer stateRestorer;
            /// <summary>
            /// Two-step form of StateRestorerGroup: firstRestorer runs, then stateRestorer followed
            /// by the session's updateCurrentState.
            /// </summary>
            public override void restore() {
                if (firstRestorer != null) {
                    firstRestorer.restore();
                }
                if (stateRestorer != null) {
                    stateRestorer.restore();
                    owner.updateCurrentState();
                }
            }
            public StateUpdateRestorer(com.renvonix.design.server.DesignSession outer, com.renvonix.utils.Restorer restorer, com.renvonix.utils.Restorer stateStep) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                firstRestorer = restorer;
                stateRestorer = stateStep;
            }
            public override object MemberwiseClone() {
                return base.MemberwiseClone();
            }
            public override string ToString() {
                return base.ToString();
            }
        }
        public partial class StateRestorerSequence: com.renvonix.utils.Restorer {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DesignSession owner;
            public readonly com.renvonix.utils.Restorer thirdRestorer;
            public readonly com.renvonix.utils.Restorer firstRestorer;
            public readonly com.renvonix.utils.Restorer lastRestorer;
            public readonly com.renvonix.utils.Restorer stateRestorer;
            /// <summary>
            /// Same order and null handling as StateRestorerGroup: first, then state plus
            /// updateCurrentState, then third, then last.
            /// </summary>
            public override void restore() {
                if (firstRestorer != null) {
                    firstRestorer.restore();
                }
                if (stateRestorer != null) {
                    stateRestorer.restore();
                    owner.updateCurrentState();
                }
                if (thirdRestorer != null) {
                    thirdRestorer.restore();
                }
                if (lastRestorer != null) {
                    lastRestorer.restore();
                }
            }
            public StateRestorerSequence(com.renvonix.design.server.DesignSession outer, com.renvonix.utils.Restorer firstStep, com.renvonix.utils.Restorer stateStep, com.renvonix.utils.Restorer thirdStep, com.renvonix.utils.Restorer lastStep) {
                {
                    if (outer == null) {
                        outer.GetType();
                    }
                    owner = outer;
                }
                firstRestorer = firstStep;
                stateRestorer = stateStep;
                thirdRestorer = thirdStep;
                lastRestorer = lastStep;
            }
            public override object MemberwiseClone() {
                return base.MemberwiseClone();
            }
        }
    }
}
