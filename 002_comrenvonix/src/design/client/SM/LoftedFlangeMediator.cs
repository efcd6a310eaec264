/*
 * Mediates sheet-metal operations between the design context and the sheet-metal operation
 * factory. Each mediator gathers its inputs while active, reports through canCommit whether they
 * are enough, and builds the operation in newOperation. LoftedFlangeMediator holds the base plane,
 * K-factor and thickness flag, and hands the loft's shape to a TransitionMediator that it gets
 * from the context by transition type. RectangleCircleTransitionMediator is one such delegate: it
 * creates its dimensions through the loft mediator's newParameter and edits them through
 * modifyTransitionParameter. PunchMediator requires its sketch to lie on a layer face, and
 * RebendMediator collects bend faces through a filtering rebroadcaster that exists only between
 * onActivate and onDeactivate.
 */
namespace com.renvonix.design.client.SM
{
	#region Using Directives

	using IParameter=com.renvonix.parametrics.IParameter;
	using System;
	using Vector=java.util.Vector;
	using IAngleParameter=com.renvonix.parametrics.IAngleParameter;
	using IDoubleParameter=com.renvonix.parametrics.IDoubleParameter;
	using ILoftable=com.renvonix.topology.ILoftable;
	using IFace=com.renvonix.topology.IFace;
	using IRemotePlaneProducerXYZ=com.renvonix.geometry.IRemotePlaneProducerXYZ;
	using InterestArea=com.renvonix.utils.InterestArea;
	using Selection=com.renvonix.utils.Selection;
	using SelectionObserver=com.renvonix.utils.SelectionObserver;

	#endregion
	
	/// <summary> This mediator is designed to be used in loft-like operations<BR>
	/// where you want to flange something (perhaps a base, perhaps<BR>
	/// a non-base feature).<BR>
	/// 
	/// </summary>
	public class LoftedFlangeMediator:TopologyMediator
	{
		/// <summary>
		/// While SET_TOPOLOGY is current, the selection observer treats picks as base plane
		/// candidates, and entering it reselects the current base plane.
		/// </summary>
		public static readonly InterestArea SELECT_SKETCH = new InterestArea("Select Sketch");
		public static readonly InterestArea SET_TOPOLOGY = new InterestArea("Set Topology");
		
		/// <summary>
		/// Codes passed to newParameter to choose the kind of parameter it creates; any other code
		/// yields null.
		/// </summary>
		public const int DISTANCE_TYPE = 1;
		public const int ANGLE_TYPE = 2;
		public const int SCALE_TYPE = 3;
		
		/// <summary>
		/// Starts as TRANSITION_NONE. It changes only when setCurrentTransitionType finds a
		/// mediator for a new type, or when updateTransition reads the type from an existing
		/// operation.
		/// </summary>
		private java.lang.Integer currentTransitionType;
		
		/// <summary>
		/// Delegate that models the loft's shape. canCommit fails while it is null.
		/// </summary>
		private TransitionMediator transitionMediator;
		
		private IRemotePlaneProducerXYZ basePlane;
		/// <summary>
		/// Kept in step with the transition mediator: setBasePlane forwards it, and
		/// setCurrentTransitionType passes it to each newly attached mediator.
		/// </summary>
		private MatingInstance basePlaneInstance;
		private bool reverseThickness;
		private IDoubleParameter kFactor;
		
		private java.lang.Double kFactorValue;
		
		/// <summary>
		/// Set by the selection observer while it handles a selection, so that selection changes it
		/// causes itself are not handled again by the SET_TOPOLOGY branch.
		/// </summary>
		private bool isProcessingSelection;
		
		/// <summary>
		/// Created once per mediator. It is attached in onActivate and detached in onDeactivate.
		/// </summary>
		private SelectionObserver selectionObserver;
		
		/// <summary> The default mediator constructor</summary>
		public LoftedFlangeMediator(DesignContext context):base(context, java.lang.Class.FromType(typeof(com.renvonix.design.SM.ILoftedFlangeOperation)))
		{
			// onActivate resets this again, so every activation starts with no transition type.
			currentTransitionType = com.renvonix.design.SM.ILoftedFlangeOperation.TRANSITION_NONE;
			
			isProcessingSelection = false;
			
			selectionObserver = new BasePlaneSelectionObserver(this);
		}
		
		/// <summary> Tells this mediator whether it's OK to commit. In our current semantics,<BR>
		/// the criteria are simple. We need a base selected, a valid K-factor<BR>
		/// between 0 and 1, and a transition that can commit.<BR>
		/// <BR>
		/// The derived classes may come along and include additional criteria for committing<BR>
		/// the mediated operation.
		/// <P>
		/// 
		/// </summary>
		public override bool canCommit()
		{
			// Checks run in order, and the first failure decides the result. The K-factor bounds
			// are inclusive: 0.0, 0.44 and 1.0 pass, while 1.2 and -0.1 fail.
			bool retValue;
			
			if (getBasePlaneInstance() == null)
			{
				retValue = false;
			}
			else if (kFactor == null || !kFactor.isValid())
			{
				retValue = false;
			}
			else if (kFactor.getDoubleValue() < 0.0 || kFactor.getDoubleValue() > 1.0)
			{
				retValue = false;
			}
			else if (transitionMediator == null || !transitionMediator.canCommit())
			{
				retValue = false;
			}
			else
			{
				retValue = true;
			}
			
			return retValue;
		}
		
		/// <summary> Sets the active (mediated) interaction interest area. This implementation<BR>
		/// looks to see if the incoming area is different than the current; if so, it sets<BR>
		/// the current and forces a note changes.<BR>
		/// <P>
		/// Note that we used to go through some more heavyweight attempts at this operation,<BR>
		/// but that's better handled by intermediate classes that can understand the<BR>
		/// selection mechanisms better.
		/// 
		/// </summary>
		public override void  setCurrentInterestArea(InterestArea targetInterestArea)
		{
			// Take various actions based upon which interest area has been called, action only if there is a change
			
			if (targetInterestArea != this.getCurrentInterestArea())
			{
				// The base area is updated before selecting. If selectAll notifies the selection
				// observer, it then compares against the new area.
				base.setCurrentInterestArea(targetInterestArea);
				
				// Entering SET_TOPOLOGY selects the current base plane instance. Any other area
				// selects a sequence that holds only null.
				com.fenvovio.jgl.Sequence callList = new com.fenvovio.jgl.Array();
				if (targetInterestArea == LoftedFlangeMediator.SET_TOPOLOGY)
				{
					callList.add(basePlaneInstance);
				}
				else
				{
					callList.add(null);
				}
				
				this.getContext().selectAll(callList, true);
				
				// Reached only when the area actually changed, so setting the same area twice
				// notes no changes.
				noteChanges();
			}
		}
		
		/// <summary> Returns the type of the current transition specialization. It will<BR>
		/// be one of the well-known 'stock' transition types, and will indirectly<BR>
		/// map into a transition mediator, which will be used to model the actual<BR>
		/// transition.  Yes, I know it's dizzy.<BR>
		/// <P>
		/// 
		/// </summary>
		/// <returns> java.lang.Integer
		/// </returns>
		public virtual java.lang.Integer getCurrentTransitionType()
		{
			java.lang.Integer currentTransitionType;
			currentTransitionType = this.currentTransitionType;
			
			return currentTransitionType;
		}
		
		public virtual TransitionMediator getTransitionMediator()
		{
			TransitionMediator transitionMediator;
			transitionMediator = this.transitionMediator;
			
			return transitionMediator;
		}
		
		/// <summary> Method setCurrentTransitionType.</summary>
		/// <param name="newType">java.lang.Integer
		/// </param>
		public virtual void  setCurrentTransitionType(java.lang.Integer newType)
		{
			// A null type, or the type already current, is ignored. If the context has no mediator
			// for the type, the field is still overwritten with null and the old type is kept, so
			// canCommit fails until a type with a mediator is set.
			if (newType != null && !(newType.Equals(currentTransitionType)))
			{
				transitionMediator = getContext().getMeidatorForLoftedTransition(newType);
				if (transitionMediator != null)
				{
					currentTransitionType = newType;
					
					// The loft mediator and base plane are handed over before activate.
					// RectangleCircleTransitionMediator.onActivate reads the context through
					// getLoftMediator and places its profiles on getBasePlane.
					transitionMediator.setLoftMediator(this);
					transitionMediator.setBasePlane(basePlaneInstance);
					transitionMediator.activate();
					
					noteChanges();
				}
			}
		}
		
		/// <summary>
		/// When editing, rebuilds the transition mediator from the operation's own transition. When
		/// creating, it falls back to the rectangle-to-rectangle type.
		/// </summary>
		public virtual void  updateTransition()
		{
			if (getCurrentOperation() != null)
			{
				com.fenvovio.jgl.Sequence transitions;
				transitions = ((com.renvonix.design.SM.ILoftedFlangeOperation) getCurrentOperation()).getTransitions();
				
				// Transitions are a little funny. They come back on a first-last
				// basis, but in our world that usually only means one thing in
				// the sequence. So here we do some punching
				
				com.renvonix.design.SM.ILoftedTransition currentTransition;
				// Only the front transition is used; any further entries in the sequence are
				// ignored.
				currentTransition = (com.renvonix.design.SM.ILoftedTransition) transitions.front();
				
				currentTransitionType = currentTransition.getType();
				transitionMediator = getContext().getMeidatorForLoftedTransition(currentTransitionType);
				
				transitionMediator.setLoftMediator(this);
				// The existing transition is given before activate.
				// RectangleCircleTransitionMediator.onActivate then reads its parameters from it
				// instead of creating defaults.
				transitionMediator.setTransition(currentTransition);
				transitionMediator.activate();
			}
			else
			{
				// If there isn't one, just force the system to an
				// operation we know exists.
				
				setCurrentTransitionType(com.renvonix.design.SM.ILoftedFlangeOperation.TRANSITION_RECTANGLE_RECTANGLE);
			}
		}
		
		public virtual MatingInstance getBasePlaneInstance()
		{
			MatingInstance basePlaneInstance;
			basePlaneInstance = this.basePlaneInstance;
			
			return basePlaneInstance;
		}
		
		/// <summary> Method getCatalogBasePlaneInstance.</summary>
		/// <param name="basePlaneRemote">the base plane producer
		/// </param>
		/// <param name="basePlaneMember">the member holding the base plane
		/// </param>
		public virtual MatingInstance getCatalogBasePlaneInstance(IRemotePlaneProducerXYZ basePlaneRemote, IMember basePlaneMember)
		{
			MatingInstance basePlaneInstance;
			// The context resolves the member and plane producer to a target, which is cast to
			// MatingInstance.
			basePlaneInstance = (MatingInstance) getContext().findTarget(basePlaneMember, basePlaneRemote);
			
			return basePlaneInstance;
		}
		
		public virtual bool getReverseThickness()
		{
			bool reverseThickness;
			reverseThickness = this.reverseThickness;
			
			return reverseThickness;
		}
		
		public virtual IDoubleParameter getKFactor()
		{
			IDoubleParameter kFactor;
			kFactor = this.kFactor;
			
			return kFactor;
		}
		
		public virtual void  setReverseThickness(bool value)
		{
			this.reverseThickness = value;
		}
		
		/// <summary>
		/// The value goes through modifyParameterValue on the mediator's own K-factor parameter.
		/// Unlike setReverseThickness, this setter notes changes.
		/// </summary>
		public virtual void  setKFactor(System.Object value)
		{
			modifyParameterValue(kFactor, value);
			
			noteChanges();
		}
		
		/// <summary>
		/// True only when the mediator was opened on an existing operation.
		/// </summary>
		public virtual bool isEditing()
		{
			bool retValue;
			if (getCurrentOperation() != null)
			{
				retValue = true;
			}
			else
			{
				retValue = false;
			}
			
			return retValue;
		}
		
		
		/// <summary>
		/// Only a CircleCircleTransitionMediator can report a pointed cone; no transition mediator,
		/// or any other kind, gives false.
		/// </summary>
		public virtual bool isPointedCone()
		{
			bool retValue;
			if (transitionMediator != null && transitionMediator is CircleCircleTransitionMediator)
			{
				retValue = ((CircleCircleTransitionMediator) transitionMediator).isPointedCone();
			}
			else
			{
				retValue = false;
			}
			
			return retValue;
		}
		
		/// <summary>
		/// Forwards to an attached transition mediator. setCurrentTransitionType also forwards when
		/// a mediator attaches later, so the plane reaches the delegate whichever call comes first.
		/// </summary>
		public virtual void  setBasePlane(MatingInstance basePlaneInstance)
		{
			this.basePlaneInstance = basePlaneInstance;
			if (transitionMediator != null)
			{
				transitionMediator.setBasePlane(basePlaneInstance);
			}
			noteChanges();
		}
		
		/// <summary> Initializes the mediator in the proper environment and attaches the appropriate<BR>
		/// notification links to the supporting environments.<BR>
		/// 
		/// </summary>
		/// <seealso cref="onDeactivate">
		/// </seealso>
		public override void  onActivate()
		{
			// The base activation runs first, then the selection observer is registered with the
			// context.
			base.onActivate();
			
			// Attach the mediator to the current selection, so that it can
			// keep track of any changes in the incoming state. This is
			// especially necessary in its use as a 'Wait State' in smarter
			// high-level operations which will topologically subsume other
			// kinds of geometry.
			
			getContext().addCurrentSelectionObserver(selectionObserver);
			
			// Used only when no operation is being edited, to seed the default K-factor.
			ISheetMetalAnchor sheetMetalAnchor = ((IDesignSession) getContext().getEngineeringSession()).getSheetMetalAnchor();
			
			// Process the incoming operation
			
			com.renvonix.design.SM.ILoftedFlangeOperation currentOperation = (com.renvonix.design.SM.ILoftedFlangeOperation) getCurrentOperation();
			// The type is reset on each activation. The transition mediator itself is set
			// afterwards by updateTransition or setCurrentTransitionType.
			currentTransitionType = com.renvonix.design.SM.ILoftedFlangeOperation.TRANSITION_NONE;
			
			// Take the parameters from the incoming operation if there is one,
			// otherwise create the 'default' parameters.
			
			if (currentOperation != null)
			{
				// The base plane is recovered from the first transition's first profile. That
				// profile must be an ILoftedFlangeProfileProducer, or the cast throws.
				com.fenvovio.jgl.Sequence transitions = currentOperation.getTransitions();
				com.renvonix.design.SM.ILoftedTransition currentTransition = (com.renvonix.design.SM.ILoftedTransition) transitions.front();
				
				// We need to run through the operation and parse out all the parameters
				
				ILoftedFlangeProfileProducer baseProducer = (ILoftedFlangeProfileProducer) currentTransition.getProfile1();
				setBasePlane((MatingInstance) getContext().findTarget(baseProducer.getBasePlaneMember(), baseProducer.getBasePlane()));
				
				this.reverseThickness = currentOperation.getReverseThickness();
				// The reverse thickness flag and K-factor parameter come from the operation being
				// edited.
				this.kFactor = currentOperation.getKFactor();
			}
			else
			{
				// A new scale parameter starts at 0.0. Its value is then replaced with a Pair that
				// holds the sheet-metal anchor K-factor's name in both places.
				this.kFactor = (IDoubleParameter) this.newParameter(SCALE_TYPE, new java.lang.Double(0.0));
				modifyParameterValue(this.kFactor, new com.fenvovio.jgl.Pair(sheetMetalAnchor.getKFactor().getName(), sheetMetalAnchor.getKFactor().getName()));
				
				// A new operation's base plane defaults to the context's current plane.
				setBasePlane(getContext().getCurrentPlane());
			}
		}
		
		/// <summary> Shuts down the mediator. By Default, this method shuts down the mediator attachment<BR>
		/// to the DesignSession's CurrentSelection link, since that's the one that gets used most<BR>
		/// often during wait states.
		/// <P>
		/// If derived classes subclass this mediator further, they should make sure they take care<BR>
		/// of anything they have started in onActivate.
		/// 
		/// </summary>
		/// <seealso cref="onActivate">
		/// </seealso>
		public override void  onDeactivate()
		{
			// Detaching comes before base deactivation, the reverse of the order in onActivate.
			getContext().removeCurrentSelectionObserver(selectionObserver);
			base.onDeactivate();
		}
		
		/// <summary>
		/// Transition mediators edit their dimensions through this method, so the change passes
		/// through this mediator's modifyParameterValue.
		/// </summary>
		public virtual void  modifyTransitionParameter(IParameter parameter, System.Object value)
		{
			modifyParameterValue(parameter, value);
		}
		
		/// <summary>
		/// DISTANCE_TYPE and ANGLE_TYPE pass the value through unchanged. SCALE_TYPE accepts only a
		/// java.lang.Double; null or any other type gives a scale of 0.0. For example, a string
		/// "0.5" becomes 0.0.
		/// </summary>
		public virtual IParameter newParameter(int parameterType, System.Object value)
		{
			IParameter p = null;
			
			switch (parameterType)
			{
				
				case DISTANCE_TYPE: 
					p = newDoubleParameter(value);
					break;
				
				case ANGLE_TYPE: 
					p = newAngleParameter(value);
					break;
				
				case SCALE_TYPE: 
					double scaleValue = 0.0;
					if ((value != null && value is java.lang.Double))
					{
						scaleValue = ((java.lang.Double) value).doubleValue();
					}
					p = newScaleParameter((double) scaleValue);
					break;
				
				default: 
					p = null;
					break;
				}
			
			return p;
		}
		
		public override ITopologyOperation newOperation()
		{
			ITopologyOperation retValue = null;
			// newTransition returns the existing transition when editing, or builds one from the
			// delegate's profiles when creating.
			retValue = getContext().getSheetMetalOperationFactory().newLoftedFlangeOperation(transitionMediator.newTransition(), reverseThickness, kFactor);
			
			return retValue;
		}
		
		public override void  updateCurrentOperation()
		{
			com.renvonix.design.SM.ILoftedFlangeOperation operation = (com.renvonix.design.SM.ILoftedFlangeOperation) getCurrentOperation();
		}
		
		/// <summary>
		/// Bridges changes in the context's current selection back into the mediator. Only the
		/// front selected element is examined.
		/// </summary>
		public class BasePlaneSelectionObserver:SelectionObserver
		{
			private LoftedFlangeMediator outerInstance;
			
			public override void  updateSelectionObserver(Selection selection, System.Object argument)
			{
				// In SET_TOPOLOGY the front element may become the base plane. A face instance
				// with no surface becomes the base only if its face has a normal plane. A face
				// instance with a surface is removed from the selection. A plane instance is
				// always accepted.
				if (outerInstance.getCurrentInterestArea() == LoftedFlangeMediator.SET_TOPOLOGY && !outerInstance.isProcessingSelection)
				{
					if (!(selection.getSelectedElements().isEmpty()))
					{
						// The guard covers setBasePlane, the selection removal and noteChanges,
						// each of which can change state while this handler runs.
						outerInstance.isProcessingSelection = true;
						
						System.Object currentElement = selection.getSelectedElements().front();
						
						if (currentElement is FaceInstance)
						{
							if (((FaceInstance) currentElement).getSurface() == null)
							{
								IFace face = ((FaceInstance) currentElement).getFace();
								if (face.hasNormalPlane())
								{
									outerInstance.setBasePlane((FaceInstance) currentElement);
								}
							}
							else
							{
								selection.remove(currentElement);
							}
						}
						if (currentElement is PlaneInstance)
						{
							outerInstance.setBasePlane((PlaneInstance) currentElement);
						}
						
						// Called whether or not a base plane was accepted, including for elements
						// of other types.
						outerInstance.noteChanges(selection);
						
						outerInstance.isProcessingSelection = false;
					}
				}
				else
				{
					// Also reached in SET_TOPOLOGY while the guard is set. Nested notifications
					// then land here instead of being dropped.
					if (!(selection.getSelectedElements().isEmpty()))
					{
						outerInstance.isProcessingSelection = true;
						System.Object currentElement = selection.getSelectedElements().front();
						
						// Only a design state at the front of the selection triggers
						// updateCurrentOperation.
						if (currentElement is IDesignState)
						{
							IDesignOperation currentOperation = ((IDesignState) currentElement).getOperation();
							outerInstance.updateCurrentOperation();
						}
						
						outerInstance.isProcessingSelection = false;
					}
				}
			}
			
			public BasePlaneSelectionObserver(LoftedFlangeMediator enclosingInstance)
			{
				outerInstance = enclosingInstance;
			}
		}
	}
}
namespace com.renvonix.design.client.SM
{
	
	
	#region Using Directives

	using System;

	#endregion
	
	/// <summary> Catalog-Oriented Punch</summary>
	public class PunchMediator:SketchOperationMediator
	{
		/// <summary>
		/// Registers IPunchOperation as the mediated operation class, as the other mediators here
		/// do with their own interfaces.
		/// </summary>
		public PunchMediator(DesignContext context):base(context, java.lang.Class.FromType(typeof(com.renvonix.design.SM.IPunchOperation)))
		{
		}
		
		/// <summary>
		/// A sketch is required, and the sketch's plane must be on a layer. Only then does the base
		/// class decide.
		/// </summary>
		public override bool canCommit()
		{
			bool retValue;
			
			IDesignSketch sketch = getSketch();
			
			if (sketch == null)
			{
				retValue = false;
			}
			else
			{
				bool isOnLayer;
				com.renvonix.geometry.IRemotePlaneProducerXYZ inPlaneProducer = sketch.getPlaneProducer();
				
				// Layer placement is decided in one of three ways. A face is asked directly. A
				// catalog feature plane producer answers isOnLayerFace. Any other producer is
				// judged by the workspace's "subType" property, which must be an Integer equal to
				// 16 or 8.
				if (!(inPlaneProducer is com.renvonix.topology.IFace))
				{
					if (inPlaneProducer is ICatalogFeaturePlaneProducer)
					{
						ICatalogFeaturePlaneProducer featurePlaneProducer = (ICatalogFeaturePlaneProducer) inPlaneProducer;
						
						isOnLayer = featurePlaneProducer.isOnLayerFace();
					}
					else
					{
						System.Object subType = getSession().getWorkspace().getProperty("subType");
						
						isOnLayer = ((java.lang.Integer) subType).intValue() == 16 || ((java.lang.Integer) subType).intValue() == 8;
					}
				}
				else
				{
					
					com.renvonix.topology.IFace face = (com.renvonix.topology.IFace) inPlaneProducer;
					isOnLayer = face.isLayerFace();
				}
				
				if (isOnLayer)
				{
					retValue = base.canCommit();
				}
				else
				{
					retValue = false;
				}
			}
			
			return retValue;
		}
		
		public override ITopologyOperation newOperation()
		{
			
			IDesignSketch sketch = getSketch();
			// The punch is built from the current sketch alone.
			ITopologyOperation retValue = getContext().getSheetMetalOperationFactory().newPunchOperation(sketch);
			
			return retValue;
		}
		
		public override void  updateCurrentOperation()
		{
			com.renvonix.design.SM.IPunchOperation operation = (com.renvonix.design.SM.IPunchOperation) getCurrentOperation();
			
			// When editing, the operation's sketches are selected so the existing punch is shown
			// with its inputs.
			selectAll(operation.getSketches());
		}
	}
}
namespace com.renvonix.design.client.SM
{
	
	
	#region Using Directives
	using FilteredRebroadcaster=com.renvonix.engineering.client.FilteredRebroadcaster;
	using System;
	using Notable = com.renvonix.utils.Notable;
	using ISheetMetalOperationFactory=com.renvonix.design.ISheetMetalOperationFactory;
	using IFace = com.renvonix.topology.IFace;
	using InterestArea = com.renvonix.utils.InterestArea;
	using Selection = com.renvonix.utils.Selection;

	#endregion
	
	/// <summary>
	/// Gathers unbent bend faces for a rebend. The rebroadcaster filters the context's selection,
	/// and newOperation passes the chosen faces' IFace objects to the factory.
	/// </summary>
	public class RebendMediator:TopologyMediator
	{
		public static readonly InterestArea SELECT_BENDS = new InterestArea("Select Bends");
		public static readonly InterestArea SET_NAME = new InterestArea("Set Name");
		
		/// <summary>
		/// Created in onActivate, then cleared and set to null in onDeactivate. isTopologyValid,
		/// removeAllBends, setBends and newOperation use it without a null check, so they need an
		/// active mediator.
		/// </summary>
		private FilteredRebroadcaster bendRebroadcaster;
		
		public RebendMediator(DesignContext context):base(context, java.lang.Class.FromType(typeof(com.renvonix.design.SM.IRebendOperation)))
		{
		}
		
		/// <summary>
		/// Copies only FaceInstance elements from the rebroadcast selection. An inactive mediator
		/// returns an empty sequence.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getBends()
		{
			com.fenvovio.jgl.Sequence retValue = new com.fenvovio.jgl.Array();
			
			if (bendRebroadcaster != null)
			{
				java.util.Enumeration selectedEnum = bendRebroadcaster.getRebroadcastSelection().getSelectedElements().elements();
				
				while (selectedEnum.hasMoreElements())
				{
					System.Object item = selectedEnum.nextElement();
					if ((item is FaceInstance))
					{
						retValue.add(item);
					}
				}
			}
			
			return retValue;
		}
		
		public override bool isTopologyValid()
		{
			bool retValue;
			// Valid as soon as the rebroadcast selection holds anything.
			retValue = !(bendRebroadcaster.getRebroadcastSelection().isEmpty());
			
			return retValue;
		}
		
		public virtual void  removeAllBends()
		{
			bendRebroadcaster.getRebroadcastSelection().clear();
		}
		
		/// <summary>
		/// Replaces the selection with one face per congruent bend group from the current part. A
		/// face qualifies if it is on a bend, is unbent, has at least one congruent partner, and no
		/// partner is already selected. For a pair {A, B} where A is selected first, B is skipped
		/// if A already shows in the current selection when B is reached.
		/// </summary>
		public virtual void  selectAllBends()
		{
			setCurrentInterestArea(SELECT_BENDS);
			
			// Get all of the faces in the current part
			
			PartInstance currentDesign = (PartInstance) getContext().getCurrentDesign();
			
			DesignContext context = getContext();
			// Selection is bracketed by start and stop calls. The clear inside the bracket drops
			// earlier picks.
			context.startSelectingCurrent();
			context.clearSelection();
			
			com.fenvovio.jgl.Sequence faces = currentDesign.getFaces();
			
			com.fenvovio.jgl.ForwardIterator curFace = faces.start();
			
			while (curFace.hasMoreElements())
			{
				FaceInstance faceInstance = (FaceInstance) curFace.nextElement();
				IFace face = faceInstance.getFace();
				
				if (face.isOnBend() && face.isUnbent() && !this.bendAlreadySelected(face, false))
				{
					com.fenvovio.jgl.Sequence bendFaces = face.getSMCongruentBendFaces();
					// The face is removed from its own congruent list, so size counts only
					// partners. A bend face with no partner is never selected.
					bendFaces.remove(face);
					if (bendFaces.size() >= 1)
					{
						context.select(faceInstance, false);
					}
				}
			}
			
			context.stopSelectingCurrent();
		}
		
		public virtual void  setBends(Selection selection)
		{
			// The rebroadcaster takes the given selection, then changes are noted.
			bendRebroadcaster.reset(selection);
			
			noteChanges();
		}
		
		public override void  onActivate()
		{
			base.onActivate();
			
			// onDeactivate sets the field to null, so in practice each activation gets a new
			// rebroadcaster.
			if (bendRebroadcaster == null)
			{
				bendRebroadcaster = new BendRebroadcaster(this, this);
			}
			
			// The rebroadcaster is initialized with the context before it is activated.
			bendRebroadcaster.initialize(getContext());
			bendRebroadcaster.activate(getContext());
		}
		
		public override void  onDeactivate()
		{
			bendRebroadcaster.deactivate();
			bendRebroadcaster.getRebroadcastSelection().clear();
			bendRebroadcaster = null;
			
			base.onDeactivate();
		}
		
		public override ITopologyOperation newOperation()
		{
			com.fenvovio.jgl.Sequence targetSketches = new com.fenvovio.jgl.Array();
			
			// Every selected element is cast to FaceInstance, so the rebroadcast selection must
			// hold only face instances. Faces whose getFace is null are skipped.
			java.util.Enumeration targetEnumeration = bendRebroadcaster.getRebroadcastSelection().getSelectedElements().elements();
			while (targetEnumeration.hasMoreElements())
			{
				
				IFace targetFace = ((FaceInstance) targetEnumeration.nextElement()).getFace();
				if (targetFace != null)
				{
					targetSketches.add(targetFace);
				}
			}
			
			ITopologyOperation newOp;
			// An empty target list yields a null operation instead of an empty rebend.
			if (targetSketches.size() >= 1)
			{
				newOp = getContext().getSheetMetalOperationFactory().newRebendOperation(targetSketches);
			}
			else
			{
				newOp = null;
			}
			
			return newOp;
		}
		
		public override void  updateCurrentOperation()
		{
			com.renvonix.design.SM.IRebendOperation currentOperation = (com.renvonix.design.SM.IRebendOperation) getCurrentOperation();
			// When editing, the operation's targets are selected again.
			selectTargetTopology(currentOperation.getTargets());
		}
		
		/// <summary> ------------------------------------------------------------------------<BR>
		/// Utilities: </summary>
		private bool bendAlreadySelected(IFace face, bool removeIfFound)
		{
			com.fenvovio.jgl.Sequence bendFaces = face.getSMCongruentBendFaces();
			bendFaces.remove(face);
			
			Selection currentSelection = this.getContext().getCurrentSelection();
			com.fenvovio.jgl.ForwardIterator selectedIt = currentSelection.getSelectedElements().start();
			
			while (selectedIt.hasMoreElements())
			{
				System.Object current = selectedIt.nextElement();
				
				if (bendFaces.contains(((FaceInstance) current).getFace()))
				{
					if (removeIfFound)
					{
						currentSelection.remove(current);
					}
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Filters in two stages. canRebroadcast decides what passes, and rebroadcastObject returns
		/// what is passed on, where null means nothing.
		/// </summary>
		public class BendRebroadcaster:FilteredRebroadcaster
		{
			private RebendMediator outerInstance;
			
			public override bool canRebroadcast(System.Object candidate)
			{
				bool retValue;
				
				// We allow design state objects to flow through so that the system
				// knows to re-update the mediator at an appropriate point. This
				// may be unnecessary, but it's going to take much more study to find this out.
				
				if (candidate is IDesignState)
				{
					// Design states pass the filter, but rebroadcastObject maps them to null.
					retValue = true;
				}
				else
				{
					if (candidate is FaceInstance)
					{
						PartInstance currentPart = ((FaceInstance) candidate).getPart();
						
						// A face passes only if it belongs to the current part, has no surface,
						// and is an unbent bend face.
						if (currentPart == null || !currentPart.isCurrent())
						{
							retValue = false;
						}
						else if (((FaceInstance) candidate).getSurface() != null)
						{
							retValue = false;
						}
						else
						{
							IFace face = ((FaceInstance) candidate).getFace();
							retValue = face.isOnBend() && face.isUnbent();
						}
					}
					else
					{
						retValue = false;
					}
				}
				
				return retValue;
			}
			
			public override System.Object rebroadcastObject(System.Object candidate)
			{
				System.Object returnValue;
				
				if (candidate is IDesignState)
				{
					returnValue = null;
				}
				else
				{
					if (candidate is FaceInstance)
					{
						IFace face = ((FaceInstance) candidate).getFace();
						
						if (((FaceInstance) candidate).getSurface() != null)
						{
							returnValue = null;
						}
						else if (outerInstance.bendAlreadySelected(face, true))
						{
							returnValue = null;
						}
						else
						{
							returnValue = candidate;
						}
					}
					else
					{
						returnValue = null;
					}
				}
				
				return returnValue;
			}
			
			public BendRebroadcaster(RebendMediator enclosingInstance, Notable notable) : base(notable)
			{
				outerInstance = enclosingInstance;
			}
		}
	}
}
namespace com.renvonix.design.client.SM
{
	#region Using Directives
	
	using IParameter = com.renvonix.parametrics.IParameter;
	using ISheetMetalOperationFactory = com.renvonix.design.ISheetMetalOperationFactory;
	using Double = java.lang.Double;
	using System;
	using IAngleParameter = com.renvonix.parametrics.IAngleParameter;
	using IDoubleParameter = com.renvonix.parametrics.IDoubleParameter;
	using ILoftable = com.renvonix.topology.ILoftable;
	
	#endregion
	
	/// <summary>
	/// Lofts from a rectangle with a corner radius (profile 1) to a circle (profile 2).
	/// </summary>
	public class RectangleCircleTransitionMediator:TransitionMediator
	{
		
		/// <summary>
		/// Raw defaults, used only when activating without an existing transition; newParameter
		/// turns them into distance parameters.
		/// </summary>
		private System.Object profile1WidthValue;
		private System.Object profile1HeightValue;
		private System.Object profile1RadiusValue;
		private System.Object circleDiameterValue;
		private System.Object seamWidthValue;
		
		/// <summary>
		/// Parameter objects, null until onActivate fills them from the existing transition or from
		/// the defaults.
		/// </summary>
		private IDoubleParameter profile1Width;
		private IDoubleParameter profile1Height;
		private IDoubleParameter profile1Radius;
		private IDoubleParameter circleDiameter;
		private IDoubleParameter seamWidth;
		
		public RectangleCircleTransitionMediator(DesignContext context):base(context)
		{
			profile1WidthValue = new Double(12.7);
			profile1HeightValue = new Double(12.7);
			profile1RadiusValue = new Double(2.54);
			circleDiameterValue = new Double(7.62);
			seamWidthValue = new Double(0.1);
		}
		
		/// <summary>
		/// Width, height and diameter must be positive and non-zero, and the radius must pass
		/// checkRadius. Seam width is not checked here, and the base class decides last.
		/// </summary>
		public override bool canCommit()
		{
			bool retValue;
			
			if (profile1Width == null || !profile1Width.isValid() || !BoundsChecker.checkDistancePositiveNonZero(profile1Width.getDouble()))
			{
				retValue = false;
			}
			else if (profile1Height == null || !profile1Height.isValid() || !BoundsChecker.checkDistancePositiveNonZero(profile1Height.getDouble()))
			{
				retValue = false;
			}
			else if (profile1Radius == null || !profile1Radius.isValid() || !BoundsChecker.checkRadius(profile1Radius.getDouble()))
			{
				retValue = false;
			}
			else if (circleDiameter == null || !circleDiameter.isValid() || !BoundsChecker.checkDistancePositiveNonZero(circleDiameter.getDouble()))
			{
				retValue = false;
			}
			else
			{
				retValue = base.canCommit();
			}
			
			return retValue;
		}
		
		public virtual IDoubleParameter getProfile1Width()
		{
			IDoubleParameter profile1Width;
			profile1Width = this.profile1Width;
			
			return profile1Width;
		}
		
		public virtual IDoubleParameter getProfile1Height()
		{
			IDoubleParameter profile1Height;
			profile1Height = this.profile1Height;
			
			return profile1Height;
		}
		
		public virtual IDoubleParameter getProfile1Radius()
		{
			IDoubleParameter profile1Radius;
			profile1Radius = this.profile1Radius;
			
			return profile1Radius;
		}
		
		public virtual IDoubleParameter getCircleDiameter()
		{
			IDoubleParameter circleDiameter;
			circleDiameter = this.circleDiameter;
			
			return circleDiameter;
		}
		
		public virtual IDoubleParameter getSeamWidth()
		{
			IDoubleParameter seamWidth;
			seamWidth = this.seamWidth;
			
			return seamWidth;
		}
		
		/// <summary>
		/// When editing, the existing transition is returned unchanged. Otherwise a new one is
		/// built from both profiles and the seam width, tagged as rectangle-to-circle.
		/// </summary>
		public override com.renvonix.design.SM.ILoftedTransition newTransition()
		{
			DesignContext context = getLoftMediator().getContext();
			
			com.renvonix.design.SM.ILoftedTransition retValue;
			if (getCurrentTransition() == null)
			{
				retValue = context.getSheetMetalOperationFactory().newLoftedTransition(getProfile1(), getProfile2(), this.seamWidth, com.renvonix.design.SM.ILoftedFlangeOperation.TRANSITION_RECTANGLE_CIRCLE);
			}
			else
			{
				retValue = getCurrentTransition();
			}
			
			return retValue;
		}
		
		public virtual void  setProfile1Width(System.Object value)
		{
			getLoftMediator().modifyTransitionParameter(profile1Width, value);
			// Only width edits drive the link. With linking on, setting width to 20 also sets
			// height to 20.
			updateDimensionsLinkInProfile1();
		}
		
		public virtual void  setProfile1Height(System.Object value)
		{
			getLoftMediator().modifyTransitionParameter(profile1Height, value);
		}
		
		public virtual void  setProfile1Radius(System.Object value)
		{
			getLoftMediator().modifyTransitionParameter(profile1Radius, value);
		}
		
		public virtual void  setCircleDiameter(System.Object value)
		{
			getLoftMediator().modifyTransitionParameter(circleDiameter, value);
		}
		
		public override void  updateDimensionsLinkInProfile1()
		{
			if (getLinkDimensionsInProfile1())
			{
				System.Object value;
				value = profile1Width.getValue();
				getLoftMediator().modifyTransitionParameter(profile1Height, value);
			}
			
			// Changes are noted whether or not the dimensions are linked. The other setters here
			// leave notification to modifyTransitionParameter.
			getLoftMediator().noteChanges();
		}
		
		public virtual void  setSeamWidth(System.Object value)
		{
			getLoftMediator().modifyTransitionParameter(seamWidth, value);
		}
		
		public override void  onActivate()
		{
			// The base activation runs first, and the loft mediator must already be set because
			// its context is read next.
			base.onActivate();
			DesignContext context = getLoftMediator().getContext();
			
			com.renvonix.design.SM.ILoftedTransition currentTransition = getCurrentTransition();
			if (currentTransition != null)
			{
				// An existing transition must have a rectangle producer as profile 1 and a circle
				// producer as profile 2, or the casts throw.
				IRectangleProfileProducer profileProducer1 = (IRectangleProfileProducer) currentTransition.getProfile1();
				ICircleProfileProducer profileProducer2 = (ICircleProfileProducer) currentTransition.getProfile2();
				
				profile1Width = profileProducer1.getRectangleWidth();
				profile1Height = profileProducer1.getRectangleHeight();
				profile1Radius = profileProducer1.getRoundRadius();
				circleDiameter = profileProducer2.getDiameter();
				
				// Linking turns on only when width and height are exactly equal as doubles: 12.7
				// and 12.7 link, while 12.7 and 12.71 do not.
				if (profile1Width.getDoubleValue() == profile1Height.getDoubleValue())
				{
					setLinkDimensionsInProfile1(true);
				}
				else
				{
					setLinkDimensionsInProfile1(false);
				}
			}
			else
			{
				profile1Width = (IDoubleParameter) getLoftMediator().newParameter(LoftedFlangeMediator.DISTANCE_TYPE, profile1WidthValue);
				profile1Height = (IDoubleParameter) getLoftMediator().newParameter(LoftedFlangeMediator.DISTANCE_TYPE, profile1HeightValue);
				profile1Radius = (IDoubleParameter) getLoftMediator().newParameter(LoftedFlangeMediator.DISTANCE_TYPE, profile1RadiusValue);
				circleDiameter = (IDoubleParameter) getLoftMediator().newParameter(LoftedFlangeMediator.DISTANCE_TYPE, circleDiameterValue);
				seamWidth = (IDoubleParameter) getLoftMediator().newParameter(LoftedFlangeMediator.DISTANCE_TYPE, seamWidthValue);
				
				bool isCornered = (profile1Radius.getDoubleValue() == 0.0) ? true : false;
				
				// Both profiles are placed on the base plane's target and member, so the base
				// plane must be set before activation. The circle also takes the normal offset,
				// center offsets and angle held by the base class.
				IRectangleProfileProducer RectangularProfile1 = context.getSheetMetalOperationFactory().newRectangleProfileProducer(getBasePlane().getTarget(), getBasePlane().getMember(), null, null, null, null, this.profile1Width, this.profile1Height, this.profile1Radius, null);
				ICircleProfileProducer CircularProfile2 = context.getSheetMetalOperationFactory().newCircleProfileProducer(getBasePlane().getTarget(), getBasePlane().getMember(), getNormalOffset(), getCenterOffsetU(), getCenterOffsetV(), getAngle(), this.circleDiameter, null);
				
				setProfile1((com.renvonix.topology.ILoftable) RectangularProfile1);
				setProfile2((com.renvonix.topology.ILoftable) CircularProfile2);
				
				// New transitions start with both profiles' dimensions linked.
				setLinkDimensionsInProfile1(true);
				setLinkDimensionsInProfile2(true);
			}
		}
		
		public override void  updateCurrentTransition()
		{
		}
	}
}
