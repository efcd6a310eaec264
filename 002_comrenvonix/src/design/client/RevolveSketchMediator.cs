/*
 * Drives a revolve-sketch operation by collecting a sketch, an axis selection and an angle
 * parameter, checking them, and building the operation through the factory. Selection events reach
 * getPossibleAxis through the nested rebroadcaster, and it is the only place that sets the current
 * axis. The consort is created in onActivate and dropped in onDeactivate; it supplies the sketch
 * plane, figure, extents and dimensions. onSetParameters fills the angle from the edited operation
 * or from lastAngle, and onResetParameters clears it after saving its value, so each new parameter
 * starts from the previous angle.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;
using java.lang;

namespace com.renvonix.design.client
{
	public sealed class RevolveSketchMediator : ThinSketchMediator, IRevolveSketchProducer
	{
		/// <summary>
		/// Seeds lastAngle in every new mediator; it is a mutable static, so a change applies to
		/// mediators created afterwards.
		/// </summary>
		public static AngleUV defaultAngle = AngleUV.TWO_PI;

		public static readonly InterestArea SELECT_AXIS = new InterestArea("SELECT_AXIS");

		public static readonly InterestArea SET_REVOLVE_ANGLE = new InterestArea("SET_REVOLVE_ANGLE");

		private const double STANDARD_TEXT_OFFSET = 1;

		private const double STANDARD_TEXT_MULTIPLE = 3;

		private SelectionRebroadcaster rebroadcaster;

		private RevolveSketchConsort consort;

		private IAngleParameter angle;

		/// <summary>
		/// Angle saved when the parameter is reset, used to seed the next angle parameter when no
		/// operation is being edited.
		/// </summary>
		private AngleUV lastAngle;

		/// <summary>
		/// Previous axis selection, replaced on each accepted candidate and cleared after
		/// newOperation and on deactivation.
		/// </summary>
		private object lastSelectedAxis;

		private object selectedAxis;

		private IDesignSketch axisSketch;

		/// <summary>
		/// Re-entrancy guard for noteChanges.
		/// </summary>
		private bool isInside;

		public RevolveSketchMediator(DesignContext context) : base(context, Class.FromType(typeof(IRevolveSketchOperation)))
		{
			// The mediator is passed as both the target for candidates and the object to notify;
			// the rebroadcaster only receives selections between onActivate and onDeactivate.
			rebroadcaster = new AxisSelectionRebroadcaster(this, this);
			lastAngle = defaultAngle;
		}

		public DimensionStyle getDefaultDimensionStyle()
		{
			return getContext().getDefaultDimensionStyle();
		}

		public IAngleParameter getRevolveAngle()
		{
			setParameters();
			return angle;
		}

		/// <summary>
		/// A sketch line primitive yields null here, so newOperation builds a producer for that
		/// case itself.
		/// </summary>
		public IRemoteAxisProducerXYZ getRevolveAxisProducer()
		{
			object axisSelection = getAxisSelection();
			IRemoteAxisProducerXYZ result;
			if (axisSelection is AxisInstance)
			{
				result = ((AxisInstance)axisSelection).getDesignAxis();
			}
			else if (axisSelection is TopologyInstance)
			{
				result = (IRemoteAxisProducerXYZ)((TopologyInstance)axisSelection).getTopology();
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// For a sketch line, the line's UV endpoints are mapped through the plane of axisSketch
		/// into XYZ, and the axis runs through the two mapped points; without setAxisSketch this
		/// case returns null.
		/// </summary>
		public AxisXYZ getRevolveAxis()
		{
			object axisSelection = getAxisSelection();
			AxisXYZ result;
			if (axisSelection is AxisInstance)
			{
				result = ((AxisInstance)axisSelection).getDesignAxis().getAxis();
			}
			else if (axisSelection is TopologyInstance)
			{
				ITopologyObject topology = ((TopologyInstance)axisSelection).getTopology();
				if (topology is IRemoteAxisProducerXYZ)
				{
					result = ((IRemoteAxisProducerXYZ)topology).getAxis();
				}
				else
				{
					result = null;
				}
			}
			else if (axisSelection is IBlockPrimitive && axisSketch != null)
			{
				FigureUV figure = ((IBlockPrimitive)axisSelection).getFigure();
				// getPossibleAxis only accepts primitives whose figure is a line, so this should
				// hold for any stored selection.
				ErrorHandling.assert(figure is LineUV);
				LineUV lineUV = (LineUV)figure;
				PlaneXYZ plane = axisSketch.getPlane();
				PointXYZ pointXYZ = plane.mapUVtoXYZ(lineUV.getStart());
				PointXYZ pointXYZ2 = plane.mapUVtoXYZ(lineUV.getEnd());
				result = new AxisXYZ(pointXYZ, pointXYZ2);
			}
			else
			{
				result = null;
			}
			return result;
		}

		public void setAxisSketch(IDesignSketch axisSketch)
		{
			this.axisSketch = axisSketch;
		}

		public override bool canCommit()
		{
			bool result;
			// Commit needs the base checks, an axis that is not parallel to the sketch normal, and
			// an angle that is valid and within bounds.
			if (base.canCommit() && isAxisValid() && isAngleValid())
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public object getAxisSelection()
		{
			return selectedAxis;
		}

		public PlaneXYZ getDimensionPlane()
		{
			return consort.getDimensionPlane();
		}

		public DimensionXYZ getRevolveDimension()
		{
			return consort.getRevolveDimension();
		}

		public ExtentUV getSketchExtents()
		{
			return consort.getSketchExtents();
		}

		/// <summary>
		/// The only consort accessor that allows a null consort, returning null before activation
		/// or after deactivation.
		/// </summary>
		public FigureUV getSketchFigure()
		{
			FigureUV result;
			if (consort == null)
			{
				result = null;
			}
			else
			{
				result = consort.getSketchFigure();
			}
			return result;
		}

		public PlaneXYZ getSketchPlane()
		{
			return consort.getSketchPlane();
		}

		public DimensionXYZ getThinDimension()
		{
			return consort.getThinDimension();
		}

		public bool isAxisValid()
		{
			bool result;
			IDesignSketch sketch = getSketch();
			if (sketch == null)
			{
				result = false;
			}
			else
			{
				AxisXYZ revolveAxis = getRevolveAxis();
				if (revolveAxis == null)
				{
					result = false;
				}
				else
				{
					// An axis parallel to the plane normal would turn the profile within its own
					// plane and sweep out no volume.
					result = !revolveAxis.direction.isParallel(sketch.getPlane().normal);
				}
			}
			return result;
		}

		public bool isAngleValid()
		{
			bool result;
			// A null angle means the parameters have not been set yet, so the angle counts as
			// invalid.
			if (angle == null || !angle.isValid() || !BoundsChecker.checkAngle(angle.getAngle()))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public override void noteChanges(object @object)
		{
			// A call that arrives while one is already running returns at once, so work started by
			// updateDimensions or the base handler cannot recurse into this method.
			if (!isInside)
			{
				isInside = true;
				if (consort != null)
				{
					consort.updateDimensions();
				}
				base.noteChanges(@object);
				isInside = false;
			}
		}

		public void setRevolveAngle(object angle)
		{
			setParameters();
			modifyParameterValue(this.angle, angle);
		}

		public override ITopologyOperation newOperation()
		{
			IRemoteAxisProducerXYZ remoteAxisProducerXYZ = null;
			object axisSelection = getAxisSelection();
			// A sketch line has no axis producer of its own, so the session builds one from the
			// line and axisSketch.
			if (axisSelection is IBlockPrimitive)
			{
				remoteAxisProducerXYZ = getSession().newSketchLineAxisProducer(axisSketch, (IBlockPrimitive)axisSelection);
			}
			else
			{
				remoteAxisProducerXYZ = getRevolveAxisProducer();
			}
			ITopologyOperation result = getFactory().newRevolveSketchOperation(getSketch(), remoteAxisProducerXYZ, angle, getOutsideOffset(), getInsideOffset(), getGapType(), getOperator());
			lastSelectedAxis = null;
			return result;
		}

		public override void onActivate()
		{
			base.onActivate();
			DesignContext context = getContext();
			consort = new RevolveSketchConsort(this, context.getDefaultDistanceFormat(), context.getDefaultAngleFormat(), context.getUnitOptions(), context.getDefaultDimensionStyle());
			context.addCurrentSelectionObserver(rebroadcaster);
		}

		public override void onDeactivate()
		{
			consort = null;
			// Unregistering stops further selections from reaching getPossibleAxis before the axis
			// state and selection are cleared.
			getContext().removeCurrentSelectionObserver(rebroadcaster);
			selectedAxis = null;
			lastSelectedAxis = null;
			getContext().clearSelection();
			base.onDeactivate();
		}

		public override void onResetParameters()
		{
			base.onResetParameters();
			// Keeps the current angle so the next onSetParameters can seed a new parameter with
			// it.
			lastAngle = angle.getAngle();
			angle = null;
		}

		public override void onSetParameters()
		{
			base.onSetParameters();
			IRevolveSketchOperation revolveSketchOperation = (IRevolveSketchOperation)getCurrentOperation();
			// Editing an existing operation reuses its angle parameter; otherwise a new one is
			// made from lastAngle.
			angle = (revolveSketchOperation != null ? ((IRevolveSketchProducer)revolveSketchOperation).getRevolveAngle() : newAngleParameter(lastAngle));
		}

		public override void updateCurrentOperation()
		{
			// Restores the operator, the sketch selection and the axis selection from the
			// operation being edited.
			IRevolveSketchOperation revolveSketchOperation = (IRevolveSketchOperation)getCurrentOperation();
			setOperator(((IBooleanProducer)revolveSketchOperation).getOperator());
			DesignContext context = getContext();
			context.select(((IDesignSketchProducer)revolveSketchOperation).getSketch(), false);
			IRemoteAxisProducerXYZ revolveAxisProducer = ((IRevolveSketchProducer)revolveSketchOperation).getRevolveAxisProducer();
			// A sketch line axis is restored by selecting its primitive; other producers are
			// located as targets in the context.
			if (revolveAxisProducer is ISketchLineAxisProducer)
			{
				IBlockPrimitive primitive = ((ISketchLineAxisProducer)revolveAxisProducer).getPrimitive();
				if (primitive != null)
				{
					context.select(primitive);
				}
			}
			else
			{
				context.select(context.findTarget(null, revolveAxisProducer));
			}
		}

		private object getPossibleAxis(object candidate)
		{
			// A candidate becomes the axis if it is a design axis, a topology whose geometry has a
			// symmetry axis, or a sketch primitive whose figure is a line.
			if (candidate is AxisInstance || (candidate is TopologyInstance && ((TopologyInstance)candidate).getTopology() is IGeometrySource && ((IGeometrySource)((TopologyInstance)candidate).getTopology()).hasSymmetryAxis()) || (candidate is IBlockPrimitive && ((IBlockPrimitive)candidate).getFigure() is LineUV))
			{
				lastSelectedAxis = selectedAxis;
				selectedAxis = candidate;
			}
			// Every candidate is passed on unchanged, whether or not it was taken as the axis.
			return candidate;
		}

		public class AxisSelectionRebroadcaster : SelectionRebroadcaster
		{
			private RevolveSketchMediator mediator;

			public override object rebroadcastObject(object candidate)
			{
				return mediator.getPossibleAxis(candidate);
			}

			public AxisSelectionRebroadcaster(RevolveSketchMediator mediator, Notable notable) : base(notable)
			{
				this.mediator = mediator;
			}
		}
	}

}
