/*
 * Undoable change records for a block definition session, plus a few helpers that build or adjust
 * primitives. Each ChangeItem subclass keeps a target and its values. implementApply writes the
 * new state, implementUnapply writes the old state back, and both then post a modify note to the
 * session's observation context so observers see the edit. Some records are given both old and new
 * values when they are built, so they can apply and unapply any number of times. Others (rotation,
 * header lock state, driving dimension value) capture the old state only during implementApply, so
 * on a given instance unapply must follow an apply. Alongside these, a paste copier sends its
 * hooks to the session's record methods, a unary function includes the primary reference figures
 * of node and B-spline primitives in the solution, and a figure router turns geometry into new
 * primitives on fresh local reference points, optionally collecting curve endpoints.
 */
namespace com.renvonix.engineering.server
{
    using System;
    using System.ComponentModel;
    using com.renvonix.geometry;
    using java.lang;
    using java.util;
    using com.fenvovio.jgl;
    using com.renvonix.constraint.server;

    using com.renvonix.utils;


	public abstract partial class BlockDefinitionSession : com.renvonix.net.collaboration.ReplicatingSession, com.renvonix.engineering.IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
        #region Public

        #region NoteInterpretationCallback

        private partial class BlockPaster : BlockCopier
		{
			/// <summary>
			/// Paste-time hooks delegate to session.record… calls rather than acting on the figures
			/// directly, so the pasted values and constraints go through the session's recording path.
			/// </summary>
			public override void addDependentValue(ReferenceCircleUV refCircle, com.renvonix.geometry.IDoubleValueHolder dependent)  
			{
				session.recordAddDependentValue(refCircle, dependent);
			}
			
			/// <summary>
			/// A constraint and the Sequence of reference figures it binds are passed together in
			/// one record call, so the session sees the constraint and its operands as a single
			/// recorded step.
			/// </summary>
			public override void constrainFigures(ConstraintUV constraint, Sequence refFigures)
			{
				session.recordConstrainFigures(constraint, refFigures);
			}
			
			/// <summary>
			/// Evaluation during a paste runs the session's minimum-definition evaluation, not a full
			/// constraint solve.
			/// </summary>
			public override void  evaluateConstraints()
			{
				session.evaluateMinimumDefinition();
			}
		}
		
		#endregion

        #region Using-Autocompletion-of-Block-Instances



        #endregion

        #region Using-Autocompletion-of-Blocks

        #endregion

        #region Using-Tagged-Fields

        #endregion

        #region Modifying-Dimensions

        #endregion

        #endregion

        #region Implementation-Methods

        #region BlockDefinition

        #region BlockInstance

        #region ChangeItems

        #region ChangeDimension

        #endregion

        #region ChangeItems

        #region BlockTransformationChangeItem

        /// <summary>
        /// Abstract base for transformation change records. Beyond ChangeItem it adds only a public
        /// success flag and a session reference. That reference is private, so derived classes
        /// cannot reach the session through it and must hold their own.
        /// </summary>
        public abstract class BlockTransformationChangeItem : ChangeItem
        {
            /// <summary>
            /// Defaults to false. Nothing in this class sets it, so any true value comes from
            /// derived classes or callers.
            /// </summary>
            public bool transform_succeeded;

            public BlockTransformationChangeItem(BlockDefinitionSession enclosingInstance)
            {
                this.session = enclosingInstance;
            }


            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;

            public virtual object MemberwiseClone()
            {
                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        #endregion

        #region BSplineModificationChangeItem

        /// <summary>
        /// Abstract base for B-spline modification records, built the same way as
        /// BlockTransformationChangeItem: a public success flag plus a private session reference
        /// that derived classes cannot use.
        /// </summary>
        public abstract class BSplineModificationChangeItem : ChangeItem
        {
            /// <summary>
            /// Defaults to false and is never set here, so callers or subclasses must set it once a
            /// modification succeeds.
            /// </summary>
            public bool modification_succeeded;

            public BSplineModificationChangeItem(BlockDefinitionSession enclosingInstance)
            {
                this.session = enclosingInstance;
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;

            public virtual object MemberwiseClone()
            {
                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Unary function meant to be applied to primitives one at a time, for example over a
        /// collection. For primitives whose figure is a NodeUV or a BSplineCurveUV, it calls
        /// includeInSolution on the primary local reference figure. Every other figure type, and
        /// any primitive without a primary reference figure, passes through unchanged. It always
        /// returns null, so it is used only for its side effect.
        /// </summary>
        public class IncludeReferenceFiguresFunction : UnaryFunction
        {
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;

            public virtual object execute(object @object)
            {
                // The cast throws InvalidCastException if the argument is not a Primitive. A null
                // argument passes the cast but fails at the first getFigure call.
                Primitive primitive = (Primitive)@object;
                if (primitive.getFigure() is NodeUV || primitive.getFigure() is BSplineCurveUV)
                {
                    // The getter is called once for the null check and again for the call, so both
                    // calls must return the same figure for the guard to hold.
                    if (primitive.getPrimaryReferenceFigureLocal() != null)
                    {
                        primitive.getPrimaryReferenceFigureLocal().includeInSolution();
                    }
                }
                return null;
            }

            public IncludeReferenceFiguresFunction(BlockDefinitionSession enclosingInstance)
            {
                this.session = enclosingInstance;
            }

            public virtual object MemberwiseClone()
            {

                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Moves a block primitive between the definition's display and guide lists. With isDisplay
        /// true, apply takes the primitive out of the display list and into the guide list, and
        /// unapply does the reverse. With isDisplay false and isDisplayAfter true, apply moves it
        /// from guide to display. With both false, neither method moves the primitive, but a modify
        /// note is still posted.
        /// </summary>
        public class ChangeInstanceVisibility : ChangeItem
        {
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;
            public readonly bool isDisplay;
            public readonly bool isDisplayAfter;
            /// <summary>
            /// ID given to the primitive on unapply. Apply never reads or changes the ID, so this
            /// value must be captured by whoever builds the record before the move.
            /// </summary>
            public readonly int index;
            public readonly BlockPrimitive primitive;

            public override object implementApply()
            {
                // Trace: isDisplay=true leads to remove-from-display then add-to-guide.
                // isDisplay=false with isDisplayAfter=true leads to remove-from-guide then
                // add-to-display. isDisplayAfter is only checked when isDisplay is false.
                if (isDisplay)
                {
                    session.definition.removeDisplayPrimitive(primitive, false);
                    session.definition.addGuidePrimitive(primitive);
                }
                else
                {
                    if (isDisplayAfter)
                    {
                        session.definition.removeGuidePrimitive(primitive, false);
                        session.definition.addDisplayPrimitive(primitive);
                    }
                }
                session.getObservationContext().newModifyNote(primitive, session.getObservationNoteParent());
                return null;
            }

            public override object implementUnapply()
            {
                // Mirror of implementApply: the same flags pick the opposite move, so apply
                // followed by unapply returns the primitive to the list it started in.
                if (isDisplay)
                {
                    session.definition.removeGuidePrimitive(primitive, false);
                    session.definition.addDisplayPrimitive(primitive);
                }
                else
                {
                    if (isDisplayAfter)
                    {
                        session.definition.removeDisplayPrimitive(primitive, false);
                        session.definition.addGuidePrimitive(primitive);
                    }
                }
                // Unapply resets the primitive's ID to the stored index after the list move, while
                // apply leaves the ID alone. The two methods therefore differ in this one step.
                primitive.setID(index);
                session.getObservationContext().newModifyNote(primitive, session.getObservationNoteParent());
                return null;
            }

            public ChangeInstanceVisibility(BlockDefinitionSession enclosingInstance, bool isDisplay, BlockPrimitive primitive, bool isDisplayAfter, int index)
            {
                this.session = enclosingInstance;
                this.isDisplay = isDisplay;
                this.primitive = primitive;
                this.isDisplayAfter = isDisplayAfter;
                this.index = index;
            }

            public virtual object MemberwiseClone()
            {
                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Replaces a target's header properties and keeps block relations in step with the lock
        /// state. Apply builds the new properties by applying delta to the stored
        /// oldHeaderProperties, not to the target's current ones, so reapplying after an undo gives
        /// the same result. For BlockPrimitive targets, a change from unlocked to locked adds block
        /// relations of kind 8192 for the target, and a change from locked to unlocked deletes
        /// them. Unapply reverses whichever of these happened.
        /// </summary>
        public class ChangeHeaderProperties : ChangeItem
        {
            /// <summary>
            /// Set during implementApply from the target's properties before they are replaced.
            /// implementUnapply reads it, so unapply depends on an earlier apply on this instance.
            /// </summary>
            public bool wasLocked;
            /// <summary>
            /// Updated only for BlockPrimitive targets. For any other target it keeps its last
            /// value, and unapply ignores it there anyway.
            /// </summary>
            public bool isLocked;
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;
            public readonly EntityHeaderPropertiesDelta delta;
            public readonly IHeaderPropertiesOwner target;
            public readonly EntityHeaderProperties oldHeaderProperties;

            public override object implementApply()
            {
                // The lock state is read through the session's entity layer manager, so whether
                // the target counts as locked can depend on layer settings as well as the target's
                // own properties.
                wasLocked = target.getHeaderProperties().isLocked(session.getEntityLayerManager());
                target.setHeaderProperties(delta.applyTo(oldHeaderProperties));
                if (target is BlockPrimitive)
                {
                    isLocked = target.getHeaderProperties().isLocked(session.getEntityLayerManager());
                    // Example: wasLocked=false and isLocked=true add relations. wasLocked=true and
                    // isLocked=false delete them. If the lock state did not change, relations are
                    // left as they are.
                    if (!wasLocked && isLocked)
                    {
                        // The target is wrapped in a one-element array because the relation
                        // methods take a collection. The false argument is passed through as it
                        // is.
                        session.addBlockRelations(8192, new com.fenvovio.jgl.Array(1, target), false);
                    }
                    else
                    {
                        if (wasLocked && !isLocked)
                        {
                            session.deleteBlockRelations(8192, new com.fenvovio.jgl.Array(1, target));
                        }
                    }
                }
                // The VISIBILITY note kind is used for every header change, lock changes included.
                session.getObservationContext().newModifyNote(target, session.getObservationNoteParent(), IEngineeringSession.VISIBILITY);
                return null;
            }

            public override object implementUnapply()
            {
                // The old properties are written back as they are, not by inverting the delta.
                target.setHeaderProperties(oldHeaderProperties);
                if (target is BlockPrimitive)
                {
                    // Uses the flags saved by apply: a lock gained during apply has its relations
                    // deleted, and a lock released during apply has its relations added back.
                    if (!wasLocked && isLocked)
                    {
                        session.deleteBlockRelations(8192, new com.fenvovio.jgl.Array(1, target));
                    }
                    else
                    {
                        if (wasLocked && !isLocked)
                        {
                            session.addBlockRelations(8192, new com.fenvovio.jgl.Array(1, target), false);
                        }
                    }
                }
                session.getObservationContext().newModifyNote(target, session.getObservationNoteParent(), IEngineeringSession.VISIBILITY);
                return null;
            }

            public ChangeHeaderProperties(BlockDefinitionSession enclosingInstance, IHeaderPropertiesOwner target, EntityHeaderPropertiesDelta delta, EntityHeaderProperties oldHeaderProperties)
            {
                this.session = enclosingInstance;
                this.target = target;
                this.delta = delta;
                this.oldHeaderProperties = oldHeaderProperties;
            }

          
            public virtual object MemberwiseClone()
            {
                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Moves a dimension's text point. Both the new and old points are given at construction,
        /// so apply and unapply are symmetric and can repeat. The note is posted for
        /// blockDimension, not for the DimensionUV whose point changes.
        /// </summary>
        public class ChangeDimensionTextPoint : com.renvonix.utils.ChangeItem
        {
            
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private com.renvonix.engineering.server.BlockDefinitionSession session;


            public readonly com.renvonix.engineering.IBlockDimension blockDimension;


            public readonly com.renvonix.engineering.DimensionUV dimension;


            /// <summary>
            /// Chooses the note kind only: false posts TRANSFORM, true posts DRAG_DIMENSION.
            /// Nothing here runs or skips a solve directly.
            /// </summary>
            public readonly bool skipSolution;


            public readonly com.renvonix.geometry.PointUV textPoint;


            public readonly com.renvonix.geometry.PointUV oldTextPoint;

            public override object implementApply()
            {

                dimension.setTextPoint(textPoint);
                // Example: skipSolution=true gives DRAG_DIMENSION, otherwise TRANSFORM. Unapply
                // picks the kind the same way, so observers see the same kind for undo and redo.
                session.getObservationContext().newModifyNote(blockDimension,session.getObservationNoteParent(), !skipSolution ? com.renvonix.engineering.IEngineeringSession.TRANSFORM : com.renvonix.drawing.IDrawingSession.DRAG_DIMENSION);

                return null;
            }

            public override object implementUnapply()
            {
                dimension.setTextPoint(oldTextPoint);
                session.getObservationContext().newModifyNote(blockDimension,session.getObservationNoteParent(), !skipSolution ? com.renvonix.engineering.IEngineeringSession.TRANSFORM : com.renvonix.drawing.IDrawingSession.DRAG_DIMENSION);

                return null;
            }

            public ChangeDimensionTextPoint(com.renvonix.engineering.server.BlockDefinitionSession enclosingInstance, com.renvonix.engineering.DimensionUV dim, com.renvonix.geometry.PointUV textPoint, com.renvonix.engineering.IBlockDimension bdim, bool skipSolution, com.renvonix.geometry.PointUV oldTextPoint)
            {
                this.session = enclosingInstance;
                this.dimension = dim;
                this.textPoint = textPoint;
                this.blockDimension = bdim;
                this.skipSolution = skipSolution;
                this.oldTextPoint = oldTextPoint;
            }

            public virtual object MemberwiseClone()
            {
                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Despite its name, this record changes four instance properties together: X scale, Y
        /// scale, rotation angle and tagged field instances. Only the new values are given at
        /// construction. The old ones are read from the instance on each apply, so unapply must
        /// follow an apply on this record.
        /// </summary>
        public class ChangeInstanceRotation : ChangeItem
        {
            public double oldXScale;
            public double oldYScale;
            public AngleUV oldRotationAngle;
            public Sequence oldTaggedFieldInstances;
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;
            public readonly BlockInstance instance;
            public readonly AngleUV newRotationAngle;
            public readonly Sequence newTaggedFieldInstances;
            public readonly double newXScale;
            public readonly double newYScale;

            public override object implementApply()
            {
                // All four old values are captured before any setter runs, so none of them already
                // reflects the new state.
                oldXScale = instance.getxScale();
                oldYScale = instance.getyScale();
                oldRotationAngle = instance.getRotationAngle();
                oldTaggedFieldInstances = instance.getTaggedFieldInstances();
                instance.setXScale(newXScale);
                instance.setYScale(newYScale);
                instance.setRotationAngle(newRotationAngle);
                instance.setTaggedFieldInstances(newTaggedFieldInstances);
                session.getObservationContext().newModifyNote(instance, session.getObservationNoteParent());
                return null;
            }

            public override object implementUnapply()
            {
                // Restores the four values in the same order apply set them, then posts a single
                // modify note for the instance.
                instance.setXScale(oldXScale);
                instance.setYScale(oldYScale);
                instance.setRotationAngle(oldRotationAngle);
                instance.setTaggedFieldInstances(oldTaggedFieldInstances);
                session.getObservationContext().newModifyNote(instance, session.getObservationNoteParent());
                return null;
            }

            public ChangeInstanceRotation(BlockDefinitionSession enclosingInstance, BlockInstance inst, double newx, double newy, AngleUV angle, Sequence taggedInstances)
            {
                this.session = enclosingInstance;
                this.instance = inst;
                this.newXScale = newx;
                this.newYScale = newy;
                this.newRotationAngle = angle;
                this.newTaggedFieldInstances = taggedInstances;
            }

            public virtual object MemberwiseClone()
            {
                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Sets a block instance's position point. Both the new origin and the old origin are given
        /// by the caller, so the record never reads the instance's current position and apply and
        /// unapply can repeat.
        /// </summary>
        public class ChangeInstanceOrigin : ChangeItem
        {
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;
            public readonly BlockInstance instance;
            public readonly PointUV newOrigin;
            public readonly PointUV oldOrigin;

            public override object implementApply()
            {
                instance.setPositionPoint(newOrigin);
                session.getObservationContext().newModifyNote(instance, session.getObservationNoteParent());
                return null;
            }

            public override object implementUnapply()
            {
                instance.setPositionPoint(oldOrigin);
                session.getObservationContext().newModifyNote(instance, session.getObservationNoteParent());
                return null;
            }

            /// <summary>
            /// Parameter order is instance, new origin (d), old origin (o). Swapping the two points
            /// would reverse the meaning of apply and unapply.
            /// </summary>
            public ChangeInstanceOrigin(BlockDefinitionSession enclosingInstance, BlockInstance i, PointUV d, PointUV o)
            {
                this.session = enclosingInstance;
                this.instance = i;
                this.newOrigin = d;
                this.oldOrigin = o;
            }

            public virtual object MemberwiseClone()
            {
                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Replaces a block instance's tagged field instances with a sequence given at
        /// construction, and restores the other given sequence on unapply. Unlike the other
        /// records, the note uses the supplied drafting component as its parent, with the
        /// EDIT_TAG_INSTANCE kind, instead of the session's observation note parent.
        /// </summary>
        public class ChangeInstancceFieldValue : ChangeItem
        {
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;
            public readonly com.renvonix.drawing.IDraftingComponent part;
            public readonly BlockInstance instance;
            public readonly Sequence newTaggedFieldInstances;
            public readonly Sequence oldTaggedFieldInstances;

            public override object implementApply()
            {
                instance.setTaggedFieldInstances(newTaggedFieldInstances);
                session.getObservationContext().newModifyNote(instance, part, IBlockDefinitionSession.EDIT_TAG_INSTANCE);
                return null;
            }

            public override object implementUnapply()
            {
                instance.setTaggedFieldInstances(oldTaggedFieldInstances);
                session.getObservationContext().newModifyNote(instance, part, IBlockDefinitionSession.EDIT_TAG_INSTANCE);
                return null;
            }

            /// <summary>
            /// The new sequence (tis) comes before the part and the old sequence (oldTis) comes
            /// last. Mixing them up would swap apply and unapply.
            /// </summary>
            public ChangeInstancceFieldValue(BlockDefinitionSession enclosingInstance, BlockInstance inst, Sequence tis, com.renvonix.drawing.IDraftingComponent part, Sequence oldTis)
            {
                this.session = enclosingInstance;
                this.instance = inst;
                this.newTaggedFieldInstances = tis;
                this.part = part;
                this.oldTaggedFieldInstances = oldTis;
            }

            public virtual object MemberwiseClone()
            {
                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        #endregion

        #region BlockDimension

        #region ChangeDimension

        /// <summary>
        /// Sets a driving dimension's value through the session and records what is needed to undo
        /// it. The session call returns a Pair: first is a java.lang.Boolean written to
        /// session.designError, and second is the prior value kept for unapply. Example: setting 25
        /// on a dimension that held 20 stores 20, and unapply sets 20 again.
        /// </summary>
        public class DimChangeDrivingValue : ChangeItem
        {
            /// <summary>
            /// Filled only by implementApply. It stays null if the session call returned no pair,
            /// in which case unapply passes null back to the session.
            /// </summary>
            private object oldValue;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;
            public readonly BlockDimension dimension;
            public readonly object newValue;

            public override object implementApply()
            {
                Pair result = session.setDrivingDimensionValue(dimension, newValue);
                if (result != null)
                {
                    oldValue = result.second;
                    // first must be a java.lang.Boolean, or the cast throws InvalidCastException.
                    // A null result instead resets designError to FALSE.
                    session.designError = (java.lang.Boolean)result.first;
                }
                else
                {
                    oldValue = null;
                    session.designError = java.lang.Boolean.FALSE;
                }
                object noteParent = session.getObservationNoteParent();
                // Under a drawing view parent, the note carries the drawing-view driving-dimension
                // kind. Any other parent gets a plain modify note.
                if (noteParent is com.renvonix.drawing.IDrawingView)
                {
                    session.getObservationContext().newModifyNote(dimension, noteParent, com.renvonix.drawing.IDrawingSession.MODIFY_DRAWING_VIEW_DRIVING_DIMENSION);
                }
                else
                {
                    session.getObservationContext().newModifyNote(dimension, noteParent);
                }
                return null;
            }

            public override object implementUnapply()
            {
                // The Pair returned here is ignored, so designError keeps the value set by the
                // last apply. The note is always the plain kind, whatever the parent.
                session.setDrivingDimensionValue(dimension, oldValue);
                session.getObservationContext().newModifyNote(dimension, session.getObservationNoteParent());
                return null;
            }

            public DimChangeDrivingValue(BlockDefinitionSession enclosingInstance, BlockDimension dim, object newValue)
            {
                this.session = enclosingInstance;
                this.dimension = dim;
                this.newValue = newValue;
            }

            public virtual object MemberwiseClone()
            {
                base.MemberwiseClone();
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }

        #endregion

        #endregion

        #region Primitives

        public partial class NewPatternPrimitiveImpl : FigureRouter
        {
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            private BlockDefinitionSession session;
            /// <summary>
            /// Passed unchanged as the primary flag to every primitive constructor the router
            /// calls.
            /// </summary>
            public readonly bool primaryFlag;
            /// <summary>
            /// When null, no endpoints are collected. When set, the start and end reference points
            /// of open curves, lines and arcs are passed to addEndPoint.
            /// </summary>
            public readonly com.fenvovio.jgl.HashMap endPointMap;
            public readonly bool secondaryFlag;
            /// <summary>
            /// Used only in the B-spline branch. The other figure types create their primitives
            /// without these header properties.
            /// </summary>
            public readonly EntityHeaderProperties headerProperties;
            /// <summary>
            /// Creates a B-spline primitive on new local reference points. A closed spline reuses
            /// its start reference as its end, so both ends share one point. Endpoints are
            /// collected only when the map is set and the spline is open.
            /// </summary>
            public override object execute(BSplineCurveUV bspline)
            {
                NewPatternPrimitiveImpl patternPrimitiveImpl = this;
                ReferencePointUV refStart = session.newReferencePointLocal(bspline.getStart());
                // Example: for a closed spline refEnd is the same object as refStart, so only one
                // reference point is created.
                ReferencePointUV refEnd = !bspline.isOpen() ? refStart : session.newReferencePointLocal(bspline.getEnd());
                if (endPointMap != null && bspline.isOpen())
                {
                    patternPrimitiveImpl.addEndPoint(refStart);
                    patternPrimitiveImpl.addEndPoint(refEnd);
                }
                return session.newBSplinePrimitive(bspline, refStart, refEnd, primaryFlag, secondaryFlag, headerProperties);
            }

            /// <summary>
            /// Creates a line primitive on new start and end reference points and collects both as
            /// endpoints when the map is set. The final false argument is passed as it is.
            /// </summary>
            public override object execute(LineUV line)
            {
                NewPatternPrimitiveImpl patternPrimitiveImpl = this;
                ReferencePointUV refStart = session.newReferencePointLocal(line.getStart());
                ReferencePointUV refEnd = session.newReferencePointLocal(line.getEnd());
                if (endPointMap != null)
                {
                    patternPrimitiveImpl.addEndPoint(refStart);
                    patternPrimitiveImpl.addEndPoint(refEnd);
                }
                return session.implementNewLinePrimitive(refStart, refEnd, primaryFlag, secondaryFlag, false);
            }

            /// <summary>
            /// Only the center gets a reference point. The radius is passed as a plain value, no
            /// endpoints are collected, and the final true argument is passed as it is.
            /// </summary>
            public override object execute(CircleUV circle)
            {
                ReferencePointUV refCenter = session.newReferencePointLocal(circle.getCenter());
                return session.implementNewCirclePrimitive(refCenter, circle.getRadius(), primaryFlag, secondaryFlag, true);
            }

            /// <summary>
            /// Creates center, start and end reference points. The arc's right-hand-rule flag is
            /// passed through so the new primitive keeps the same sweep direction between start and
            /// end.
            /// </summary>
            public override object execute(CircularArcUV arc)
            {
                NewPatternPrimitiveImpl patternPrimitiveImpl = this;
                ReferencePointUV refCenter = session.newReferencePointLocal(arc.getCenter());
                ReferencePointUV refStart = session.newReferencePointLocal(arc.getStart());
                ReferencePointUV refEnd = session.newReferencePointLocal(arc.getEnd());
                bool rightHandRule = arc.isRightHandRule();
                if (endPointMap != null)
                {
                    patternPrimitiveImpl.addEndPoint(refStart);
                    patternPrimitiveImpl.addEndPoint(refEnd);
                }
                return session.implementNewCircularArcPrimitive(refCenter, refStart, refEnd, rightHandRule, primaryFlag, secondaryFlag);
            }

            /// <summary>
            /// Every member primitive of the composite goes through a CompositePrimitiveImpl built
            /// around this router, between one open and close of a change transaction, so the whole
            /// pattern is grouped as one transaction. It returns null, so callers get no primitive
            /// back for a composite.
            /// </summary>
            public override object execute(CompositeFigureUV composite)
            {
                session.openChangeTransaction();
                composite.processPrimitives(new NewPatternPrimitiveImpl.CompositePrimitiveImpl(this));
                session.closeChangeTransaction();
                return null;
            }

            /// <summary>
            /// Reference points are made for the center and the two radius points. As with circles,
            /// no endpoints are collected.
            /// </summary>
            public override object execute(EllipseUV ellipse)
            {
                ReferencePointUV refCenter = session.newReferencePointLocal(ellipse.getCenter());
                ReferencePointUV refMajorEnd = session.newReferencePointLocal(ellipse.getMajorRadiusPoint());
                ReferencePointUV refMinorEnd = session.newReferencePointLocal(ellipse.getMinorRadiusPoint());
                return session.implementNewEllipsePrimitive(refCenter, refMajorEnd, refMinorEnd, primaryFlag, secondaryFlag);
            }

            /// <summary>
            /// Creates five reference points: center, major and minor radius points, start and end.
            /// Only start and end are collected as endpoints, and the right-hand-rule flag keeps
            /// the arc's direction.
            /// </summary>
            public override object execute(EllipticalArcUV arc)
            {
                NewPatternPrimitiveImpl patternPrimitiveImpl = this;
                ReferencePointUV refCenter = session.newReferencePointLocal(arc.getCenter());
                ReferencePointUV refMajorEnd = session.newReferencePointLocal(arc.getMajorRadiusPoint());
                ReferencePointUV refMinorEnd = session.newReferencePointLocal(arc.getMinorRadiusPoint());
                ReferencePointUV refStart = session.newReferencePointLocal(arc.getStart());
                ReferencePointUV refEnd = session.newReferencePointLocal(arc.getEnd());
                bool isRightHandRule = arc.isRightHandRule();
                if (endPointMap != null)
                {
                    patternPrimitiveImpl.addEndPoint(refStart);
                    patternPrimitiveImpl.addEndPoint(refEnd);
                }
                return session.implementNewEllipticalArcPrimitive(refCenter, refMajorEnd, refMinorEnd, refStart, refEnd, isRightHandRule, primaryFlag, secondaryFlag);
            }
		}

        #endregion

        #endregion

        #endregion
        #endregion
        #endregion
	}
}
