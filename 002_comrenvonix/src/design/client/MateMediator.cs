/*
 * Drives the interactive creation and editing of a mating between two selected instances in an
 * assembly. Selection observers feed picked instances into updateInstances, which filters the
 * pair, recomputes a bitmask of feasible constraint types through a MatingInstanceVisitor and
 * picks a type. The type, angle and offset setters then call currentState.update. Six StateNode
 * objects form a state machine over new versus edited matings with preview on or off: preview
 * states build the mating at once through applyCurrentMating, while no-preview states wait for
 * commit. A change session opens on the first apply and is closed once, by commit or by cancel.
 */
using static com.renvonix.design.IRenvonixMatingsConstants;
using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.fenvovio.jgl;
using com.renvonix.constraint;
using com.renvonix.executive;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;

using com.renvonix.utils;

namespace com.renvonix.design.client
{
	/// <summary>
	/// Holds the two mating instances, the constraint type code and the angle and offset parameters
	/// as shared state for its nested state nodes, which reach its private fields and methods
	/// through their mediator reference.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/design/IRenvonixMatingsConstants;")]
	public class MateMediator:OperationMediator
	{
		public const char SYSTEM_TOKEN = '§';
		/// <summary>
		/// Starting angle for new matings, and the fallback when an edited operation has no angle
		/// parameter; onSetParameters seeds new angle parameters with it.
		/// </summary>
		public static com.renvonix.geometry.AngleUV defaultAngle = com.renvonix.geometry.AngleUV.ZERO;
		/// <summary>
		/// The six state nodes are built once per mediator and compared by reference, so
		/// currentState always holds one of these instances.
		/// </summary>
		[JavaFlags(0x14)]
		public readonly StateNode READY_TO_START;
		[JavaFlags(0x14)]
		public readonly NoPreviewStateNode NEW_NO_PREVIEW;
		[JavaFlags(0x14)]
		public readonly NoPreviewStateNode MODIFIED_NO_PREVIEW;
		[JavaFlags(0x14)]
		public readonly PreviewStateNode NEW_PREVIEW;
		[JavaFlags(0x14)]
		public readonly PreviewStateNode ORIGINAL_PREVIEW;
		[JavaFlags(0x14)]
		public readonly PreviewStateNode MODIFIED_PREVIEW;
		/// <summary>
		/// Cleared by checkValidReferenceGeometrySelection when either picked reference geometry is
		/// associated geometry that is not constrainable; read by isReferenceGeometryValid.
		/// </summary>
		private bool validReferenceGeometrySelection;
		/// <summary>
		/// True while the offset follows the measured distance between the instances. It is set for
		/// new matings and fresh pairs, and cleared once the user types an offset or an existing
		/// operation is edited.
		/// </summary>
		private bool useCalculatedOffset;
		[JavaFlags(0x4)]
		public StateNode currentState;
		private MatingInstance firstInstance;
		private MatingInstance secondInstance;
		/// <summary>
		/// Visitor cached by checkConstraintFeasibility and read by newOperation and updateType, so
		/// a feasibility check must have run for the current pair before a mating is built.
		/// </summary>
		private MatingInstanceVisitor memberVisitor;
		/// <summary>
		/// Selected constraint type code, tested as a single bit against feasibleConstraints; 0
		/// means no type chosen yet.
		/// </summary>
		private int type;
		/// <summary>
		/// Pending angle and offset values kept as plain objects because each may be a number or an
		/// equation taken from an existing parameter; modifyParameterValue pushes them into the
		/// parameters.
		/// </summary>
		private System.Object angleValue;
		private System.Object offsetValue;
		private com.renvonix.parametrics.IAngleParameter angle;
		private com.renvonix.parametrics.IDoubleParameter offset;
		private com.renvonix.geometry.VectorXYZ angleDirection;
		/// <summary>
		/// Tangent option passed to the visitor and to tangent mate operations; a nonzero value
		/// also turns on the boolean those factory calls receive.
		/// </summary>
		private int tangentFlag;
		/// <summary>
		/// Alignment result of the last normal comparison in updateType, handed to concentric and
		/// parallel-distance mates.
		/// </summary>
		private bool DCMDimensionAlign;
		/// <summary>
		/// Bitmask of the types the visitor allows for the current pair; zero when either instance
		/// is missing, which blocks canCommit and applyCurrentMating.
		/// </summary>
		private int feasibleConstraints;
		private bool offsetAvailable;
		/// <summary>
		/// Snapshot of the operation being edited. Cancel uses it to restore that operation, and
		/// getNextMatingName keeps its name while the type stays the same.
		/// </summary>
		private IDesignMateOperation originalOperation;
		private System.String originalName;
		private int originalType;
		/// <summary>
		/// Set by onSetName whenever a non-null name is set, and consumed by updateName, which
		/// renames the existing mating on a preview commit.
		/// </summary>
		private bool changeName;
		/// <summary>
		/// Raised after applyCurrentMating, so the next selection event that is not itself a mating
		/// is read as selecting the operation just built.
		/// </summary>
		private bool targetSelectionPending;
		/// <summary>
		/// Position for a new mating in the assembly's list, and the index used to generate its
		/// default name; advanced after each previewed commit.
		/// </summary>
		private int currentMatingIndex;
		/// <summary>
		/// Ensures commit and cancel end the change session at most once per activation; cleared
		/// again by onActivate and by the post-commit and post-cancel resets.
		/// </summary>
		private bool hasCommitedOrCancelled;
		private bool inEditingMode;
		/// <summary>
		/// Whether the last commit or pick happened with a live mating; onPostCommitReset runs its
		/// full reset, with a new name and index, only when it is true.
		/// </summary>
		private bool applyWithPreview;
		[JavaFlags(0x4)]
		public bool constraintApplied;
		/// <summary>
		/// True between startChangingSession, called by apply or remove, and the matching stop or
		/// cancel of that session.
		/// </summary>
		private bool changeTransactionOpen;
		/// <summary>
		/// Cached signs from the last reading of the offset and angle; reverseOffset and
		/// reverseAngle act only when the requested state differs from this cache.
		/// </summary>
		private bool offsetIsReversed;
		private bool angleIsReversed;
		/// <summary>
		/// When true, the second instance's member is passed to the session as fixed when matings
		/// are created, modified or removed.
		/// </summary>
		private bool fixMemberDuringEvaluate;
		/// <summary>
		/// True for the duration of applyCurrentMating, including when it exits through an
		/// exception; exposed by isApplyingCurrentMating.
		/// </summary>
		private bool applyingConstraint;
		/// <summary>
		/// Passed only to newMatings, so it affects the creation of new matings but not changes to
		/// existing ones.
		/// </summary>
		private bool applyMatingRegeneratesDesign;
		/// <summary>
		/// Copied from an edited distance operation. When true, newOperation skips the
		/// parallel-distance form for type 4 with an offset and passes the flag on to the distance
		/// mate.
		/// </summary>
		private bool createdBeforeV11;
        [JavaFlags(0x4)]
        public SelectionRebroadcaster targetRebroadcaster;
        /// <summary>
        /// Built over the rebroadcast selection, and its update calls checkValidSelection;
        /// matingChecker instead watches the context selection for picked matings.
        /// </summary>
        private SelectionObserver targetChecker;
        private SelectionObserver matingChecker;

        [JavaFlags(0x0)]
        public MateMediator(DesignContext context)
            : base(context, java.lang.Class.FromType(typeof(IDesignMateOperation)))
        {
            READY_TO_START = new ReadyToStartStateNode(this);
            NEW_NO_PREVIEW = new NewNoPreviewStateNode(this);
            MODIFIED_NO_PREVIEW = new ModifiedNoPreviewStateNode(this);
            NEW_PREVIEW = new NewPreviewStateNode(this);
            ORIGINAL_PREVIEW = new OriginalPreviewStateNode(this);
            MODIFIED_PREVIEW = new ModifiedPreviewStateNode(this);
            validReferenceGeometrySelection = true;
            currentState = READY_TO_START;
            DCMDimensionAlign = true;
            hasCommitedOrCancelled = false;
            inEditingMode = false;
            applyWithPreview = false;
            constraintApplied = false;
            changeTransactionOpen = false;
            offsetIsReversed = false;
            angleIsReversed = false;
            fixMemberDuringEvaluate = false;
            applyingConstraint = false;
            applyMatingRegeneratesDesign = false;
            createdBeforeV11 = false;
            targetRebroadcaster = new MatingTargetRebroadcaster(this, this);
            targetChecker = new TargetSelectionChecker(this, targetRebroadcaster.getRebroadcastSelection());
            matingChecker = new MatingSelectionChecker(this);
            NEW_NO_PREVIEW = new NewNoPreviewStateNode(this);
            createdBeforeV11 = false;
        }
        /// <summary>
        /// Preview states can always commit because the mating already exists. Otherwise a feasible
        /// type is needed; types 1 and 4 also need an offset within BoundsChecker limits, type 8
        /// needs an angle within them, and other types commit as they are. For example,
        /// feasibleConstraints 0 returns false even when the type is 8.
        /// </summary>
        public override bool canCommit()
        {
            if (currentState.isPreviewing)
            {
                return true;
            }
            if (feasibleConstraints == 0)
            {
                return false;
            }
            switch (type)
            {
                case 1:
                case 4:
                    return isOffsetDistanceValid();

                case 8:
                    return isAngleValid();

                default:
                    return true;
            }
        }
        /// <summary>
        /// Calls setParameters first, so a missing angle parameter is taken from the current
        /// operation or created before it is returned; getOffset does the same for the offset.
        /// </summary>
        public virtual IAngleParameter getAngle()
        {
            setParameters();
            return angle;
        }
        public virtual VectorXYZ getAngleAxisDirection()
        {
            return angleDirection;
        }
        /// <summary>
        /// The cast fails if the current design is not an assembly.
        /// </summary>
        public virtual IDesignAssembly getAssembly()
        {
            return (IDesignAssembly)getContext().getCurrentDesign().getDesign();
        }
        /// <summary>
        /// Returns the assembly's mating count, not currentMatingIndex.
        /// </summary>
        public virtual int getIndex()
        {
            return getAssembly().countMatings();
        }
        /// <summary>
        /// Returns the filtered selection, so it holds only instances accepted by
        /// isValidMatingInstance.
        /// </summary>
        public virtual Sequence getMatableObjects()
        {
            return targetRebroadcaster.getRebroadcastSelection().getSelectedElements();
        }
        public virtual IDoubleParameter getOffset()
        {
            setParameters();
            return offset;
        }
        public virtual int getType()
        {
            return type;
        }
        public virtual bool isPreviewing()
        {
            return currentState.isPreviewing;
        }
        /// <summary>
        /// Each type code occupies one bit, so a mask of 12 allows types 4 and 8.
        /// </summary>
        public virtual int getFeasibleConstraintTypes()
        {
            return feasibleConstraints;
        }
        /// <summary>
        /// Reuses the edited mating's name only when the requested type equals the original type
        /// and that name is non-empty. Otherwise the context generates a name from the type and
        /// currentMatingIndex. For example, switching an edited type 4 mating to type 8 produces a
        /// generated name.
        /// </summary>
        public virtual System.String getNextMatingName(int newType)
        {
            if (originalType != newType || originalName == null || StringImpl.length(originalName) == 0)
            {
                return getContext().getNextMatingName(newType, currentMatingIndex);
            }
            return originalName;
        }
        public virtual int getTangentFlag()
        {
            return tangentFlag;
        }
        public virtual bool isInEditingMode()
        {
            return inEditingMode;
        }
        /// <summary>
        /// Delegates to the state node. Turning preview on in a no-preview state moves to its
        /// preview twin, whose setup builds the mating; turning it off in a preview state moves
        /// back.
        /// </summary>
        public virtual void preview(bool preview)
        {
            currentState.preview(preview);
        }
        public virtual bool isAngleValid()
        {
            return angle != null && BoundsChecker.checkAngle(angle.getAngle());
        }
        /// <summary>
        /// Reflects the last feasibility check, which turns it off for type 16 when one of the pair
        /// is a cone and the other a cylinder or a plane.
        /// </summary>
        public virtual bool isOffsetAvailable()
        {
            return offsetAvailable;
        }
        public virtual bool isOffsetDistanceValid()
        {
            return offset != null && BoundsChecker.checkOffset(offset.getDouble());
        }
        public virtual bool isReferenceGeometryValid()
        {
            return validReferenceGeometrySelection;
        }
        /// <summary>
        /// True only while the offset still comes from measurement and its magnitude exceeds 1e-6.
        /// A measured 5.0 highlights; 0.0000005 or any typed value does not.
        /// </summary>
        public virtual bool shouldHighlightOffset()
        {
            double currentOffset = 0;
            if (offset != null)
            {
                currentOffset = offset.getDoubleValue();
            }
            return useCalculatedOffset && System.Math.Abs(currentOffset) > 0.000001;
        }
        /// <summary>
        /// After the base selection, the state is updated only when the current pair allows at
        /// least one type.
        /// </summary>
        public override void selectAll(Container selectedItems)
        {
            base.selectAll(selectedItems);
            if (checkConstraintFeasibility() != 0)
            {
                currentState.update();
            }
        }
        /// <summary>
        /// Ignored while the context reports a started change. Otherwise the parameter is ensured,
        /// the value is stored so later parameter rebuilds reuse it, and the state is updated,
        /// which rebuilds the mating in a preview state.
        /// </summary>
        public virtual void setAngle(System.Object angleValue)
        {
            if (!getContext().getChangeStarted())
            {
                setParameters();
                IAngleParameter parameter = angle;
                this.angleValue = angleValue;
                modifyParameterValue(parameter, angleValue);
                currentState.update();
            }
        }
        /// <summary>
        /// Accepts only mate operations and passes them to the state's edit, which cancels the
        /// current state and moves to ORIGINAL_PREVIEW; null or other operations leave everything
        /// unchanged.
        /// </summary>
        public override void setCurrentOperation(IDesignOperation currentOperation)
        {
            if (currentOperation is IDesignMateOperation)
            {
                currentState.edit((IDesignMateOperation)currentOperation);
            }
        }
        /// <summary>
        /// Same guard as setAngle. Clearing useCalculatedOffset stops setType from overwriting the
        /// typed value with a measured one. Feasibility is rechecked because the visitor is built
        /// with the current offset.
        /// </summary>
        public virtual void setOffset(System.Object offsetValue)
        {
            if (!getContext().getChangeStarted())
            {
                setParameters();
                useCalculatedOffset = false;
                IDoubleParameter parameter = offset;
                this.offsetValue = offsetValue;
                modifyParameterValue(parameter, offsetValue);
                checkConstraintFeasibility();
                currentState.update();
            }
        }
        /// <summary>
        /// Only stores the flag. Unlike setType with a flag, it neither tells the cached visitor
        /// nor updates the state.
        /// </summary>
        public virtual void setTangentFlag(int newFlag)
        {
            tangentFlag = newFlag;
        }
        /// <summary>
        /// Passing -1 leaves the tangent flag unchanged.
        /// </summary>
        public virtual void setType(int type)
        {
            setType(type, -1);
        }
        /// <summary>
        /// Parameters are rebuilt and the state updated only when the type, the measured offset or
        /// the tangent flag actually changes. For example, with parallel planes facing each other 5
        /// apart, type 4 measures 0 and type 1 measures 5, so switching a new mating from 4 to 1
        /// sets offsetValue to 5 and updates.
        /// </summary>
        public virtual void setType(int type, int tangentFlag)
        {
            java.lang.Double measuredOffset = null;
            bool offsetChanged = false;
            bool tangentFlagChanged = false;
            // A changed flag is also pushed to the cached visitor, so a later newOperation or
            // feasibility result sees it.
            if (tangentFlag != -1 && this.tangentFlag != tangentFlag)
            {
                this.tangentFlag = tangentFlag;
                if (memberVisitor != null)
                {
                    memberVisitor.setTangentFlag(tangentFlag);
                }
                tangentFlagChanged = true;
            }
            // Only a new mating, one with no current operation, that still uses a measured offset
            // is remeasured for the requested type.
            if (getCurrentOperation() == null && useCalculatedOffset)
            {
                measuredOffset = getCurrentMeasuredOffsetValue(type);
                // Double.Equals compares the values, so an unchanged measurement does not count as
                // a change.
                if (!measuredOffset.Equals(offsetValue))
                {
                    offsetChanged = true;
                }
            }
            if (this.type != type || offsetChanged || tangentFlagChanged)
            {
                if (measuredOffset != null)
                {
                    offsetValue = measuredOffset;
                }
                this.type = type;
                setParameters();
                // Resets the offset parameter to offsetValue, which after a remeasure holds the
                // measured distance.
                modifyParameterValue(offset, offsetValue);
                currentState.update();
            }
        }
        public virtual void setApplyMatingRegeneratesDesign(bool value)
        {
            applyMatingRegeneratesDesign = value;
        }
        public virtual void setIsInEditingMode(bool isInEditingMode)
        {
            inEditingMode = isInEditingMode;
        }
        public virtual void setFixMemberDuringEvaluate(bool fix)
        {
            fixMemberDuringEvaluate = fix;
        }
        /// <summary>
        /// Runs inside a change bracket that only this call stops if it started it. The state
        /// cancels first, which reapplies the original mating in modified states, and only then is
        /// the snapshot dropped. The session change is cancelled only when one is open and neither
        /// commit nor cancel has closed it.
        /// </summary>
        [JavaFlags(0x14)]
        public sealed override void cancelPendingChanges()
        {
            bool changeStarted = getContext().noteStartChange();
            try
            {
                currentState.cancel();
                originalName = null;
                originalOperation = null;
                originalType = 0;
                type = 0;
                setName(null);
                setCurrentOperation(null);
                resetCurrentInstances(null);
                if (!hasCommitedOrCancelled && changeTransactionOpen)
                {
                    getContext().getCurrentSession().cancelChangeTransaction();
                    changeTransactionOpen = false;
                }
                hasCommitedOrCancelled = true;
            }
            finally
            {
                if (changeStarted)
                {
                    getContext().noteStopChange();
                }
            }
        }
        /// <summary>
        /// Builds a fresh visitor for the test; false while either instance is missing.
        /// </summary>
        public virtual bool areBothInstancesPlanar()
        {
            if (firstInstance == null || secondInstance == null)
            {
                return false;
            }
            MatingInstanceVisitor visitor = getVisitor();
            return visitor.isPlane(firstInstance) && visitor.isPlane(secondInstance);
        }
        public virtual bool areBothInstancesLinear()
        {
            if (firstInstance == null || secondInstance == null)
            {
                return false;
            }
            MatingInstanceVisitor visitor = getVisitor();
            return visitor.isLine(firstInstance) && visitor.isLine(secondInstance);
        }
        /// <summary>
        /// Records isPreviewing before the state commits, because every commit moves to
        /// READY_TO_START, which does not preview, and onPostCommitReset reads the recorded flag
        /// later. The session is stopped rather than cancelled, and at most once.
        /// </summary>
        [JavaFlags(0x11)]
        public sealed override void commitPendingChanges()
        {
            applyWithPreview = isPreviewing();
            base.commitPendingChanges();
            currentState.commit();
            commitCurrentTransaction();
            if (!hasCommitedOrCancelled && changeTransactionOpen)
            {
                getContext().getCurrentSession().stopChangingSession();
                changeTransactionOpen = false;
            }
            hasCommitedOrCancelled = true;
        }

        /// <summary>
        /// Reads the sign of the angle and caches it for reverseAngle; -30 degrees gives true. With
        /// no angle parameter it prints a message and returns false without changing the cache.
        /// </summary>
        public virtual bool isAngleReversed()
        {
            if (angle != null)
            {
                angleIsReversed = angle.getDoubleValue() < 0;
                return angleIsReversed;
            }
            java.lang.System.@out.println(" !!!!!  MateMediator.isAngleReversed() ... angle == null ");
            return false;
        }
        public virtual bool isOffsetReversed()
        {
            if (offset != null)
            {
                offsetIsReversed = offset.getDoubleValue() < 0;
                return offsetIsReversed;
            }
            java.lang.System.@out.println(" !!!!!  MateMediator.isOffsetReversed() ... offset == null ");
            return false;
        }
        /// <summary>
        /// Negates the angle through setAngle, so the state updates as for a typed value. With the
        /// cache false, 30 degrees and a request for true, the angle becomes -30 and the cache
        /// true; a request that matches the cache does nothing.
        /// </summary>
        public virtual void reverseAngle(bool reversed)
        {
            if (angleIsReversed != reversed)
            {
                if (angle != null)
                {
                    double degrees = angle.getAngle().getDegrees();
                    setAngle(AngleUV.fromDegrees(-degrees));
                    angleIsReversed = reversed;
                }
                else
                {
                    java.lang.System.@out.println(" !!!!!  MateMediator.reverseAngle() ... angle == null ");
                }
            }
        }
        /// <summary>
        /// Mirrors reverseAngle for the offset. For example, an offset of 5 with a request to
        /// reverse becomes -5 through setOffset, which also switches off the measured offset.
        /// </summary>
        public virtual void reverseOffset(bool reversed)
        {
            if (offsetIsReversed != reversed)
            {
                if (offset != null)
                {
                    double distance = offset.getDoubleValue();
                    setOffset(new java.lang.Double(-distance));
                    offsetIsReversed = reversed;
                }
                else
                {
                    java.lang.System.@out.println(" !!!!!  MateMediator.reverseOffset() ... offset == null ");
                }
            }
        }
        /// <summary>
        /// Needs both instances. Type 4 between two linear geometries offers no reverse; any other
        /// complete pair does.
        /// </summary>
        public virtual bool isReverseAvailable()
        {
            if (firstInstance == null || secondInstance == null)
            {
                return false;
            }
            if (getType() == 4 && getVisitor().hasTwoLinearGeometries())
            {
                return false;
            }
            return true;
        }
        [JavaFlags(0x4)]
        public override void onPostCommitReset()
        {
            if (applyWithPreview)
            {
                angle = null;
                offset = null;
                base.onPostCommitReset();
                setCurrentInterestArea(Mediator.UNSPECIFIED);
                // The index advances before getNextMatingName runs, so a generated name uses the
                // next position.
                currentMatingIndex = currentMatingIndex + 1;
                System.String name = getNextMatingName(type);
                setName(name);
                hasCommitedOrCancelled = false;
                getContext().getCurrentSelection().deactivate();
                notifyObservers();
            }
            feasibleConstraints = 0;
            secondInstance = null;
            firstInstance = null;
            // restoreDefaultsOnCommit returns false in this class, so resetAll runs only when it
            // is overridden to return true.
            if (restoreDefaultsOnCommit())
            {
                resetAll();
            }
            currentState.activate();
        }
        [JavaFlags(0x4)]
        public virtual void postCancelReset()
        {
            angle = null;
            offset = null;
            setCurrentInterestArea(Mediator.UNSPECIFIED);
            hasCommitedOrCancelled = false;
            getContext().getCurrentSelection().deactivate();
            feasibleConstraints = 0;
            secondInstance = null;
            firstInstance = null;
            notifyObservers();
        }
        [JavaFlags(0x4)]
        public override void onActivate()
        {
            base.onActivate();
            getContext().setAllowConcurrentFeatureEdit(false);
            changeTransactionOpen = false;
            hasCommitedOrCancelled = false;
            AssemblyInstance assemblyInstance = (AssemblyInstance)getContext().getCurrentDesign();
            if (getCurrentMateOperation() != null)
            {
                currentMatingIndex = assemblyInstance.getAssembly().getIndexOfMating(getCurrentMateOperation().getMating());
                angleValue = (getCurrentMateOperation().getAngle() == null) ? defaultAngle : getCurrentMateOperation().getAngle().getAngle();
                offsetValue = (getCurrentMateOperation().getDistance() == null) ? new java.lang.Double(0) : getCurrentMateOperation().getDistance().getDouble();
                if (getCurrentMateOperation() is IDistanceMateOperation)
                {
                    IDistanceMateOperation distanceOperation = (IDistanceMateOperation)getCurrentMateOperation();
                    createdBeforeV11 = distanceOperation.getCreatedBeforeV11();
                }
                useCalculatedOffset = false;
            }
            else
            {
                currentMatingIndex = assemblyInstance.getAssembly().getNumberOfMatings();
                angleValue = defaultAngle;
                offsetValue = new java.lang.Double(0);
                useCalculatedOffset = true;
                feasibleConstraints = 0;
            }
            resetOriginalAttributes();
            selectCurrentInstances();
            currentState.activate();
            enableSelectionObservers(true);
        }
        [JavaFlags(0x4)]
        public override void onDeactivate()
        {
            currentState.cancel();
            enableSelectionObservers(false);
            targetRebroadcaster.getRebroadcastSelection().clear();
            targetSelectionPending = false;
            inEditingMode = false;
            getContext().setAllowConcurrentFeatureEdit(true);
            base.onDeactivate();
        }
        [JavaFlags(0x4)]
        public override void onResetParameters()
        {
            base.onResetParameters();
            angle = null;
            offset = null;
        }
        [JavaFlags(0x4)]
        public override void onSetName()
        {
            changeName = getName() != null;
        }
        [JavaFlags(0x4)]
        public override void onSetParameters()
        {
            base.onSetParameters();
            IDesignMateOperation operation = getCurrentMateOperation();
            IAngleParameter existingAngle = (operation != null) ? operation.getAngle() : null;
            if (existingAngle != null)
            {
                angle = existingAngle;
            }
            else
            {
                angle = newAngleParameter(defaultAngle);
                modifyParameterValue(angle, angleValue);
            }
            IDoubleParameter existingOffset = (operation != null) ? operation.getDistance() : null;
            if (existingOffset != null)
            {
                offset = existingOffset;
            }
            else
            {
                offset = newDoubleParameter(0);
                modifyParameterValue(offset, offsetValue);
            }
        }
        public virtual bool isApplyingCurrentMating()
        {
            return applyingConstraint;
        }
        [JavaFlags(0x4)]
        public virtual void applyCurrentMating()
        {
            if (firstInstance == null || secondInstance == null)
            {
                return;
            }
            if (offset == null && angle == null)
            {
                return;
            }
            if (getFeasibleConstraintTypes() == 0)
            {
                return;
            }
            applyingConstraint = true;
            try
            {
                IDesignMateOperation operation = getCurrentMateOperation();
                // The previous mating is read before the new operation replaces the current one,
                // so applyMatings can modify it rather than add a second mating.
                IMating previousMating = (operation == null) ? null : operation.getMating();
                operation = newOperation();
                // The current operation is replaced even when newOperation returns null.
                internalSetCurrentOperation(operation);
                if (operation != null)
                {
                    DesignContext context = getContext();
                    if (!changeTransactionOpen)
                    {
                        context.getCurrentSession().startChangingSession();
                        changeTransactionOpen = true;
                    }
                    context.startSelectingCurrent();
                    context.clearSelection();
                    System.String name = getName();
                    MatingName matingName = new MatingName(name);
                    if (name == null || StringImpl.length(name) == 0 || (matingName.isSystemName() && (type & getFeasibleConstraintTypes()) != 0))
                    {
                        System.String nextName = getNextMatingName(type);
                        setName(nextName);
                    }
                    // Only the call that started the change stops it, so a change already under
                    // way stays open.
                    bool changeStarted = context.noteStartChange();
                    try
                    {
                        constraintApplied = applyMatings(previousMating, operation, fixMemberDuringEvaluate);
                    }
                    finally
                    {
                        if (changeStarted)
                        {
                            context.noteStopChange();
                        }
                    }
                    // Lets the selection event that follows be taken as a pick of the operation
                    // just built.
                    targetSelectionPending = true;
                    context.stopSelectingCurrent();
                }
                // The transaction is discarded after every apply, including when no operation
                // could be built.
                discardCurrentTransaction();
                changeName = false;
            }
            finally
            {
                applyingConstraint = false;
            }
        }
        // The new operation replaces the previous mating, or is added at currentMatingIndex. With
        // fixMember the second member stays put while the first moves onto it. True when the
        // resulting mating has no errors.
        private bool applyMatings(IMating previousMating, IDesignMateOperation operation, bool fixMember)
        {
            IMember fixedMember = fixMember ? secondInstance.getMember(true) : null;
            if (previousMating != null)
            {
                getSession().modifyMating(fixedMember, null, null, getCurrentTransaction(), previousMating, operation, getName());
            }
            else
            {
                getSession().newMatings(fixedMember, firstInstance.getMember(), null, getCurrentTransaction(), new com.fenvovio.jgl.Array(1, operation), new com.fenvovio.jgl.Array(1, getName()), currentMatingIndex, applyMatingRegeneratesDesign);
            }
            // Success is judged from the operation's mating after the session call; a missing
            // mating also counts as failure.
            IMating mating = operation.getMating();
            return mating != null && !mating.hasErrors();
        }
        /// <summary>
        /// Restores the snapshot's type, values and instances, then builds an operation from them
        /// that replaces the mating the current operation holds.
        /// </summary>
        private void applyOriginalMating()
        {
            resetOriginalAttributes();
            applyCurrentMating();
        }
        /// <summary>
        /// Removes the angle parameter from the session and clears the field, so a mate type
        /// without an angle does not carry one; onSetParameters creates a new one when asked.
        /// </summary>
        private void cancelAngle()
        {
            if (angle != null)
            {
                getSession().removeParameter(angle);
                angle = null;
            }
        }
        /// <summary>
        /// Same as cancelAngle for the offset parameter, used by every mate type that takes no
        /// distance.
        /// </summary>
        private void cancelOffset()
        {
            if (offset != null)
            {
                getSession().removeParameter(offset);
                offset = null;
            }
        }
        [JavaFlags(0x4)]
        public virtual int checkConstraintFeasibility()
        {
            return checkConstraintFeasibility(false);
        }
        [JavaFlags(0x4)]
        public virtual int checkConstraintFeasibility(bool computeDCMAlignment)
        {
            feasibleConstraints = 0;
            if (firstInstance == null || secondInstance == null)
            {
                return 0;
            }
            double currentOffset = (getOffset() != null) ? getOffset().getDouble().doubleValue() : 0;
            memberVisitor = getVisitor();
            offsetAvailable = memberVisitor.isOffsetAvailable();
            if (memberVisitor.isAConeAndACylinder() || memberVisitor.isAConeAndAPlane())
            {
                if (getType() == 16)
                {
                    offsetAvailable = false;
                }
            }
            feasibleConstraints = memberVisitor.getFeasibleConstraints();
            updateType(memberVisitor, feasibleConstraints, computeDCMAlignment);
            return feasibleConstraints;
        }
        [JavaFlags(0x4)]
        public virtual void updateType(MatingInstanceVisitor visitor, int feasibleContraints, bool computeDCMAlignment)
        {
            bool aligned = true;
            int newType = 0;
            if ((feasibleConstraints & type) == 0)
            {
                newType = memberVisitor.getDefaultType();
            }
            else if (type != 0)
            {
                newType = type;
            }
            if (computeDCMAlignment)
            {
                VectorXYZ firstNormal = getNormalForAngle(firstInstance);
                VectorXYZ secondNormal = getNormalForAngle(secondInstance);
                if (firstNormal != null && secondNormal != null)
                {
                    aligned = firstNormal.dotProduct(secondNormal) >= 0;
                    if (newType == 1 && visitor.isPlane(firstInstance) && visitor.isPlane(secondInstance))
                    {
                        newType = aligned ? 4 : 1;
                    }
                    setDCMAligned(aligned);
                }
            }
            setType(newType);
        }
        [JavaFlags(0x4)]
        public virtual void resetAll()
        {
            originalName = null;
            originalOperation = null;
            originalType = 0;
            type = 0;
            setName(null);
            setCurrentOperation(null);
            resetCurrentInstances(null);
        }
        [JavaFlags(0x4)]
        public virtual bool restoreDefaultsOnCommit()
        {
            return false;
        }
        /// <summary>
        /// Replaces one side and keeps the other, then runs the full validation in updateInstances.
        /// </summary>
        public virtual void updateSecondInstance(MatingInstance secondSelection)
        {
            updateInstances(firstInstance, secondSelection);
        }
        public virtual void updateFirstInstance(MatingInstance firstSelection)
        {
            updateInstances(firstSelection, secondInstance);
        }
        /// <summary>
        /// Compares by reference, so the same instance objects count as unchanged.
        /// </summary>
        public virtual bool hasSelectionChanged(MatingInstance firstSelection, MatingInstance secondSelection)
        {
            return firstInstance != firstSelection || secondInstance != secondSelection;
        }
        /// <summary>
        /// A complete new pair is accepted only when both reference geometries are constrainable,
        /// the instances are neither in one pattern nor pattern-connected, and their owners differ
        /// unless one is associated geometry; otherwise both slots are cleared. A partial pair is
        /// stored as given. The axis and the state are refreshed only when the pair changed and is
        /// feasible.
        /// </summary>
        public virtual void updateInstances(MatingInstance firstSelection, MatingInstance secondSelection)
        {
            bool selectionChanged = hasSelectionChanged(firstSelection, secondSelection);
            if (selectionChanged)
            {
                if (firstSelection != null && secondSelection != null)
                {
                    bool geometryAssociated = checkIfGeometryAssociated(firstSelection, secondSelection);
                    bool validReferenceGeometry = checkValidReferenceGeometrySelection(firstSelection, secondSelection);
                    bool samePattern = checkIfBelongsToSamePattern(firstSelection, secondSelection);
                    bool patternConnected = isPatternConnected(firstSelection, secondSelection, getCurrentMateOperation());
                    if (validReferenceGeometry && !samePattern && !patternConnected
                        && (geometryAssociated || firstSelection.getOwner() != secondSelection.getOwner()))
                    {
                        IDesignMateOperation operation = getCurrentMateOperation();
                        resetCurrentInstances(operation);
                        firstInstance = firstSelection;
                        secondInstance = secondSelection;
                        // A freshly accepted pair switches back to a measured offset.
                        useCalculatedOffset = true;
                    }
                    else
                    {
                        firstInstance = null;
                        secondInstance = null;
                    }
                }
                else
                {
                    firstInstance = firstSelection;
                    secondInstance = secondSelection;
                }
            }
            // Feasibility is recomputed even for an unchanged pair, which can still change the
            // type; alignment is compared only on a change.
            bool computeAlignment = getComputeDCMAlignemt() && selectionChanged;
            if (checkConstraintFeasibility(computeAlignment) != 0)
            {
                if (selectionChanged)
                {
                    recomputeAngleAxisDirection();
                    currentState.update();
                }
            }
        }
        [JavaFlags(0x4)]
        public virtual bool getComputeDCMAlignemt()
        {
            return true;
        }
        [JavaFlags(0x4)]
        public virtual PlaneXYZ getPlane(MatingInstance instance)
        {
            if (instance is PlaneInstance)
            {
                return ((PlaneInstance)instance).getPlane();
            }
            System.Object target = instance.getTarget();
            if (target is com.renvonix.topology.IGeometrySource)
            {
                com.renvonix.topology.IGeometrySource source = (com.renvonix.topology.IGeometrySource)instance.getTarget();
                return source.getNormalPlane();
            }
            return null;
        }
        [JavaFlags(0x4)]
        public virtual VectorXYZ getNormalForAngle(MatingInstance instance)
        {
            VectorXYZ normal = null;
            if (instance is PlaneInstance)
            {
                normal = ((PlaneInstance)instance).getPlane().normal;
            }
            System.Object target = instance.getTarget();
            if (target is com.renvonix.topology.IGeometrySource)
            {
                com.renvonix.topology.IGeometrySource source = (com.renvonix.topology.IGeometrySource)target;
                if (source.hasNormalPlane())
                {
                    normal = source.getNormalPlane().normal;
                }
                else if (source.hasSymmetryAxis())
                {
                    normal = source.getSymmetryAxis().direction;
                }
            }
            else if (instance is EdgeInstance)
            {
                EdgeInstance edgeInstance = (EdgeInstance)instance;
                if (edgeInstance.getEdge().isStraight())
                {
                    normal = edgeInstance.getEdge().getDirection();
                }
            }
            else if (instance is AxisInstance)
            {
                normal = ((AxisInstance)instance).getAxis().direction;
            }
            IDesignMember member = instance.getMember();
            if (member != null && normal != null)
            {
                return member.getTransform().transform(normal);
            }
            return normal;
        }
        [JavaFlags(0x4)]
        public virtual void recomputeAngleAxisDirection()
        {
            if (firstInstance == null || secondInstance == null)
            {
                angleDirection = null;
            }
            else if ((feasibleConstraints & 8) != 8)
            {
                angleDirection = null;
            }
            else
            {
                VectorXYZ firstNormal = getNormalForAngle(firstInstance);
                VectorXYZ secondNormal = getNormalForAngle(secondInstance);
                if (firstNormal != null && secondNormal != null)
                {
                    angleDirection = firstNormal.crossProduct(secondNormal);
                    if (angleDirection.getLength() < 0.000000001)
                    {
                        PlaneXYZ plane = getPlane(firstInstance);
                        if (plane != null)
                        {
                            VectorXYZ uVector = plane.getUvector();
                            IDesignMember firstMember = firstInstance.getMember();
                            if (firstMember != null)
                            {
                                uVector = firstMember.getTransform().transform(uVector);
                            }
                            angleDirection = firstNormal.crossProduct(uVector);
                        }
                        else
                        {
                            angleDirection = firstNormal.perpendicular();
                        }
                    }
                }
            }
        }
        public virtual bool constraintAppliedSuccessfully()
        {
            return constraintApplied;
        }
        [JavaFlags(0x4)]
        public virtual void checkValidSelection()
        {
            Sequence selected = targetRebroadcaster.getRebroadcastSelection().getSelectedElements();
            int count = selected.size();
            if (count == 1)
            {
                MatingInstance only = (MatingInstance)selected.front();
                if (only == secondInstance)
                {
                    updateInstances(null, only);
                }
                else
                {
                    updateInstances(only, null);
                }
            }
            else if (count == 2)
            {
                MatingInstance first = (MatingInstance)selected.front();
                MatingInstance second = (MatingInstance)selected.back();
                if (second == firstInstance)
                {
                    MatingInstance swap = first;
                    first = second;
                    second = swap;
                }
                updateInstances(first, second);
            }
            else if (count > 2)
            {
                // For a selection of A1, B1 and C1, where letters give owners and the current
                // first instance is owned by A, the first loop skips A1 and stops at B1. The
                // second loop then takes A1, whose owner differs from B, so the new selection is
                // B1 and A1. Without a current first instance the first loop ends on the last
                // element, and second stays null when no element qualifies.
                MatingInstance first = null;
                MatingInstance second = null;
                Sequence newSelection = new com.fenvovio.jgl.Array();
                ForwardIterator iterator = selected.start();
                while (!iterator.atEnd())
                {
                    MatingInstance candidate = (MatingInstance)iterator.nextElement();
                    first = candidate;
                    if (firstInstance != null && candidate.getOwner() != firstInstance.getOwner() && candidate != secondInstance)
                    {
                        break;
                    }
                }
                iterator = selected.start();
                while (!iterator.atEnd())
                {
                    MatingInstance candidate = (MatingInstance)iterator.nextElement();
                    if (candidate != first && candidate != secondInstance && candidate.getOwner() != first.getOwner())
                    {
                        second = candidate;
                        break;
                    }
                }
                newSelection.add(first);
                newSelection.add(second);
                selectAll(newSelection);
            }
        }
        /// <summary>
        /// Handles a picked mating, or, right after an apply, any picked object as the current
        /// operation, and takes the index from a picked mating. A different operation is edited,
        /// unless the state is NEW_NO_PREVIEW; there, unpreviewed work is discarded, the
        /// post-commit reset runs once and the selection is deactivated. Picking the current
        /// operation again only reselects its instances.
        /// </summary>
        public virtual void processSelectedMating(System.Object selectedObject)
        {
            IDesignMateOperation operation = null;
            if (selectedObject is IMating)
            {
                AssemblyInstance assemblyInstance = (AssemblyInstance)getContext().getCurrentDesign();
                IMating mating = (IMating)selectedObject;
                currentMatingIndex = assemblyInstance.getAssembly().getIndexOfMating(mating);
                IDesignOperation matingOperation = mating.getOperation();
                if (matingOperation is IDesignMateOperation)
                {
                    operation = (IDesignMateOperation)matingOperation;
                }
            }
            else if (selectedObject != null && targetSelectionPending)
            {
                operation = getCurrentMateOperation();
                targetSelectionPending = false;
            }
            if (operation != null)
            {
                if (operation != getCurrentOperation())
                {
                    if (currentState != NEW_NO_PREVIEW)
                    {
                        currentState.edit(operation);
                    }
                    else
                    {
                        // Setting applyWithPreview first makes onPostCommitReset run its full
                        // reset, including the index and name advance.
                        if (!applyWithPreview)
                        {
                            discardCurrentTransaction();
                            applyWithPreview = true;
                            onPostCommitReset();
                        }
                        getContext().getCurrentSelection().deactivate();
                        getContext().notifyObservers();
                    }
                }
                else
                {
                    resetCurrentInstances(getCurrentMateOperation());
                    selectCurrentInstances();
                    getContext().notifyObservers();
                }
            }
        }
        [JavaFlags(0x4)]
        public virtual MatingInstanceVisitor getVisitor()
        {
            double currentOffset = (getOffset() != null) ? getOffset().getDouble().doubleValue() : 0;
            return new MatingInstanceVisitor(firstInstance, secondInstance, currentOffset, tangentFlag);
        }
        private bool checkIfBelongsToSamePattern(MatingInstance firstInstance, MatingInstance secondInstance)
        {
            if (firstInstance == null || secondInstance == null)
            {
                return false;
            }
            IMember firstMember = firstInstance.getMember(true);
            IMember secondMember = secondInstance.getMember(true);
            IDesignInclusion firstInclusion = (firstMember != null) ? firstMember.getInclusion() : null;
            IDesignInclusion secondInclusion = (secondMember != null) ? secondMember.getInclusion() : null;
            if (firstInclusion == null || secondInclusion == null)
            {
                return false;
            }
            if (firstInclusion.isPatternInclusion() && secondInclusion.isPatternInclusion() && firstInclusion.getOwningPattern() == secondInclusion.getOwningPattern())
            {
                return true;
            }
            IComponentPatternOperation firstPattern = firstInclusion.getOwningPattern();
            IComponentPatternOperation secondPattern = secondInclusion.getOwningPattern();
            if (firstPattern == null && secondPattern == null)
            {
                return false;
            }
            if (firstPattern != null && firstPattern.getPatternSeed().getSeedInclusion() == secondInclusion)
            {
                return true;
            }
            if (secondPattern != null && secondPattern.getPatternSeed().getSeedInclusion() == firstInclusion)
            {
                return true;
            }
            if (secondPattern != null && firstPattern != null && firstPattern.getPatternSeed().getSeedInclusion() == secondPattern.getPatternSeed().getSeedInclusion())
            {
                return true;
            }
            return false;
        }
        private bool checkIfGeometryAssociated(MatingInstance firstObject, MatingInstance secondObject)
        {
            if (firstObject is ReferenceGeometryInstance && secondObject is ReferenceGeometryInstance)
            {
                bool firstAssociated = ((ReferenceGeometryInstance)firstObject).getDesignReferenceGeometry() is IDesignAssociatedGeometry;
                bool secondAssociated = ((ReferenceGeometryInstance)secondObject).getDesignReferenceGeometry() is IDesignAssociatedGeometry;
                return firstAssociated || secondAssociated;
            }
            return false;
        }
        private bool checkValidReferenceGeometrySelection(MatingInstance firstObject, MatingInstance secondObject)
        {
            validReferenceGeometrySelection = true;
            if (firstObject is ReferenceGeometryInstance)
            {
                IDesignReferenceGeometry firstGeometry = ((ReferenceGeometryInstance)firstObject).getDesignReferenceGeometry();
                if (firstGeometry is IDesignAssociatedGeometry && !((IDesignAssociatedGeometry)firstGeometry).isConstrainable())
                {
                    validReferenceGeometrySelection = false;
                }
            }
            if (secondObject is ReferenceGeometryInstance)
            {
                IDesignReferenceGeometry secondGeometry = ((ReferenceGeometryInstance)secondObject).getDesignReferenceGeometry();
                if (secondGeometry is IDesignAssociatedGeometry && !((IDesignAssociatedGeometry)secondGeometry).isConstrainable())
                {
                    validReferenceGeometrySelection = false;
                }
            }
            return validReferenceGeometrySelection;
        }
        [JavaFlags(0x4)]
        public virtual bool getDCMAligned()
        {
            return DCMDimensionAlign;
        }
        [JavaFlags(0x4)]
        public virtual void setDCMAligned(bool aligned)
        {
            DCMDimensionAlign = aligned;
        }
        [JavaFlags(0x4)]
        public virtual IDesignMateOperation getCurrentMateOperation()
        {
            return (IDesignMateOperation)getCurrentOperation();
        }
        [JavaFlags(0x4)]
        public virtual java.lang.Double getCurrentMeasuredOffsetValue(int newType)
        {
            MateMediator.OffsetCalculationTarget firstTarget = new MateMediator.OffsetCalculationTarget(this, firstInstance);
            MateMediator.OffsetCalculationTarget secondTarget = new MateMediator.OffsetCalculationTarget(this, secondInstance);
            com.renvonix.geometry.PlaneXYZ firstPlane = firstTarget.plane;
            com.renvonix.geometry.PlaneXYZ secondPlane = secondTarget.plane;
            if (firstPlane != null && secondPlane != null && firstPlane.isParallel(secondPlane))
            {
                bool measure = false;
                if (newType == 1)
                {
                    if (firstPlane.normal.dotProduct(secondPlane.normal) < 0)
                    {
                        measure = true;
                    }
                }
                else if (newType == 4 && firstPlane.normal.dotProduct(secondPlane.normal) > 0)
                {
                    measure = true;
                }
                if (measure)
                {
                    PointXYZ projected = firstPlane.project(secondPlane.origin);
                    VectorXYZ between = new VectorXYZ(projected, secondPlane.origin);
                    double distance = firstPlane.normal.dotProduct(between);
                    Measurement measurement = new Measurement(distance, getContext().getDefaultDistanceFormat());
                    return new java.lang.Double(measurement.getValue());
                }
            }
            return new java.lang.Double(0);
        }
        private bool isPatternConnected(MatingInstance firstInstance, MatingInstance secondInstance, IDesignMateOperation operationToBeIgnored)
        {
            if (firstInstance == null || secondInstance == null)
            {
                return false;
            }
            IDesignAssembly assembly = ((AssemblyInstance)getContext().getCurrentDesign()).getAssembly();
            DesignInstance firstOwner = firstInstance.getOwner();
            DesignInstance secondOwner = secondInstance.getOwner();
            IDesignInclusion firstInclusion = null;
            IDesignInclusion secondInclusion = null;
            com.renvonix.constraint.IReferenceSetXYZ firstReferenceSet = null;
            com.renvonix.constraint.IReferenceSetXYZ secondReferenceSet = null;
            if (firstOwner == getContext().getCurrentDesign())
            {
                if (firstInstance is ReferenceGeometryInstance)
                {
                    IDesignReferenceGeometry firstGeometry = ((ReferenceGeometryInstance)firstInstance).getDesignReferenceGeometry();
                    if (firstGeometry is IDesignAssociatedGeometry)
                    {
                        firstReferenceSet = ((IDesignAssociatedGeometry)firstGeometry).getReferenceSet();
                    }
                }
            }
            else
            {
                IMember firstMember = firstInstance.getMember(true);
                firstInclusion = (firstMember == null) ? null : firstMember.getInclusion();
                firstReferenceSet = (firstInclusion == null) ? null : firstInclusion.getReferenceSet();
            }
            if (secondOwner == getContext().getCurrentDesign())
            {
                if (secondInstance is ReferenceGeometryInstance)
                {
                    IDesignReferenceGeometry secondGeometry = ((ReferenceGeometryInstance)secondInstance).getDesignReferenceGeometry();
                    if (secondGeometry is IDesignAssociatedGeometry)
                    {
                        secondReferenceSet = ((IDesignAssociatedGeometry)secondGeometry).getReferenceSet();
                    }
                }
            }
            else
            {
                IMember secondMember = secondInstance.getMember(true);
                secondInclusion = (secondMember == null) ? null : secondMember.getInclusion();
                secondReferenceSet = (secondInclusion == null) ? null : secondInclusion.getReferenceSet();
            }
            if (firstInclusion != null && firstInclusion.isPatternInclusion())
            {
                IDesignInclusion seedInclusion = firstInclusion.getOwningPattern().getPatternSeed().getSeedInclusion();
                com.renvonix.constraint.IReferenceSetXYZ seedReferenceSet = seedInclusion.getReferenceSet();
                return assembly.checkIfConnected(seedReferenceSet, secondReferenceSet, operationToBeIgnored);
            }
            if (secondInclusion != null && secondInclusion.isPatternInclusion())
            {
                IDesignInclusion seedInclusion = secondInclusion.getOwningPattern().getPatternSeed().getSeedInclusion();
                com.renvonix.constraint.IReferenceSetXYZ seedReferenceSet = seedInclusion.getReferenceSet();
                return assembly.checkIfConnected(seedReferenceSet, firstReferenceSet, operationToBeIgnored);
            }
            return false;
        }
        private bool isTangentOffset()
        {
            return getOffset() != null && System.Math.Abs(getOffset().getDouble().doubleValue()) > 0.000001;
        }
        private IDesignMateOperation newOperation()
        {
            if (firstInstance == null || secondInstance == null)
            {
                return null;
            }
            IMember firstMember = firstInstance.getMember(true);
            IMember secondMember = secondInstance.getMember(true);
            IRemote firstTarget = firstInstance.getTarget();
            IRemote secondTarget = secondInstance.getTarget();
            bool enabled = true;
            switch (type)
            {
                // Type 8 builds an angle mate from the angle parameter and the axis from
                // recomputeAngleAxisDirection, when the visitor allows an angle.
                case 8:
                    if (memberVisitor.isAngleFeasible())
                    {
                        cancelOffset();
                        return getFactory().newAngleMateOperation(8, firstMember, firstTarget, secondMember, secondTarget, angle, angleDirection);
                    }
                    break;

                // Type 1 with a zero offset that reports it can be removed becomes a coincident
                // mate with no parameters; any other offset makes a distance mate that keeps it.
                case 1:
                    if (offset.getDouble().doubleValue() == 0 && offset.canRemove())
                    {
                        if (memberVisitor.isCoincidentOK())
                        {
                            cancelAngle();
                            cancelOffset();
                            return getFactory().newCoincidentMateOperation(1, firstMember, firstTarget, secondMember, secondTarget, false, enabled, false, false);
                        }
                    }
                    else
                    {
                        cancelAngle();
                        return getFactory().newDistanceMateOperation(1, firstMember, firstTarget, secondMember, secondTarget, offset, false, enabled, false, memberVisitor.useIntrinsicAxis());
                    }
                    break;

                // Type 4 at zero offset prefers a concentric mate using the stored alignment, then
                // a coincident one. With an offset it builds a parallel-distance mate when
                // concentric and parallel are both allowed and createdBeforeV11 is false, and a
                // distance mate otherwise.
                case 4:
                    if (offset.getDouble().doubleValue() == 0 && offset.canRemove())
                    {
                        if (memberVisitor.isConcentricOK())
                        {
                            bool aligned = getDCMAligned();
                            cancelAngle();
                            cancelOffset();
                            return getFactory().newConcentricMateOperation(4, firstMember, firstTarget, secondMember, secondTarget, aligned, enabled, true, memberVisitor.useIntrinsicAxis());
                        }
                        if (memberVisitor.isCoincidentOK())
                        {
                            cancelAngle();
                            cancelOffset();
                            return getFactory().newCoincidentMateOperation(4, firstMember, firstTarget, secondMember, secondTarget, true, enabled, false, memberVisitor.useIntrinsicAxis());
                        }
                    }
                    else
                    {
                        cancelAngle();
                        if (memberVisitor.isConcentricOK() && memberVisitor.isParallelOK() && !createdBeforeV11)
                        {
                            bool aligned = getDCMAligned();
                            return getFactory().newParallelDistanceMateOperation(4, firstMember, firstTarget, secondMember, secondTarget, offset, aligned, enabled, false, memberVisitor.useIntrinsicAxis());
                        }
                        return getFactory().newDistanceMateOperation(4, firstMember, firstTarget, secondMember, secondTarget, offset, true, enabled, false, memberVisitor.useIntrinsicAxis(), createdBeforeV11);
                    }
                    break;

                // Type 2 builds a parallel mate with no parameters when the visitor allows it.
                case 2:
                    if (memberVisitor.isParallelOK())
                    {
                        cancelAngle();
                        cancelOffset();
                        return getFactory().newParallelMateOperation(2, firstMember, firstTarget, secondMember, secondTarget, true, enabled, false, memberVisitor.useIntrinsicAxis());
                    }
                    break;

                // Type 16 keeps the offset only when its magnitude exceeds 1e-6 and passes the
                // visitor's tangent offset derived from it; otherwise it builds a plain tangent
                // mate.
                case 16:
                    if (memberVisitor.isTangentOK())
                    {
                        cancelAngle();
                        if (isTangentOffset())
                        {
                            double tangentOffset = (getOffset() == null) ? 0 : getOffset().getDoubleValue();
                            memberVisitor.setOffset(tangentOffset);
                            IDesignOperationFactory offsetFactory = getFactory();
                            return offsetFactory.newTangentMateOperation(16, firstMember, firstTarget, secondMember, secondTarget, tangentFlag, offset, memberVisitor.getTangentOffset(), tangentFlag != 0, enabled, false, memberVisitor.useIntrinsicAxis());
                        }
                        IDesignOperationFactory factory = getFactory();
                        return factory.newTangentMateOperation(16, firstMember, firstTarget, secondMember, secondTarget, tangentFlag, true, tangentFlag != 0, false);
                    }
                    break;
            }
            // Reached for an unknown type or a failed check, for example type 1 at zero offset
            // where coincident is not allowed: both parameters are removed and no operation
            // results.
            cancelAngle();
            cancelOffset();
            return null;
        }
        private void recordOriginalAttributes(IDesignMateOperation operation)
        {
            internalSetCurrentOperation(operation);
            originalOperation = operation;
            originalName = operation.getMating().getName();
            originalType = operation.getType();
            if (isActive())
            {
                resetOriginalAttributes();
                selectCurrentInstances();
            }
        }
        [JavaFlags(0x4)]
        public virtual void removeCurrentMating()
        {
            discardCurrentTransaction();
            IDesignMateOperation operation = getCurrentMateOperation();
            DesignContext context = getContext();
            if (operation != null)
            {
                internalSetCurrentOperation(null);
                IMating mating = operation.getMating();
                if (mating != null)
                {
                    if (!changeTransactionOpen)
                    {
                        context.getCurrentSession().startChangingSession();
                        changeTransactionOpen = true;
                    }
                    Sequence matings = new com.fenvovio.jgl.Array();
                    matings.add(mating);
                    if (fixMemberDuringEvaluate)
                    {
                        IDesignMember secondMember = (IDesignMember)operation.getSecondMember();
                        getSession().removeMatings(secondMember, matings, true);
                    }
                    else
                    {
                        getSession().removeMatings(matings, true);
                    }
                }
            }
        }
        /// <summary>
        /// Sets the slot directly, without the validation and feasibility check of
        /// updateFirstInstance.
        /// </summary>
        public virtual void replaceFirstInstance(MatingInstance newInstance)
        {
            firstInstance = newInstance;
        }
        /// <summary>
        /// Does nothing without a current operation; unlike the private overload, it never clears
        /// the slots.
        /// </summary>
        public virtual void resetCurrentInstances()
        {
            IDesignMateOperation operation = getCurrentMateOperation();
            if (operation != null)
            {
                resetCurrentInstances(operation);
            }
        }
        private void resetCurrentInstances(IDesignMateOperation operation)
        {
            if (operation != null)
            {
                DesignContext context = getContext();
                System.Object firstTarget = context.findTarget(operation.getFirstMember(), operation.getFirstTarget(false));
                System.Object secondTarget = context.findTarget(operation.getSecondMember(), operation.getSecondTarget(false));
                if (firstTarget is MatingInstance && secondTarget is MatingInstance)
                {
                    firstInstance = (MatingInstance)firstTarget;
                    secondInstance = (MatingInstance)secondTarget;
                }
                else
                {
                    firstInstance = null;
                    secondInstance = null;
                }
            }
            else
            {
                firstInstance = null;
                secondInstance = null;
            }
        }
        private void resetOriginalAttributes()
        {
            firstInstance = null;
            secondInstance = null;
            if (originalOperation != null)
            {
                type = originalOperation.getType();
                if (originalOperation is IAngleMateOperation)
                {
                    angleDirection = ((IAngleMateOperation)originalOperation).getAngleAxisDirection();
                }
                if (originalOperation is ITangentMateOperation)
                {
                    tangentFlag = ((ITangentMateOperation)originalOperation).getTangentFlag();
                }
                IAngleParameter originalAngle = originalOperation.getAngle();
                angleValue = (originalAngle != null) ? (!originalAngle.hasEquation()) ? originalAngle.getValue() : originalAngle.getEquation() : defaultAngle;
                modifyParameterValue(angle, angleValue);
                IDoubleParameter originalDistance = originalOperation.getDistance();
                offsetValue = (originalDistance != null) ? (!originalDistance.hasEquation()) ? originalDistance.getValue() : originalDistance.getEquation() : new java.lang.Double(0);
                modifyParameterValue(offset, offsetValue);
                setName(originalName);
            }
            resetCurrentInstances(originalOperation);
            checkConstraintFeasibility();
        }
        [JavaFlags(0x4)]
        public virtual void selectCurrentInstances()
        {
            if (firstInstance == null || secondInstance == null)
            {
                checkConstraintFeasibility();
            }
            else
            {
                DesignContext context = getContext();
                context.startSelectingCurrent();
                context.select(firstInstance, true);
                context.select(secondInstance, false);
                context.stopSelectingCurrent();
            }
        }
        public virtual bool isValidMatingInstance(System.Object candidate)
        {
            if (candidate is SurfaceInstance)
            {
                return false;
            }
            if (candidate is MatingInstance)
            {
                DesignInstance owner = ((MatingInstance)candidate).getOwner();
                if (owner != null && owner.isPartofCurrentEdit())
                {
                    return true;
                }
            }
            return false;
        }
        [JavaFlags(0x4)]
        public virtual void enableSelectionObservers(bool enable)
        {
            if (enable)
            {
                getContext().addCurrentSelectionObserver(targetRebroadcaster);
                getContext().addCurrentSelectionObserver(matingChecker);
            }
            else
            {
                getContext().removeCurrentSelectionObserver(targetRebroadcaster);
                getContext().removeCurrentSelectionObserver(matingChecker);
            }
        }
        [JavaFlags(0x4)]
        public virtual void updateName()
        {
            if (changeName)
            {
                changeName = false;
                IDesignMateOperation operation = getCurrentMateOperation();
                if (operation != null)
                {
                    IMating mating = operation.getMating();
                    getSession().setName(mating, getName());
                }
            }
        }
        public virtual MatingInstance getFirstInstance()
        {
            return firstInstance;
        }
        public virtual MatingInstance getSecondInstance()
        {
            return secondInstance;
        }
        [InnerAttribute]
        [JavaFlags(0x424)]
        public abstract class StateNode
        {
            [JavaFlags(0x10)]
            public readonly bool isPreviewing;
            [JavaFlags(0x8002)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private MateMediator mediator;
            [JavaFlags(0x400)]
            public abstract void activate();
            [JavaFlags(0x400)]
            public abstract void cancel();
            [JavaFlags(0x400)]
            public abstract void commit();
            [JavaFlags(0x400)]
            public abstract void preview(bool preview);
            [JavaFlags(0x400)]
            public abstract void setup();
            [JavaFlags(0x400)]
            public abstract void update();
            [JavaFlags(0x0)]
            public StateNode(MateMediator mediator, bool isPreviewing)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                this.isPreviewing = isPreviewing;
            }
            [JavaFlags(0x0)]
            public virtual void edit(IDesignMateOperation operation)
            {
                cancel();
                mediator.recordOriginalAttributes(operation);
                setCurrentState(mediator.ORIGINAL_PREVIEW);
            }
            [JavaFlags(0x4)]
            public virtual void setCurrentState(StateNode currentState)
            {
                if (mediator.currentState != currentState)
                {
                    mediator.currentState = currentState;
                    currentState.setup();
                }
            }
            [JavaFlags(0x0)]
            public virtual void drag()
            {
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        /// <summary>
        /// Idle state between matings. activate clears a selection that starts with a mating and
        /// moves to NEW_NO_PREVIEW; setup clears the operation and the name.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(0x24)]
        public class ReadyToStartStateNode:StateNode
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private MateMediator mediator;
            [JavaFlags(0x0)]
            public ReadyToStartStateNode(MateMediator mediator):base(mediator, false)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
            [JavaFlags(0x0)]
            public override void activate()
            {
                DesignContext context = mediator.getContext();
                if (context.getCurrentFirstSelectedElement() is IMating)
                {
                    context.clearSelection();
                }
                setCurrentState(mediator.NEW_NO_PREVIEW);
            }
            [JavaFlags(0x0)]
            public override void cancel()
            {
            }
            [JavaFlags(0x0)]
            public override void commit()
            {
            }
            [JavaFlags(0x0)]
            public override void preview(bool preview)
            {
            }
            [JavaFlags(0x0)]
            public override void setup()
            {
                mediator.internalSetCurrentOperation(null);
                mediator.setName(null);
            }
            [JavaFlags(0x0)]
            public override void update()
            {
            }
        }
        /// <summary>
        /// States that build nothing until commit: setup and update only note changes, cancel
        /// discards the transaction and returns to READY_TO_START, and preview on moves to the twin
        /// that getPreview returns.
        /// </summary>
        [JavaFlags(0x424)]
        [InnerAttribute]
        public abstract class NoPreviewStateNode:StateNode
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private MateMediator mediator;
            [JavaFlags(0x404)]
            public abstract PreviewStateNode getPreview();
            [JavaFlags(0x0)]
            public NoPreviewStateNode(MateMediator mediator):base(mediator, false)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
            [JavaFlags(0x0)]
            public override void activate()
            {
            }
            [JavaFlags(0x0)]
            public override void cancel()
            {
                mediator.discardCurrentTransaction();
                setCurrentState(mediator.READY_TO_START);
            }
            [JavaFlags(0x0)]
            public override void preview(bool preview)
            {
                if (preview)
                {
                    setCurrentState(getPreview());
                }
            }
            [JavaFlags(0x0)]
            public override void setup()
            {
                mediator.noteChanges();
            }
            [JavaFlags(0x0)]
            public override void update()
            {
                mediator.noteChanges();
            }
        }
        /// <summary>
        /// Editing an existing mating without preview: cancel reapplies the original values and
        /// commit applies the edited ones, both returning to READY_TO_START.
        /// </summary>
        [JavaFlags(0x32)]
        [InnerAttribute]
        private sealed class ModifiedNoPreviewStateNode:NoPreviewStateNode
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private MateMediator mediator;
            [JavaFlags(0x0)]
            public override void cancel()
            {
                mediator.applyOriginalMating();
                setCurrentState(mediator.READY_TO_START);
            }
            [JavaFlags(0x0)]
            public override void commit()
            {
                mediator.applyCurrentMating();
                setCurrentState(mediator.READY_TO_START);
            }
            [JavaFlags(0x4)]
            public override PreviewStateNode getPreview()
            {
                return mediator.MODIFIED_PREVIEW;
            }
            [JavaFlags(0x2)]
            public ModifiedNoPreviewStateNode(MateMediator mediator):base(mediator)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
        }
        /// <summary>
        /// New mating without preview: commit applies it once, and cancel is inherited from the
        /// base node.
        /// </summary>
        [JavaFlags(0x32)]
        [InnerAttribute]
        private sealed class NewNoPreviewStateNode:NoPreviewStateNode
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private MateMediator mediator;
            [JavaFlags(0x0)]
            public override void commit()
            {
                mediator.applyCurrentMating();
                setCurrentState(mediator.READY_TO_START);
            }
            [JavaFlags(0x4)]
            public override PreviewStateNode getPreview()
            {
                return mediator.NEW_PREVIEW;
            }
            [JavaFlags(0x2)]
            public NewNoPreviewStateNode(MateMediator mediator):base(mediator)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
        }
        /// <summary>
        /// States with a live mating: setup and each update rebuild it through applyCurrentMating,
        /// commit only discards the transaction and applies a pending rename, and switching preview
        /// off removes the mating.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(0x424)]
        public abstract class PreviewStateNode:StateNode
        {
            [JavaFlags(0x8002)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private MateMediator mediator;
            [JavaFlags(0x404)]
            public abstract NoPreviewStateNode getNoPreview();
            [JavaFlags(0x0)]
            public PreviewStateNode(MateMediator mediator):base(mediator, true)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
            [JavaFlags(0x0)]
            public override void activate()
            {
            }
            [JavaFlags(0x0)]
            public override void commit()
            {
                mediator.discardCurrentTransaction();
                mediator.updateName();
                setCurrentState(mediator.READY_TO_START);
            }
            [JavaFlags(0x0)]
            public override void preview(bool preview)
            {
                if (!preview)
                {
                    mediator.removeCurrentMating();
                    setCurrentState(getNoPreview());
                }
            }
            [JavaFlags(0x0)]
            public override void setup()
            {
                mediator.applyCurrentMating();
            }
            [JavaFlags(0x0)]
            public override void update()
            {
                mediator.applyCurrentMating();
            }
        }
        /// <summary>
        /// Edited mating shown live. Switching preview off keeps the mating instead of removing it,
        /// and cancel restores the original.
        /// </summary>
        [JavaFlags(0x32)]
        [InnerAttribute]
        private sealed class ModifiedPreviewStateNode:PreviewStateNode
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private MateMediator mediator;
            [JavaFlags(0x0)]
            public override void cancel()
            {
                mediator.applyOriginalMating();
                setCurrentState(mediator.READY_TO_START);
            }
            [JavaFlags(0x0)]
            public override void preview(bool preview)
            {
                if (!preview)
                {
                    setCurrentState(getNoPreview());
                }
            }
            [JavaFlags(0x4)]
            public override NoPreviewStateNode getNoPreview()
            {
                return mediator.MODIFIED_NO_PREVIEW;
            }
            [JavaFlags(0x2)]
            public ModifiedPreviewStateNode(MateMediator mediator):base(mediator)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
        }
        /// <summary>
        /// New mating shown live; cancel only returns to READY_TO_START.
        /// </summary>
        [JavaFlags(0x32)]
        [InnerAttribute]
        private sealed class NewPreviewStateNode:PreviewStateNode
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private MateMediator mediator;
            [JavaFlags(0x0)]
            public override void cancel()
            {
                setCurrentState(mediator.READY_TO_START);
            }
            [JavaFlags(0x4)]
            public override NoPreviewStateNode getNoPreview()
            {
                return mediator.NEW_NO_PREVIEW;
            }
            [JavaFlags(0x2)]
            public NewPreviewStateNode(MateMediator mediator):base(mediator)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
        }
        /// <summary>
        /// Entered through edit with the existing mating untouched: setup builds nothing, and the
        /// first update moves to MODIFIED_PREVIEW, whose setup applies the change. Switching
        /// preview off keeps the mating.
        /// </summary>
        [JavaFlags(0x32)]
        [InnerAttribute]
        private sealed class OriginalPreviewStateNode:PreviewStateNode
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private MateMediator mediator;
            [JavaFlags(0x0)]
            public override void cancel()
            {
                mediator.discardCurrentTransaction();
                setCurrentState(mediator.READY_TO_START);
            }
            [JavaFlags(0x0)]
            public override void setup()
            {
            }
            [JavaFlags(0x0)]
            public override void preview(bool preview)
            {
                if (!preview)
                {
                    setCurrentState(getNoPreview());
                }
            }
            [JavaFlags(0x0)]
            public override void update()
            {
                setCurrentState(mediator.MODIFIED_PREVIEW);
            }
            [JavaFlags(0x4)]
            public override NoPreviewStateNode getNoPreview()
            {
                return mediator.MODIFIED_NO_PREVIEW;
            }
            [JavaFlags(0x2)]
            public OriginalPreviewStateNode(MateMediator mediator):base(mediator)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
        }
        /// <summary>
        /// Resolves an instance to assembly-space geometry using its owner's transform. Planes,
        /// axes and points are transformed; vertices, edges and faces keep their topology object
        /// and add a point, symmetry axis or normal plane when one exists. Any other input, null
        /// included, leaves every field null and isValid false.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(0x22)]
        private class OffsetCalculationTarget
        {
            [JavaFlags(0x10)]
            public readonly System.Object original;
            [JavaFlags(0x10)]
            public readonly TransformXYZ transform;
            [JavaFlags(0x10)]
            public readonly PlaneXYZ plane;
            [JavaFlags(0x10)]
            public readonly AxisXYZ axis;
            [JavaFlags(0x10)]
            public readonly PointXYZ point;
            [JavaFlags(0x10)]
            public readonly com.renvonix.topology.IFace face;
            [JavaFlags(0x10)]
            public readonly com.renvonix.topology.IEdge edge;
            [JavaFlags(0x10)]
            public readonly com.renvonix.topology.IVertex vertex;
            [JavaFlags(0x10)]
            public readonly com.renvonix.topology.ITopologyObject entity;
            [JavaFlags(0x10)]
            public readonly bool isValid;
            [JavaFlags(0x8002)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private MateMediator mediator;
            [JavaFlags(0x0)]
            public OffsetCalculationTarget(MateMediator mediator, System.Object original)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
                PlaneXYZ targetPlane = null;
                AxisXYZ targetAxis = null;
                PointXYZ targetPoint = null;
                TransformXYZ targetTransform = null;
                com.renvonix.topology.IFace targetFace = null;
                com.renvonix.topology.IEdge targetEdge = null;
                com.renvonix.topology.IVertex targetVertex = null;
                com.renvonix.topology.ITopologyObject targetEntity = null;
                bool valid = false;
                if (original is PlaneInstance)
                {
                    PlaneInstance planeInstance = (PlaneInstance)original;
                    targetTransform = planeInstance.getOwner().getTransform();
                    targetPlane = targetTransform.transform(planeInstance.getPlane());
                    valid = true;
                }
                else if (original is AxisInstance)
                {
                    AxisInstance axisInstance = (AxisInstance)original;
                    targetTransform = axisInstance.getOwner().getTransform();
                    targetAxis = targetTransform.transform(axisInstance.getAxis());
                    valid = true;
                }
                else if (original is PointInstance)
                {
                    PointInstance pointInstance = (PointInstance)original;
                    targetTransform = pointInstance.getOwner().getTransform();
                    targetPoint = targetTransform.transform(pointInstance.getPoint());
                    valid = true;
                }
                else if (original is VertexInstance)
                {
                    VertexInstance vertexInstance = (VertexInstance)original;
                    targetTransform = vertexInstance.getOwner().getTransform();
                    targetVertex = vertexInstance.getVertex();
                    targetEntity = targetVertex;
                    targetPoint = targetTransform.transform(vertexInstance.getPoint());
                    valid = true;
                }
                else if (original is EdgeInstance)
                {
                    EdgeInstance edgeInstance = (EdgeInstance)original;
                    targetTransform = edgeInstance.getOwner().getTransform();
                    targetEdge = edgeInstance.getEdge();
                    targetEntity = targetEdge;
                    valid = true;
                    if (targetEdge.hasSymmetryAxis())
                    {
                        targetAxis = targetTransform.transform(targetEdge.getSymmetryAxis());
                    }
                }
                else if (original is FaceInstance)
                {
                    FaceInstance faceInstance = (FaceInstance)original;
                    targetTransform = faceInstance.getOwner().getTransform();
                    targetFace = faceInstance.getFace();
                    targetEntity = targetFace;
                    valid = true;
                    if (targetFace.hasSymmetryAxis())
                    {
                        targetAxis = targetTransform.transform(targetFace.getSymmetryAxis(false));
                    }
                    if (targetFace.hasNormalPlane())
                    {
                        targetPlane = targetTransform.transform(targetFace.getNormalPlane());
                    }
                }
                this.original = original;
                transform = targetTransform;
                plane = targetPlane;
                axis = targetAxis;
                point = targetPoint;
                edge = targetEdge;
                face = targetFace;
                entity = targetEntity;
                vertex = targetVertex;
                isValid = valid;
            }
            /// <summary>
            /// Two targets are equal when their originals and their owner transforms are equal.
            /// </summary>
            public override bool Equals(System.Object @object)
            {
                if (!(@object is MateMediator.OffsetCalculationTarget))
                {
                    return false;
                }
                MateMediator.OffsetCalculationTarget other = (MateMediator.OffsetCalculationTarget)@object;
                return original.Equals(other.original) && transform.Equals(other.transform);
            }
            /// <summary>
            /// Matches by reference first, then by Equals on the stored original.
            /// </summary>
            public virtual bool targets(System.Object @object)
            {
                return original == @object || (original != null && original.Equals(@object));
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        /// <summary>
        /// Passes a candidate on only if isValidMatingInstance accepts it, and returns null for any
        /// other.
        /// </summary>
        [JavaFlags(32), InnerAttribute]
        public class MatingTargetRebroadcaster:SelectionRebroadcaster
        {
            [JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private MateMediator mediator;
            public override System.Object rebroadcastObject(System.Object candidate)
            {
                if (mediator.isValidMatingInstance(candidate))
                {
                    return candidate;
                }
                return null;
            }
            public MatingTargetRebroadcaster(MateMediator mediator, Notable notable):base(notable)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        /// <summary>
        /// Whenever the selection it was built on changes, the mediator reconciles its two slots.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class TargetSelectionChecker:SelectionObserver
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private MateMediator mediator;
            public override void updateSelectionObserver(Selection selection, System.Object argument)
            {
                mediator.checkValidSelection();
            }
            public TargetSelectionChecker(MateMediator mediator, Selection selection):base(selection)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        /// <summary>
        /// Makes the same decision as processSelectedMating, reading the first element of the
        /// selection. After editing a different operation it also calls noteChanges.
        /// </summary>
        [JavaFlags(0x20)]
        [InnerAttribute]
        public class MatingSelectionChecker:SelectionObserver
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8002)]
            private MateMediator mediator;
            public override void updateSelectionObserver(Selection selection, System.Object argument)
            {
                System.Object selected = selection.getFirstSelectedElement();
                IDesignMateOperation operation = null;
                if (selected is IMating)
                {
                    AssemblyInstance assemblyInstance = (AssemblyInstance)mediator.getContext().getCurrentDesign();
                    IMating mating = (IMating)selected;
                    // The index is taken from the picked mating's position in the assembly before
                    // any edit begins.
                    mediator.currentMatingIndex = assemblyInstance.getAssembly().getIndexOfMating(mating);
                    IDesignOperation matingOperation = mating.getOperation();
                    if (matingOperation is IDesignMateOperation)
                    {
                        operation = (IDesignMateOperation)matingOperation;
                    }
                }
                else if (selected != null && mediator.targetSelectionPending)
                {
                    operation = mediator.getCurrentMateOperation();
                    mediator.targetSelectionPending = false;
                }
                if (operation != null)
                {
                    if (operation != mediator.getCurrentOperation())
                    {
                        if (mediator.currentState != mediator.NEW_NO_PREVIEW)
                        {
                            mediator.currentState.edit(operation);
                            mediator.noteChanges();
                        }
                        else
                        {
                            if (!mediator.applyWithPreview)
                            {
                                mediator.discardCurrentTransaction();
                                mediator.applyWithPreview = true;
                                mediator.onPostCommitReset();
                            }
                            mediator.getContext().getCurrentSelection().deactivate();
                            mediator.getContext().notifyObservers();
                        }
                    }
                    else
                    {
                        mediator.resetCurrentInstances(mediator.getCurrentMateOperation());
                        mediator.selectCurrentInstances();
                        mediator.getContext().notifyObservers();
                    }
                }
            }
            public MatingSelectionChecker(MateMediator mediator)
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    ObjectImpl.getClass(mediator);
                }
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
