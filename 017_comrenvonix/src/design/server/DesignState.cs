namespace com.renvonix.design.server
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Remoting;
	using com.ms.vjsharp.cor;
	using ErrorState = com.renvonix.utils.ErrorState;
	using IBusyBodyContextObject = com.renvonix.utils.IBusyBodyContextObject;
	using ProductVersion = com.renvonix.utils.ProductVersion;
	using IDesignState = com.renvonix.design.IDesignState;
	using DesignOperation = com.renvonix.design.ops.DesignOperation;
	using DefineSketchOperation = com.renvonix.design.ops.DefineSketchOperation;
	using TopologyOperation = com.renvonix.design.ops.TopologyOperation;
	using IDesignOperation = com.renvonix.design.IDesignOperation;
	using IDefineSketchOperation = com.renvonix.design.IDefineSketchOperation;
	using DesignGeometryOperation = com.renvonix.design.ops.DesignGeometryOperation;
	using MultiFeatureOperation = com.renvonix.design.ops.MultiFeatureOperation;
	using DefineSketchXYZOperation = com.renvonix.design.ops.DefineSketchXYZOperation;
	using IDefineSketchXYZOperation = com.renvonix.design.IDefineSketchXYZOperation;
	using IDesignSketchXYZ = com.renvonix.design.sketchXYZ.IDesignSketchXYZ;
	using TopologyState = com.renvonix.topology.server.TopologyState;
	using TopologyTransaction = com.renvonix.topology.server.TopologyTransaction;
	using SolidBody = com.renvonix.topology.server.SolidBody;
	using Orb = com.renvonix.net.Orb;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Sequence = com.fenvovio.jgl.Sequence;
	using DList = com.fenvovio.jgl.DList;
	/// <summary>
	/// State Class
	/// All Changes to the Design are managed as States. Each contains an Operation, Geometry, etc.
	/// </summary>
	[Serializable()]
	public abstract class DesignState : NamedDesignInhabitant, IDesignState
	{
		
		private com.fenvovio.jgl.Array errors = new com.fenvovio.jgl.Array();
		private com.fenvovio.jgl.Array warnings = new com.fenvovio.jgl.Array();
		private int stateID;
		private DesignOperation operation;
		private bool applied;
		[NonSerialized, JavaFlags(0x82)]
		private TopologyState state;
		[NonSerialized, JavaFlags(0x82)]
		private Sequence scrap;
		private ProductVersion stateVersion;
		private DesignState parent = null;
		private DList childStates = new com.fenvovio.jgl.DList();
		private int currentChildStateIndex = - 1;
		
		public static int IMPORT_STATE_ID;
		//
		// Strings lead to versioning issues - using a standard class
		//
		public static ProductVersion STATE_VERSION_50;

		/// <summary>
		/// DesignState constructor - called by Design only.<BR><BR>
		/// 
		/// This constructor sets the Design WorkSpace and the state's id.
		/// </summary>
		/// <param name="workspace"></param>
		/// <param name="stateID"></param>
		[JavaFlags(0)]
		public DesignState(DesignWorkspace workspace, int stateID) : base(workspace)
		{
			this.stateID = stateID;
			this.stateVersion = new ProductVersion();
		}

		/// <summary>
		/// Determines whether the current operation can be deleted from the design.
		/// </summary>
		/// <returns>True - the operation can be deleted; false - the operation cannot be deleted</returns>
		public virtual bool canDelete()
		{
			// A state cannot be deleted if it is a child, part of a pattern, still being edited,
			// or if it holds reference geometry that something else depends on.
			return !(isChildState() || isInPattern() || operation.isCurrentlyEditing() || (operation is DesignGeometryOperation && (((DesignGeometryOperation) (operation)).getGeometry().hasDependencies())));
		}

		public virtual bool isAvailable()
		{
			DesignSketch sketch = getDefinedSketchLocal();
			com.renvonix.design.server.sketchXYZ.DesignSketchXYZ sketchXYZState = getDefinedSketchXYZLocal();
			// A state that defines no sketch is available only when its ID is positive. A state
			// that defines a sketch is available only while it still owns that sketch's operation.
			if (sketch == null && sketchXYZState == null && stateID > 0)
			{
				return true;
			}
			else if (sketch != null && operation == sketch.getOperation())
			{
				return true;
			}
			else if (sketchXYZState != null && operation == sketchXYZState.getOperation())
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public override bool isSuppressed()
		{
			DesignConfiguration activeConfiguration = getDesign().getConfigurationContext()
				.getActiveConfiguration();
			if (activeConfiguration != null)
			{
				return activeConfiguration.isObjectSuppressed(this);
			}
			
			return false;
		
		}

		/// <summary>
		/// Returns true if this object is suppressed in the given configuration
		/// </summary>
		/// <param name="configID">The configuration id to check. If null check in current configuration</param>
		/// <returns>true if the is suppressed in the given congiuration</returns>
		public virtual bool isSuppressed(java.lang.Integer configID)
		{
			if (configID == null)
			{
				return isSuppressed();
			}
			
			IDesignConfiguration config = getDesign().getConfigurationById(configID);
			if (config != null)
			{
				return config.isObjectSuppressed(this);
			}
			
			return false;
		}

		/// <summary>
		/// Modification to Inhabitant.setName() so that when the state name is changed,
		/// the sketch name is also changed.<BR><BR>
		/// 
		/// Note because sketches can be replicated with an absolute offset, other sketch
		/// instances can have different names.
		/// </summary>
		/// <param name="name"></param>
		public override void setName(string name)
		{
			base.setName(name);
			DesignSketch sketchLocal = getDefinedSketchLocal();
			if (sketchLocal != null)
			{
				sketchLocal.setName(name);
			}
			if (operation is DefineSketchXYZOperation)
			{
				((DefineSketchXYZOperation) (operation)).getDefinedSketchLocal().setName(name);
			}
			if (operation is DesignGeometryOperation)
			{
				((DesignGeometryOperation) (operation)).setGeometryName(name);
			}
			if (operation is IInsertSurfaceOperation)
			{
				((DesignSurface) (((IInsertSurfaceOperation) (operation)).getSurface())).setNameInternal(name);
			}
		}
		
		/// <summary>
		/// Determines if this DesignState's Operation can be suppressed or not.<BR><BR>
		/// 
		/// Changed around 4/13/04 to no longer check for hasDependencies()
		/// </summary>
		/// <returns></returns>
		public override bool canSuppress()
		{
			if (isChildState())
			{
				return false;
			}
			else if (this.operation.isCurrentlyEditing())
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Tells you if the DesignState defines a sketch
		/// </summary>
		/// <returns>t/f</returns>
		public virtual bool definesSketch()
		{
			return operation is DefineSketchOperation;
		}

		/// <summary>
		/// Tells you if the DesignState defines a SketchXYZ
		/// </summary>
		/// <returns>t/f</returns>
		public virtual bool definesSketchXYZ()
		{
			return operation is DefineSketchXYZOperation;
		}
		
		/// <summary>
		/// Tells you if the DesignState defines a consumable ReferenceGeometry object
		/// </summary>
		/// <returns>t/f</returns>
		public virtual bool definesRefGeometry()
		{
			return operation is DesignGeometryOperation;
		}

		/// <summary>
		/// Tells you if the DesignState defines a consumable surface
		/// </summary>
		/// <returns>true if state defines surface</returns>
		public virtual bool definesSurfaceGeometry()
		{
			return operation is IInsertSurfaceOperation;
		}

		public virtual IDesignSketch getDefinedSketch()
		{
			return getDefinedSketchLocal();
		}

		public virtual com.renvonix.design.sketchXYZ.IDesignSketchXYZ getDefinedSketchXYZ()
		{
			return operation is DefineSketchXYZOperation ? ((DefineSketchXYZOperation)operation).getDefinedSketchXYZ() : null;
		}
		
		/// <summary>
		/// Returns a Sequence of UniqueErrorStates associated with this Designstate
		/// </summary>
		/// <returns>a sequence of error states</returns>
		public virtual Sequence getErrors()
		{
			// A shallow copy is returned, so callers can change the list without touching this
			// state's errors. The ErrorState objects themselves are shared.
			return (Sequence) this.errors.MemberwiseClone();
		}

		/// <summary>
		/// Returns the next state in the Design that is the next State after the 
		/// current State
		/// </summary>
		/// <returns>next state or null</returns>
		public virtual IDesignState getNext()
		{
			Design design = getDesign();
			int stateIndex = design.findStateIndex(this);
			if (stateIndex >= 0)
				return design.findIndexedState(stateIndex + 1);
			return null;
		}

		public virtual IDesignOperation getOperation()
		{
			return this.operation;
		}

		/// <summary>
		/// Returns the DesignState in the <B>Design</B> immediately before this one.<BR><BR>
		/// 
		/// Note:: -- changed around 4/16/04 to no longer return the original sketch state
		/// in lieu of the original first state.
		/// </summary>
		/// <returns></returns>
		public virtual IDesignState getPrevious()
		{
			Design design = getDesign();
			int stateIndex = design.findStateIndex(this);
			// The first state, or a state that is not in the design, has no previous state.
			return stateIndex <= 0 ? null : design.findIndexedState(stateIndex - 1);
		}

		/// <summary>
		/// Returns a collection of TopologyBodies that are no longer used (due to a boolean while 
		/// building the model)
		/// </summary>
		/// <returns>the removed bodies</returns>
		public virtual Sequence getScrap()
		{
			return this.scrap;
		}

		/// <summary>
		/// Returns the State's ID
		/// </summary>
		/// <returns>the id</returns>
		public virtual int getStateID()
		{
			// When a topology state is present, its ID takes precedence, unless it is the import
			// ID. In that case the design-assigned ID is used.
			if (state != null)
			{
				int id = state.getID();
				if (id != IMPORT_STATE_ID)
				{
					return id;
				}
			}
			return stateID;
		}

		/// <summary>
		/// Returns a Sequence of UniqueErrorStates associated with this Designstate
		/// </summary>
		/// <returns>a sequence of error states</returns>
		public virtual Sequence getWarnings()
		{
			return (Sequence)this.warnings.MemberwiseClone();
		}
		
		public virtual bool hasErrors()
		{
			return errors.size() > 0;
		}

		/// <summary>
		/// Returns true if there is any Scrap in this State
		/// </summary>
		/// <returns>true if the state has scrap</returns>
		public virtual bool hasScrap()
		{
			bool isThereScrap = scrap != null && scrap.size() > 0;
			return (isThereScrap);
		}
		
		public virtual bool hasWarnings()
		{
			return warnings.size() > 0;
		}

		/// <summary>
		/// Returns true if this state has already been applied to the Design
		/// </summary>
		/// <returns>true if applied</returns>
		public virtual bool isApplied()
		{
			return this.applied;
		}

		/// <summary>
		/// Returns true if the state is current and has not been undone
		/// </summary>
		public virtual bool isCurrent()
		{
			return (this == getDesign().getCurrentStateLocal());
		}

		/// <summary>
		/// Will return true if this DesignState is the first operation in a sequential
		/// list of operations, false otherwise.  Possibly not the best way to do this.
		/// </summary>
		public virtual bool isFirst()
		{
			return getDesign().findStateIndex(this) == 0;
		}

		/// <summary>
		/// This function determines if this State object is part of
		/// a repeating/patterned sequence of operations (geometry)
		/// </summary>
		/// <returns>true if the op is in a pattern</returns>
		[JavaFlags(0x11)]
		public bool isInPattern()
		{
			return getDesign().isStateInPattern(this);
		}

		/// <summary>
		/// Will return true if this DesignState is the last operation (i.e. the
		/// tail of the list), false otherwise.  Possibly not the best way to do this.
		/// </summary>
		public virtual bool isLast()
		{
			Design design = getDesign();
			int sequenceLength = design.countStates();
			return sequenceLength > 0 && design.findStateIndex(this) == sequenceLength - 1;
		}
		
		/// <summary>
		/// Determines if the design state is pending or not. 
		/// A design state is of not pending if:
		/// 1. the delete operation sets the current state index to a 
		///    none-sketch state
		/// 2. unapply operation sets the current state to a none-sketch state
		/// </summary>
		public virtual bool isPending()
		{
			// A child state is pending whenever its parent is pending. Its own index in the design
			// is not used.
			if (isChildState())
			{
				return ((DesignState)getParent()).isPending();
			}			
			Design design = getDesign();
			// A state is pending when it sits after the design's current state, meaning it has
			// been undone.
			return (design.findStateIndex(this) > design.findStateIndex(design.getCurrentStateLocal()));
		}

		public virtual bool isSketchAvailable(IDesignSketch sketch)
		{
			DesignSketch designSketch = (DesignSketch) (Orb.getSingleton().narrow(sketch));
			DesignState sketchState = ((TopologyOperation) (designSketch.getOperation())).getStateLocal();
			if (this == sketchState)
			{
				return true;
			}
			
			Design design = getDesign();
			// A sketch is available to this state when this state owns it, or when the sketch is
			// defined by a define-sketch operation at or before this state.
			return ((designSketch.getOperation() is IDefineSketchOperation) && (design.findStateIndex(this) >= design.findStateIndex(sketchState)));
		}

		public virtual bool isSketchAvailable(com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch)
		{
			com.renvonix.design.server.sketchXYZ.DesignSketchXYZ designSketchXYZ = (com.renvonix.design.server.sketchXYZ.DesignSketchXYZ)Orb.getSingleton().narrow(sketch);
			DesignState sketchState = ((TopologyOperation)designSketchXYZ.getOperation()).getStateLocal();
			if (this == sketchState)
			{
				return true;
			}

			Design design = getDesign();
			return ((designSketchXYZ.getOperation() is IDefineSketchXYZOperation) && (design.findStateIndex(this) >= design.findStateIndex(sketchState)));
		}

		/// <summary>
		/// Check to see if the State has been validated before
		/// </summary>
		/// <returns>true if the state has been validated</returns>
		public virtual bool isValidated()
		{
			return state != null;
		}
		
		
		public virtual bool isMultiFeatureOperation()
		{
			return operation is MultiFeatureOperation;
		}

		/// <summary>
		/// Cause the changes to the body in this state to be discarded
		/// </summary>
		/// <param name="transaction">(out) - new transaction to hold scrap temporarily</param>
		/// <param name="solidBody">(in) - solid body we are getting scrap from</param>
		public virtual void accumulateScrap(TopologyTransaction transaction, SolidBody solidBody)
		{
			// scrap is not serialized and can be null after deserialization or after invalidation.
			solidBody.removeScrap(transaction, scrap);
		}
		
		/// <summary>
		/// Add an error to the collection for this DesignState
		/// </summary>
		/// <param name="error">a UniqueErrorState to add to the local collection</param>
		public virtual void addError(ErrorState error)
		{
			if (error != null)
			{
				errors.add(error);
			}
		}

		/// <summary>
		/// set new collection of errors for this design state
		/// </summary>
		/// <param name="targetErrors"></param>
		public virtual void setErrors(com.fenvovio.jgl.Array targetErrors)
		{
			// The given array is used as it is, not copied, so the caller and this state share it.
			errors = targetErrors;
		}

		/// <summary>
		/// Add a warning to the collection for this DesignState
		/// </summary>
		/// <param name="warning">a UniqueErrorState to add to the local collection</param>
		public virtual void addWarning(ErrorState warning)
		{
			if (warning != null)
			{
				warnings.add(warning);
			}
		}

		/// <summary>
		/// set new collection of warnings for this design state
		/// </summary>
		/// <param name="targetWarnings"></param>
		public virtual void setWarnings(com.fenvovio.jgl.Array targetWarnings)
		{
			warnings = targetWarnings;
		}

		/// <summary>
		/// Convenience method for Apply(...)
		/// </summary>
		public virtual void apply()
		{
			apply(null);
		}
		
		public virtual DesignSketch getDefinedSketchLocal()
		{
			return definesSketch() ? ((DefineSketchOperation) (operation)).getDefinedSketchLocal() : null;
		}

		public virtual com.renvonix.design.server.sketchXYZ.DesignSketchXYZ getDefinedSketchXYZLocal()
		{
			return definesSketchXYZ() ? ((DefineSketchXYZOperation)operation).getDefinedSketchLocal() : null;
		}

		public virtual DesignOperation getOperationLocal()
		{
			return operation;
		}
		
		public virtual TopologyState getTopologyState()
		{
			return this.state;
		}

		public virtual void setTopologyState(TopologyState state)
		{
			this.state = state;
		}

		public virtual ProductVersion getVersion()
		{
			return stateVersion;
		}

		/// <summary>
		/// Invalidate - Called when ApplicationContext.invalidate() deems
		/// this state dirty. Generally called after a previous state.
		/// </summary>

		public virtual void invalidate()
		{
			// The next state is found before anything is cleared. The recursion below then
			// invalidates the tail of the design from the end backwards, before this state drops
			// its own topology.
			DesignState nextState = (DesignState) getNext();
			// A shaded preview clears only its own results and does not cascade to the states
			// after it.
			if (operation is TopologyOperation && ((TopologyOperation) (operation)).isShadedPreview())
			{
				invalidateCurrentState();
			}
			else
			{
				if (nextState != null)
				{
					nextState.invalidate();
				}
				// A state with ID 0 that does not define a sketch is left as it is, and its later
				// states are still invalidated. Every other state is cleared.
				if (stateID != 0 || definesSketch())
				{
					// When there are children, they roll back their own topology states. This
					// state's state field is then dropped without calling rollToState() or
					// remove() on it.
					if (!childStates.isEmpty())
					{
						//the state contains children, invalidate them first
						invalidateChildStates();
					}
					else if (state != null)
					{
						// Roll back to previous topology state only if we are current, otherwise, roll back
						// will be taken care OR there will be a problem since state is no longer current.
						TopologyState currentTopologyState = state.getContext().getCurrentState();
						// The context is rolled back only when this state is the current topology
						// state. Otherwise the roll-back is handled elsewhere, and rolling here
						// would act on the wrong state.
						if (state.Equals(currentTopologyState))
						{
							if (operation != null && operation is TopologyOperation)
							{
								((TopologyOperation) (operation)).preInvalidate();
							}
							// preInvalidate() and postInvalidate() bracket the roll-back, so the
							// operation sees the topology both before and after the previous state
							// is restored.
							state.getContext().rollToState(currentTopologyState.getPrevious());
							if (operation != null && operation is TopologyOperation)
							{
								((TopologyOperation) (operation)).postInvalidate();
							}
						}
						state.remove();
					}
					// Whatever path was taken above, an invalidated state ends with no topology,
					// no scrap, no errors or warnings, and applied set to false.
					state = null;
					scrap = null;
					errors.clear();
					warnings.clear();
					applied = false;
				}
			}
		}
		
		public virtual void invalidateChildStates()
		{
			//loop over and invalidate the child states
			int count = childStates.size();
			for (int i = count - 1; i >= 0; i--)
			{
				DesignState childState = (DesignState) (childStates.at(i));
				//re-use code from invalidate() of the child state
				childState.invalidate();
			}
			//youngest child state was just invalidated, I am no longer in the middle of the history
			currentChildStateIndex = - 1;
		}

		public virtual void unapplyChildStates()
		{
			//loop over and unapply the child states
			int count = childStates.size();
			// Walks the children from last to first so each later child is undone before the ones
			// it was built on.
			for (int i = count - 1; i >= 0; i--)
			{
				DesignState childState = (DesignState) (childStates.at(i));
				// The topology state is read before unApply(), because a child's own invalidation
				// can null it out.
				TopologyState topologyState = childState.getTopologyState();
				childState.unApply();
				//set topology context to the topology state for this child state
				if (null != topologyState)
				{
					// After the child is undone, the topology context is moved back to that
					// child's topology state. A null state means the child was never validated,
					// and there is nothing to roll to.
					topologyState.getContext().rollToState(topologyState);
				}
			}
		}
		
		public virtual void invalidateCurrentState()
		{
			//Executive folder state and config state cannot be undone
			if (stateID == 0 && !definesSketch())
			{
				return ;
			}
			if (state != null)
			{
				// Roll back to previous topology state only if we are current, otherwise, roll back
				// will be taken care OR there will be a problem since state is no longer current.
				TopologyState currentTopologyState = state.getContext().getCurrentState();
				if (state.Equals(currentTopologyState))
				{
					if (operation != null && operation is TopologyOperation)
					{
						((TopologyOperation) (operation)).preInvalidate();
					}
					state.getContext().rollToState(currentTopologyState.getPrevious());
					if (operation != null && operation is TopologyOperation)
					{
						((TopologyOperation) (operation)).postInvalidate();
					}
				}
				state.remove();
			}
			state = null;
			scrap = null;
			errors.clear();
			warnings.clear();
			applied = false;
		}
		
		/// <summary>
		/// Re-apply this state with the state that has already been applied.
		/// </summary>
		/// <param name="state">topologystate that has been re-applied</param>
		public virtual void reApply(TopologyState state)
		{
			//propagate down the re-application of the topologyState which gives this DesignState a TopologyState
			this.state = state;
			// Only the last child receives the topology state, since it is the newest child and
			// holds the result of the whole group.
			if (hasChildStates())
			{
				//re-apply on the last existing child state
				int childStateCount = getAllChildStates().size();
				DesignState childState = (DesignState) findIndexedState(childStateCount - 1);
				childState.reApply(state);
			}
			// The applied flag follows the state that was passed in. Re-applying with null marks
			// this state as unapplied.
			applied = (null != state);
		}

		[JavaFlags(0x11)]
		public void reset()
		{
			// setOperation() is passed the operation it already holds, so it skips the clean-up.
			// Only the back-link from the operation to this state is re-established.
			setOperation(operation);
		}
		
		public virtual void makeApplied()
		{
			applied = true;
		}

		/// <summary> 
		/// Override the design state ID with the given id.
		/// </summary>
		/// <param name="stateID"></param>
		public virtual void overrideDesignStateID(int stateID)
		{
			this.stateID = stateID;
			if (operation != null)
			{
				operation.setStateIDs(stateID, 0);
			}
		}

		/// <summary>
		/// Associate the given operation with this design state.
		/// </summary>
		/// <param name="operation"></param>
		[JavaFlags(0x4)]
		public virtual void setOperation(DesignOperation operation)
		{
			// Setting the same operation again does not invalidate anything.
			if (this.operation != operation)
			{
				//Lets do the house cleaning on existing operation first
				if (null != this.operation)
				{
					DesignOperation exOperation = this.operation;
					// The field is cleared before resetSketchAvailability() and setState(null)
					// run, so any callback that reaches this state no longer sees the old
					// operation.
					this.operation = null;
					if (exOperation is TopologyOperation)
					{
						getDesign().resetSketchAvailability(((TopologyOperation) (exOperation)));
					}
					exOperation.setState(null);
				}

				//kill the links to current operation
				if (operation is TopologyOperation && ((TopologyOperation) (operation)).isShadedPreview())
				{
					// A shaded preview invalidates only this state. Any other operation
					// invalidates this state and every state after it.
					invalidateCurrentState();
				}
				else
				{
					invalidate();
				}

				//point to the new operation
				this.operation = operation;
			}
			
			//update the current one
			operation.setState(this);
		}

		public virtual void setVersion(ProductVersion version)
		{
			stateVersion = version;
		}

		public override void terminate()
		{
			// The operation is terminated and released before the base class runs. terminate()
			// throws if no operation is set.
			operation.terminate();
			operation = null;
			state = null;
			base.terminate();
		}
		
		/// <summary>
		/// And un apply happens after this one, invalidating all later operations
		/// along the way
		/// </summary>
		public virtual void unApply()
		{
			if (hasChildStates())
			{
				//un applying a state, before that I need to un apply all my child states
				unapplyChildStates();
			}

			// Only an applied state re-applies its predecessor. Undoing a state that was never
			// applied leaves the rest of the history untouched.
			DesignState previousState = applied ? (DesignState) getPrevious() : null;
			if (previousState != null)
			{
				previousState.apply();
			}
			applied = false;
		}

		/// <summary>
		/// Forward the update argument to the operation associated with this design state.
		/// </summary>
		/// <param name="slave">
		/// slave to query for updated data
		/// </param>
		/// <returns> true if updated from the slave; return false otherwise.</returns>

		public virtual bool updateSlave(DesignSlave slave)
		{
			return operation.updateSlave(slave);
		}
		
		public virtual bool usesProxiedObject(System.Object @object)
		{
			return operation.usesProxiedObject(@object);
		}
		
		//
		// childStates
		//

		public virtual void addChildState(DesignState state)
		{
			//the new state needs to become the current state
			//For now assume that the new state can only be added to become
			//the latest state; there is no need to branch the logic
			currentChildStateIndex++;
			childStates.insert(currentChildStateIndex >= 0 ? currentChildStateIndex : 0, state);
			state.setParent(this);
		}

		public virtual void setParent(DesignState parent)
		{
			this.parent = parent;
		}
		
		/// <summary>
		/// isChildState
		/// </summary>
		/// <returns></returns>
		public virtual bool isChildState()
		{
			return (parent != null);
		}

		/// <summary>
		/// getParent
		/// </summary>
		/// <returns></returns>
		public virtual IDesignState getParent()
		{
			return this.parent;
		}
		
		/// <summary>
		/// Determines whether this state has any child states or not.
		/// </summary>
		/// <returns>
		/// True - this state has child states;
		/// False - this state has no child states.
		/// </returns>
		public virtual bool hasChildStates()
		{
			// A null list is treated as having no children.
			return (childStates != null && childStates.size() > 0);
		}

		/// <summary>
		/// Returns whether all child states are applied.
		/// </summary>
		/// <returns>
		/// True - all child states are applied.
		/// False - there is at least one child state that is not applied.
		/// </returns>
		public virtual bool areChildStatesApplied()
		{
			ForwardIterator listIterator;
			if (hasChildStates())
			{
				listIterator = childStates.start();
				while (!listIterator.atEnd())
				{
					DesignState childState = (DesignState) listIterator.nextElement();
					// Unavailable children are ignored, so a child that is not applied blocks this
					// only when it is available.
					if (childState.isAvailable() && !childState.isApplied())
					{
						return false;
					}
				}
			}
			return true;
		}
		
		//
		// Returns the child states that do not define a sketch.
		//

		public virtual Sequence getChildStates()
		{
			Sequence resultChildStates = new com.fenvovio.jgl.Array();
			ForwardIterator listIterator = childStates.start();
			while (!listIterator.atEnd())
			{
				DesignState childState = (DesignState) listIterator.nextElement();
				if (!childState.definesSketch() && !childState.definesSketchXYZ())
				{
					resultChildStates.add(childState);
				}
			}
			return resultChildStates;
		}

		/// <summary>
		/// Returns all of the child states, including those that define a sketch.
		/// </summary>
		public virtual Sequence getAllChildStates()
		{
			return (Sequence) childStates.MemberwiseClone();
		}
		
		//
		// Remove ALL of the child states.
		//

		public virtual void clearChildStates()
		{
			childStates.clear();
		}

		/// <summary>
		/// Applies all the child states.
		/// </summary>
		public virtual void applyAllChildStates()
		{
			// Only non-sketch children are applied here. Sketch-defining children are expected to
			// be applied through the states that consume them.
			ForwardIterator listIterator = getChildStates().start();

			while (!listIterator.atEnd())
			{
				DesignState childState = (DesignState) listIterator.nextElement();
				if (childState.isAvailable())
				{
					childState.apply();
				}
			}
		}
		
		//
		// moveChildState - moves state up or down
		//
		public virtual void moveChildState(DesignState state, DesignState target)
		{
			int stateIndex = findChildStateIndex(state);
			Sequence subStates = new com.fenvovio.jgl.Array();
			DesignOperation operation = state.getOperationLocal();
			if (operation is TopologyOperation)
			{
				TopologyOperation topologyOp = (TopologyOperation) operation;
				// Child states that define the sketches this operation uses move together with it,
				// in front of it, so each sketch stays ahead of the state that consumes it.
				Sequence sketches = topologyOp.getSketches();
				ForwardIterator iterator = sketches.start();
				while (!iterator.atEnd())
				{
					IDesignSketch sketch = (IDesignSketch) iterator.nextElement();
					IDesignState sketchState = getChildStateDefiningSketch(sketch);
					if (sketchState != null)
					{
						subStates.add(sketchState);
					}
				}
			}
			subStates.add(state);

			//save states we are removing
			ForwardIterator iter = subStates.start();
			while (!iter.atEnd())
			{
				// All moved states are taken out before any are reinserted; the target's index is
				// then found again in the shortened list.
				childStates.remove(iter.nextElement());
			}
			// A null target gives -1, so the moved states are inserted from index 0 onward.
			int targetIndex = target != null ? findChildStateIndex(target) : -1;


			iter = subStates.start();
			while (!iter.atEnd())
			{
				DesignState designState = (DesignState)iter.nextElement();
				// The states are reinserted one after another, starting right after the target.
				// The last one inserted, which is the moved state itself, becomes the current
				// child.
				childStates.insert(++targetIndex, designState);
			}
			currentChildStateIndex = targetIndex;
		}

		public virtual IDesignState getChildStateDefiningSketch(IDesignSketch targetSketch)
		{
			IDesignState childState = null;
			if (targetSketch != null)
			{
				ForwardIterator listIterator = childStates.start();
				while (!listIterator.atEnd())
				{
					DesignState testChildState = (DesignState) listIterator.nextElement();
					if (testChildState.getDefinedSketchLocal() == targetSketch)
					{
						IDefineSketchOperation operation = ((IDefineSketchOperation) testChildState.getOperation());
						childState = operation.getState();
						break;
					}
				}
			}
			return childState;
		}

		/// <summary>
		/// Return the current non-sketch child state, null if there is none.
		/// </summary>
		public virtual DesignState getCurrentChildState()
		{
			// Returns null when no child is current, that is, when the index is -1.
			return (DesignState) findIndexedState(currentChildStateIndex);
		}

		/// <summary>
		/// findChildStateIndex
		/// </summary>
		/// <returns></returns>
		public virtual int findChildStateIndex(DesignState state)
		{
			return state != null ? childStates.indexOf(state) : -1;
		}
		
		public virtual IDesignState findIndexedState(int index)
		{
			return (index < 0 || index >= childStates.size()) ? null : (DesignState) (childStates.at(index));
		}

		/// <summary>
		/// Returns the child state with the given ID.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public virtual IDesignState getChildStateWithID(int id)
		{
			IDesignState childState = null;
			if (id >= 0)
			{
				ForwardIterator listIterator = childStates.start();
				while (!listIterator.atEnd())
				{
					DesignState aChildState = (DesignState) listIterator.nextElement();
					// States that define a sketch are skipped, so only a non-sketch child can
					// match the ID. A negative ID always returns null.
					if (aChildState.getDefinedSketchLocal() == null && aChildState.getStateID() == id)
					{
						childState = aChildState;
						break;
					}
				}
			}
			return childState;
		}

		//remove a particular child state
		public virtual void removeChildState(DesignState state, bool removeSketchStates)
		{
			if (childStates.contains(state))
			{
				childStates.remove(state);
				if (removeSketchStates)
				{
					DesignOperation operation = state.getOperationLocal();
					if (operation is TopologyOperation)
					{
						TopologyOperation topologyOp = (TopologyOperation) operation;
						Sequence sketches = topologyOp.getSketches();
						ForwardIterator iterator = sketches.start();
						while (!iterator.atEnd())
						{
							IDesignSketch sketch = (IDesignSketch) iterator.nextElement();
							// A sketch with no defining child state gives null here, and is
							// skipped.
							DesignState sketchState = (DesignState)getChildStateDefiningSketch(sketch);
							if (sketchState != null)
							{
								childStates.remove(sketchState);
								sketchState.setParent(null);
							}
						}
					}
				}
				state.setParent(null);
			}
		}

		public virtual void removeAllChildStatesAfter(DesignState state)
		{
			int index = this.findChildStateIndex(state);
			//any new states come right after current position, are they newly added ?
			if (index >= this.currentChildStateIndex && index < childStates.size() - 1)
			{
				//we are not the last position in the list
				int count = childStates.size() - (index + 1);
				for (int i = 0;i < count;i++)
				{
					// The same index is removed repeatedly, because each removal shifts the next
					// child into that slot.
					childStates.remove(index + 1);
				}
			}
		}

		public static string padInt(int value)
		{
			string str = (new java.lang.Integer(value)).ToString();
			// Numbers are padded on the left to four characters up to 999, for example 7 becomes "
			// 7". Larger numbers and negative numbers are not padded.
			if (value < 10)
			{
				str = "   " + str;
			}
			else if (value < 100)
			{
				str = "  " + str;
			}
			return str;
		}

		public virtual void dumpChildStates(bool forFutureUse)
		{
			java.lang.System.@out.println("\n-------------------------------------------------------");
			java.lang.System.@out.println("                 Design.dump() ---> BEGIN");
			java.lang.System.@out.println("-------------------------------------------------------");
			java.lang.System.@out.println("\n   this = " + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			java.lang.System.@out.println("   states.size () = " + childStates.size());
			java.lang.System.@out.println("   currentIndex   = " + currentChildStateIndex);
			java.lang.System.@out.println("");
			java.lang.System.@out.println("       State                              Topology                                isSolid    previous");
			java.lang.System.@out.println("Index   ID            Name        Applied State ID  Available Suppressed Errors BodyChanged SolidBody");
			java.lang.System.@out.println("----- ------- ------------------- ------- --------  --------- ---------- ------ ----------- ---------");


			int index = 0;
			ForwardIterator iterator = childStates.start();
			while (!iterator.atEnd())
			{
				DesignState state = (DesignState) (iterator.nextElement());

				int stateID = state.getStateID();
				string stateIDString = padInt(stateID);
				string indexString = padInt(index);
				string name = state.getName();
				string spaces = "....................";
				int spaceIndex;
				// Names are cut to 19 characters, or filled with dots up to 19 characters, so the
				// columns stay aligned.
				if (com.ms.vjsharp.lang.StringImpl.length(name) > 19)
				{
					name = com.ms.vjsharp.lang.StringImpl.substring(name, 0, 19);
				}
				else
				{
					spaceIndex = 19 - com.ms.vjsharp.lang.StringImpl.length(name);
					spaces = com.ms.vjsharp.lang.StringImpl.substring(spaces, 0, spaceIndex);
					name = name + spaces;
				}
				string applied = !state.isApplied() ? " No" : "Yes";
				string available = !state.isAvailable() ? " No" : "Yes";
				string hasErrors = !state.hasErrors() ? " No" : "Yes";
				string suppressed = !state.isSuppressed() ? " No" : "Yes";
				string topStateId;
				if (state.getTopologyState() != null)
				{
					int topID = state.getTopologyState().getID();
					topStateId = padInt(topID);
				}
				else
				{
					topStateId = "null";
				}
				//Bug05055 - retrieve the body changed flag
				string bodyChanged = "N/A";
				//Bug05056 - print out the prev solid body too
				string prevBody = "...";
				//some states not showing up at all, are implicit design parts; BUT they do not contain the body changed
				//BUG0050-1266 - we have to go to the source state to check this flag
				if (state is DesignPartState)
				{
					DesignPartState pState = (DesignPartState) state;
					if (pState.getIsSolidBodyChanged())
					{
						bodyChanged = "Yes";
					}
					else
					{
						bodyChanged = "...";
					}
					if (pState.hasPreviousSolidBody())
					{
						prevBody = "Yes";
					}
				}
				java.lang.System.@out.println(indexString + "   " + stateIDString + "   " + name + "   " + applied + "     " + topStateId + "       " + available + "      " + suppressed + "       " + hasErrors + "       " + bodyChanged + "        " + prevBody);
				// A marker line is printed under the current child.
				if (index == currentChildStateIndex)
				{
					java.lang.System.@out.println("             >-------------------<");
				}
				index++;
			}
			java.lang.System.@out.println("-------------------------------------------------------");
			java.lang.System.@out.println("                 Design.dump() ---> END ");
			java.lang.System.@out.println("-------------------------------------------------------\n");
		}
		
		//
		// Abstracts
		//

		public abstract Design getDesign();

		public abstract void apply(IBusyBodyContextObject busyBodyContextObj);
		static DesignState()
		{
			STATE_VERSION_50 = new ProductVersion("PRODUCTVERSION 5,0,0,5000");
		}
	}
}
