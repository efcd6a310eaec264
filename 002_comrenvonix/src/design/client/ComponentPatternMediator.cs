/*
 * Holds the editing state shared by component pattern mediators: the seed component list, whether
 * an existing pattern operation is being edited, and the pattern's name. When setCurrentOperation
 * has supplied an existing operation, onActivate selects its current instances; otherwise it
 * creates fresh parameters and reads the current selection. onDeactivate removes the selection
 * observer and resets this state. Subclasses supply the parameter, geometry and selection checks
 * through the abstract methods, and canCommit combines their answers with a single-seed rule.
 * getValidComponent filters picked objects into seed candidates, and the axis helpers turn a
 * picked axis, edge or face into a world-space axis or unit direction.
 */
using System;


using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Array = com.fenvovio.jgl.Array;

using com.renvonix.engineering;
namespace com.renvonix.design.client
{
	public abstract class ComponentPatternMediator: OperationMediator
	{
		public const int CIRCULAR_COMPONENT_PATTERN_TYPE = 98;

		public const int LINEAR_COMPONENT_PATTERN_TYPE  = 99;
		[JavaFlags(4)]
		public bool isInitializing;
		/// <summary>
		/// True only while an existing operation is being edited; it switches onActivate, canCommit
		/// and getValidComponent into edit mode, and onDeactivate clears it.
		/// </summary>
		[JavaFlags(4)]
		public bool operationAlreadyExists;
		[JavaFlags(4)]
		public SelectionObserver selectionObserver;
		[JavaFlags(4)]
		public Sequence seedComponents;
		[JavaFlags(4)]
		public IPatternable originalPatternable;
		[JavaFlags(1028)]
		public abstract void activateSelectionObserver();
		[JavaFlags(1028)]
		public abstract bool areParamsChanged();
		[JavaFlags(1028)]
		public abstract bool arePropertiesChanged();
		[JavaFlags(1028)]
		public abstract bool areParamsValid();
		public abstract Sequence getTransforms();
		[JavaFlags(1028)]
		public abstract void createNewParameters();
		[JavaFlags(1028)]
		public abstract bool isGeometryValid();
		[JavaFlags(1028)]
		public abstract IComponentPatternOperation newOperation();
		[JavaFlags(1028)]
		public abstract void selectCurrentInstances();
		[JavaFlags(1028)]
		public abstract void useCurrentSelection();
		[JavaFlags(0)]
		public ComponentPatternMediator(DesignContext context, java.lang.Class finalClass): base(context, finalClass)
		{
			this.isInitializing = false;
			this.operationAlreadyExists = false;
			this.seedComponents = new Array();
			this.originalPatternable = null;
		}
		/// <summary>
		/// Needs exactly one seed and valid geometry. When an existing pattern with valid
		/// parameters is being edited, committing is allowed only if a parameter or property
		/// changed, so reopening a pattern and changing nothing returns false. Every other case
		/// returns true, including invalid parameters.
		/// </summary>
		public override bool canCommit()
		{
			if (seedComponents == null || seedComponents.size() != 1) {
				return false;
			}
			if (isGeometryValid() == false) {
				return false;
			}
			// opt doesn't have to be valid if a repair is being done
			if ((areParamsValid() == true) && (operationAlreadyExists == true)) {
				return ((areParamsChanged() == true) || (arePropertiesChanged() == true));
			}
			return true;
		}
		public virtual IDesignAssembly getAssembly()
		{
			return (IDesignAssembly) getContext().getCurrentDesign().getDesign();
		}
		public virtual string getNextPatternMatingName(int inputType)
		{
			return getContext().getNextMatingName(inputType, -1);
		}
		public virtual IPatternable getOriginalPatternable()
		{
			return this.originalPatternable;
		}
		public virtual Sequence getSeedComponents()
		{
			return this.seedComponents;
		}
		/// <summary>
		/// A non-null operation marks the mediator as editing and copies the pattern's name.
		/// Passing null leaves operationAlreadyExists as it was, which is why onDeactivate clears
		/// the flag itself.
		/// </summary>
		public override void setCurrentOperation(IDesignOperation currentOperation)
		{
			internalSetCurrentOperation(currentOperation);
			if (currentOperation != null) {
				this.operationAlreadyExists = true;
				recordOriginalAttributes();
			}
		}
		/// <summary>
		/// A null argument keeps the current seeds but still signals a change.
		/// </summary>
		public virtual void setSeedComponent(Sequence inputComponents)
		{
			if (inputComponents != null) {
				this.seedComponents = inputComponents;
			}
			noteChanges();
		}
		[JavaFlags(4)]
		public override void cancelPendingChanges()
		{
			discardCurrentTransaction();
		}
		[JavaFlags(4)]
		public override void commitPendingChanges()
		{
			base.commitPendingChanges();
		}
		[JavaFlags(4)]
		public virtual IComponentPatternOperation getCurrentPatternOperation()
		{
			return (IComponentPatternOperation) getCurrentOperation();
		}
		[JavaFlags(4)]
		public virtual bool hasNameChanged()
		{
			// False when no operation is being edited or no name is set; otherwise compares the
			// edited name with the pattern mating's current name.
			return getCurrentPatternOperation() != null && getName() != null && !StringImpl.equals(getName(), getCurrentPatternOperation().getMating().getName());
		}
		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			AssemblyInstance ownerAssemblyInstance = (AssemblyInstance) getContext().getCurrentDesign();
			activateSelectionObserver();
			// New pattern: fresh parameters seeded from whatever is selected now. Existing
			// pattern: its current instances are selected instead.
			if (operationAlreadyExists == false) {
				createNewParameters();
				useCurrentSelection();
			}
			else {
				selectCurrentInstances();
			}
			noteChanges();
		}
		[JavaFlags(4)]
		public override void onDeactivate()
		{
			base.onDeactivate();
			// Resets every piece of editing state, so the next activation starts as a new pattern
			// unless setCurrentOperation supplies an operation again.
			getContext().removeCurrentSelectionObserver(this.selectionObserver);
			this.seedComponents.clear();
			this.originalPatternable = null;
			setName(null);
			this.operationAlreadyExists = false;
			setCurrentOperation(null);
		}
		[JavaFlags(4)]
		public virtual void recordOriginalAttributes()
		{
			// Requires a current operation whose mating is an IPatternMating; otherwise the cast
			// throws.
			IPatternMating pattern = (IPatternMating)getCurrentPatternOperation().getMating();
			IDesignAssembly ownerAssembly = ((AssemblyInstance) getContext().getCurrentDesign()).getAssembly();
			setName(pattern.getName());

		}
		[JavaFlags(4)]
		public virtual Sequence getValidComponent(object candidate)
		{
			// Returns either an empty list or a one-element list, so a single accepted pick is
			// enough to meet canCommit's single-seed rule.
			Sequence components = new Array();
			if (candidate == null) {
				return components;
			}
			DesignInstance candidateDesignInstance = null;
			// A picked mating instance stands for the design instance that owns it; any other
			// object type yields an empty list.
			if (candidate is MatingInstance) {
				candidateDesignInstance = ((MatingInstance) candidate).getOwner();
			}
			else if (candidate is DesignInstance) {
				candidateDesignInstance = (DesignInstance) candidate;
			}
			if (candidateDesignInstance != null) {
				InclusionInstance inclusionInstance = candidateDesignInstance.getOwner();
				if (inclusionInstance != null) {
					bool definedByThisPattern = false;
					// Instances produced by the pattern being edited are excluded.
					if (operationAlreadyExists && inclusionInstance.getInclusion().isPatternInclusion() && inclusionInstance.getInclusion().getOwningPattern().Equals(getCurrentPatternOperation())) {
						definedByThisPattern = true;
					}
					// Only instances whose inclusion belongs directly to the current design are
					// accepted; instances included in any other design are skipped.
					if ((definedByThisPattern == false) && inclusionInstance.getOwner().Equals(getContext().getCurrentDesign())) {
						components.add(candidateDesignInstance);
					}
				}
			}
			return components;
		}
		[JavaFlags(4)]
		public virtual VectorXYZ getMatingInstanceDirection(MatingInstance targetMatingInstance)
		{
			// Unit-length direction of the world-space axis, or null when the mating instance
			// offers no axis.
			AxisXYZ axis = getMatingInstanceAxis(targetMatingInstance);
			if (axis != null)
			{
				return axis.direction.normalize();
			}
			return null;
		}
		[JavaFlags(4)]
		public virtual AxisXYZ getMatingInstanceAxis(MatingInstance targetMatingInstance)
		{
			AxisXYZ axis = null;
			// Each supported kind gives an axis in its own coordinates: an axis instance directly,
			// and an edge or face through its symmetry axis. Other kinds leave the axis null.
			if (targetMatingInstance is AxisInstance) {
				AxisInstance axisInstance = (AxisInstance) targetMatingInstance;
				axis = axisInstance.getAxis();
			}
			if (targetMatingInstance is EdgeInstance) {
				EdgeInstance edgeInstance = (EdgeInstance) targetMatingInstance;
				axis = edgeInstance.getEdge().getSymmetryAxis();
			}
			if (targetMatingInstance is FaceInstance) {
				FaceInstance faceInstance = (FaceInstance) targetMatingInstance;
				axis = faceInstance.getFace().getSymmetryAxis();
			}
			if (axis != null) {
				// Moves the local axis into place using the instance's transform.
				axis = targetMatingInstance.getTransform().transform(axis);
			}
			return axis;
		}
	}
}
