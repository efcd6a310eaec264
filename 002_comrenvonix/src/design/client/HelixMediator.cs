/*
 * Runs the helix operation for a sketch. It holds the helix parameters, the clockwise, reverse and
 * orientation flags, the helix, pitch and end-condition type codes, and the sketch line chosen as
 * the axis, and builds a helix operation from them. onSetParameters fills these fields either from
 * the operation being edited or from the remembered values, and picks an axis. The setters change
 * single values and call noteChanges. Selections pass through AxisRebroadcaster, which adopts any
 * picked line as the axis, and noteChanges keeps the axis valid when the sketch itself is
 * selected. Once canCommit passes, newOperation builds the operation from the shared fields.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.renvonix.engineering;
namespace com.renvonix.design.client {
	public class HelixMediator : SketchOperationMediator {
		private const bool ROTATION_CLOCKWISE = true;
		private const bool ROTATION_COUNTERLOCKWISE = false;
		private const bool ORIENTATION_PARALLEL = true;
		private const bool ORIENTATION_NORMAL = false;
		private const double DEFAULT_HEIGHT = 25d;
		private const double DEFAULT_PITCH = 5d;
		private const double DEFAULT_REVOLUTIONS = 5d;
		private const double DEFAULT_PITCH_RATIO = 1d;
		private const double DEFAULT_PITCH_END = 1d;
		private static readonly AngleUV DEFAULT_TAPER = AngleUV.ZERO;
		private static readonly AngleUV DEFAULT_START_TRANSITION_ANGLE = AngleUV.ZERO;
		private static readonly AngleUV DEFAULT_START_FLAT_ANGLE = AngleUV.ZERO;
		private static readonly AngleUV DEFAULT_END_TRANSITION_ANGLE = AngleUV.ZERO;
		private static readonly AngleUV DEFAULT_END_FLAT_ANGLE = AngleUV.ZERO;
		private const bool DEFAULT_ROTATION_TYPE = true;
		private const bool DEFAULT_DIRECTION = false;
		private const bool DEFAULT_ORIENTATION = true;
		/// <summary>
		/// Type codes are plain ints. areParametersValid decides which parameters each code
		/// requires, and it rejects helix types outside 0 to 3.
		/// </summary>
		private const int DEFAULT_HELIX_TYPE = 1;
		private const int DEFAULT_PITCH_TYPE = 0;
		private const int DEFAULT_START_CONDTION_TYPE = 0;
		private const int DEFAULT_END_CONDTION_TYPE = 0;
		public static readonly InterestArea SELECT_AXIS = new InterestArea("SELECT_AXIS");
		/// <summary>
		/// Remembered values for when no operation is being edited; onSetParameters seeds new
		/// parameters from them. The constructor sets each one to its default and nothing else in
		/// this class assigns them.
		/// </summary>
		private double lastHeight;
		private double lastPitch;
		private double lastRevolutions;
		private double lastPitchRatio;
		private double lastPitchEnd;
		private AngleUV lastTaper;
		private AngleUV lastStartTransitionAngle;
		private AngleUV lastStartFlatAngle;
		private AngleUV lastEndTransitionAngle;
		private AngleUV lastEndFlatAngle;
		private bool lastRotationType;
		private bool lastDirection;
		private bool lastOrientation;
		private int lastHelixType;
		private int lastPitchType;
		private int lastStartCondtionType;
		private int lastEndCondtionType;
		/// <summary>
		/// Live parameters that the setters edit and newOperation receives. They are null before
		/// onSetParameters and after onResetParameters, and they are taken from the edited
		/// operation when it supplies them.
		/// </summary>
		private IDoubleParameter heightParameter;
		private IDoubleParameter pitchParameter;
		private IDoubleParameter revolutionsParameter;
		private IDoubleParameter pitchRatioParameter;
		private IDoubleParameter pitchEndParameter;
		private IAngleParameter taperParameter;
		private IAngleParameter startTransitionAngleParameter;
		private IAngleParameter startFlatAngleParameter;
		private IAngleParameter endTransitionAngleParameter;
		private IAngleParameter endFlatAngleParameter;
		/// <summary>
		/// These are changed through the setters, which call noteChanges only on a real change, and
		/// they are overwritten in full by onSetParameters.
		/// </summary>
		private bool clockwise;
		private bool reverse;
		private bool parallelOrientation;
		private int helixType;
		private int pitchType;
		private int startConditionType;
		private int endConditionType;
		/// <summary>
		/// The sketch primitive used as the helix axis. It is null until a line is found or picked,
		/// and it is cleared on deactivate and on reset.
		/// </summary>
		private IBlockPrimitive selectedAxis;
		private SelectionRebroadcaster rebroadcaster;
		/// <summary>
		/// Registers IHelixOperation as the operation class the base handles, and sets the
		/// remembered values and the four type fields to their defaults. clockwise, reverse and
		/// parallelOrientation stay false until onSetParameters runs.
		/// </summary>
		public HelixMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(IHelixOperation))) {
			lastHeight = 25d; lastPitch = 5d; lastRevolutions = 5d; lastPitchRatio = 1d; lastPitchEnd = 1d; lastTaper = DEFAULT_TAPER; lastStartTransitionAngle = DEFAULT_START_TRANSITION_ANGLE; lastStartFlatAngle = DEFAULT_START_FLAT_ANGLE; lastEndTransitionAngle = DEFAULT_END_TRANSITION_ANGLE; lastEndFlatAngle = DEFAULT_END_FLAT_ANGLE; lastRotationType = ROTATION_CLOCKWISE; lastDirection = false; lastOrientation = ORIENTATION_PARALLEL; lastHelixType = DEFAULT_HELIX_TYPE; lastPitchType = DEFAULT_PITCH_TYPE; lastStartCondtionType = DEFAULT_START_CONDTION_TYPE; lastEndCondtionType = DEFAULT_END_CONDTION_TYPE; helixType = DEFAULT_HELIX_TYPE; pitchType = DEFAULT_PITCH_TYPE; startConditionType = DEFAULT_START_CONDTION_TYPE; endConditionType = DEFAULT_END_CONDTION_TYPE;
			// The mediator is passed both as its owner and as the Notable that the rebroadcaster
			// is built on.
			rebroadcaster = new AxisRebroadcaster(this, this);
		}
		public override bool canCommit()
		{
			bool b;
			// The && chain stops at the first failure, so areParametersValid only runs after the
			// base check passes and an axis exists.
			if (base.canCommit() && this.getAxis() != null && areParametersValid()) {
				b = true;
			}
			else {
				b = false;
			}
			return b;
		}
		public virtual IBlockPrimitive getAxis()
		{
			IBlockPrimitive b;
			b = selectedAxis;
			return b;
		}
		public virtual bool getClockwise()
		{
			bool b;
			b = clockwise;
			return b;
		}
		public virtual int getEndConditionType()
		{
			int i;
			i = endConditionType;
			return i;
		}
		public virtual IAngleParameter getEndFlatAngle()
		{
			IAngleParameter b;
			b = endFlatAngleParameter;
			return b;
		}
		public virtual IAngleParameter getEndTransitionAngle()
		{
			IAngleParameter b;
			b = endTransitionAngleParameter;
			return b;
		}
		/// <summary>
		/// Returns the axis candidates: the guide primitives of the sketch's block definition whose
		/// figure is a LineUV, in iteration order. With no sketch it returns an empty list rather
		/// than null, so callers can test isEmpty or front directly.
		/// </summary>
		public virtual Sequence getBlockPrimitivesWithLines()
		{
			Sequence g;
			SList d;
			d = new SList();
			IDesignSketch f;
			f = this.getSketch();
			if (f != null) {
				Sequence l;
				l = f.getBlockDefinition().getGuidePrimitives();
				ForwardIterator a;
				a = l.start();
				while (true) {
					if ((a).atEnd())
						break;
					System.Object k;
					k = a.nextElement();
					// Guide elements that are not block primitives, or whose figure is not a line,
					// are skipped.
					if (k is IBlockPrimitive) {
						IBlockPrimitive j;
						j = (IBlockPrimitive)k;
						FigureUV e;
						e = j.getFigure();
						if (e is LineUV) {
							d.add(j);
						}
					}
				}
			}
			g = d;
			return g;
		}
		/// <summary>
		/// The helix the current values make, in part coordinates: about the chosen line of the
		/// sketch, starting at the centre of the sketch's closed figures (as the operation sweeps
		/// them). Null without an axis or a profile.
		/// </summary>
		public virtual PolyLineXYZ getHelixPreviewData()
		{
			IDesignSketch sketch = this.getSketch();
			if (selectedAxis == null || sketch == null || sketch.getFigure() == null || sketch.getFigure().getClosedFigures().isEmpty())
				return null;
			PlaneXYZ plane = sketch.getPlane();
			// The cast expects the axis figure to be a LineUV, which the axes picked by
			// getBlockPrimitivesWithLines and getPossibleAxis satisfy.
			LineUV line = (LineUV)selectedAxis.getFigure();
			PointXYZ axisPoint = plane.mapUVtoXYZ(line.getStart());
			// The axis direction runs from the line's start to its end, so reversing the sketch
			// line reverses the axis sense.
			VectorXYZ axisVector = plane.mapUVtoXYZ(line.getEnd()).subtract(axisPoint).asVector();
			PointXYZ startPoint = plane.mapUVtoXYZ(sketch.getFigure().getCentroid());
			// A parameter that is still null counts as 0.0, and the angles are passed in radians.
			return getContext().getEngineeringSession().getHelperXYZ().getHelixFigureData(axisPoint, axisVector, startPoint, clockwise, reverse, helixType,
				heightParameter != null ? heightParameter.getDoubleValue() : 0.0, revolutionsParameter != null ? revolutionsParameter.getDoubleValue() : 0.0, pitchType,
				pitchParameter != null ? pitchParameter.getDoubleValue() : 0.0, pitchEndParameter != null ? pitchEndParameter.getDoubleValue() : 0.0, pitchRatioParameter != null ? pitchRatioParameter.getDoubleValue() : 0.0,
				taperParameter != null ? taperParameter.getAngle().getRadians() : 0.0, startConditionType,
				startTransitionAngleParameter != null ? startTransitionAngleParameter.getAngle().getRadians() : 0.0, startFlatAngleParameter != null ? startFlatAngleParameter.getAngle().getRadians() : 0.0, endConditionType,
				endTransitionAngleParameter != null ? endTransitionAngleParameter.getAngle().getRadians() : 0.0, endFlatAngleParameter != null ? endFlatAngleParameter.getAngle().getRadians() : 0.0);
		}
		public virtual IDoubleParameter getHeight()
		{
			IDoubleParameter i;
			i = heightParameter;
			return i;
		}
		public virtual int getHelixType()
		{
			int i;
			i = helixType;
			return i;
		}
		public virtual bool getParallelOrientation()
		{
			bool b;
			b = parallelOrientation;
			return b;
		}
		public virtual IDoubleParameter getPitch()
		{
			IDoubleParameter i;
			i = pitchParameter;
			return i;
		}
		public virtual IDoubleParameter getPitchEnd()
		{
			IDoubleParameter i;
			i = pitchEndParameter;
			return i;
		}
		public virtual IDoubleParameter getPitchRatio()
		{
			IDoubleParameter i;
			i = pitchRatioParameter;
			return i;
		}
		public virtual int getPitchType()
		{
			int i;
			i = pitchType;
			return i;
		}
		public virtual bool getReverse()
		{
			bool b;
			b = reverse;
			return b;
		}
		public virtual IDoubleParameter getRevolutions()
		{
			IDoubleParameter i;
			i = revolutionsParameter;
			return i;
		}
		public virtual int getStartConditionType()
		{
			int i;
			i = startConditionType;
			return i;
		}
		public virtual IAngleParameter getStartFlatAngle()
		{
			IAngleParameter b;
			b = startFlatAngleParameter;
			return b;
		}
		public virtual IAngleParameter getStartTransitionAngle()
		{
			IAngleParameter b;
			b = startTransitionAngleParameter;
			return b;
		}
		public virtual IAngleParameter getTaper()
		{
			IAngleParameter b;
			b = taperParameter;
			return b;
		}
		/// <summary>
		/// Besides the base check, the sketch needs at least one line guide primitive to serve as
		/// the axis and at least one display primitive.
		/// </summary>
		public override bool isSketchValid()
		{
			bool b;
			if (base.isSketchValid()) {
				IDesignSketch f;
				f = this.getSketch();
				if (this.getBlockPrimitivesWithLines().size() > 0 && f.countDisplayPrimitives() > 0) {
					b = true;
				}
				else {
					b = false;
				}
			}
			else {
				b = false;
			}
			return b;
		}
		/// <summary>
		/// When the first selected element is this mediator's sketch, the axis is repaired. It is
		/// kept if it is still one of the sketch's lines; otherwise it is replaced by the first
		/// line. If the sketch has no lines, the old axis is left untouched.
		/// </summary>
		public override void noteChanges(System.Object argument)
		{
			if (argument is Selection) {
				Selection b;
				b = (Selection)argument;
				System.Object a;
				a = b.getFirstSelectedElement();
				IDesignSketch d;
				d = this.getSketch();
				if (d != null && d.Equals(a)) {
					Sequence c;
					c = this.getBlockPrimitivesWithLines();
					if (c.isEmpty() == false)
						if (selectedAxis == null)
							selectedAxis = (IBlockPrimitive)c.front();
						else {
							if (c.contains(selectedAxis) == false)
								selectedAxis = (IBlockPrimitive)c.front();
						}
				}
			}
			// Runs for every argument, after any axis update.
			base.noteChanges(argument);
		}
		/// <summary>
		/// Each flag and type setter calls noteChanges only when the value differs, so setting the
		/// same value twice notifies once.
		/// </summary>
		public virtual void setClockwise(bool clockwise)
		{
			if (this.clockwise != clockwise) {
				this.clockwise = clockwise;
				this.noteChanges();
			}
		}
		public virtual void setEndConditionType(int type)
		{
			if (endConditionType != type) {
				endConditionType = type;
				this.noteChanges();
			}
		}
		/// <summary>
		/// Each parameter setter hands the raw value and the target parameter to the inherited
		/// modifyParameterValue, which decides how the value is applied.
		/// </summary>
		public virtual void setEndFlatAngle(System.Object value)
		{
			this.modifyParameterValue(endFlatAngleParameter, value);
		}
		public virtual void setEndTransitionAngle(System.Object value)
		{
			this.modifyParameterValue(endTransitionAngleParameter, value);
		}
		public virtual void setHeight(System.Object value)
		{
			this.modifyParameterValue(heightParameter, value);
		}
		public virtual void setHelixType(int type)
		{
			if (helixType != type) {
				helixType = type;
				this.noteChanges();
			}
		}
		public virtual void setParallelOrientation(bool parallel)
		{
			if (parallelOrientation != parallel) {
				parallelOrientation = parallel;
				this.noteChanges();
			}
		}
		public virtual void setPitch(System.Object value)
		{
			this.modifyParameterValue(pitchParameter, value);
		}
		public virtual void setPitchEnd(System.Object value)
		{
			this.modifyParameterValue(pitchEndParameter, value);
		}
		public virtual void setPitchRatio(System.Object value)
		{
			this.modifyParameterValue(pitchRatioParameter, value);
		}
		public virtual void setPitchType(int type)
		{
			if (pitchType != type) {
				pitchType = type;
				this.noteChanges();
			}
		}
		public virtual void setReverse(bool reverse)
		{
			if (this.reverse != reverse) {
				this.reverse = reverse;
				this.noteChanges();
			}
		}
		public virtual void setRevolutions(System.Object value)
		{
			this.modifyParameterValue(revolutionsParameter, value);
		}
		public virtual void setStartConditionType(int type)
		{
			if (startConditionType != type) {
				startConditionType = type;
				this.noteChanges();
			}
		}
		public virtual void setStartFlatAngle(System.Object value)
		{
			this.modifyParameterValue(startFlatAngleParameter, value);
		}
		public virtual void setStartTransitionAngle(System.Object value)
		{
			this.modifyParameterValue(startTransitionAngleParameter, value);
		}
		public virtual void setTaper(System.Object value)
		{
			this.modifyParameterValue(taperParameter, value);
		}
		/// <summary>
		/// Reads the parameters through their getters without null checks, so it needs
		/// onSetParameters to have filled them. The first failing check returns false.
		/// </summary>
		public virtual bool areParametersValid()
		{
			// For example, helix type 1 with height 25 and pitch 5 passes, but a pitch of 0 fails.
			// Type 0 needs height and revolutions, types 2 and 3 need pitch and revolutions, and
			// any other code is invalid.
			switch (this.getHelixType()) {
				case 1: 
					if (BoundsChecker.checkDistancePositiveNonZero(this.getHeight().getDouble()) == false || BoundsChecker.checkDistancePositiveNonZero(this.getPitch().getDouble()) == false)
						return false;
					break;
				case 2: 
				case 3: 
					if (BoundsChecker.checkDistancePositiveNonZero(this.getPitch().getDouble()) == false || BoundsChecker.checkDistancePositiveNonZero(this.getRevolutions().getDouble()) == false)
						return false;
					break;
				case 0: 
					if (BoundsChecker.checkDistancePositiveNonZero(this.getHeight().getDouble()) == false || BoundsChecker.checkDistancePositiveNonZero(this.getRevolutions().getDouble()) == false)
						return false;
					break;
				default: 
					return false;
			}
			// Pitch type 2 needs a positive pitch end, and type 1 checks the ratio only with
			// checkDistanceFromZero. Pitch types outside 0 to 2 get no check here.
			switch (this.getPitchType()) {
				case 2: 
					if (BoundsChecker.checkDistancePositiveNonZero(this.getPitchEnd().getDouble()) == false)
						return false;
					break;
				case 1: 
					if (BoundsChecker.checkDistanceFromZero(this.getPitchRatio().getDouble()) == false)
						return false;
					break;
				case 0: 
					break;
			}
			// Only condition type 1 checks its transition and flat angles; other codes leave them
			// unchecked.
			if (this.getStartConditionType() == 1) {
				if (BoundsChecker.checkAngleFromZero(this.getStartTransitionAngle().getAngle()) == false || BoundsChecker.checkAngleFromZero(this.getStartFlatAngle().getAngle()) == false)
					return false;
			}
			if (this.getEndConditionType() == 1) {
				if (BoundsChecker.checkAngleFromZero(this.getEndTransitionAngle().getAngle()) == false || BoundsChecker.checkAngleFromZero(this.getEndFlatAngle().getAngle()) == false)
					return false;
			}
			return true;
		}
		/// <summary>
		/// Fields are filled through setParameters before the selection observer is registered.
		/// </summary>
		public override void onActivate()
		{
			base.onActivate();
			this.setParameters();
			this.getContext().addCurrentSelectionObserver(rebroadcaster);
		}
		/// <summary>
		/// The axis is cleared, so the next activation picks it again in onSetParameters.
		/// </summary>
		public override void onDeactivate()
		{
			this.getContext().removeCurrentSelectionObserver(rebroadcaster);
			selectedAxis = null;
			base.onDeactivate();
		}
		/// <summary>
		/// Drops every parameter and the axis. The flags and type codes keep their values until the
		/// next onSetParameters.
		/// </summary>
		public override void onResetParameters()
		{
			base.onResetParameters();
			heightParameter = null;
			pitchParameter = null;
			revolutionsParameter = null;
			pitchRatioParameter = null;
			pitchEndParameter = null;
			taperParameter = null;
			startFlatAngleParameter = null;
			startTransitionAngleParameter = null;
			endFlatAngleParameter = null;
			endTransitionAngleParameter = null;
			selectedAxis = null;
		}
		/// <summary>
		/// With an operation being edited, each parameter comes from it, or from a new parameter
		/// built from the remembered value when the operation returns null. The flags, types,
		/// sketch selection and axis also come from it. Without an operation, everything comes from
		/// the remembered values and the axis is the sketch's first line, if it has one.
		/// </summary>
		public override void onSetParameters()
		{
			IHelixOperation c;
			c = (IHelixOperation)getCurrentOperation();
			if (c != null) {
				IDoubleParameter k;
				k = c.getHeight();
				IDoubleParameter l;
				if (k != null)
					l = k;
				else
					l = newDoubleParameter(lastHeight);
				heightParameter = l;
				IDoubleParameter i;
				i = c.getPitch();
				IDoubleParameter j;
				if (i != null)
					j = i;
				else
					j = newDoubleParameter(lastPitch);
				pitchParameter = j;
				IDoubleParameter g;
				g = c.getRevolutions();
				// Revolutions and pitch ratio are built with newScaleParameter. Height, pitch and
				// pitch end use newDoubleParameter.
				IDoubleParameter h;
				if (g != null)
					h = g;
				else
					h = newScaleParameter(lastRevolutions);
				revolutionsParameter = h;
				IDoubleParameter e;
				e = c.getPitchRatio();
				IDoubleParameter f;
				if (e != null)
					f = e;
				else
					f = newScaleParameter(lastPitchRatio);
				pitchRatioParameter = f;
				IDoubleParameter b;
				b = c.getPitchEnd();
				IDoubleParameter d;
				if (b != null)
					d = b;
				else
					d = newDoubleParameter(lastPitchEnd);
				pitchEndParameter = d;
				IAngleParameter h1;
				h1 = c.getTaper();
				IAngleParameter i1;
				if (h1 != null)
					i1 = h1;
				else
					i1 = newAngleParameter(lastTaper);
				taperParameter = i1;
				IAngleParameter f1;
				f1 = c.getStartFlatAngle();
				IAngleParameter g1;
				if (f1 != null)
					g1 = f1;
				else
					g1 = newAngleParameter(lastStartFlatAngle);
				startFlatAngleParameter = g1;
				IAngleParameter d1;
				d1 = c.getStartTransitionAngle();
				IAngleParameter e1;
				if (d1 != null)
					e1 = d1;
				else
					e1 = newAngleParameter(lastStartTransitionAngle);
				startTransitionAngleParameter = e1;
				IAngleParameter b1;
				b1 = c.getEndFlatAngle();
				IAngleParameter c1;
				if (b1 != null)
					c1 = b1;
				else
					c1 = newAngleParameter(lastEndFlatAngle);
				endFlatAngleParameter = c1;
				IAngleParameter z;
				z = c.getEndTransitionAngle();
				IAngleParameter a1;
				if (z != null)
					a1 = z;
				else
					a1 = newAngleParameter(lastEndTransitionAngle);
				endTransitionAngleParameter = a1;
				clockwise = c.getClockwise();
				reverse = c.getReverse();
				parallelOrientation = c.getParallelOrientation();
				helixType = c.getHelixType();
				pitchType = c.getPitchType();
				startConditionType = c.getStartConditionType();
				endConditionType = c.getEndConditionType();
				IDesignSketch x;
				x = c.getSketch();
				// The edited operation's sketch becomes the current selection in the context.
				if (x != null)
					getContext().select(x);
				IRemoteAxisProducerXYZ y;
				y = c.getAxisProducer();
				// If the producer is not a sketch-line producer, selectedAxis keeps its previous
				// value.
				if (y is ISketchLineAxisProducer) {
					selectedAxis = ((ISketchLineAxisProducer)y).getPrimitive();
				}
			}
			else {
				heightParameter = newDoubleParameter(lastHeight);
				pitchParameter = newDoubleParameter(lastPitch);
				revolutionsParameter = newScaleParameter(lastRevolutions);
				pitchRatioParameter = newScaleParameter(lastPitchRatio);
				pitchEndParameter = newDoubleParameter(lastPitchEnd);
				taperParameter = newAngleParameter(lastTaper);
				startFlatAngleParameter = newAngleParameter(lastStartFlatAngle);
				startTransitionAngleParameter = newAngleParameter(lastStartTransitionAngle);
				endFlatAngleParameter = newAngleParameter(lastEndFlatAngle);
				endTransitionAngleParameter = newAngleParameter(lastEndTransitionAngle);
				clockwise = lastRotationType;
				reverse = lastDirection;
				parallelOrientation = lastOrientation;
				helixType = lastHelixType;
				pitchType = lastPitchType;
				startConditionType = lastStartCondtionType;
				endConditionType = lastEndCondtionType;
				Sequence zz;
				zz = getBlockPrimitivesWithLines();
				// If the sketch has no line, the axis stays as it was, and canCommit then fails
				// while it is null.
				if (zz.isEmpty() == false)
					selectedAxis = (IBlockPrimitive)zz.front();
			}
			// The base runs last, after every field here is filled.
			base.onSetParameters();
		}
		/// <summary>
		/// getCurrentOperation is assumed non-null here, since its operator is read without a
		/// check.
		/// </summary>
		/// <summary>
		/// The helix winds about the chosen line of its own sketch, with the parameters and
		/// choices held here.
		/// </summary>
		public override ITopologyOperation newOperation()
		{
			// A new axis producer wraps the current sketch and selectedAxis on each call;
			// onSetParameters reads the primitive back from ISketchLineAxisProducer producers.
			IRemoteAxisProducerXYZ axis = getSession().newSketchLineAxisProducer(getSketch(), selectedAxis);
			// Arguments follow newHelixOperation's order, in which each transition angle comes
			// before its flat angle. This differs from the order used in onSetParameters.
			return getFactory().newHelixOperation(getOperator(), getSketch(), axis, heightParameter, pitchParameter, revolutionsParameter, pitchRatioParameter, pitchEndParameter, taperParameter, startTransitionAngleParameter, startFlatAngleParameter, endTransitionAngleParameter, endFlatAngleParameter, clockwise, reverse, parallelOrientation, helixType, pitchType, startConditionType, endConditionType);
		}

		/// <summary>
		/// Casts the current operation and reads its operator without a check, then refills every
		/// field from that operation through setParameters.
		/// </summary>
		public override void updateCurrentOperation()
		{
			IHelixOperation b;
			b = (IHelixOperation)getCurrentOperation();
			this.setOperator(b.getOperator());
			this.setParameters();
		}

		/// <summary>
		/// Called for each rebroadcast selection. As a side effect, a picked primitive with a
		/// LineUV figure becomes the axis. The candidate is returned unchanged either way, so
		/// rebroadcasting passes every object through.
		/// </summary>
		private System.Object getPossibleAxis(System.Object candidate)
		{
			System.Object c;
			if (candidate is IBlockPrimitive) {
				IBlockPrimitive a;
				a = (IBlockPrimitive)candidate;
				FigureUV b;
				b = a.getFigure();
				if (b is LineUV) {
					selectedAxis = a;
				}
			}
			c = candidate;
			return c;
		}


		/// <summary>
		/// Selection observer that sends each candidate through the mediator's getPossibleAxis. The
		/// constructor's separate Notable argument goes to the base rebroadcaster.
		/// </summary>
		public class AxisRebroadcaster : SelectionRebroadcaster {

			private HelixMediator mediator;

			public AxisRebroadcaster(HelixMediator mediator, Notable notable) : base(notable)
			{
				this.mediator = mediator;
			}

			/// <summary>
			/// Returns whatever getPossibleAxis returns, which is always the candidate itself.
			/// </summary>
			public override System.Object rebroadcastObject(System.Object candidate)
			{
				System.Object c;
				c = this.mediator.getPossibleAxis(candidate);
				return c;
			}
		}
	}
}
