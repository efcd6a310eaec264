using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;
using Array = com.fenvovio.jgl.Array;
using Boolean = java.lang.Boolean;

namespace com.renvonix.design.client
{
	public partial class AssemblyExplodedViewEditStepsMediator:DesignMediator
	{
		private Sequence selectedStepsFromCanvas = null;
		private bool stepsChanged;
		private Sequence steps = new Array();
		private String currentStepName;
		private String currentStepDescription;
		/// <summary>
		/// Raised while selectStep pushes a selection, so the observer does not treat that
		/// selection as coming from the canvas.
		/// </summary>
		private bool stepsSelectedFromDialog = false;
		private bool isSelecting = false;
		private bool isListenerSelecting = false;
		private bool isMultiSelectingFromCanvas = false;
		private ITrailSegment currentSelectedSegment = null;
		private Sequence membersToBeSeparated = null;
		private Sequence memberConfigsToBeMerged = null;
		private SelectionObserver localSelectionObserver = null;
		
		public AssemblyExplodedViewEditStepsMediator(DesignContext context)
			: base(context)
		{
			localSelectionObserver = new StepsSelectionObserver(this);
			currentStepName = null;
			currentStepDescription = null;
			stepsChanged = false;
		}
		
		public override bool canCommit()
		{
			return stepsChanged;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void  cancelPendingChanges()
		{
			stepsChanged = false;
			if (steps != null)
			{
				steps.clear();
			}
			// steps is null after cancel or deactivate; the accessors check for null, and getSteps
			// builds it again.
			steps = null;
			base.cancelPendingChanges();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void  onActivate()
		{
			base.onActivate();
			getContext().addCurrentSelectionObserver(localSelectionObserver);
			stepsChanged = false;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void  onDeactivate()
		{
			// Reset variables
			stepsChanged = false;
			if (steps != null)
			{
				steps.clear();
			}
			steps = null;
			isSelecting = false;
			stepsSelectedFromDialog = false;
			
			base.onDeactivate();
		}
		
		// Call after a Steps From Assemb. Info has been retrieved or changed. 
		// Used to update the dialog.
		private void  getStepsInternal()
		{
			// If steps collection exists, empty and renew.
			if (steps != null)
			{
				steps.clear();
				steps = null;
			}
			steps = new Array();
			if (steps == null)
			{
				throw new OutOfMemoryError();
			}
			
			// Get the session.
			IAssemblyExplodedViewSession session = null;
			session = getContext().getAssemblyExplodedViewSession();
			if (session != null && session.getAssemblyExplodedView() != null && session.getAssemblyExplodedView().isExploded())
			{
				// Get the current steps from the sessions' Assembly Explod. View
				Sequence sessionSteps = null;
				sessionSteps = session.getAssemblyExplodedView().getAllStepInfoHoldersCopy();
				if (sessionSteps != null && sessionSteps.size() > 0)
				{
					int length = 0;
					length = sessionSteps.size();
					for (int lcv = 0; lcv < length; lcv++)
					{
						IExplodedStepInfoHolder tempInfoHolder = null;
						
						tempInfoHolder = (IExplodedStepInfoHolder) sessionSteps.at(lcv);
						if (tempInfoHolder != null)
							steps.pushBack(tempInfoHolder);
					}
				}
			}
		}
		
		// Call to swap steps in the Steps list in Steps Mediator
		public virtual void  swapSteps(int step1, int step2)
		{
			if (step1 != step2 && step1 >= 0 && step1 <= steps.size() && step2 >= 0 && step2 <= steps.size())
			{
				IExplodedStepInfoHolder tempHolder = (IExplodedStepInfoHolder) steps.at(step1);
				IExplodedStepInfoHolder tempHolder2 = (IExplodedStepInfoHolder) steps.at(step2);
				if (tempHolder != null && tempHolder2 != null)
				{
					// Move so we are not actually swapping
					if (step1 == 0)
					{
						// Move the element directly to the front
						steps.remove(tempHolder2);
						steps.pushFront(tempHolder2);
					}
					else if (step1 == steps.size() - 1)
					{
						// Move the element directly to the back
						steps.remove(tempHolder2);
						steps.pushBack(tempHolder2);
					}
					else
					{
						// Swap
						steps.put(step1, tempHolder2);
						steps.put(step2, tempHolder);
					}
					// Indicate that the steps from dialog have been changed
					// and that the changes need to be committed before closing.
					stepsChanged = true;
					// false is passed to noteChanges here, while selectStep passes true.
					noteChanges(new Boolean(false));
				}
			}
		}
		
		// Hands the dialog's steps (names, descriptions, order) to the session.
		public virtual void  applyChanges()
		{
			IAssemblyExplodedViewSession session = getContext().getAssemblyExplodedViewSession();
			if (session != null && steps != null)
			{
				session.modifyExplodedSteps(steps);
			}
		}
		
		// Merges the named steps into one step of the session.
		public virtual void  mergeSteps(Sequence stepNames)
		{
			IAssemblyExplodedViewSession session = getContext().getAssemblyExplodedViewSession();
			if (session == null || stepNames == null)
				return ;
			string[] names = new string[stepNames.size()];
			for (int lcv = 0; lcv < names.Length; lcv++)
			{
				names[lcv] = stepNames.at(lcv).ToString();
			}
			session.mergeSteps(names);
		}
		
		// Is currently processing a selection event
		public virtual bool isSelectingSteps()
		{
			return isSelecting;
		}

		/// <summary>  
		/// Returns the current Steps in the Assembly Info from the Design
		/// Session being edited.
		/// 
		/// </summary>
		/// <returns>
		/// Sequence of Name Value Pairs of the step name, step description
		/// for each step.  If no steps are defined, an empty sequence is
		/// returned.
		/// 
		/// </returns>
		public virtual Sequence getSteps()
		{
			Sequence stepDescriptionPairs = null;
			try
			{
				stepDescriptionPairs = new Array();
				if (stepDescriptionPairs == null)
				{
					throw new OutOfMemoryError();
				}
				getStepsInternal();
				int size = 0;
				size = getStepCount();
				// Loop over the steps to retrieve the name and description
				// for display.
				for (int lcv = 0; lcv < size; lcv++)
				{
					IExplodedStepInfoHolder infoHolder = (IExplodedStepInfoHolder) steps.at(lcv);
					if (infoHolder == null)
					{
						continue;
					}
					String name = null;
					String description = null;
					
					// Retrieve the step name and description
					name = infoHolder.getStepName();
					description = infoHolder.getStepDescription();
					// Add the pair to the return collection.
					NameValuePair tempPair = new NameValuePair(name, description);
					if (tempPair == null)
					{
						throw new OutOfMemoryError();
					}
					stepDescriptionPairs.pushBack(tempPair);
				}
			}
			catch (System.Exception e)
			{
				Throwable jException;
				jException = ThrowableWrapper.wrapThrowable(e);
				ApplicationContext.getSingleton();
				ApplicationContext.logException(jException);
			}
			return stepDescriptionPairs;
		}

		/// <summary>  
		/// Sets the Name of the Step at the provided index.
		/// 
		/// </summary>
		/// <param name="index">
		/// the index of the step to update.
		/// 
		/// </param>
		/// <param name="stepName">
		/// the new name for this step.
		/// 
		/// </param>
		public virtual void  setStepName(int index, String stepName)
		{
			if (steps != null && index >= 0 && index < steps.size() && steps.size() > 0)
			{
				IExplodedStepInfoHolder infoHolder = (IExplodedStepInfoHolder) steps.at(index);
				if (infoHolder != null)
				{
					infoHolder.setStepName(stepName);
					// Indicate that the steps from dialog have been changed
					// and that the changes need to be committed before closing.
					stepsChanged = true;
					noteChanges(new Boolean(false));
				}
			}
		}
		
		public virtual String getStepName(int index)
		{
			if (steps != null && index >= 0 && index < steps.size() && steps.size() > 0)
			{
				IExplodedStepInfoHolder infoHolder = (IExplodedStepInfoHolder) steps.at(index);
				if (infoHolder != null)
				{
					return infoHolder.getStepName();
				}
			}
			return null;
		}

		/// <summary>  
		/// Sets the Description of a Step at the provided index.
		/// 
		/// </summary>
		/// <param name="index">
		/// the index of the step to update.
		/// 
		/// </param>
		/// <param name="stepDescription">
		/// the new description for this step.
		/// 
		/// </param>
		public virtual void  setStepDescription(int index, String stepDescription)
		{
			if (steps != null && index >= 0 && index < steps.size() && steps.size() > 0)
			{
				IExplodedStepInfoHolder infoHolder = (IExplodedStepInfoHolder) steps.at(index);
				if (infoHolder != null)
				{
					infoHolder.setStepDescription(stepDescription);
					// Indicate that the steps from dialog have been changed
					// and that the changes need to be committed before closing.
					stepsChanged = true;
					noteChanges(new Boolean(false));
				}
			}
		}
		
		public virtual String getStepDescription(int index)
		{
			if (steps != null && index >= 0 && index < steps.size() && steps.size() > 0)
			{
				IExplodedStepInfoHolder infoHolder = (IExplodedStepInfoHolder) steps.at(index);
				if (infoHolder != null)
				{
					return infoHolder.getStepDescription();
				}
			}
			return null;
		}
		
		/// <summary>
		/// Ignored while the mediator is not active.
		/// </summary>
		public virtual void  setStepsChanged(bool isChanged)
		{
			if (this.isActive())
			{
				this.stepsChanged = isChanged;
				noteChanges(new Boolean(false));
			}
		}
		
		public virtual bool getStepChanged()
		{
			return stepsChanged;
		}
		
		// Called to select Part Instances from the currently highlighted step
		// in the steps dialog.  This function calls getContext().selectAll()
		//    to start the selection of the parts.  This function assumes
		// the index is an index into the dialog steps and NOT from the canvas
		// in a multi-select case.
		public virtual void  selectStep(int [] indices, bool noteChanges, bool isMultiSelected)
		{
			try
			{
				currentSelectedSegment = null;
				isSelecting = true;
				if (steps == null || steps.size() <= 0 || indices == null || indices.Length <= 0)
				{
					// isSelecting is reset by hand on each exit path; the early returns inside the
					// loop and any exception leave it true.
					getContext().select(null);
					isSelecting = false;
					return ;
				}
				
				Array designArray = new Array();
				if (designArray == null)
				{
					throw new OutOfMemoryError();
				}
				// Get the indices[x] step of the collection, add to the selection
				// list, 
				// then the next step, etc.
				bool deselectClicked = false;
				for (int lcv = 0; lcv < indices.Length; lcv++)
				{
					if (indices[lcv] == - 1 && indices.Length == 1)
					{
						deselectClicked = true;
						break;
					}
					IExplodedStepInfoHolder infoHolder = (IExplodedStepInfoHolder) steps.at(indices[lcv]);
					if (infoHolder != null)
					{
						Sequence tempTransformationHolders = infoHolder.getDesignMemberExplodedViewInfoHolders();
						if (tempTransformationHolders != null && tempTransformationHolders.size() > 0)
						{
							int size = 0;
							size = tempTransformationHolders.size();
							for (int lcv2 = 0; lcv2 < size; lcv2++)
							{
								ITrailDefinition target = null;
								IDesignMemberExplodedViewInfoHolder tempTransformationHolder = null;
								tempTransformationHolder = (IDesignMemberExplodedViewInfoHolder) tempTransformationHolders.at(lcv2);
								if (tempTransformationHolder == null || tempTransformationHolder.getTrailDefinition() == null || tempTransformationHolder.getMember() == null)
									continue;
								
								ITrailDefinition trailDef = tempTransformationHolder.getTrailDefinition();
								if (trailDef == null)
									return ;
								Sequence segments = trailDef.getSegments();
								if (segments == null || segments.size() <= 0)
									return ;
								int segmentCount = 0;
								segmentCount = segments.size();
								DesignInstance instance = getContext().findTargetDesign(tempTransformationHolder.getMember());
								designArray.add(instance);
								for (int lcv3 = 0; lcv3 < segmentCount; lcv3++)
								{
									ITrailSegment seg = null;
									seg = (ITrailSegment) segments.at(lcv3);
									designArray.add(seg);
								}
							}
						}
					}
				}
				stepsSelectedFromDialog = true;
				if (deselectClicked)
				{
					getContext().select(null);
				}
				else
				{
					getContext().selectAll(designArray, true);
				}
				designArray.clear();
				designArray = null;
				isSelecting = false;
				stepsSelectedFromDialog = false;
			}
			catch (System.Exception e)
			{
				Throwable jException;
				jException = ThrowableWrapper.wrapThrowable(e);
				ApplicationContext.logException(jException);
			}
			finally
			{
				// Changes are noted in finally, so it also happens after an early return or a
				// logged exception.
				if (noteChanges)
				{
					this.noteChanges(new Boolean(true));
				}
			}
		}
		
		// Get the Header Collection of Explode View Steps Currently in the
		// Mediator. 
		// Used by the dialog to populate the 'steps' list.
		// Ordered by sequence of ascending steps from First to Last.
		public virtual Sequence getStepCollection()
		{
			return steps;
		}
		
		// Get the count of steps in the current mediators' collection.
		public virtual int getStepCount()
		{
			if (steps == null || steps.size() <= 0)
				return 0;
			return steps.size();
		}
		
		// Returns the current list of selected steps from the canvas.
		public virtual Sequence getSelectedStepsFromCanvas()
		{
			return selectedStepsFromCanvas;
		}
		
		// Returns the number of steps currently selected from the canvas.
		public virtual int getCurrentSelectedStepsCount()
		{
			int count;
            count = selectedStepsFromCanvas != null ? selectedStepsFromCanvas.size() : 0;
			return count;
		}
		
		// Tell the mediator if the selection events are being generated
		// by a ctl-key down.
		public virtual void  setIsMultiSelectingFromCanvas(bool isShifting)
		{
			this.isMultiSelectingFromCanvas = isShifting;
		}
		
		public virtual void  setListenerSelecting(bool isSelecting)
		{
			this.isListenerSelecting = isSelecting;
		}
		
		// A canvas pick of trail segments selects, by name, the steps that move them; without
		// the multi-select key the pick replaces the steps picked before.
		private void  onSelectionChange(Selection selection)
		{
			if (!isMultiSelectingFromCanvas || selectedStepsFromCanvas == null)
			{
				selectedStepsFromCanvas = new Array();
			}
			if (steps == null)
			{
				getStepsInternal();
			}
			Sequence selected = selection.getSelectedElements();
			for (int lcv = 0; lcv < selected.size(); lcv++)
			{
				if (!(selected.at(lcv) is ITrailSegment))
					continue;
				currentSelectedSegment = (ITrailSegment) selected.at(lcv);
				for (int step = 0; step < getStepCount(); step++)
				{
					IExplodedStepInfoHolder infoHolder = (IExplodedStepInfoHolder) steps.at(step);
					Sequence holders = infoHolder.getDesignMemberExplodedViewInfoHolders();
					for (int lcv2 = 0; holders != null && lcv2 < holders.size(); lcv2++)
					{
						ITrailDefinition trailDef = ((IDesignMemberExplodedViewInfoHolder) holders.at(lcv2)).getTrailDefinition();
						if (trailDef != null && trailDef.getSegments() != null && trailDef.getSegments().indexOf(currentSelectedSegment) != -1 && selectedStepsFromCanvas.indexOf(infoHolder.getStepName()) == -1)
						{
							selectedStepsFromCanvas.add(infoHolder.getStepName());
						}
					}
				}
			}
			noteChanges(null);
		}

		private void  resetSelectionVariables()
		{
			currentSelectedSegment = null;
			isMultiSelectingFromCanvas = false;
			if (selectedStepsFromCanvas != null)
			{
				selectedStepsFromCanvas.clear();
				selectedStepsFromCanvas = null;
			}
		}

		public class StepsSelectionObserver:SelectionObserver
		{
			private AssemblyExplodedViewEditStepsMediator mediator;
			public override void  updateSelectionObserver(Selection selection, Object argument)
			{
				// Selections that come from selectStep or from the listener are not processed
				// again as canvas picks.
				if (mediator.stepsSelectedFromDialog || mediator.isListenerSelecting)
					return ;
				mediator.onSelectionChange(selection);
			}
			public StepsSelectionObserver(AssemblyExplodedViewEditStepsMediator mediator)
			{
				this.mediator = mediator;
			}
		}
	}
}
