/*
 * Mediates a linear pattern operation along up to two directions. It holds a count, spacing,
 * direction and reverse flag for each direction, checks them in canCommit, and passes them to the
 * design factory in newOperation. The nested SelectionHandler hears about selection changes in the
 * design context, hands the selected objects to processSelectedObjects for the current interest
 * area, and then sets that area again. onSetParameters creates the four parameter objects or takes
 * them from the operation being edited. onResetParameters saves their values into the last* fields
 * and drops them, so the next session starts from the previous values. The updatingSelection flag
 * makes the handler ignore changes while setCurrentInterestArea pushes its own selection to the
 * context.
 */
using System;
using com.ms.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.client
{
	public sealed class TopologyLinearPatternMediator : TopologyPatternMediator
	{
		/// <summary>
		/// Observer registered with the design context between onActivate and onDeactivate; it
		/// passes each selection change to the outer mediator unless that mediator is pushing its
		/// own selection.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class SelectionHandler : com.renvonix.utils.SelectionObserver
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]  
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] 
			private TopologyLinearPatternMediator mediator;
			
			public override void  updateSelectionObserver(com.renvonix.utils.Selection selection, System.Object argument)
			{
				// This flag is set while setCurrentInterestArea calls selectAll, so the handler
				// returns early if that call notifies it, instead of treating the mediator's own
				// selection as new input.
				if (mediator.updatingSelection)
					return ;
				com.fenvovio.jgl.Sequence selectedObjects = selection.getSelectedElements();
				com.renvonix.utils.InterestArea targetInterestArea = mediator.getCurrentInterestArea();
				
				// The selection is applied to the current area, and then the same area is set
				// again. Because the area has not changed, setCurrentInterestArea does nothing
				// unless the area is SEED_FACE, in which case it reselects the stored items.
				mediator.processSelectedObjects(selectedObjects, targetInterestArea);
				mediator.setCurrentInterestArea(targetInterestArea);
                mediator.noteChanges();
			}
			
			public SelectionHandler(TopologyLinearPatternMediator u)
			{
				mediator = u;
				if (u == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(u);
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]  
			public override System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]  
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Interest-area tokens, always compared by reference with == in getSelectedItems,
		/// setCurrentInterestArea and processSelectedObjects.
		/// </summary>
		public static readonly com.renvonix.utils.InterestArea DIRECTION_ONE = new OpaqueInterestArea("DIRECTION_ONE");
		public static readonly com.renvonix.utils.InterestArea DIRECTION_TWO = new OpaqueInterestArea("DIRECTION_TWO");
		/// <summary>
		/// Defaults copied into the last* fields by the constructor. Spacings are in display units;
		/// onSetParameters converts them to model units.
		/// </summary>
		public static int DEFAULT_PATTERN_NO1 = 1;
		public static int DEFAULT_PATTERN_NO2 = 1;
		public static double DEFAULT_SPACING1 = 1.0;
		public static double DEFAULT_SPACING2 = 1.0;
		/// <summary>
		/// True only around the selectAll call in setCurrentInterestArea.
		/// </summary>
		private bool updatingSelection = false;
		private com.renvonix.parametrics.IIntegerParameter patternNo1;
		private com.renvonix.parametrics.IIntegerParameter patternNo2;
		private com.renvonix.parametrics.IDoubleParameter spacing1;
		private com.renvonix.parametrics.IDoubleParameter spacing2;
		/// <summary>
		/// Values remembered from the previous parameter set, with spacings kept in display units.
		/// When no operation is being edited, onSetParameters builds fresh parameters from these
		/// values.
		/// </summary>
		public int lastPatternNo1;
		public int lastPatternNo2;
		public double lastSpacing1;
		public double lastSpacing2;
		/// <summary>
		/// processSelectedObjects stores here either an AxisInstance or a TopologyInstance whose
		/// geometry has a symmetry axis; updateCurrentOperation fills them from the edited
		/// operation.
		/// </summary>
		private MatingInstance direction1;
		private MatingInstance direction2;
		private bool reverse1 = false;
		private bool reverse2 = false;
		private com.renvonix.utils.SelectionObserver selectionObserver;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]  
		public TopologyLinearPatternMediator(DesignContext context):base(context, java.lang.Class.FromType(typeof(ITopologyLinearPatternOperation)))
		{
			lastPatternNo1 = DEFAULT_PATTERN_NO1;
			lastPatternNo2 = DEFAULT_PATTERN_NO2;
			lastSpacing1 = DEFAULT_SPACING1;
			lastSpacing2 = DEFAULT_SPACING2;
			selectionObserver = new SelectionHandler(this);
		}
		
		public override bool canCommit()
		{
			bool result;
			
			if (!base.canCommit())
				return false;
			
			// Direction one is required: a valid count of at least 2 that passes
			// checkCountFromOne, a non-null direction, and a valid spacing that passes
			// checkDistance. A count of 1 or less fails.
			if (this.patternNo1 == null || ((com.renvonix.parametrics.IParameter)this.patternNo1).isValid() == false)
				result = false;
			else
			{
				java.lang.Integer pattern1 = this.patternNo1.getInteger();
				
				if (pattern1.intValue() < 2)
					result = false;
				else if (!BoundsChecker.checkCountFromOne(pattern1))
					result = false;
				else if (this.direction1 == null)
					result = false;
				else if (this.spacing1 == null || ((com.renvonix.parametrics.IParameter)this.spacing1).isValid() == false)
					result = false;
				else if (!BoundsChecker.checkDistance(this.spacing1.getDouble()))
					result = false;
				else if (this.patternNo2 == null || ((com.renvonix.parametrics.IParameter)this.patternNo2).isValid() == false)
					result = false;
				else
				{
					java.lang.Integer pattern2 = this.patternNo2.getInteger();
					
					// Direction two is optional. A count below 2 commits without checking its
					// direction or spacing. For example, pattern1=3 and pattern2=1 with direction1
					// and spacing1 set give true even when direction2 is null. A count of 2 or
					// more needs the same checks as direction one.
					if (pattern2.intValue() < 2)
						result = true;
					else if (!BoundsChecker.checkCountFromOne(pattern2))
						result = false;
					else if (this.direction2 == null)
						result = false;
					else if (this.spacing2 == null || ((com.renvonix.parametrics.IParameter)this.spacing2).isValid() == false)
						result = false;
					else if (!BoundsChecker.checkDistance(this.spacing2.getDouble()))
						result = false;
					else
						result = true;
				}
			}
			return result;
		}
		
		public MatingInstance getFirstDirection()
		{
			 return this.direction1;
		}
		
		public void  clearDirection2()
		{
			this.direction2 = null;
			this.noteChanges();
		}
		
		public void  clearAllNoCrossFaceInstances()
		{
			this.clearNoCrossFaceInstances();
			this.noteChanges();
		}
		
		public void  updateNoCrossFaceInstances(com.fenvovio.jgl.Sequence faceInstances)
		{
			this.setNoCrossFaceInstances(faceInstances);
			this.noteChanges();
		}
		
		public void  clearDirection1()
		{
			this.direction1 = null;
			this.noteChanges();
		}
		
		/// <summary>
		/// The parameter fields are null after onResetParameters, so each getter and setter calls
		/// setParameters before using them.
		/// </summary>
		public com.renvonix.parametrics.IIntegerParameter getFirstPatternNo()
		{
			this.setParameters();
			 return this.patternNo1;
		}
		
		public com.renvonix.parametrics.IDoubleParameter getFirstSpacing()
		{
			this.setParameters();
			 return this.spacing1;
		}
		
		public MatingInstance getSecondDirection()
		{
			 return this.direction2;
		}
		
		public com.renvonix.parametrics.IIntegerParameter getSecondPatternNo()
		{
			this.setParameters();
			 return this.patternNo2;
		}
		
		public com.renvonix.parametrics.IDoubleParameter getSecondSpacing()
		{
			this.setParameters();
			 return this.spacing2;
		}
		
		public bool isReverse1()
		{
			return this.reverse1;
		}
		
		public bool isReverse2()
		{
			return this.reverse2;
		}
		
		public void  setFirstPatternNo(System.Object patternNo1)
		{
			this.setParameters();
			modifyParameterValue(this.patternNo1, patternNo1);
		}
		
		public void  setFirstSpacing(System.Object spacing1)
		{
			this.setParameters();
			modifyParameterValue(this.spacing1, spacing1);
		}
		
		public void  setSecondPatternNo(System.Object patternNo2)
		{
			this.setParameters();
			modifyParameterValue(this.patternNo2, patternNo2);
		}
		
		public void  setSecondSpacing(System.Object spacing2)
		{
			this.setParameters();
			modifyParameterValue(this.spacing2, spacing2);
		}
		
		public void  setReverse1(bool reverse)
		{
			// Only an actual change calls noteChanges; setting the same value again does nothing.
			if (this.reverse1 != reverse)
			{
				this.reverse1 = reverse;
				this.noteChanges();
			}
		}
		
		public void  setReverse2(bool reverse)
		{
			if (this.reverse2 != reverse)
			{
				this.reverse2 = reverse;
				this.noteChanges();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public override ITopologyOperation newOperation()
		{
			// A direction's target is cast to an axis producer. A null direction passes null for
			// both its axis and its member.
			com.renvonix.geometry.IRemoteAxisProducerXYZ axis1;
			
			if (this.direction1 == null)
				axis1 = null;
			else
				axis1 = (com.renvonix.geometry.IRemoteAxisProducerXYZ) ((MatingInstance) this.direction1).getTarget();
			
			com.renvonix.geometry.IRemoteAxisProducerXYZ axis2;
			
			if (this.direction2 == null)
				axis2 = null;
			else
				axis2 = (com.renvonix.geometry.IRemoteAxisProducerXYZ) ((MatingInstance) this.direction2).getTarget();
			
			java.lang.System.@out.println("newOperation()");
			
			if (base.getCheckResults())
				java.lang.System.@out.println("  checkResults = true");
			else
				java.lang.System.@out.println("  checkResults = false");
			
			IDesignOperationFactory factory = this.getFactory();
			
			// The seed face and the no-cross faces reach the factory as their source topology
			// rather than as instances; getSeedFace must be set at this point.
			com.renvonix.topology.IFace seedFace = (com.renvonix.topology.IFace) base.getSeedFace().getSource();
			com.fenvovio.jgl.Sequence noCrossFaces = TopologyPatternMediator.getSourceFromInstances(base.getNoCrossFaceInstances());
			
			ITopologyOperation _gen_result = factory.newTopologyLinearPatternOperation(seedFace, noCrossFaces, base.getCheckResults(), this.spacing1, this.spacing2, this.patternNo1, this.patternNo2, axis1, this.direction1 == null?null:this.direction1.getMember(), axis2, this.direction2 == null?null:this.direction2.getMember(), this.reverse1, this.reverse2);
			
			// Directions, reverse flags and base data are cleared only after the factory call has
			// read them.
			this.clearData();
			
			return _gen_result;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public override void  onActivate()
		{
			base.onActivate();
			DesignContext context = this.getContext();
			context.addCurrentSelectionObserver(this.selectionObserver);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public override void  onDeactivate()
		{
			// Data is cleared first, then the observer is removed, and base deactivation runs
			// last.
			this.clearData();
			this.getContext().removeCurrentSelectionObserver(this.selectionObserver);
			base.onDeactivate();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public override void  onResetParameters()
		{
			base.onResetParameters();
			// Saves the current values before dropping the parameters, so all four must be
			// non-null here. Spacings are converted back to display units so the last* fields
			// match the units onSetParameters expects.
			this.lastPatternNo1 = this.patternNo1.getInteger().intValue();
			this.lastPatternNo2 = this.patternNo2.getInteger().intValue();
			this.lastSpacing1 = this.modelToDisplayDistanceUnits(this.spacing1.getDoubleValue());
			this.lastSpacing2 = this.modelToDisplayDistanceUnits(this.spacing2.getDoubleValue());
			this.patternNo1 = null;
			this.patternNo2 = null;
			this.spacing1 = null;
			this.spacing2 = null;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public override void  onSetParameters()
		{
			base.onSetParameters();
			// With no operation being edited, new parameters are built from the remembered values,
			// with spacings converted to model units. Otherwise the edited operation's own
			// parameter objects are taken over.
			System.Object operation_Renamed = this.getCurrentOperation();
			if (operation_Renamed == null)
			{
				this.patternNo1 = this.newIntegerParameter(this.lastPatternNo1);
				this.spacing1 = this.newDoubleParameter(this.displayToModelDistanceUnits(this.lastSpacing1));
				this.patternNo2 = this.newIntegerParameter(this.lastPatternNo2);
				this.spacing2 = this.newDoubleParameter(this.displayToModelDistanceUnits(this.lastSpacing2));
			}
			else
			{
				ITopologyLinearPatternOperation edit = (ITopologyLinearPatternOperation) operation_Renamed;
				this.patternNo1 = edit.getPatternNo1();
				this.spacing1 = edit.getSpacing1();
				this.patternNo2 = edit.getPatternNo2();
				this.spacing2 = edit.getSpacing2();
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public override void  updateCurrentOperation()
		{
			base.updateCurrentOperation();
			ITopologyLinearPatternOperation operation_Renamed = (ITopologyLinearPatternOperation) this.getCurrentOperation();
			DesignContext context = this.getContext();
			DesignInstance design = context.getCurrentDesign();
			// Directions are looked up from the operation's axis and member only when the current
			// design is a part; otherwise they keep their earlier values. The reverse flags are
			// copied in either case.
			if (design.isPart())
			{
				this.direction1 = findTargetInstance(operation_Renamed.getAxis1Member(), operation_Renamed.getAxis1());
				this.direction2 = findTargetInstance(operation_Renamed.getAxis2Member(), operation_Renamed.getAxis2());
			}
			this.reverse1 = operation_Renamed.isReverse1();
			this.reverse2 = operation_Renamed.isReverse2();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public override void  clearData()
		{
			this.clearLinearData();
			base.clearData();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public void  clearLinearData()
		{
			this.direction1 = null;
			this.direction2 = null;
			this.reverse1 = false;
			this.reverse2 = false;
		}
		
		public override com.fenvovio.jgl.Sequence getSelectedItems(com.renvonix.utils.InterestArea targetInterestArea)
		{
			 // For the two direction areas, the base result is emptied and filled with the single
			 // stored direction, which may be null. Other areas return the base result unchanged.
			 com.fenvovio.jgl.Sequence previousSelection = base.getSelectedItems(targetInterestArea);
			if (targetInterestArea == DIRECTION_ONE)
			{
				previousSelection.clear();
				previousSelection.add(this.direction1);
			}
			else if (targetInterestArea == DIRECTION_TWO)
			{
				previousSelection.clear();
				previousSelection.add(this.direction2);
			}
			
			 return previousSelection;
		}
		
		public override void  setCurrentInterestArea(com.renvonix.utils.InterestArea targetInterestArea)
		{
			// Acts only while active, and only when the area changes or is SEED_FACE; SEED_FACE is
			// reapplied even when it is already current.
			if (this.isActive())
			{
				if (targetInterestArea != this.getCurrentInterestArea() || targetInterestArea == TopologyPatternMediator.SEED_FACE)
				{
					if (targetInterestArea != this.getCurrentInterestArea())
					{
						base.setCurrentInterestArea(targetInterestArea);
					}
					
					// Raised around selectAll so SelectionHandler ignores any notification that
					// this call triggers.
					this.updatingSelection = true;
					
					 com.renvonix.utils.InterestArea targetInterestArea2;
					
					// Any area other than the two directions and NO_CROSS_FACES falls back to
					// SEED_FACE when choosing what to reselect.
					if (targetInterestArea == DIRECTION_ONE)
						targetInterestArea2 = DIRECTION_ONE;
					else if (targetInterestArea == DIRECTION_TWO)
						targetInterestArea2 = DIRECTION_TWO;
					else if (targetInterestArea == TopologyPatternMediator.NO_CROSS_FACES)
						targetInterestArea2 = TopologyPatternMediator.NO_CROSS_FACES;
					else
						targetInterestArea2 = TopologyPatternMediator.SEED_FACE;
					
					 com.renvonix.utils.InterestArea newInterestArea = targetInterestArea2;
					 com.fenvovio.jgl.Sequence selection = this.getSelectedItems(newInterestArea);
					this.getContext().selectAll(selection, true);
					this.updatingSelection = false;
					this.noteChanges();
				}
			}
		}
		
		public override void  processSelectedObjects(com.fenvovio.jgl.Sequence selectedObjects, com.renvonix.utils.InterestArea interestArea)
		{
			// The base class handles its own areas first. For a direction, only the front element
			// of the selection is considered.
			base.processSelectedObjects(selectedObjects, interestArea);
			 System.Object front = null;
			if (selectedObjects != null && !selectedObjects.isEmpty())
				front = selectedObjects.front();
			
			if (interestArea == DIRECTION_ONE)
			{
				// A null or empty selection clears the direction. A topology without a symmetry
				// axis, or an object of another type, leaves the previous direction in place.
				if (selectedObjects == null || selectedObjects.isEmpty())
					this.direction1 = null;
				else if (front is TopologyInstance)
				{
					com.renvonix.topology.ITopologyObject check = ((TopologyInstance) front).getTopology();
					if (check is com.renvonix.topology.IGeometrySource)
					{
						com.renvonix.topology.IGeometrySource print = (com.renvonix.topology.IGeometrySource) check;
						if (print.hasSymmetryAxis())
							this.direction1 = (TopologyInstance) front;
					}
				}
				else if (front is AxisInstance)
					this.direction1 = (AxisInstance) front;
			}
			
			if (interestArea == DIRECTION_TWO)
			{
				if (selectedObjects == null || selectedObjects.isEmpty())
					this.direction2 = null;
				else if (front is TopologyInstance)
				{
					com.renvonix.topology.ITopologyObject check = ((TopologyInstance) front).getTopology();
					if (check is com.renvonix.topology.IGeometrySource)
					{
						com.renvonix.topology.IGeometrySource print = (com.renvonix.topology.IGeometrySource) check;
						if (print.hasSymmetryAxis())
							this.direction2 = (TopologyInstance) front;
					}
				}
				else if (front is AxisInstance)
					this.direction2 = (AxisInstance) front;
			}
		}
	}
}
