/*
 * Places an inserted surface in a part design: it gathers move inputs from setters and from the
 * viewport selection, and builds insert-surface operations that carry the accumulated transform.
 * The move type picks the kind of move: XYZ translation, offset along an axis, point-to-point move
 * on a plane, or rotation about an axis. Numeric setters store values, while updateSelection
 * stores picked geometry that AxisFaceSelectionFilter and StraightEdgeRebroadcaster have let
 * through. applyValues pushes the pending move onto transformSequence, undo pops it and reset
 * clears it. getLocalOperation composes that stack with the surface's earlier transform when an
 * existing operation is being edited, then empties it. onActivate registers the filter and
 * observer and loads an edited operation, and onDeactivate unregisters them and clears the inputs.
 */
using com.renvonix.admin;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.util;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.client
{
    public partial class InsertSurfaceMediator : DesignStateMediator
    {
        public class ImportException : LException
        {
            public ImportException(java.lang.Exception exception)
                : base(exception)
            {
            }
        }

        public class UnsupportedFormatException : LException
        {
            public UnsupportedFormatException(java.lang.Throwable exec)
                : base(exec)
            {
            }
        }

        /// <summary>
        /// Selection filter for the context: accepts straight edges, axes, faces that have a normal
        /// plane, planes, points and vertices, so only geometry usable as an axis, plane or point
        /// input can be picked; every other kind is rejected.
        /// </summary>
        public class AxisFaceSelectionFilter : UnaryPredicate
        {
            private InsertSurfaceMediator mediator;

            public AxisFaceSelectionFilter(InsertSurfaceMediator mediator)
            {
                this.mediator = mediator;
            }

            public virtual bool execute(object item)
            {
                bool result;
                if (item is EdgeInstance)
                {
                    IEdge candidate = ((EdgeInstance)item).getEdge();
                    result = candidate.isStraight();
                }
                else if (item is AxisInstance)
                {
                    result = true;
                }
                else if (item is FaceInstance)
                {
                    IFace candidate = ((FaceInstance)item).getFace();
                    result = candidate.hasNormalPlane();
                }
                else if (item is PlaneInstance)
                {
                    result = true;
                }
                else if ((item is PointInstance) || (item is VertexInstance))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                return result;
            }
        }

        public class StraightEdgeRebroadcaster : StandardRebroadcaster
        {
            private InsertSurfaceMediator mediator;

            public StraightEdgeRebroadcaster(InsertSurfaceMediator mediator, Notable notable, java.lang.Class type)
                : base(notable, type)
            {
                this.mediator = mediator;
            }

            /// <summary>
            /// A curved edge is refused and also removed from the context's current selection, so
            /// it does not stay selected; any object that is not an edge passes.
            /// </summary>
            public override bool canRebroadcast(object candidate)
            {
                bool result;
                if (candidate is EdgeInstance)
                {
                    if (!((EdgeInstance)candidate).getEdge().isStraight())
                    {
                        this.mediator.getContext().getCurrentSelection().remove(candidate);

                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }

                return result;
            }

            /// <summary>
            /// Applies the same straightness test to the forwarded object: a curved edge maps to
            /// null and everything else is forwarded unchanged.
            /// </summary>
            public override object rebroadcastObject(object candidate)
            {
                object result;
                if (candidate is EdgeInstance)
                {
                    if (((EdgeInstance)candidate).getEdge().isStraight())
                    {
                        result = candidate;
                    }
                    else
                    {
                        result = null;
                    }
                }
                else
                {
                    result = candidate;
                }

                return result;
            }
        }

        /// <summary>
        /// Surface body of the edited operation for the active configuration;
        /// updateCurrentOperation sets it, and activation and each getLocalOperation call clear it.
        /// </summary>
        private ISolidBody thisBody = null;
        private IDesignSession rootSession;
        private UserContext userContext;
        private Profile userProfile;
        private IDesignSessionFactory designFactory;
        private bool isAlreadyInitialized = false;
        /// <summary>
        /// Apply flag set by value setters and new selections; canEnableApply combines it with
        /// shouldEnable.
        /// </summary>
        private bool canApplyEnable = false;
        private bool reversed = false;
        /// <summary>
        /// Computed by canEnableApply when the current move type has complete, non-zero inputs;
        /// canCommit also reads it.
        /// </summary>
        public bool shouldEnable = false;
        /// <summary>
        /// Raised when a move input changes or an operation is loaded for editing, and read through
        /// canUpdatePreview; only setUpdatePreview lowers it.
        /// </summary>
        private bool updatePreview;
        private bool undoLastApplied = false;
        private bool resetapplied = false;
        /// <summary>
        /// Transform the surface already had when editing started, identity for a new insert; it is
        /// the leftmost factor in getFinalTransform and in an edited operation's transform.
        /// </summary>
        private TransformXYZ oldTransformation = TransformXYZ.IDENTITY_TRANSFORM;
        /// <summary>
        /// True between updateCurrentOperation and the next getLocalOperation, which then composes
        /// oldTransformation with the applied stack instead of using identity.
        /// </summary>
        private bool fromEdit = false;
        private bool isPositionDialogDisplayed = false;
        /// <summary>
        /// Set by applyValues and cleared when an operation is loaded; lets canCommit accept the
        /// position dialog once a move has been applied.
        /// </summary>
        private bool shouldEnableOK = false;
        private bool isValidRotation = false;

        /// <summary>
        /// Interest areas tell updateSelection and clearSelectedObject which input a picked or
        /// cleared element belongs to.
        /// </summary>
        public static readonly InterestArea SELECT_AXIS = new InterestArea("SELECT_AXIS");
        public static readonly InterestArea SELECT_PLANAR_GEOM = new InterestArea("SELECT_PLANAR_GEOM");
        public static readonly InterestArea SELECT_PLANAR_FROM_POINT = new InterestArea("SELECT_PLANAR_FROM_POINT");
        public static readonly InterestArea SELECT_PLANAR_TO_POINT = new InterestArea("SELECT_PLANAR_TO_POINT");
        public static readonly InterestArea SELECT_AXIS_FOR_ROTATION = new InterestArea("SELECT_AXIS_FOR_ROTATION");

        /// <summary>
        /// Shared zero angle that resetSelection assigns to rotationAngle; being public and static,
        /// every mediator holds the same instance.
        /// </summary>
        public static AngleUV defaultAngle = new AngleUV(0.0D, 0.0D, false);

        private RemoteFile remoteFile = null;
        private InsertSurfaceOperationOptions insertSurfaceOptions = null;
        public static double DEFAULT_OFFSET = 0.0D;
        public static double DEFAULT_ANGLE = 0.0D;
        /// <summary>
        /// Move kind: 2 translates by X, Y and Z, 0 offsets along an axis, 1 moves point to point
        /// on a plane, and other values rotate about an axis (updateSelection uses 3 for rotation
        /// picks).
        /// </summary>
        private int moveType;
        private IEntityStringWrapper enttyStrWrapper;
        /// <summary>
        /// Entity wrappers that newOperations iterates, building one operation for each element.
        /// </summary>
        private Sequence entityWrapperObjects;
        private IgesOptions mainIgesOptions;
        private MatingInstance axis;
        private MatingInstance axisForRotation;
        private double offset;
        private AngleUV rotationAngle;
        private double moveX;
        private double moveY;
        private double moveZ;
        private double lastMoveX = DEFAULT_OFFSET;
        private double lastMoveY = DEFAULT_OFFSET;
        private double lastMoveZ = DEFAULT_OFFSET;
        private double lastOffset = DEFAULT_OFFSET;
        private object lastAngle;
        private MatingInstance planarGeometryInstance;
        private MatingInstance fromPoint;
        private MatingInstance toPoint;
        private Sequence components = new Array();
        /// <summary>
        /// Stack of applied moves in the order they were applied; getTotalTransformation multiplies
        /// them front to back, and undo pops the back.
        /// </summary>
        private Sequence transformSequence = new Array();

        private IDesignSurface surface = null;

        private UnaryPredicate axisFaceselectionFilter;
        private SelectionRebroadcaster rebroadcaster;
        public const int TRANSFORM_IN_GENERAL = 1;

        /// <summary>
        /// The rebroadcaster gets this mediator both as owner and as the Notable it reports to,
        /// with Object as the type so any selected item is considered.
        /// </summary>
        public InsertSurfaceMediator(DesignContext context)
            : base(context, java.lang.Class.FromType(typeof(IInsertSurfaceOperation)))
        {
            this.axisFaceselectionFilter = new AxisFaceSelectionFilter(this);
            this.rebroadcaster = new StraightEdgeRebroadcaster(this, this, java.lang.Class.FromType(typeof(object)));
        }

        /// <summary>
        /// Stores the session collaborators and options and marks the mediator initialized, which
        /// isInitializedAlready reports to callers.
        /// </summary>
        public virtual void initialize(UserContext userContext, Profile userProfile, IDesignSessionFactory designFactory, InsertSurfaceOperationOptions insertSurfaceOptions)
        {
            this.userContext = userContext;
            this.userProfile = userProfile;
            this.designFactory = designFactory;
            this.insertSurfaceOptions = insertSurfaceOptions;
            this.isAlreadyInitialized = true;
        }

        public virtual bool isInitializedAlready()
        {
            return this.isAlreadyInitialized;
        }

        public virtual void setRemoteFile(RemoteFile remoteFile)
        {
            this.remoteFile = remoteFile;
        }

        public virtual void setInsertSurfaceOperationOptions(InsertSurfaceOperationOptions insertSurfaceOptions)
        {
            this.insertSurfaceOptions = insertSurfaceOptions;
        }

        public virtual InsertSurfaceOperationOptions getInsertSurfaceOptions()
        {
            return this.insertSurfaceOptions;
        }

        public virtual void setApplyEnabled(bool enabled)
        {
            this.canApplyEnable = enabled;
        }

        public virtual bool getApplyEnabled()
        {
            return this.canApplyEnable;
        }

        /// <summary>
        /// Pushes the current pending move as one more step; the inputs are kept, so applying twice
        /// without a change pushes the same move twice. Example: type 2 with X = 10 applied twice
        /// gives two translations that total 20 along X.
        /// </summary>
        public virtual void applyValues()
        {
            this.shouldEnableOK = true;
            this.transformSequence.add(getMoveTransform());
        }

        /// <summary>
        /// Clears all inputs and the context selection first, then pops and returns the most
        /// recently applied move, or null when the stack is empty.
        /// </summary>
        public virtual TransformXYZ getLastTransform()
        {
            resetSelection();
            TransformXYZ transform = null;
            if (this.transformSequence.size() > 0)
            {
                transform = (TransformXYZ)this.transformSequence.popBack();
                return transform;
            }
            return null;
        }

        public virtual void updateIsPositionDlg(bool flag)
        {
            this.isPositionDialogDisplayed = flag;
        }

        /// <summary>
        /// Drops every applied move and resets the inputs, leaving placement at oldTransformation
        /// alone.
        /// </summary>
        public virtual void clearTransformation()
        {
            this.transformSequence.clear();
            resetSelection();
        }

        /// <summary>
        /// Undo is offered only while at least one applied move is on the stack.
        /// </summary>
        public virtual bool canEnableUndoLast()
        {
            if ((this.transformSequence == null) || (this.transformSequence.isEmpty()))
            {
                return false;
            }
            return true;
        }

        public virtual int getMoveType()
        {
            return this.moveType;
        }

        public virtual double getMoveX()
        {
            return this.moveX;
        }

        public virtual double getMoveY()
        {
            return this.moveY;
        }

        public virtual double getMoveZ()
        {
            return this.moveZ;
        }

        public virtual double getOffset()
        {
            return this.offset;
        }

        public virtual AngleUV getAngleForRotation()
        {
            return this.rotationAngle;
        }

        public virtual MatingInstance getAxisInstance()
        {
            return this.axis;
        }

        public virtual MatingInstance getAxisInstanceForRotation()
        {
            return this.axisForRotation;
        }

        public virtual MatingInstance getPlanarGeometryInstance()
        {
            return this.planarGeometryInstance;
        }

        public virtual MatingInstance getFromPointEntity()
        {
            return this.fromPoint;
        }

        public virtual MatingInstance getToPointEntity()
        {
            return this.toPoint;
        }

        /// <summary>
        /// Result is oldTransformation × applied moves × pending move, so the preview includes the
        /// move not yet applied. Example: identity old transform, an applied translation X = 5 and
        /// a pending X = 3 give a net translation of 8 along X.
        /// </summary>
        public virtual TransformXYZ getFinalTransform()
        {
            TransformXYZ prevTransform;
            if (this.transformSequence.size() > 0)
            {
                prevTransform = this.oldTransformation.multiply(getTotalTransformation().multiply(getMoveTransform()));
            }
            else
            {
                prevTransform = this.oldTransformation.multiply(getMoveTransform());
            }

            return prevTransform;
        }

        /// <summary>
        /// Changing the type disables Apply and notifies observers; choosing the current type again
        /// only enables Apply.
        /// </summary>
        public virtual void setMoveType(int type)
        {
            if (type == this.moveType)
            {
                this.canApplyEnable = true;
            }
            else
            {
                this.canApplyEnable = false;
                this.moveType = type;
                noteChanges();
            }
        }

        /// <summary>
        /// An unchanged value disables Apply; a new value is stored, enables Apply, requests a
        /// preview and notifies observers. Example: setMoveX(4) after 0 stores 4 and enables Apply,
        /// and a second setMoveX(4) then disables Apply.
        /// </summary>
        public virtual void setMoveX(double moveX)
        {
            if (moveX == this.moveX)
            {
                this.canApplyEnable = false;
            }
            else
            {
                this.moveX = moveX;
                this.canApplyEnable = true;
                this.updatePreview = true;
                noteChanges();
            }
        }

        /// <summary>
        /// Same rule as setMoveX, for the Y shift.
        /// </summary>
        public virtual void setMoveY(double moveY)
        {
            if (moveY == this.moveY)
            {
                this.canApplyEnable = false;
            }
            else
            {
                this.moveY = moveY;
                this.canApplyEnable = true;
                this.updatePreview = true;
                noteChanges();
            }
        }

        /// <summary>
        /// Same rule as setMoveX, for the Z shift.
        /// </summary>
        public virtual void setMoveZ(double moveZ)
        {
            if (moveZ == this.moveZ)
            {
                this.canApplyEnable = false;
            }
            else
            {
                this.moveZ = moveZ;
                this.canApplyEnable = true;
                this.updatePreview = true;
                noteChanges();
            }
        }

        /// <summary>
        /// Same rule as setMoveX, for the offset along the picked axis.
        /// </summary>
        public virtual void setOffset(double offset)
        {
            if (offset == this.offset)
            {
                this.canApplyEnable = false;
            }
            else
            {
                this.offset = offset;
                this.canApplyEnable = true;
                this.updatePreview = true;
                noteChanges();
            }
        }

        /// <summary>
        /// Compares with Equals against the current angle, which resetSelection sets to
        /// defaultAngle; a different angle replaces it, enables Apply and requests a preview.
        /// </summary>
        public virtual void setAngleForRotation(AngleUV rotationAngle)
        {
            if (this.rotationAngle.Equals(rotationAngle))
            {
                this.canApplyEnable = false;
            }
            else
            {
                this.rotationAngle = rotationAngle;
                this.canApplyEnable = true;
                this.updatePreview = true;
                noteChanges();
            }
        }

        public virtual bool canUpdatePreview()
        {
            return this.updatePreview;
        }

        public virtual void setUpdatePreview(bool flag)
        {
            this.updatePreview = flag;
        }

        public virtual bool shouldUndoLast()
        {
            return this.undoLastApplied;
        }

        /// <summary>
        /// With true, clears the inputs and the context selection, then drops the most recent
        /// applied move if there is one; false only records the flag.
        /// </summary>
        public virtual void setUndoLast(bool flag)
        {
            this.undoLastApplied = flag;
            if (this.undoLastApplied == true)
            {
                resetSelection();

                TransformXYZ transform = null;
                if (this.transformSequence.size() > 0)
                {
                    transform = (TransformXYZ)this.transformSequence.popBack();
                }
            }
        }

        /// <summary>
        /// Same as setUndoLast, but the current inputs and selection are kept.
        /// </summary>
        public virtual void setUndoLastWithNoReset(bool flag)
        {
            this.undoLastApplied = flag;
            if (this.undoLastApplied == true)
            {
                TransformXYZ transform = null;
                if (this.transformSequence.size() > 0)
                    transform = (TransformXYZ)this.transformSequence.popBack();
            }
        }

        public virtual bool shouldReset()
        {
            return this.resetapplied;
        }

        /// <summary>
        /// With true, discards all applied moves and resets the inputs through clearTransformation.
        /// </summary>
        public virtual void setReset(bool flag)
        {
            this.resetapplied = flag;
            if (this.resetapplied)
                clearTransformation();
        }

        public virtual void setReversed(bool isReversed)
        {
            this.reversed = isReversed;
        }

        public virtual bool isReversed()
        {
            return this.reversed;
        }

        /// <summary>
        /// Returns every move input to its default (zero shifts and offset, no picked geometry, not
        /// reversed, defaultAngle) and clears the context selection; moveType and the applied stack
        /// are left as they are.
        /// </summary>
        public virtual void resetSelection()
        {
            this.moveX = DEFAULT_OFFSET;
            this.moveY = DEFAULT_OFFSET;
            this.moveZ = DEFAULT_OFFSET;
            this.offset = DEFAULT_OFFSET;
            this.fromPoint = null;
            this.toPoint = null;
            this.planarGeometryInstance = null;
            this.axis = null;
            this.reversed = false;
            this.axisForRotation = null;
            this.rotationAngle = defaultAngle;
            getContext().clearSelection();
        }

        /// <summary>
        /// While the position dialog is shown, commit needs complete inputs (shouldEnable from
        /// canEnableApply), at least one applied move, or isValidRotation; otherwise commit is
        /// allowed.
        /// </summary>
        public override bool canCommit()
        {
            if (this.isPositionDialogDisplayed)
            {
                if ((this.shouldEnable) || (this.shouldEnableOK) || (this.isValidRotation))
                    return true;
                else return false;
            }

            return true;
        }

        /// <summary>
        /// Recomputes shouldEnable from the inputs of the current move type, then also requires the
        /// Apply flag. Example: type 0 with an axis picked and offset 0 gives false; offset 2 gives
        /// true only while canApplyEnable is set.
        /// </summary>
        public virtual bool canEnableApply()
        {
            if (getMoveType() == 2)
            {
                if ((this.moveX == 0.0D) && (this.moveY == 0.0D) && (this.moveZ == 0.0D))
                {
                    this.shouldEnable = false;
                }
                else
                {
                    this.shouldEnable = true;
                }
            }
            else if (getMoveType() == 0)
            {
                if ((this.axis != null) && (0.0D != this.offset))
                {
                    this.shouldEnable = true;
                }
                else
                {
                    this.shouldEnable = false;
                }
            }
            else if (getMoveType() == 1)
            {
                if ((this.planarGeometryInstance != null) && (this.fromPoint != null) && (this.toPoint != null))
                {
                    this.shouldEnable = true;
                }
                else
                {
                    this.shouldEnable = false;
                }
            }
            else if ((this.axisForRotation != null) && (this.rotationAngle.getDegrees() != 0.0D))
            {
                this.shouldEnable = true;
            }
            else
            {
                this.shouldEnable = false;
            }

            if ((this.shouldEnable == true) && (getApplyEnabled() == true))
            {
                return true;
            }
            return false;
        }

        public override void noteChanges(object argument)
        {
            // Selection changes reach the inputs only while this mediator is active; every
            // argument still goes on to the base class.
            if ((isActive()) && (argument is Selection))
            {
                updateSelection((Selection)argument);
            }
            base.noteChanges(argument);
        }

        /// <summary>
        /// Clears just the input tied to the given area; an unrecognized area leaves the inputs
        /// alone, but the context selection is cleared in every case.
        /// </summary>
        public virtual void clearSelectedObject(InterestArea interestArea)
        {
            if (interestArea == SELECT_PLANAR_GEOM)
            {
                this.planarGeometryInstance = null;
            }
            else if (interestArea == SELECT_PLANAR_FROM_POINT)
            {
                this.fromPoint = null;
            }
            else if (interestArea == SELECT_PLANAR_TO_POINT)
            {
                this.toPoint = null;
            }
            else if (interestArea == SELECT_AXIS)
            {
                this.axis = null;
            }
            else if (interestArea == SELECT_AXIS_FOR_ROTATION)
            {
                this.axisForRotation = null;
            }
            getContext().clearSelection();
        }

        /// <summary>
        /// Reverses what onActivate registered: clears the inputs, removes the filter and observer,
        /// and empties the rebroadcaster's stored selection so earlier picks are not carried into
        /// the next activation.
        /// </summary>
        public override void onDeactivate()
        {
            resetSelection();

            getContext().removeSelectionFilterCallback(this.axisFaceselectionFilter);
            getContext().removeCurrentSelectionObserver(this.rebroadcaster);
            ((BaseSelectionRebroadcaster)this.rebroadcaster).getRebroadcastSelection().clear();
            this.reversed = false;
            base.onDeactivate();
        }

        /// <summary>
        /// Maps each topology object to its instance in the current part and selects them all;
        /// outside a part design selectAll is called with an empty sequence.
        /// </summary>
        public virtual void selectTopology(Container targets)
        {
            Sequence selectionTargets = new Array();
            DesignInstance design = getContext().getCurrentDesign();
            if (design.isPart())
            {
                PartInstance partInstance = (PartInstance)design;
                for (ForwardIterator iterator = targets.start(); !(iterator.atEnd()); iterator.advance())
                {
                    ITopologyObject topoObj = (ITopologyObject)iterator.get();
                    selectionTargets.add(partInstance.findTopologyInstance(topoObj));
                }
            }
            getContext().selectAll(selectionTargets, true);
        }

        /// <summary>
        /// Builds the single operation from the current operation's surface wrapper; with no
        /// current operation it returns null.
        /// </summary>
        public override ITopologyOperation newOperation()
        {
            if (getCurrentOperation() == null)
            {
                return null;
            }
            return getLocalOperation(((IInsertSurfaceOperation)getCurrentOperation()).getSurface().getEntityWrapperObject());
        }

        /// <summary>
        /// A null wrapper falls back to enttyStrWrapper; the rotation axis is read, but the
        /// operation receives only the surface, the wrapper and the relative transform.
        /// </summary>
        private ITopologyOperation getLocalOperation(IEntityStringWrapper localWrapperObj)
        {
            ITopologyOperation localOperation = null;
            IRemoteAxisProducerXYZ axisProducer;
            if (this.axisForRotation == null)
                axisProducer = null;
            else
                axisProducer = (IRemoteAxisProducerXYZ)this.axisForRotation.getTarget();

            TransformXYZ relativeTransform = TransformXYZ.IDENTITY_TRANSFORM;

            // While editing, the surface keeps its old placement composed with the moves applied
            // during the edit. Example: an old translation of X = 5 and one applied move of X = 3
            // give a relative translation of X = 8.
            if (this.fromEdit == true)
            {
                relativeTransform = this.oldTransformation.multiply(getTotalTransformation());
                this.fromEdit = false;
            }

            localOperation = getFactory().newInsertSurfaceOperation(this.surface, localWrapperObj != null ? localWrapperObj : this.enttyStrWrapper, relativeTransform);

            // Clearing here consumes the applied moves once; a later call in the same loop, such
            // as in newOperations, finds an empty stack, and fromEdit is already false.
            this.transformSequence.clear();
            this.thisBody = null;
            return localOperation;
        }

        /// <summary>
        /// Builds one insert-surface operation per entity wrapper and writes "index of total"
        /// progress to the busy context before each. Example: three wrappers show progress 1/3, 2/3
        /// and 3/3 and yield three operations in that order; an empty list yields an empty
        /// sequence.
        /// </summary>
        public override Sequence newOperations()
        {
            setName(LString.getLocalizedString("STR_SURFACE"));
            int sizeOfSolids = this.entityWrapperObjects.size();
            java.lang.System.@out.println("InsertSurfaceMediator::newOperations () - SolidBodies Size = " + sizeOfSolids);

            Sequence operations = new Array();
            Sequence localOperations = new Array();
            IBusyBodyContextObject busyContext = getContext().getEngineeringSession().getBusyBodyContext();
            int index = 0;
            string progressMessage = null;

            for (ForwardIterator iterator = this.entityWrapperObjects.start(); !(iterator.atEnd()); iterator.advance())
            {
                IEntityStringWrapper localWrapperObj = (IEntityStringWrapper)iterator.get();
                index++;
                progressMessage = "";
                progressMessage = LString.getLocalizedString("PROGRESS_SURFACE_COLLECTING_DATA", index.ToString(), sizeOfSolids.ToString());

                BusyBodyManager.setProgressText(busyContext, progressMessage);
                ITopologyOperation lastOperation = getLocalOperation(localWrapperObj);
                localOperations.add(lastOperation);
            }
            operations = localOperations;

            return operations;
        }

        /// <summary>
        /// Loads an existing operation for editing: sets fromEdit so the next built operation
        /// composes oldTransformation, clears shouldEnableOK, reselects the operation's targets,
        /// and copies name, color, reflectivity and visibility. enttyStrWrapper is cleared, so
        /// getLocalOperation uses the wrapper it is passed.
        /// </summary>
        public override void updateCurrentOperation()
        {
            this.updatePreview = true;
            this.fromEdit = true;
            this.shouldEnableOK = false;
            IInsertSurfaceOperation op = (IInsertSurfaceOperation)getCurrentOperation();
            selectTopology(op.getTargets());

            InsertSurfaceOperationOptions options = new InsertSurfaceOperationOptions();
            this.insertSurfaceOptions = options;

            this.surface = op.getSurface();
            setName(((INameProducer)this.surface).getName());
            this.enttyStrWrapper = null;
            setColor(op.getColor());
            setReflectivity(op.getReflectivity());
            setVisible(op.isVisible());
            resetSelection();
            // Runs after resetSelection, so the old placement is taken from the surface and the
            // inputs start from defaults.
            this.oldTransformation = this.surface.getTransform();
            // The body is looked up by the id of the owning design's active configuration.
            java.lang.Integer activeConfigId = op.getState().getOwner().getOwnedDesign().getActiveConfiguration().getId();

            this.thisBody = this.surface.getSurfaceBody(activeConfigId);
        }

        public virtual ISolidBody getBody()
        {
            return this.thisBody;
        }

        /// <summary>
        /// Body and surface from a previous run are cleared first; oldTransformation comes from the
        /// current operation's surface, or is identity for a new insert. When an operation is being
        /// edited, it is loaded last, after the filter and observer are registered.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            this.thisBody = null;
            this.surface = null;

            if (getCurrentOperation() != null)
                this.oldTransformation = ((IInsertSurfaceOperation)getCurrentOperation()).getSurface().getTransform();
            else
            {
                this.oldTransformation = TransformXYZ.IDENTITY_TRANSFORM;
            }
            setParameters();

            getContext().addSelectionFilterCallback(this.axisFaceselectionFilter);
            getContext().addCurrentSelectionObserver(this.rebroadcaster);

            if (getCurrentOperation() != null)
                updateCurrentOperation();
        }

        /// <summary>
        /// Finds the part's instance for a plane producer: topology objects map to topology
        /// instances and design planes to plane instances, and if both tests pass the plane lookup
        /// wins. A null producer or a non-part design yields null.
        /// </summary>
        private MatingInstance findTargetInstance(IRemotePlaneProducerXYZ planeProducer)
        {
            MatingInstance target = null;
            if (planeProducer != null)
            {
                DesignInstance instance = getContext().getCurrentDesign();
                if (instance.isPart())
                {
                    PartInstance partInstance = (PartInstance)instance;
                    if (planeProducer is ITopologyObject)
                    {
                        target = partInstance.findTopologyInstance((ITopologyObject)planeProducer);
                    }
                    if (planeProducer is IDesignPlane)
                    {
                        target = partInstance.findPlaneInstance((IDesignPlane)planeProducer);
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Same lookup for points: topology objects map to topology instances and design points to
        /// point instances, with the point lookup winning if both apply.
        /// </summary>
        private MatingInstance findVertexOrPointInstance(IRemotePointProducerXYZ pointProducer)
        {
            MatingInstance target = null;
            if (pointProducer != null)
            {
                DesignInstance instance = getContext().getCurrentDesign();
                if (instance.isPart())
                {
                    PartInstance partInstance = (PartInstance)instance;
                    if (pointProducer is ITopologyObject)
                    {
                        target = partInstance.findTopologyInstance((ITopologyObject)pointProducer);
                    }
                    if (pointProducer is IDesignPoint)
                    {
                        target = partInstance.findPointInstance((IDesignPoint)pointProducer);
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Same lookup for axes: topology objects map to topology instances and design axes to axis
        /// instances, with the axis lookup winning if both apply.
        /// </summary>
        private MatingInstance findTargetInstance(IRemoteAxisProducerXYZ axisProducer)
        {
            MatingInstance target = null;
            if (axisProducer != null)
            {
                DesignInstance instance = getContext().getCurrentDesign();
                if (instance.isPart())
                {
                    PartInstance partInstance = (PartInstance)instance;
                    if (axisProducer is ITopologyObject)
                    {
                        target = partInstance.findTopologyInstance((ITopologyObject)axisProducer);
                    }
                    if (axisProducer is IDesignAxis)
                    {
                        target = partInstance.findAxisInstance((IDesignAxis)axisProducer);
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Routes each added element to the input that the move type and interest area expect.
        /// Faces and planes become the plane for type 1. Edges and axes become the axis for type 0
        /// under SELECT_AXIS, or the rotation axis for type 3 under SELECT_AXIS_FOR_ROTATION.
        /// Vertices and points become the from or to point for type 1, chosen by area. Any addition
        /// enables Apply even if nothing is stored, and later elements overwrite earlier ones.
        /// </summary>
        private void updateSelection(Selection selection)
        {
            if (selection.countAddedElements() > 0)
            {
                for (Enumeration elements = selection.getAddedElements().elements(); elements.hasMoreElements(); )
                {
                    this.canApplyEnable = true;
                    object element = elements.nextElement();
                    if ((element is FaceInstance) || (element is PlaneInstance))
                    {
                        if (this.moveType == 1)
                            this.planarGeometryInstance = (MatingInstance)element;
                    }
                    else if ((element is EdgeInstance) || (element is AxisInstance))
                    {
                        if ((getCurrentInterestArea() == SELECT_AXIS) && (this.moveType == 0))
                            this.axis = (MatingInstance)element;
                        else if ((getCurrentInterestArea() == SELECT_AXIS_FOR_ROTATION) && (this.moveType == 3))
                        {
                            this.axisForRotation = (MatingInstance)element;
                        }
                    }
                    else if (((element is VertexInstance) || (element is PointInstance)) && (this.moveType == 1))
                    {
                        if (getCurrentInterestArea() == SELECT_PLANAR_FROM_POINT)
                            this.fromPoint = (MatingInstance)element;
                        else if (getCurrentInterestArea() == SELECT_PLANAR_TO_POINT)
                            this.toPoint = (MatingInstance)element;
                    }
                    else if ((element is AxisInstance) && (getCurrentInterestArea() == SELECT_AXIS_FOR_ROTATION))
                    {
                        this.axisForRotation = (MatingInstance)element;
                    }
                }
            }
        }

        /// <summary>
        /// The pending move for the move type: 2 shifts by X, Y and Z; 0 shifts by the offset
        /// along the picked axis (reversed turns it round); 1 shifts from the from-point to the
        /// to-point, both projected onto the picked plane; any other type turns by the angle about
        /// the rotation axis. With an input missing it is the identity.
        /// </summary>
        private TransformXYZ getMoveTransform()
        {
            if (this.moveType == 2)
            {
                return TransformXYZ.newTranslation(this.moveX, this.moveY, this.moveZ);
            }
            if (this.moveType == 0)
            {
                if (this.axis == null)
                    return TransformXYZ.IDENTITY_TRANSFORM;
                VectorXYZ direction = ((IAxisProducerXYZ)this.axis.getTarget()).getAxis().direction.normalize();
                // Example: axis direction (0,0,2), offset 5 and reversed give unit (0,0,1) scaled
                // by -5, a translation of (0,0,-5).
                return TransformXYZ.newTranslation(direction.scale(this.reversed ? -this.offset : this.offset));
            }
            if (this.moveType == 1)
            {
                if ((this.planarGeometryInstance == null) || (this.fromPoint == null) || (this.toPoint == null))
                    return TransformXYZ.IDENTITY_TRANSFORM;
                // A picked plane instance supplies its plane directly; a face supplies its normal
                // plane, which the selection filter requires it to have.
                PlaneXYZ plane = (this.planarGeometryInstance is PlaneInstance) ? ((PlaneInstance)this.planarGeometryInstance).getPlane() : ((com.renvonix.topology.IGeometrySource)this.planarGeometryInstance.getTarget()).getNormalPlane();
                // Projecting both points onto the plane keeps only the in-plane part of the move.
                // Example: plane z = 0, from (1,2,3) and to (4,6,9) project to (1,2,0) and
                // (4,6,0), giving a translation of (3,4,0).
                return TransformXYZ.newTranslation(new VectorXYZ(plane.project(getPoint(this.fromPoint)), plane.project(getPoint(this.toPoint))));
            }
            if ((this.axisForRotation == null) || (this.rotationAngle == null))
                return TransformXYZ.IDENTITY_TRANSFORM;
            return TransformXYZ.newRotationAboutAxis(this.rotationAngle, ((IAxisProducerXYZ)this.axisForRotation.getTarget()).getAxis());
        }

        /// <summary>
        /// Vertex and point instances are the only point kinds that updateSelection stores as from
        /// or to points.
        /// </summary>
        private static PointXYZ getPoint(MatingInstance instance)
        {
            return (instance is VertexInstance) ? ((VertexInstance)instance).getPoint() : ((PointInstance)instance).getPoint();
        }

        /// <summary>
        /// Multiplies the applied moves onto identity in stack order, T1·T2·…·Tn, and an empty
        /// stack gives identity. Example: translations X = 2 and then Y = 3 combine into one
        /// translation of (2,3,0).
        /// </summary>
        public virtual TransformXYZ getTotalTransformation()
        {
            TransformXYZ trans;
            TransformXYZ result = TransformXYZ.IDENTITY_TRANSFORM;

            if (this.transformSequence.size() == 0)
            {
                trans = result;
            }
            else
            {
                Enumeration transformationEnum = this.transformSequence.elements();
                while (transformationEnum.hasMoreElements())
                {
                    result = result.multiply((TransformXYZ)transformationEnum.nextElement());
                }
                trans = result;
            }

            return trans;
        }
    }
}
