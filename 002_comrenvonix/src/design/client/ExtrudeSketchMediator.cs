/*
 * Runs the extrude-sketch editing session. It keeps the depth, the direction mode, the reverse
 * flag and the outward-cut flag, hands the boundary condition to a BoundaryConditionMediator, and
 * hands dimension display to an ExtrudeSketchConsort that is created on activation. Selection
 * events reach processSelectedObject through the nested observer, which interprets the first
 * selected element according to the current interest area. Changes funnel into noteChanges, which
 * rebuilds the boundary condition's direction and root point and then refreshes the dimensions.
 * onActivate must run before the consort-backed getters are used, and onDeactivate drops the
 * consort and restores normal-direction mode.
 */
namespace com.renvonix.design.client
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using com.renvonix;
	using com.renvonix.design;
	using com.renvonix.design.client;
	using com.renvonix.engineering;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.parametrics;
	using com.renvonix.topology;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using java.lang;
	
[JavaInterfaces("1;com/renvonix/design/IExtrudeSketchProducer;")]
public sealed class ExtrudeSketchMediator : DraftSketchMediator, IExtrudeSketchProducer
{
	/// <summary>
	/// Interest areas name the input currently being gathered. setCurrentInterestArea compares
	/// against them by reference and processSelectedObject with Equals to decide what a selection
	/// means.
	/// </summary>
	public static readonly InterestArea SET_DRAFT_ANGLE = new InterestArea("SET_DRAFT_ANGLE");
	
	public static readonly InterestArea SET_EXTRUDE_DEPTH = new InterestArea("SET_EXTRUDE_DEPTH");
	
	public static readonly InterestArea SET_DRAFT_DIRECTION = new InterestArea("SET_DRAFT_DIRECTION");
	
	public static readonly InterestArea SET_EXTRUDE_DIRECTION = new InterestArea("SET_EXTRUDE_DIRECTION");
	
	public static readonly InterestArea SET_NORMAL_DIRECTION = new InterestArea("SET_NORMAL_DIRECTION");
	
	public static readonly InterestArea SET_CUSTOM_DIRECTION = new InterestArea("SET_CUSTOM_DIRECTION");
	
	public static readonly InterestArea SET_EXTRUDE_TYPE = new InterestArea("SET_EXTRUDE_TYPE");
	
	public static readonly InterestArea SELECT_TARGET = new InterestArea("SELECT_TARGET");
	
	public static readonly InterestArea TARGET_OFFSET = new InterestArea("TARGET_OFFSET");
	
	private BoundaryConditionMediator helper;
	
	private ExtrudeSketchConsort consort;
	
	/// <summary>
	/// True while setCurrentInterestArea pushes its own selection into the context, so the observer
	/// ignores the resulting callbacks instead of treating them as picks.
	/// </summary>
	private bool updatingSelection;
	
	/// <summary>
	/// Set once updateCurrentOperation has copied an existing operation's settings in, and cleared
	/// again on deactivation.
	/// </summary>
	private bool updatedWithCurrentOperation;
	
	/// <summary>
	/// Cached reverse flag. isReversed and updateCurrentOperation recompute it, and for condition
	/// types 2, 3 and 4 updateBoundaryCondition reads it directly instead of looking at the depth
	/// sign.
	/// </summary>
	private bool reversed;
	
	private bool normalDirectionExtrude;
	
	/// <summary>
	/// Reentrancy guard for noteChanges.
	/// </summary>
	private bool isInside;
	
	/// <summary>
	/// Passed unchanged into the operation built by newOperation.
	/// </summary>
	private bool outwardCut;
	
	/// <summary>
	/// Last click position, in whatever integer coordinates updateClickPosition was given.
	/// </summary>
	private int currentX;

	private int currentY;

	private SelectionObserver selectionObserver;

	[JavaFlags(32), InnerAttribute]
	public class ExtrudeSelectionObserver : SelectionObserver
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private ExtrudeSketchMediator mediator;

			
			/// <summary>
			/// Skipping while updatingSelection is set keeps setCurrentInterestArea from feeding
			/// its own selection back into processSelectedObject. Otherwise only the first selected
			/// element is considered.
			/// </summary>
			public override void updateSelectionObserver(Selection selection, object argument)
			{
				if ((this.mediator).updatingSelection)
				{
					return;
				}
				object selectedObject = selection.getFirstSelectedElement();
				InterestArea a = (this.mediator).getCurrentInterestArea();
				(this.mediator).processSelectedObject(selectedObject, a);
				(this.mediator).noteChanges();
			}

			
			public ExtrudeSelectionObserver(ExtrudeSketchMediator owner)
			{
				this.mediator = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}

			
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Starts in normal-direction mode with no reverse or click state; the consort stays null
		/// until onActivate.
		/// </summary>
		[JavaFlags(0)]
		public ExtrudeSketchMediator(DesignContext context) : base(context, Class.FromType(typeof(IExtrudeSketchOperation)))
	{
		this.helper = new BoundaryConditionMediator(this);
		this.updatingSelection = false;
		this.updatedWithCurrentOperation = false;
		this.normalDirectionExtrude = true;
		this.selectionObserver = new ExtrudeSketchMediator.ExtrudeSelectionObserver(this);
	}

	
	public IBoundaryCondition getBoundaryCondition()
	{
		return this.helper.getBoundaryCondition();
	}

	
	/// <summary>
	/// Commit needs the base checks and a usable direction. A to-next condition is validated
	/// against the current operator, any other condition must pass its own isValid, and a missing
	/// condition blocks commit.
	/// </summary>
	public override bool canCommit()
	{
		if (!base.canCommit())
		{
			return false;
		}
		if (!this.validExtrudeDirection())
		{
			return false;
		}
		IBoundaryCondition boundaryCondition = this.helper.getBoundaryCondition();
		IToNextEndCondition toNextEndCondition = boundaryCondition as IToNextEndCondition;
		if (toNextEndCondition != null)
		{
			return toNextEndCondition.isValid(base.getOperator());
		}
		return boundaryCondition != null && boundaryCondition.isValid();
	}

	
	/// <summary>
	/// Same gate as canCommit, except that a condition that is not to-next only has to exist and
	/// does not have to pass isValid.
	/// </summary>
	public override bool canPushPull()
	{
		if (!base.canCommit())
		{
			return false;
		}
		ExtrudeSketchMediator extrudeSketchMediator = this;
		if (!extrudeSketchMediator.validExtrudeDirection())
		{
			return false;
		}
		IBoundaryCondition boundaryCondition = extrudeSketchMediator.helper.getBoundaryCondition();
		IToNextEndCondition toNextEndCondition = boundaryCondition as IToNextEndCondition;
		if (toNextEndCondition != null)
		{
			return toNextEndCondition.isValid(base.getOperator());
		}
		return boundaryCondition != null;
	}

	
	public void updateClickPosition(int currentX, int currentY)
	{
		this.currentX = currentX;
		this.currentY = currentY;
	}

	
	/// <summary>
	/// The click becomes a point with zero Z; for example, a click at 120, 45 gives (120.0, 45.0,
	/// 0.0).
	/// </summary>
	public PointXYZ getClickPosition()
	{
		return new PointXYZ((double)this.currentX, (double)this.currentY, 0.0);
	}

	
	public bool cutOutward()
	{
		return this.outwardCut;
	}

	
	/// <summary>
	/// This and the other consort-backed getters read from the consort, which is only set between
	/// onActivate and onDeactivate.
	/// </summary>
	public double getAdjustedDepth()
	{
		return this.consort.getAdjustedDepth();
	}

	
	public BoundaryConditionMediator getBoundaryConditionMediator()
	{
		return this.helper;
	}

	
	public DimensionXYZ getDepthDimension()
	{
		return this.consort.getDepthDimension();
	}

	
	public DimensionStyle getDefaultDimensionStyle()
	{
		return base.getContext().getDefaultDimensionStyle();
	}

	
	public PlaneXYZ getDimensionPlane()
	{
		return this.consort.getDimensionPlane();
	}

	
	public DimensionXYZ getDraftDimension()
	{
		return this.consort.getDraftDimension();
	}

	
	public ExtentUV getProfileExtents()
	{
		return this.consort.getProfileExtents();
	}

	
	public FigureUV getProfileFigure()
	{
		return this.consort.getProfileFigure();
	}

	
	public PlaneXYZ getProfilePlane()
	{
		return this.consort.getProfilePlane();
	}

	
	public ExtentUV getSketchExtents()
	{
		return this.consort.getSketchExtents();
	}

	
	public FigureUV getSketchFigure()
	{
		return this.consort.getSketchFigure();
	}

	
	public PlaneXYZ getSketchPlane()
	{
		return this.consort.getSketchPlane();
	}

	
	public DimensionXYZ getThinDimension()
	{
		return this.consort.getThinDimension();
	}

	
	/// <summary>
	/// For condition types 2, 3 and 4 the flag comes from the boundary condition's negative-depth
	/// setting and stays unchanged if there is no condition. For other types it is the depth's
	/// sign, so -5.0 yields true and 0.0 yields false. The result is also stored in reversed.
	/// </summary>
	public bool isReversed()
	{
		if (this.helper.getConditionType() == 2 || this.helper.getConditionType() == 3 || this.helper.getConditionType() == 4)
		{
			IBoundaryCondition boundaryCondition = this.helper.getBoundaryCondition();
			if (boundaryCondition != null)
			{
				this.reversed = boundaryCondition.getIsDepthNegative();
			}
		}
		else
		{
			this.reversed = ((this.helper.getDepth().getDoubleValue() < 0.0) ? true : false);
		}
		return this.reversed;
	}

	
	public bool isNormalDirectionExtrude()
	{
		return this.normalDirectionExtrude;
	}

	
	/// <summary>
	/// The boundary and dimension refresh can call back into noteChanges; isInside makes those
	/// nested calls return at once, so each outer change rebuilds only once. Without a consort,
	/// only the base notification runs.
	/// </summary>
	public override void noteChanges(object source)
	{
		ExtrudeSketchMediator extrudeSketchMediator = this;
		if (extrudeSketchMediator.isInside)
		{
			return;
		}
		extrudeSketchMediator.isInside = true;
		if (extrudeSketchMediator.consort != null)
		{
			extrudeSketchMediator.updateBoundaryCondition();
			extrudeSketchMediator.consort.updateDimensions();
		}
		base.noteChanges(source);
		extrudeSketchMediator.isInside = false;
	}

	
	/// <summary>
	/// Writes the interest area's name to standard output, or UNKNOWN for an area not listed.
	/// </summary>
	public void printInterestArea(InterestArea target)
	{
		if (target == SketchOperationMediator.SELECT_SKETCH)
		{
			java.lang.System.@out.println(" SELECT_SKETCH");
		}
		else if (target == ExtrudeSketchMediator.SELECT_TARGET)
		{
			java.lang.System.@out.println(" SELECT_TARGET");
		}
		else if (target == ExtrudeSketchMediator.SET_CUSTOM_DIRECTION)
		{
			java.lang.System.@out.println(" SET_CUSTOM_DIRECTION");
		}
		else if (target == ExtrudeSketchMediator.SET_DRAFT_ANGLE)
		{
			java.lang.System.@out.println(" SET_DRAFT_ANGLE");
		}
		else if (target == ExtrudeSketchMediator.SET_DRAFT_DIRECTION)
		{
			java.lang.System.@out.println(" SET_DRAFT_DIRECTION");
		}
		else if (target == ExtrudeSketchMediator.SET_EXTRUDE_DEPTH)
		{
			java.lang.System.@out.println(" SET_EXTRUDE_DEPTH");
		}
		else if (target == ExtrudeSketchMediator.SET_EXTRUDE_DIRECTION)
		{
			java.lang.System.@out.println(" SET_EXTRUDE_DIRECTION");
		}
		else if (target == ExtrudeSketchMediator.SET_EXTRUDE_TYPE)
		{
			java.lang.System.@out.println(" SET_EXTRUDE_TYPE");
		}
		else if (target == OperationMediator.SET_NAME)
		{
			java.lang.System.@out.println(" SET_NAME");
		}
		else if (target == ExtrudeSketchMediator.SET_NORMAL_DIRECTION)
		{
			java.lang.System.@out.println(" SET_NORMAL_DIRECTION");
		}
		else if (target == ExtrudeSketchMediator.TARGET_OFFSET)
		{
			java.lang.System.@out.println(" TARGET_OFFSET");
		}
		else if (target == Mediator.UNSPECIFIED)
		{
			java.lang.System.@out.println(" UNSPECIFIED");
		}
		else
		{
			java.lang.System.@out.println(" UNKNOWN");
		}
	}

	
	/// <summary>
	/// Returns early if the area is unchanged. Otherwise it builds a one-element sequence holding
	/// the object tied to the new area: the sketch, the custom direction instance, the target
	/// topology, or null for other areas. That sequence goes to the context's selectAll, with
	/// updatingSelection set around the call so the observer ignores it.
	/// </summary>
	public override void setCurrentInterestArea(InterestArea targetInterestArea)
	{
		if (targetInterestArea == this.getCurrentInterestArea())
		{
			return;
		}
		base.setCurrentInterestArea(targetInterestArea);
		this.updatingSelection = true;
		Sequence sequence = new com.fenvovio.jgl.Array();
		if (targetInterestArea == SketchOperationMediator.SELECT_SKETCH)
		{
			sequence.add(this.getSketch());
		}
		else if (targetInterestArea == ExtrudeSketchMediator.SET_CUSTOM_DIRECTION)
		{
			sequence.add(this.helper.getExtrudeDirection());
		}
		else if (targetInterestArea == ExtrudeSketchMediator.SELECT_TARGET)
		{
			sequence.add(this.helper.getTopology());
		}
		else
		{
			sequence.add(null);
		}
		base.getContext().selectAll(sequence, true);
		this.updatingSelection = false;
		this.noteChanges();
	}

	
	/// <summary>
	/// Only a real change triggers noteChanges.
	/// </summary>
	public void setCutOutward(bool cutOutward)
	{
		if (this.outwardCut == cutOutward)
		{
			return;
		}
		this.outwardCut = cutOutward;
		this.noteChanges();
	}

	
	/// <summary>
	/// Toggles the cached flag without touching the depth or notifying anyone.
	/// </summary>
	[JavaFlags(4)]
	public void flipReverse()
	{
		bool toggle = true;
		this.reversed ^= toggle;
	}

	
	/// <summary>
	/// For condition type 0 with a depth parameter, reversing negates the depth through
	/// modifyParameterValue after setParameters, so 10.0 becomes -10.0 and the sign carries the
	/// direction; without a depth parameter the flag stays as it is. For other types only the flag
	/// changes. noteChanges runs at the end even when the value was already equal.
	/// </summary>
	public void setReversed(bool isReversed)
	{
		if (this.reversed != isReversed)
		{
			if (this.helper.getConditionType() == 0)
			{
				IDoubleParameter depth = this.helper.getDepth();
				if (depth != null)
				{
					this.setParameters();
					this.reversed = isReversed;
					this.modifyParameterValue(depth, new java.lang.Double(-depth.getDoubleValue()));
				}
			}
			else
			{
				this.reversed = isReversed;
				this.noteChanges();
			}
		}
		this.noteChanges();
	}

	
	/// <summary>
	/// Switching mode discards any custom direction, then moves to the matching interest area so
	/// the selection and boundary condition follow.
	/// </summary>
	public void setIsNormalDirectionExtrude(bool isNormalDirectionExtrude)
	{
		if (this.normalDirectionExtrude == isNormalDirectionExtrude)
		{
			return;
		}
		this.normalDirectionExtrude = isNormalDirectionExtrude;
		this.helper.setExtrudeDirection(null);
		if (isNormalDirectionExtrude)
		{
			this.setCurrentInterestArea(ExtrudeSketchMediator.SET_NORMAL_DIRECTION);
		}
		else
		{
			this.setCurrentInterestArea(ExtrudeSketchMediator.SET_CUSTOM_DIRECTION);
		}
	}

	
	/// <summary>
	/// The depth step is the default distance increment from the context's unit options.
	/// </summary>
	public double getDepthIncrement()
	{
		double defaultDistanceIncrement = base.getContext().getUnitOptions().getDefaultDistanceIncrement();
		return defaultDistanceIncrement;
	}

	/// <summary>
	/// Zeroes the depth before removeAll.
	/// </summary>
	public override void resetPreviewOperation()
	{
		base.resetPreviewOperation();
		this.helper.setDepth(new java.lang.Double(0.0));
		this.removeAll();
	}

	/// <summary>
	/// A new operation is needed when nothing is being edited or when the chosen sketch differs
	/// from the edited operation's sketch. Editing with the same sketch returns false.
	/// </summary>
	[JavaFlags(4)]
	public override bool commitChangesAsNew()
	{
		IExtrudeSketchOperation extrudeSketchOperation = (IExtrudeSketchOperation)base.getCurrentOperation();
		bool result;
		if (extrudeSketchOperation == null)
		{
			result = true;
		}
		else
		{
			IDesignSketch sketch = extrudeSketchOperation.getSketch();
			IDesignSketch sketch2 = base.getSketch();
			if (sketch2 != sketch)
			{
				result = true;
			}
			else
			{
				result = false;
			}
		}
		return result;
	}

	[JavaFlags(4)]
	public override string getPrefixName()
	{
		return LString.getLocalizedString("DLG_ExtrudeSketchPage_502");
	}

	/// <summary>
	/// Hooks the current sketch, then builds the operation from the committed boundary condition
	/// and draft angle plus the offsets, outward-cut flag, gap type and operator.
	/// </summary>
	[JavaFlags(4)]
	public override ITopologyOperation newOperation()
	{
		IDesignSketch sketch = base.getSketch();
		base.setHookedSketch(sketch);
		return base.getFactory().newExtrudeSketchOperation(sketch, this.helper.commitBoundaryCondition(), base.commitDraftAngle(), base.getOutsideOffset(), base.getInsideOffset(), this.outwardCut, base.getGapType(), base.getOperator());
	}

	[JavaFlags(4)]
	public override void onActivate()
	{
		base.onActivate();
		// The consort captures the context's distance and angle formats, unit options, dimension
		// style and unit conversion factor at activation time.
		DesignContext context = base.getContext();
		this.consort = new ExtrudeSketchConsort(this, context.getDefaultDistanceFormat(), context.getDefaultAngleFormat(), context.getUnitOptions(), context.getDefaultDimensionStyle(), context.getCurrentDefaultUnitConversionFactor());
		context.addCurrentSelectionObserver(this.selectionObserver);
		// Editing an existing operation takes up its sketch, direction and operator first, as the
		// other feature mediators do on activation.
		if (base.getCurrentOperation() != null)
		{
			this.updateCurrentOperation();
		}
	}

	/// <summary>
	/// Puts normal-direction mode and the updated flag back to the constructor's defaults for the
	/// next activation. The consort is dropped, so the consort-backed getters need onActivate
	/// again.
	/// </summary>
	[JavaFlags(4)]
	public override void onDeactivate()
	{
		this.consort = null;
		base.setIsShadedPreview(false);
		base.getContext().removeCurrentSelectionObserver(this.selectionObserver);
		this.helper.clear();
		base.onDeactivate();
		this.normalDirectionExtrude = true;
		this.updatedWithCurrentOperation = false;
	}

	[JavaFlags(4)]
	public override void onResetParameters()
	{
		base.onResetParameters();
		this.helper.setDepthParameter(null);
	}

	/// <summary>
	/// Chooses the depth parameter. An edited operation supplies its own depth; overlay control
	/// with no operation gets a fresh 0.0 parameter; otherwise a new parameter holds the helper's
	/// last depth value. The base class runs afterwards.
	/// </summary>
	[JavaFlags(4)]
	public override void onSetParameters()
	{
		IExtrudeSketchOperation extrudeSketchOperation = (IExtrudeSketchOperation)base.getCurrentOperation();
		IDoubleParameter depthParameter;
		if (extrudeSketchOperation != null)
		{
			depthParameter = extrudeSketchOperation.getBoundaryCondition().getDepth();
		}
		else
		{
			depthParameter = null;
		}
		IDoubleParameter depthParameter2 = depthParameter;
		if (this.isOverlayControl() && extrudeSketchOperation == null)
		{
			this.helper.setDepthParameter(this.newDoubleParameter(0.0));
		}
		else
		{
			BoundaryConditionMediator boundaryConditionMediator = this.helper;
			IDoubleParameter iDoubleParameter;
			if (depthParameter2 != null)
			{
				iDoubleParameter = depthParameter2;
			}
			else
			{
				iDoubleParameter = this.newDoubleParameter(this.helper.getLastDepthValue());
			}
			boundaryConditionMediator.setDepthParameter(iDoubleParameter);
		}
		base.onSetParameters();
	}

	[JavaFlags(4)]
	public override void setDepth(object depth)
	{
		if (this.helper != null)
		{
			this.helper.setDepth(depth);
		}
	}

	public bool isUpdatedWithCurrentOperation()
	{
		return this.updatedWithCurrentOperation;
	}

	/// <summary>
	/// Expects a current operation, since it is cast and used without a null check. Copies the
	/// operator and sketch into the session, and in a part restores the direction instance and
	/// selects it when it is a topology or axis instance.
	/// </summary>
	[JavaFlags(4)]
	public override void updateCurrentOperation()
	{
		IExtrudeSketchOperation extrudeSketchOperation = (IExtrudeSketchOperation)base.getCurrentOperation();
		base.setOperator(extrudeSketchOperation.getOperator());
		IDesignSketch sketch = extrudeSketchOperation.getSketch();
		base.getContext().select(sketch);
		IBoundaryCondition boundaryCondition = extrudeSketchOperation.getBoundaryCondition();
		DesignInstance currentDesign = base.getContext().getCurrentDesign();
		if (currentDesign.isPart())
		{
			MatingInstance matingInstance = this.helper.setDirectionInstance(boundaryCondition);
			if (matingInstance is TopologyInstance || matingInstance is AxisInstance)
			{
				base.getContext().select(matingInstance, true);
			}
		}
		// Offset-topology, through-all and to-next conditions store reversal themselves; other
		// conditions express it as a negative depth.
		if (boundaryCondition is IOffsetTopologyEndCondition || boundaryCondition is IThroughAllEndCondition || boundaryCondition is IToNextEndCondition)
		{
			if (boundaryCondition != null)
			{
				this.reversed = boundaryCondition.getIsDepthNegative();
			}
		}
		else
		{
			ExtrudeSketchMediator extrudeSketchMediator = this;
			extrudeSketchMediator.reversed = ((boundaryCondition.getDepth().getDoubleValue() < 0.0) ? true : false);
		}
		// Only a remote sketch normal producer counts as normal-direction mode; any other
		// direction producer means a custom direction.
		if (boundaryCondition.getDirectionProducer() is IRemoteSketchNormalProducerXYZ)
		{
			this.normalDirectionExtrude = true;
		}
		else
		{
			this.normalDirectionExtrude = false;
		}
		this.helper.setBoundaryCondition(boundaryCondition);
		this.updatedWithCurrentOperation = true;
	}

	
	/// <summary>
	/// A custom direction is usable only if it exists and is not perpendicular to the sketch
	/// normal. With normal (0,0,1), the direction (1,0,0) gives a zero dot product and is rejected,
	/// while (1,0,1) is accepted.
	/// </summary>
	private bool validExtrudeDirection()
	{
		if (this.normalDirectionExtrude)
		{
			return true;
		}
		IBoundaryCondition boundaryCondition = this.getBoundaryConditionMediator().getBoundaryCondition();
		if (boundaryCondition == null)
		{
			return false;
		}
		VectorXYZ direction = boundaryCondition.getDirection();
		return direction != null && this.getSketchPlane().normal.dotProduct(direction) != 0.0;
	}

	
	/// <summary>
	/// Maps a direction producer back to its instance in the part. Topology producers map to
	/// topology instances and axis producers to axis instances; anything else, or null, gives null.
	/// </summary>
	private MatingInstance findTargetInstance(PartInstance part, IVectorProducerXYZ directionProducer)
	{
		MatingInstance matingInstance = null;
		if (directionProducer != null)
		{
			if (directionProducer is ITopologyDirectionProducer)
			{
				ITopologyDirectionProducer topologyDirectionProducer = (ITopologyDirectionProducer)directionProducer;
				matingInstance = part.findTopologyInstance(topologyDirectionProducer.getTopology());
			}
			else if (directionProducer is IAxisDirectionProducer)
			{
				IAxisDirectionProducer axisDirectionProducer = (IAxisDirectionProducer)directionProducer;
				matingInstance = part.findAxisInstance(axisDirectionProducer.getAxis());
			}
		}
		return matingInstance;
	}

	
	/// <summary>
	/// Works out the reverse flag as isReversed does, except that a missing depth leaves it false,
	/// then picks the direction producer. The sketch centroid is always the root point. In custom
	/// mode, a direction that is neither a topology nor an axis instance leaves the helper
	/// unchanged.
	/// </summary>
	private void updateBoundaryCondition()
	{
		IDesignSketch sketch = base.getSketch();
		if (sketch != null)
		{
			bool reverseDirection = false;
			if (this.helper.getConditionType() == 2 || this.helper.getConditionType() == 3 || this.helper.getConditionType() == 4)
			{
				reverseDirection = this.reversed;
			}
			else if (this.helper.getDepth() != null)
			{
				reverseDirection = ((this.helper.getDepth().getDoubleValue() < 0.0) ? true : false);
			}
			MatingInstance extrudeDirection = this.getBoundaryConditionMediator().getExtrudeDirection();
			if (this.normalDirectionExtrude)
			{
				this.helper.setDirectionAndRootPoint(sketch.getNormalProducer(), sketch.getSketchCentroidProducer(), reverseDirection);
			}
			else if (extrudeDirection is TopologyInstance)
			{
				TopologyInstance topologyInstance = (TopologyInstance)extrudeDirection;
				this.helper.setDirectionAndRootPoint(base.getSession().newTopologyDirectionProducer(topologyInstance.getMember(), topologyInstance.getTopology()), sketch.getSketchCentroidProducer(), reverseDirection);
			}
			else if (extrudeDirection is AxisInstance)
			{
				AxisInstance axisInstance = (AxisInstance)extrudeDirection;
				this.helper.setDirectionAndRootPoint(base.getSession().newAxisDirectionProducer(axisInstance.getMember(), axisInstance.getTarget(), axisInstance.getDesignAxis()), sketch.getSketchCentroidProducer(), reverseDirection);
			}
		}
	}

	
	/// <summary>
	/// Only some pairings of object and area take effect. A topology instance with a symmetry axis,
	/// or any axis instance, becomes the custom direction and leaves normal mode. A face or plane
	/// instance becomes the target. A null selection clears the context selection and the direction
	/// or target for those areas. Other combinations are ignored.
	/// </summary>
	public void processSelectedObject(object selectedObject, InterestArea interestArea)
	{
		if (selectedObject is TopologyInstance)
		{
			ITopologyObject topology = ((TopologyInstance)selectedObject).getTopology();
			if (interestArea.Equals(ExtrudeSketchMediator.SET_CUSTOM_DIRECTION))
			{
				if (topology is IGeometrySource)
				{
					IGeometrySource geometrySource = (IGeometrySource)topology;
					if (geometrySource.hasSymmetryAxis())
					{
						this.helper.setExtrudeDirection((TopologyInstance)selectedObject);
						this.normalDirectionExtrude = false;
					}
				}
			}
			else if (interestArea.Equals(ExtrudeSketchMediator.SELECT_TARGET) && selectedObject is FaceInstance)
			{
				this.helper.setTopology((TopologyInstance)selectedObject);
			}
		}
		else if (selectedObject is AxisInstance)
		{
			if (interestArea.Equals(ExtrudeSketchMediator.SET_CUSTOM_DIRECTION))
			{
				this.helper.setExtrudeDirection((AxisInstance)selectedObject);
				this.normalDirectionExtrude = false;
			}
		}
		else if (selectedObject is PlaneInstance && interestArea.Equals(ExtrudeSketchMediator.SELECT_TARGET))
		{
			this.helper.setTopology((MatingInstance)selectedObject);
		}
		else if (selectedObject == null)
		{
			base.getContext().clearSelection();
			if (interestArea.Equals(ExtrudeSketchMediator.SET_CUSTOM_DIRECTION))
			{
				this.helper.setExtrudeDirection(null);
				return;
			}
			if (interestArea.Equals(ExtrudeSketchMediator.SELECT_TARGET))
			{
				this.helper.setTopology(null);
                return;
			}
		}
	}
}
}
