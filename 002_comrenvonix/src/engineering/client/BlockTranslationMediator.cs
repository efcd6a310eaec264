/*
 * Moves or copies selected block primitives by the vector from a start point to an end point. On
 * activation it enters the item-selection phase and registers an observer on the primitive
 * selection; while that phase is current, the observer refreshes the entity list and collects the
 * non-fixed reference points from the current selection. The setters store the points and the copy
 * flag, then call noteChanges. commitPendingChanges runs the translation inside a session change
 * transaction and resets the mediator to item selection afterwards. Deactivation detaches the
 * observer and clears all state.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
using com.fenvovio.jgl;
using com.fenvovio.jgl.predicates;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.engineering.client
{
    public class BlockTranslationMediator : BlockDefinitionMediator
    {
        /// <summary>
        /// Interest areas mark which input phase is current; this mediator sets SELECT_ITEMS on
        /// activation and after every commit.
        /// </summary>
        public static readonly InterestArea PICK_FROM_POINT = new InterestArea("PICK_FROM_POINT");
        public static readonly InterestArea PICK_TO_POINT = new InterestArea("PICK_TO_POINT");
        public static readonly InterestArea SELECT_ITEMS = new InterestArea("SELECT_ITEMS");
        /// <summary>
        /// When true, the commit translates fresh copies of the entities and leaves the originals
        /// in place.
        /// </summary>
        private Boolean translateCopy;
        private Sequence entities;
        /// <summary>
        /// Non-fixed reference points taken from the current selection; they are moved along with
        /// the entities only when not copying.
        /// </summary>
        private Sequence refPoints;
        private PointUV startPoint;
        private PointUV endPoint;
        /// <summary>
        /// Result of the last commit, read by commitTranslation once commitPendingChanges has run.
        /// </summary>
        private Boolean operationStatus;
        private SelectionObserver selectionObserver;
        
        [JavaFlags(0)]
        public BlockTranslationMediator(BlockDefinitionContext context):
            base(context)
        {
        }
        
        public override Boolean canCommit()
        {
            int tempvar_0;
            // A commit needs both points and at least one selected entity.
            if ((((startPoint) == null) || ((endPoint) == null)) || (entities.isEmpty()))
            {
                tempvar_0 = 0;
            }
            else
            {
                tempvar_0 = 1;
            }
            return tempvar_0 != 0;
        }

        /// <summary>
        /// Runs the commit and reports whether the session accepted it. The points are already
        /// cleared by reset at that moment, so callers can only learn the outcome here.
        /// </summary>
        public virtual Boolean commitTranslation()
        {
            this.commitPendingChanges();
            return this.operationStatus;
        }
        
        public virtual TransformUV getTransform()
        {
            // The vector is end minus start: a start of (1,2) and an end of (4,6) give a
            // translation by (3,4). Returns null while either point is missing.
            return (((this.startPoint) != null) && ((this.endPoint) != null)) ? TransformUV.newTranslation(this.endPoint.subtract(this.startPoint)) : null;
        }
        
        public virtual Boolean getTranslateCopy()
        {
            return this.translateCopy;
        }

        public virtual Sequence getEntities()
        {
            return this.entities;
        }
        
        public virtual PointUV getStartPoint()
        {
            return this.startPoint;
        }
        
        public virtual PointUV getEndPoint()
        {
            return this.endPoint;
        }

        public virtual void setTranslateCopy(Boolean translateCopy)
        {
            this.@translateCopy = translateCopy;
            this.noteChanges();
        }
        
        public virtual void setStartPoint(PointUV startPoint)
        {
            this.startPoint = startPoint;
            this.noteChanges();
        }
        
        public virtual void setEndPoint(PointUV endPoint)
        {
            this.endPoint = endPoint;
            this.noteChanges();
        }

        [JavaFlags(4)]
        public override void commitPendingChanges()
        {
            BlockTranslationMediator _this = this;
            IBlockDefinitionSession session = this.getContext().getSession();
            // The transaction opens first, so every branch below can end by either closing or
            // cancelling it.
            session.openChangeTransaction();
            session.startRecordingDefinitionSnapshot();
            this.operationStatus = true;
            Sequence primitives = this.entities;
            // Copies are new primitives, so the fixed-figure check below is applied only when the
            // originals are moved.
            if (this.translateCopy == true)
            {
                primitives = session.newCopyPrimitives(this.entities, true, false);
            }
            else
            {
                ForwardIterator entityIterator = primitives.start();
                while (!entityIterator.atEnd())
                {
                    IBlockPrimitive primitive = (IBlockPrimitive)entityIterator.nextElement();
                    Sequence feList = primitive.getReferenceFigures();
                    ForwardIterator feIterator = feList.start();
                    while (!feIterator.atEnd())
                    {
                        IReferenceFigureUV fe = (IReferenceFigureUV)feIterator.nextElement();
                        // A fixed reference figure on any primitive to be moved marks the whole
                        // operation as failed. The break only leaves the scan of that primitive's
                        // figures.
                        if (fe.isFixed() == true)
                        {
                            this.operationStatus = false;
                            break;
                        }
                    }
                }
            }
            if (this.operationStatus == true)
            {
                if (this.translateCopy == false)
                {
                    // primitives refers to the entities sequence itself, so the reference points
                    // are appended to it. reset clears that sequence afterwards.
                    ForwardIterator rpIterator = this.refPoints.start();
                    while (!rpIterator.atEnd())
                    {
                        primitives.add(rpIterator.nextElement());
                    }
                }
                // The session's result replaces the status, so a rejected transform also leads to
                // cancellation.
                this.operationStatus = this.getContext().getSession().transformPrimitivesTranslation(primitives, this.getTransform(), false, false, false);
            }
            if (this.operationStatus == true)
            {
                session.stopRecordingDefinitionSnapshot();
                session.closeChangeTransaction();
            }
            else
            {
                // On failure the snapshot is not stopped explicitly; only the transaction is
                // cancelled.
                session.cancelChangeTransaction();
            }
            // The state is reset whether the commit succeeded or not.
            _this.reset();
            return;
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();
            this.setCurrentInterestArea(BlockTranslationMediator.SELECT_ITEMS);
            // Fresh empty sequences are created before the observer runs its first update, which
            // fills them.
            this.entities = new com.fenvovio.jgl.Array();
            this.refPoints = new com.fenvovio.jgl.Array();
            this.selectionObserver = new EntitySelectionObserver(this);
            Selection selection = this.getContext().getPrimitiveSelection();
            selection.addObserver(this.selectionObserver);
            // The observer is seeded with the current selection and updated once, so items
            // selected before activation count immediately.
            this.selectionObserver.reset(selection);
            this.selectionObserver.updateSelectionObserver(selection, null);
            return;
        }

        [JavaFlags(4)]
        public override void onDeactivate()
        {
            base.onDeactivate();
            // The observer is removed before the selection is cleared, so that clearing does not
            // trigger another update.
            this.getContext().getPrimitiveSelection().deleteObserver(this.selectionObserver);
            this.getContext().clearSelection();
            this.entities.clear();
            this.refPoints.clear();
            this.translateCopy = false;
            this.startPoint = null;
            this.endPoint = null;
            this.operationStatus = false;
            this.setCurrentInterestArea(Mediator.UNSPECIFIED);
            return;
        }
        
        /// <summary>
        /// Unlike onDeactivate, this keeps the observer registered and does not clear refPoints. It
        /// returns to item selection so that the next selection starts a new translation.
        /// </summary>
        private void reset()
        {
            this.startPoint = null;
            this.endPoint = null;
            this.getContext().clearSelection();
            this.entities.clear();
            this.@translateCopy = false;
            this.setCurrentInterestArea(BlockTranslationMediator.SELECT_ITEMS);
        }

        [Inner]
        [JavaFlags(32)]
        public class EntitySelectionObserver : SelectionObserver
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private BlockTranslationMediator mediator;
            
            public override void updateSelectionObserver(Selection primitiveSelection, Object argument)
            {
                // Selection changes made in other phases, such as while picking points, leave the
                // entities untouched.
                if (BlockTranslationMediator.SELECT_ITEMS.Equals(this.mediator.getCurrentInterestArea()))
                {
                    this.mediator.entities = primitiveSelection.getSelectedElements();
                    Selection currentSelection = this.mediator.getContext().getCurrentSelection();
                    this.mediator.refPoints.clear();
                    ForwardIterator element = currentSelection.getSelectedElements().start();
                    while (!element.atEnd())
                    {
                        {
                            Object primitive = element.nextElement();
                            // Only reference points that are not fixed are kept, matching the
                            // fixed-figure rule enforced when moving.
                            if ((primitive is IReferencePointUV) && (((IReferenceFigureUV)primitive).isFixed() == false))
                            {
                                this.mediator.refPoints.add(primitive);
                            }
                        }
                    }
                    // Notifies with the selection as the change argument so that dependants
                    // refresh.
                    this.mediator.noteChanges(primitiveSelection);
                }
                return;
            }
            
            public EntitySelectionObserver(BlockTranslationMediator mediator):
                base()
            {
                this.mediator = mediator;
                if (mediator == null)
                    ObjectImpl.getClass(mediator);
                return;
            }
        }
    }
}
