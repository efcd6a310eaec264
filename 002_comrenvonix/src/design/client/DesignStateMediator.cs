/*
 * Edits the operation of one design state through the current session, along three paths that end
 * alike: commit, cancel and shaded preview. Subclasses supply newOperation and
 * updateCurrentOperation. Each path reloads parameters with setParameters, builds an operation
 * through newDesignOperation, passes it to a session call, then discards the transaction and
 * clears the current operation and name. Session changes sit inside a
 * noteStartChange/noteStopChange bracket in try/finally. setCurrentOperation unapplies the edited
 * state and creates a state-change observer, which reApplyCurrentOperation later drops. Snap,
 * preview and auto-commit flags, plus default color, reflectivity and visibility, are held
 * alongside.
 */
using System.ComponentModel;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.engineering.server;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering;

using Container = com.fenvovio.jgl.Container;
namespace com.renvonix.design.client
{
	abstract public class DesignStateMediator : OperationMediator
	{
		/// <summary>
		/// Starts as union; setOperator replaces it and notes a change only when the new value is
		/// not Equals to the old.
		/// </summary>
		private BooleanOperator @operator = BooleanOperator.UNION_OPERATOR;
		/// <summary>
		/// Non-null from unApplyCurrentOperation until removeStateChangeObserver. The observer's
		/// handler checks this field, so it does nothing once the field is null.
		/// </summary>
		private DesignObserver stateChangeObserver;

		/// <summary>
		/// Only a flag: addStateSelectionObserver sets it, removeStateSelectionObserver clears it,
		/// and IsObserving reports it; it registers nothing itself.
		/// </summary>
		private bool isObservingState;
		private bool isInsideUpdate;

		/// <summary>
		/// Defaults copied from the edited operation by preUpdateCurrentOperation and written back
		/// to an operation by postModifyCurrentOperation.
		/// </summary>
		private int color = 0;		
		private int reflectivity = 0;
		private bool visible = true;			

		private bool unHookPage = false;
		private bool shadedPreview = false;
		private bool autoCommit = false;
		private bool enableSnap = false;
		private bool snapGeometry = false;
		private bool snapIncrement = false;

		/// <summary>
		/// While true, applyPreviewOperation sets isObservingState; processAutoCommit acts only
		/// while it is true and clears it first.
		/// </summary>
		private bool updatingAutoCommit = false;
		/// <summary>
		/// True only for the length of the noteChanges call in processAutoCommit, so listeners
		/// reached by that call can tell it apart.
		/// </summary>
		private bool updatingAutoCommitRollover = false;

		private SelectionObserver stateSelectionObserver;

		public DesignStateMediator(DesignContext context, java.lang.Class validClass) : base(context, validClass)
		{
			// Created once and reused, so onDeactivate removes the same instance that onActivate
			// added.
			stateSelectionObserver = new DesignStateMediator.DesignStateMediatorSelectionObserver(this);
		}

		// ------------------------------------
		// Commited API methods
		// ------------------------------------
		//
		abstract public ITopologyOperation newOperation();
		abstract public void updateCurrentOperation();

		public virtual string getIndexedName(string prefix)
		{
			// Asks the current design for a fresh state name built from the prefix; new operations
			// get their name this way, with getPrefixName as the prefix.
			return getContext().getCurrentDesign().getDesign().getIndexedNewStateName(prefix);
		}

		public virtual BooleanOperator getOperator()
		{
			return @operator;
		}		

		public virtual bool isSketchAvailable(IDesignSketch sketch)
		{
			// With no operation being edited, the sketch must come from a define-sketch operation
			// whose state is null, or applied, not suppressed and not pending; a sketch from a
			// suppressed state gives false. While editing, the edited operation's state decides,
			// and a null state gives false.
			ITopologyOperation newOperation = (ITopologyOperation) getCurrentOperation();
			if (newOperation == null)
			{
				// if creating a new operation, operation is available if sketch was defined
				if (!(sketch.getOperation() is IDefineSketchOperation)) return false;

				IDesignState state = sketch.getOperation().getState();
                return state == null ||
                    (state.isApplied() &&
                    !state.isSuppressed() &&
                    !state.isPending());
			}
			else
			{
				IDesignState localState = newOperation.getState();
				return (localState != null && localState.isSketchAvailable(sketch));
			}
		}

		public virtual bool isSketchAvailable(IDesignSketchXYZ sketch)
		{
			// Same rule as the overload above, for XYZ sketches, whose defining operation must be
			// a define-sketch-XYZ operation.
			ITopologyOperation newOperation = (ITopologyOperation) getCurrentOperation();
			if (newOperation == null)
			{
				// if creating a new operation, operation is available if sketch was defined
				if (!(sketch.getOperation() is IDefineSketchXYZOperation)) return false;

				IDesignState state = sketch.getOperation().getState();
                return state == null ||
                    (state.isApplied() && 
                    !state.isSuppressed() && 
                    !state.isPending());
			}
			else
			{
				IDesignState localState = newOperation.getState();
				return (localState != null && localState.isSketchAvailable(sketch));
			}
		}

		/// <summary> Set the mediator to edit the given operation. </summary>
		sealed override public void setCurrentOperation(IDesignOperation currentOperation)
		{
			// Deactivating first lets onDeactivate run for the old operation. If
			// internalSetCurrentOperation returns false, the mediator stays deactivated and
			// nothing else runs.
			deactivate();
			if (internalSetCurrentOperation(currentOperation))
			{
				// After activation the parameters are reloaded; then the state is unapplied, which
				// also creates the state-change observer.
				activate();

				// Set parameters from source in case source has changed.
				setParameters();

				// Ensure we have unapplied and coloured preview back to the original state.
				unApplyCurrentOperation();
			}
		}

		public virtual void setOperator(BooleanOperator @operator)
		{
			if (!(this.@operator.Equals(@operator)))
			{
				this.@operator = @operator;

				noteChanges();
			}
		}

		// ------------------------------------
		// Non-committed API methods
		// ------------------------------------
		//		
		public int getColor()
		{
			return color;
		}

		/// <summary> Update the default initialization color to the given value.  </summary>
		public void setColor(int color)
		{
			this.color = color;
		}

		public int getReflectivity()
		{
			return reflectivity;
		}

		/// <summary> Update the default initialization reflectivity to the given value.  </summary>
		public void setReflectivity(int reflectivity)
		{
			this.reflectivity = reflectivity;
		}

		public bool isVisible()
		{
			return visible;
		}

		/// <summary> Update visibility with specified value.  </summary>
		/// <param name="isVisible"> operation visibility </param>
		public void setVisible(bool isVisible)
		{
			visible = isVisible;
		}

		public ProductVersion getStateVersion()
		{
			// Null when nothing is being edited; otherwise the version of the edited operation's
			// state.
			ProductVersion version = null;
			IDesignOperation operation = getCurrentOperation();
			if (operation != null)
			{
				version = operation.getState().getVersion();
			}
			return version;
		}


		//------------------------------------------------------
		//
		// SHADED PREVIEW
		//
		//------------------------------------------------------

		public virtual void submitOps()
		{
			// Refreshes the preview only when shaded preview is on and the mediator can commit.
			if (isShadedPreview() && canCommit()) previewPendingChanges();
		}

		public virtual bool canPushPull()
		{
			return canCommit();
		}

		public virtual void applyPreviewOperation()
		{
			if (canCommit())
			{
				// noteStartChange reports whether this call opened the change bracket; only then
				// does the finally block close it, so an outer bracket stays open.
				bool startedChange = getContext().noteStartChange();
				try
				{
					// Set parameters from source in case they got changed.
					setParameters();

					IDesignOperation operation = getCurrentOperation();
					if (operation == null)
					{
						// A new operation gets an indexed name from the prefix and is applied as a
						// normal state, not a preview.
						setName(getIndexedName(getPrefixName()));
						applyNewOperation();
					}
					else
					{
						if(updatingAutoCommit)
						{
							addStateSelectionObserver();
						}
						// A shown preview is unapplied first. The unhide value true reaches
						// modifyCurrentPreviewOperation as isApply, so the state is applied rather
						// than left as a preview.
						if (isShadedPreview()) getSession().unApplyCurrentState();
						bool unhide = true;
						modifyCurrentPreviewOperation(unhide);
						operation.setCurrentlyEditing(false);
					}

					// Topology is refreshed only when the current design is a part.
					DesignInstance current = getContext().getCurrentDesign();
					if (current.isPart())
					{
						((PartInstance) current).updateTopology();
					}

					// Dropping the transaction, operation and name lets the next edit start as a
					// new operation.
					discardCurrentTransaction();
					internalSetCurrentOperation(null);
					setName(null);
				}
				finally
				{
					if (startedChange)
					{
						getContext().noteStopChange();
					}
				}

				// Outside the try, so it runs only when the apply finished without an exception.
				onPostCommitReset();
			
			}
		}

		public virtual void setIsUnHookPage(bool flag)
		{
			unHookPage = flag;
		}

		public virtual bool getIsUnHookPage()
		{
			return unHookPage;
		}

		//------------------------------------------------------

		public virtual void setIsShadedPreview(bool isShadedPreview)
		{
			// Acts only on a change of value. Turning preview on with a committable operation
			// starts the preview at once; turning it off only clears the flag and does not touch
			// the session.
			if (shadedPreview != isShadedPreview)                    // New state.
			{
				if (canCommit())                   // We have an editable operation.
				{
					if (isShadedPreview)            // We want to display shaded preview.
					{
						previewPendingChanges();    // Begin shaded preview.
					}
				}
				shadedPreview = isShadedPreview;         // Update state.
			}
		}

		public virtual void setIsAutoCommit(bool isAutoCommit)
		{
			autoCommit = isAutoCommit;
		}

		public virtual void setIsEnableSnap( bool flag )
		{
			enableSnap = flag;
		}

		public virtual void setIsSnapGeometry( bool flag )
		{
			snapGeometry = flag;
		}

		public virtual void setIsSnapIncrement( bool flag )
		{
			snapIncrement = flag;
		}

		public virtual void setIsUpdatingAutoCommit(bool flag)
		{
			updatingAutoCommit = flag;
		}

		public virtual bool isEnableSnap()
		{
			return enableSnap;
		}

		public virtual bool isSnapGeometry()
		{
			return snapGeometry;
		}

		public virtual bool isSnapIncrement()
		{
			return snapIncrement;
		}

		public virtual bool isShadedPreview()
		{
			return shadedPreview;
		}

		public virtual bool isAutoCommit()
		{
			return autoCommit;
		}

		public virtual bool isUpdatingAutoCommit()
		{
			return updatingAutoCommit;
		}

		public virtual bool isUpdatingAutoCommitRollover()
		{
			return updatingAutoCommitRollover;
		}

		[com.ms.vjsharp.cor.JavaFlags(20)]
		public TopologyInstance getTopologyInstance(ITopologyObject topologyObject)
		{
			// Stays null unless the current design is a part.
			TopologyInstance instance = null;
			DesignInstance design = getContext().getCurrentDesign();
			if (design.isPart())
			{
				PartInstance part = (PartInstance) design;
				instance = part.findTopologyInstance(topologyObject);
			}
			return instance;
		}

		/// <summary> Return a new empty sequence (array) to hold new operations </summary>
		/// <returns> a blank sequence </returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual Sequence newOperations()
		{
			return new Array();
		}

		/// <summary> Adds a state for a new operation built from this mediator, with the parameter
		/// changes of the current transaction. </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void applyNewOperation()
		{
            // Uses getName, so callers set the name before calling; applyPreviewOperation and
            // previewPendingChanges do so with getIndexedName.
            getSession().newCurrentState(getCurrentTransaction(), newDesignOperation(), getName());
		}

		/// <summary> As applyNewOperation, with the new state shown as a shaded preview. </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void applyNewPreviewOperation()
		{
            getSession().newCurrentPreviewState(getCurrentTransaction(), newDesignOperation(), getName());
		}

		/// <summary> Replaces the operation of the current state by one built from this mediator;
		/// the session keeps the old one for undo. </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void modifyCurrentOperation()
		{
            getSession().modifyCurrentState(getCurrentTransaction(), newDesignOperation(), getName(), true);
		}

		/// <summary> As modifyCurrentOperation; unless isApply, the state stays a shaded preview. </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void modifyCurrentPreviewOperation(bool isApply)
		{
            // applyPreviewOperation passes true, which applies the state; previewPendingChanges
            // passes false, which keeps it a shaded preview.
            getSession().modifyCurrentPreviewState(getCurrentTransaction(), newDesignOperation(), getName(), true, isApply);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual IDesignOperation newDesignOperation()
		{
			// this method is here to remove need for typecast later

			return newOperation();
		}

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.@lang.ObjectImpl.jloToString(this);
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.@lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary> Called when the current mediator is activated </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			// Marks any edited operation as being edited, blocks concurrent feature edits and
			// registers the selection observer; onDeactivate undoes each of these.
			base.onActivate();

			IDesignOperation currentOperation = getCurrentOperation();
			if (currentOperation != null)
			{
				currentOperation.setCurrentlyEditing(true);
			}

			getContext().setAllowConcurrentFeatureEdit(false);			
			getContext().addCurrentSelectionObserver(stateSelectionObserver);
		}

		/// <summary> Called when the current mediator is deactivated </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			// Snap flags reset on every deactivation, so each activation starts with snapping off.
			base.onDeactivate();            

			getContext().setAllowConcurrentFeatureEdit(true);

			enableSnap = false;
			snapGeometry = false;
			snapIncrement = false;

			getContext().removeCurrentSelectionObserver(stateSelectionObserver);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void preCancelPendingChanges()
		{
		}

		/// <summary> Update application of the current operation with the latest values </summary>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		sealed override public void cancelPendingChanges()
		{
			// The transaction is dropped before the subclass hook runs. A topology operation in
			// shaded preview then has its preview unapplied. Any other operation has the state
			// re-applied that setCurrentOperation unapplied, and its editing flag cleared.
			discardCurrentTransaction();
			preCancelPendingChanges();

			bool startedChange = getContext().noteStartChange();
			try
			{
				IDesignOperation operation = getCurrentOperation();
				if (operation != null)
				{
					if (operation is TopologyOperation && ((TopologyOperation) operation).isShadedPreview())
					{
						cancelPreviewOperation();
					}
					else
					{
						reApplyCurrentOperation();
						operation.setCurrentlyEditing(false);
					}
				}

				internalSetCurrentOperation(null);
				setName(null);
			}
			finally
			{
				if (startedChange)
				{
					getContext().noteStopChange();
				}
			}
		}

		/// <summary> Apply the current state to the source </summary>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		sealed override public void commitPendingChanges()
		{
			// No current operation means a new state is added; otherwise the current state's
			// operation is replaced, with the same bracket and clean-up as the other paths.
			bool startedChange = getContext().noteStartChange();
			try
			{
				// Set parameters from source in case source has changed.
				setParameters();

				IDesignOperation operation = getCurrentOperation();
				if (operation == null)
				{
					applyNewOperation();                    
				}
				else
				{
					modifyCurrentOperation();
					operation.setCurrentlyEditing(false);
				}

				discardCurrentTransaction();
				internalSetCurrentOperation(null);
				setName(null);
			}
			finally
			{
				if (startedChange)
				{
					getContext().noteStopChange();
				}
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual string getPrefixName()
		{
			// Default prefix for indexed names; subclasses can override it.
			return "Design Operation";
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void updatePreviewOperation()
		{
			updateCurrentOperation();
		}

		public virtual void resetPreviewOperation()
		{
            // Cancels first, then runs the post-commit reset that applyPreviewOperation also runs.
            this.cancelPendingChanges();
			onPostCommitReset();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool commitChangesAsNew()
		{
			// True exactly when no operation is being edited, so a commit would add a new state.
			IDesignOperation currentOperation = getCurrentOperation();
			return (currentOperation == null);
		}

		/// <summary> Apply the current state to the Part Shell in shaded preview mode. </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void previewPendingChanges()
		{
			bool startedChange = getContext().noteStartChange();
			try
			{
				// Set parameters from source in case source has changed.
				setParameters();

				DesignOperation designOperation = (DesignOperation) getCurrentOperation();
				if (this.getCurrentOperation() == null)
				{
					setName(getIndexedName(getPrefixName()));                    
					applyNewPreviewOperation();
				}
				else if (this.getCurrentOperation() != null)
				{
					// Any preview already shown is unapplied before being replaced with a fresh
					// preview state.
					if (isShadedPreview()) getSession().unApplyCurrentState();
					bool unhide = false;
					modifyCurrentPreviewOperation(unhide);
					designOperation.setCurrentlyEditing(false);
				}

				DesignInstance currentDesignInstance = getContext().getCurrentDesign();
				if (currentDesignInstance.isPart())
				{
					((PartInstance) currentDesignInstance).updateTopology();
				}

				discardCurrentTransaction();

				// get the oldest op in the op state stack
				com.renvonix.design.server.DesignState topState = (com.renvonix.design.server.DesignState) getContext().getCurrentDesign().getDesign().getCurrentState();
				designOperation = (DesignOperation) topState.getOperation();

				// The operation of the design's current state, which is now the preview, becomes
				// the edited operation. It is marked as being edited and refreshed, so editing
				// continues on the preview.
				internalSetCurrentOperation(designOperation);
				designOperation.setCurrentlyEditing(true);
				updatePreviewOperation();
			}
			finally
			{
				if (startedChange)
				{
					getContext().noteStopChange();
				}
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void cancelPreviewOperation()
		{
			// The edited operation must be non-null; cancelPendingChanges checks this before
			// calling. Nothing happens unless its state is current. The flag passed says whether
			// the workspace's owned design is an assembly.
			IDesignState localState = getCurrentOperation().getState();

			// check if current state is been applied
			if (localState.isCurrent())
			{
				// Design is current, determine if we're editing a part in a design and apply
				((IDesignSessionReplicated)getSession()).unApplyCurrentPreviewState(getSession().getWorkspace().getOwnedDesign() is IDesignAssembly);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void reApplyCurrentOperation()
		{
		    // Drops the state-change observer first; the assertion there requires that
		    // unApplyCurrentOperation ran earlier, as setCurrentOperation does.
		    this.removeStateChangeObserver();

		    IDesignState localState = getCurrentOperation().getState();

		    // check if current state is been applied
		    if (localState.isCurrent())
		    {
		        // Design is current, determine if we're editing a part in an assembly and apply
                ((IDesignSessionReplicated)getSession()).applyCurrentState(getSession().getWorkspace().getOwnedDesign() is IDesignAssembly);
		    }
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void preUpdateCurrentOperation()
		{
			IDesignOperation currentOperation = getCurrentOperation();

			// The edited operation must be non-null; its color, reflectivity and visibility become
			// the defaults.
			color = currentOperation.getColor();
			reflectivity = currentOperation.getReflectivity();
			visible = currentOperation.isVisible();
		}

		/// <summary>
		/// Applied after updating current operation color, reflectivity and visiblity
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void postModifyCurrentOperation(IDesignOperation operation)
		{
			operation.setColor(color);
			operation.setReflectivity(reflectivity);

			// Visibility is written back only to operations that implement IVisibleServer.
			if (operation is IVisibleServer)
			{
				((IVisibleServer) operation).setVisible(visible);
			}
		}
		
		private void addStateChangeObserver()
		{
			// Precondition: no state-change observer is held, so each unApplyCurrentOperation must
			// be matched by a removal before it runs again.
			com.renvonix.utils.ErrorHandling.assert(stateChangeObserver == null);

		    // Constructing the observer registers it with the context, as the DesignObserver
		    // constructor adds it.
		    stateChangeObserver = new DesignStateMediatorStateChangeObserver(this, getContext());
		}

		private void addStateSelectionObserver()
		{
			isObservingState = true;			
		}

		private void removeStateChangeObserver()
		{
			// Precondition: an observer is held; removing it also clears the isObservingState
			// flag.
			com.renvonix.utils.ErrorHandling.assert(stateChangeObserver != null);

			stateChangeObserver = null;

			removeStateSelectionObserver();
		}

		private void removeStateSelectionObserver()
		{
			if (isObservingState)
			{
				isObservingState = false;
			}
		}

		private void unApplyCurrentOperation()
		{
			// The observer is created before the session unapplies the state, so it is already
			// registered when that happens.
			addStateChangeObserver();

            getSession().unApplyCurrentState();
		}

		private bool isParentProcessAutoCommit()
		{
			return (!(this is MoveFaceMediator));
		}

		public virtual void processAutoCommit()
		{
			// Returns at once unless an auto-commit update is pending; otherwise clears it and the
			// observing flag before committing.
			if(updatingAutoCommit)
			{
				removeStateSelectionObserver();
				updatingAutoCommit = false;
			}
			else
			{
				return;
			}

			InterestArea area = getCurrentInterestArea();

			Container toSelect = new Array();
			
			// After the change notice, the selection is replaced by the context's rollover object,
			// or cleared when there is none.
			updatingAutoCommitRollover = true;
			noteChanges();  //commit operation
			updatingAutoCommitRollover = false;
			object rollover = getContext().getRollover();

			if (rollover != null) toSelect.add(rollover);

			if (toSelect.isEmpty())
				getContext().getCurrentSelection().clear();
			else
				getContext().selectAll(toSelect, true);
		}

		/// <summary>
		/// Empty hook; the selection observer forwards every selection update here.
		/// </summary>
		public virtual void observeSelection(Selection selection, object argument)
		{
		}

		public virtual bool IsObserving()
		{
			return isObservingState;
		}

		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class DesignStateMediatorSelectionObserver : SelectionObserver
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignStateMediator rt;

			[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.@lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.@lang.ObjectImpl.jloToString(this);
			}

			public override void updateSelectionObserver(Selection selection, object argument)
			{
				// Forwards each selection update to the owning mediator's observeSelection.
				rt.observeSelection(selection, argument);
			}

			public DesignStateMediatorSelectionObserver(DesignStateMediator p0)
			{
				rt = p0;
				if (p0 == null)
				{
					com.ms.vjsharp.@lang.ObjectImpl.getClass(p0);
				}
			}
		}

		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class DesignStateMediatorStateChangeObserver : DesignObserver
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignStateMediator rt;

			public override void updateDesignObserver(DesignContext context, System.Object argument)
			{
				// Acts only while the mediator holds a state-change observer. When the design's
				// current state is unapplied and its operation equals the edited one, the mediator
				// is marked as observing.
				if (rt.stateChangeObserver != null)
				{
					IDesignState localState = context.getCurrentDesign().getDesign().getCurrentState();
					if (localState != null && !localState.isApplied() && (localState.getOperation()).Equals(rt.getCurrentOperation()))
					{
						rt.addStateSelectionObserver();
					}
				}
			}

			public DesignStateMediatorStateChangeObserver(DesignStateMediator p0, DesignContext p1) : base(p1)
			{
				rt = p0;
				if (p0 == null)
				{
					com.ms.vjsharp.@lang.ObjectImpl.getClass(p0);
				}
			}
		}
	}
}
