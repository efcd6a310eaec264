/*
 * Builds 2D fillets between two selected lines or circular arcs in a block definition, with the
 * radius held as a parameter. The selection observer fills the two primitive slots from the
 * current selection and records a helper point for each. It then computes the intersections
 * between them, narrowing these to one when both helper points are known. canCommit and
 * isRadiusValid gate commitPendingChanges, which fixes both curves' reference figures inside a
 * change transaction while addFillet asks the session for the fillet. The first fillet creates a
 * radius reference circle and closes the parameter transaction; later fillets reuse that circle
 * until setRadius or a reset starts a new radius. The last radius, in display units, is static and
 * carried over between activations.
 */
using com.fenvovio.jgl;
using System;


namespace com.renvonix.engineering.client
{
	using Array = com.fenvovio.jgl.Array;
	using CircularArcUV = com.renvonix.geometry.CircularArcUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using IntersectionHolderUV = com.renvonix.geometry.IntersectionHolderUV;
	using LineUV = com.renvonix.geometry.LineUV;
	using PointUV = com.renvonix.geometry.PointUV;
	using VectorUV = com.renvonix.geometry.VectorUV;
	using IReferenceCircleUV = com.renvonix.constraint.IReferenceCircleUV;
	using IReferenceFigureUV = com.renvonix.constraint.IReferenceFigureUV;
	using IDoubleParameter = com.renvonix.parametrics.IDoubleParameter;
	using IParameter = com.renvonix.parametrics.IParameter;
	using IParameterTransaction = com.renvonix.parametrics.IParameterTransaction;
	using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
	public class Fillet2DMediator:BlockIntersectionMediator
	{
		/// <summary>
		/// Last committed radius in display units, shared by all instances; onActivate rescales it
		/// and resetParameters converts it back into model units for each new radius parameter.
		/// </summary>
		private static double defaultRadius = 0;

		/// <summary>
		/// Model unit factor in force when defaultRadius was last stored, used to rescale it on the
		/// next activation.
		/// </summary>
		private static double lastModelAdjustmentFactor = 0;
		
		private IEngineeringSession parameterSession;
		
		/// <summary>
		/// Intersection points between the two primitives; after a selection change it holds at
		/// most one point once both helper points are known.
		/// </summary>
		private Sequence intersections;
		
		private IBlockPrimitive firstPrimitive;
		
		private IBlockPrimitive secondPrimitive;
		
		private PointUV firstHelperPoint;
		
		private PointUV secondHelperPoint;
		
		/// <summary>
		/// Reference circle of the first committed fillet; while set, further fillets are added
		/// against it instead of creating a new radius.
		/// </summary>
		private IReferenceCircleUV radiusHolderRefCircle;
		
		/// <summary>
		/// Helper point per selected primitive, taken from the context the first time the primitive
		/// appears in the fillet pair.
		/// </summary>
		private HashMap helperPointMap;
		
		private com.renvonix.utils.SelectionObserver selectionObserver;
		
		private IDoubleParameter radius;
		
		/// <summary>
		/// Open parameter transaction in which the current radius parameter was created; it is
		/// closed when the first fillet uses the radius, or cancelled on reset or deactivation.
		/// </summary>
		private IParameterTransaction currentTransaction;
		
		/// <summary>
		/// True once a committed fillet holds the current radius parameter, so setRadius must start
		/// a new parameter instead of changing that one.
		/// </summary>
		private bool wasParameterUsed = false;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool isApplied = false;

		private java.util.Observer changeObserver = null;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Fillet2DMediator(BlockDefinitionContext context)
		:base(context)
		{
			intersections = new Array(); changeObserver = new Fillet2DMediator.CustomChangeObserver(this);
		}




		public override bool canCommit()
		{
			// The null checks come first, so isRadiusValid, which reads both figures, only runs
			// when both primitives are set.
			int t; if ((this.firstPrimitive == null || this.secondPrimitive == null || intersections.size() <= 0 || this.firstHelperPoint == null || this.secondHelperPoint == null || !isRadiusValid())) t = 0; else t = 1;
			return t != 0;
		}

		public virtual bool commitFillet()
		{
			// Reports whether addFillet succeeded during the commit.
			commitPendingChanges(); bool u = isApplied;
			return u;
		}

		public virtual Sequence getFilletPrimitives()
		{
			Sequence u = new Array(); if ((this.firstPrimitive != null)) u.add(this.firstPrimitive); if ((this.secondPrimitive != null)) u.add(this.secondPrimitive); Sequence v = u;
			return v;
		}

		public virtual double getRadius()
		{
			return radius.getDoubleValue();
		}

		public virtual IDoubleParameter getRadiusParameter()
		{
			return radius;
		}

		public virtual bool isRadiusValid()
		{
			// For two lines, the radius fits when the tangent points lie no farther than each
			// line's far endpoint, within 0.000001. Those points sit at r·cos(h)/sin(h) from the
			// lines' intersection, where h is half the angle between them. For example,
			// perpendicular lines give h = 45°, so radius 2 needs each far endpoint at least 2
			// away. Any other figure pair only needs a positive radius.
			bool u; if ((radius != null && radius.getDoubleValue() > 0)) {
				if ((firstPrimitive.getFigure() is LineUV) && (secondPrimitive.getFigure() is LineUV)) {
					// Degenerate lines, with length under 0.000001, and parallel lines have no
					// valid fillet.
					LineUV line1 = (LineUV) firstPrimitive.getFigure(); LineUV line2 = (LineUV) secondPrimitive.getFigure(); if ((line1.getLength() < 0.000001 || line2.getLength() < 0.000001)) u = false; else if ((line1.isParallel(line2))) u = false; else {
						PointUV intersection = line1.findIntersection(line2); if ((intersection == null)) u = false; else {
							// Each line's direction points from the intersection toward its
							// farther endpoint, and that distance bounds where a tangent point can
							// fall.
							double d11 = intersection.distance(line1.getStart()); double d12 = intersection.distance(line1.getEnd()); VectorUV normalized1 = new VectorUV(intersection, (d11 > d12) ? line1.getStart() : line1.getEnd()); double d2 = (double) (System.Math.Max(d11, d12)); if ((System.Math.Abs(d2) < 0.000001)) u = false; else {
								d11 = intersection.distance(line2.getStart()); d12 = intersection.distance(line2.getEnd()); double d3 = (double) (System.Math.Max(d11, d12)); if ((System.Math.Abs(d3) < 0.000001)) u = false; else {
									// The angle comes from the dot product divided by both
									// lengths; a half angle with near-zero sine means both
									// directions point the same way.
									VectorUV normalized2 = new VectorUV(intersection, (d11 > d12) ? line2.getStart() : line2.getEnd()); double halfAngle = System.Math.Acos(normalized1.dotProduct(normalized2) / d2 / d3) / 2; double sinHalf = System.Math.Sin(halfAngle); if ((System.Math.Abs(sinHalf) < 0.000001)) u = false; else {
										double distanceToTangentPoints = getRadius() * System.Math.Cos(halfAngle) / sinHalf; if ((((double) distanceToTangentPoints) > (double) d2 + 0.000001 || ((double) distanceToTangentPoints) > (double) d3 + 0.000001)) u = false; else u = true;
									}
								}
							}
						}
					}
				}
				else u = true;
			}
			else u = false;
			return u;
		}

		public virtual void setRadius(object value)
		{
			// Nothing happens without a radius parameter or when the value is unchanged.
			Fillet2DMediator filletContext = this; if ((radius != null && !radius.equalsValue(value))) {
				// A radius already bound to a committed fillet is replaced by a fresh parameter
				// and the holder circle is dropped, so the next commit calls addFirstFillet with
				// the new parameter.
				if ((wasParameterUsed)) {
					filletContext.resetParameters(); filletContext.clearRadiusHolderRefCircle();
				}
				parameterSession.setParameterValue(radius, value); noteChanges();
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void commitPendingChanges()
		{
			Fillet2DMediator context = this;
			// The radius is stored for the next activation as the physical-to-display conversion
			// times the radius, divided by the model unit factor. Both reference figures are fixed
			// while the fillet is added. Afterwards only those that were not fixed before are
			// unfixed, so existing fixes remain.
			IBlockDefinitionSession session = getContext().getSession(); lastModelAdjustmentFactor = context.getModelUnitAdjustmentFactor(); defaultRadius = getContext().getDefaultDistanceFormat().getPhysicalToDisplayUnitConversionFactor() * getRadius() / context.getModelUnitAdjustmentFactor(); IReferenceFigureUV primaryReferenceFigure1 = this.firstPrimitive.getPrimaryReferenceFigure(); IReferenceFigureUV primaryReferenceFigure2 = this.secondPrimitive.getPrimaryReferenceFigure(); bool firstIsFixed = primaryReferenceFigure1.isFixed(); bool secondIsFixed = primaryReferenceFigure2.isFixed(); session.openChangeTransaction(); session.fixReferenceFigure(primaryReferenceFigure1); session.fixReferenceFigure(primaryReferenceFigure2); this.isApplied = context.addFillet(); if ((!firstIsFixed))
				session.unfixReferenceFigure(primaryReferenceFigure1); if ((!secondIsFixed))
				session.unfixReferenceFigure(primaryReferenceFigure2); session.evaluateMinimumDefinition(); session.closeChangeTransaction(); setCurrentInterestArea(BlockDefinitionMediator.UPDATE); setCurrentInterestArea(BlockDefinitionMediator.SELECT_PRIMITIVE); getContext().clearSelection();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			// defaultRadius is rescaled from the factor it was stored under to the current one: 5
			// stored under factor 2 becomes 5 × 2 / 4 = 2.5 under factor 4.
			Fillet2DMediator context = this; defaultRadius = defaultRadius * lastModelAdjustmentFactor / context.getModelUnitAdjustmentFactor(); lastModelAdjustmentFactor = context.getModelUnitAdjustmentFactor(); base.onActivate(); if ((getContext().getCustomChangeAlerter() != null)) {
				getContext().getCustomChangeAlerter().addObserver(changeObserver);
			}
			// The parameter session, helper map and selection observer must exist before
			// initializeState, which uses all three.
			parameterSession = getSession().getParameterSession();
			helperPointMap = new HashMap(); selectionObserver = new Fillet2DMediator.FilletSelectionObserver(this); com.renvonix.utils.Selection selection = getContext().getPrimitiveSelection(); selection.addObserver((com.renvonix.utils.SelectionObserver) this.selectionObserver); selectionObserver.reset(selection); context.initializeState();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			// Any radius parameter still in its open transaction is cancelled before the observers
			// are removed and the slots emptied.
			Fillet2DMediator context = this; base.onDeactivate(); context.discardCurrentTransaction(); if ((getContext().getCustomChangeAlerter() != null)) {
				getContext().getCustomChangeAlerter().deleteObserver(changeObserver);
			}
			com.renvonix.utils.Selection selection = getContext().getPrimitiveSelection(); selection.deleteObserver((com.renvonix.utils.SelectionObserver) this.selectionObserver); context.clearRadiusHolderRefCircle(); firstPrimitive = null; secondPrimitive = null; firstHelperPoint = null; secondHelperPoint = null;
		}

		private bool addFillet()
		{
			Fillet2DMediator context = this; if ((this.radiusHolderRefCircle == null)) {
				// The first fillet gets a dimension annotation in radial format when the default
				// style's diametric option is 0 or 3, otherwise in diametric format, and receives
				// the radius parameter itself.
				DimensionStyle defaultDimensionStyle = getContext().getDefaultDimensionStyle(); UnitOptions unitOptions = getContext().getUnitOptions(); bool isRadial = defaultDimensionStyle.diametricDimensionOption == 0 || defaultDimensionStyle.diametricDimensionOption == 3; MeasurementFormat measurementFormat; if ((isRadial)) measurementFormat = getContext().getDefaultRadialFormat(); else measurementFormat = getContext().getDefaultDiametricFormat(); Tolerance tolerance = new Tolerance(defaultDimensionStyle, false); Measurement measurement = new Measurement(0, measurementFormat, tolerance); DimensionAnnotation.updateForModifiedDimensionStyle(measurement, 1, null, isRadial, defaultDimensionStyle, false); DimensionAnnotation dimensionAnnotation = new DimensionAnnotation(defaultDimensionStyle, unitOptions, getHeaderProperties(getContext()), measurement, new com.renvonix.utils.TextBundle(defaultDimensionStyle.dimTextFont)); IBlockPrimitive blockPrimitive = getSession().addFirstFillet(this.firstPrimitive, this.secondPrimitive, this.intersections, this.firstHelperPoint, this.secondHelperPoint, radius, dimensionAnnotation, getHeaderProperties(getContext())); if ((blockPrimitive == null))
					return false;
				// The new fillet's primary reference figure becomes the radius holder, and the
				// open transaction that created the radius parameter is submitted; on the failure
				// return above, neither happens.
				this.radiusHolderRefCircle = (IReferenceCircleUV) blockPrimitive.getPrimaryReferenceFigure(); context.submitCurrentTransaction(); wasParameterUsed = true;
			}
			else {
				// Later fillets receive the holder circle in place of the radius parameter.
				EntityHeaderProperties headerProperties = new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null); getSession().addNextFillet(this.firstPrimitive, this.secondPrimitive, this.intersections, this.firstHelperPoint, this.secondHelperPoint, this.radiusHolderRefCircle, headerProperties);
			}
			return true;
		}

		private void buildIntersections(IBlockPrimitive source, IBlockPrimitive target)
		{
			// Intersections are emptied first, so identical figures or a missing result leave none
			// and canCommit fails.
			intersections.clear(); FigureUV f1 = source.getFigure(); FigureUV f2 = target.getFigure(); if (!f1.Equals(f2)) {
				setTarget(source, target); IntersectionHolderUV holder = findFilletIntersectionPoints(); if ((holder != null)) {
					Sequence points = holder.getIntersections(); if ((points != null)) intersections = points;
				}
			}
		}

		private void clearRadiusHolderRefCircle()
		{
			radiusHolderRefCircle = null; noteChanges();
		}

		private void discardCurrentTransaction()
		{
			if ((currentTransaction != null)) {
				if ((currentTransaction.isOpen())) parameterSession.cancelParameterTransaction(); currentTransaction = null;
			}
		}

		private Sequence getValidIntersections(Sequence intersections, PointUV firstHelper, PointUV secondHelper)
		{
			// With two or more points only the first and last are compared; the one with the
			// smaller total distance to the two helper points is kept. For example, sums 3 + 4 = 7
			// against 6 + 5 = 11 keep the first point.
			Sequence valids; if ((intersections.size() == 1))
				valids = intersections; else {
				Array newValids = new Array(); PointUV p1 = (PointUV) intersections.front(); PointUV p2 = (PointUV) intersections.back(); double d11 = p1.distance(firstHelper), d12 = p1.distance(secondHelper); double d21 = p2.distance(firstHelper), d22 = p2.distance(secondHelper); double d1 = d11 + d12; double d2 = d21 + d22; if ((d1 < d2))
					newValids.add(p1); else newValids.add(p2); valids = (Sequence) newValids.MemberwiseClone();
			}
			return valids;
		}

		private void initializeState()
		{
			// Resets for a new fillet chain: the holder circle and helper points are cleared, and
			// the parameter transaction is replaced with a new open one holding a radius built
			// from defaultRadius. The selection is then re-read as if it had just changed.
			Fillet2DMediator context = this; context.clearRadiusHolderRefCircle(); helperPointMap.clear(); if ((currentTransaction != null))
				context.discardCurrentTransaction(); context.prepareCurrentTransaction(); context.resetParameters(); selectionObserver.updateSelectionObserver(getContext().getPrimitiveSelection(), null); noteChanges();
		}

		private bool isValidSelection(IBlockPrimitive primitive)
		{
			bool u; if ((primitive != null) && (!primitive.isDriven())) {
				// Only lines and circular arcs that are not guide primitives qualify.
				FigureUV f = primitive.getFigure(); Sequence guidePrimitives = getContext().getDefinition().getGuidePrimitives(); int t; if ((primitive != null && !guidePrimitives.contains(primitive) && ((f is LineUV) || (f is CircularArcUV)))) t = 1; else t = 0; u = t != 0;
			}
			else u = false;
			return u;
		}

		private IDoubleParameter newDoubleParameter(double value)
		{
			return parameterSession.newDoubleParameter(null, new java.lang.Double(value));
		}

		private void prepareCurrentTransaction()
		{
			int t;
			// Only one parameter transaction may be open at a time; the assert checks that none
			// is.
			if ((currentTransaction != null)) t = 0; else t = 1; com.renvonix.utils.ErrorHandling.assert(t != 0); currentTransaction = parameterSession.openParameterTransaction();
		}

		private void resetParameters()
		{
			Fillet2DMediator context = this; if ((currentTransaction == null)) context.prepareCurrentTransaction();
			// The new parameter is created in the open transaction, converted from display units,
			// and is not yet bound to a fillet.
			radius = context.newDoubleParameter(context.displayToModelDistanceUnits(defaultRadius)); wasParameterUsed = false;
		}

		private void submitCurrentTransaction()
		{
			int t;
			// Requires an open transaction, which it closes and forgets.
			if ((currentTransaction == null)) t = 0; else t = 1; com.renvonix.utils.ErrorHandling.assert(t != 0); parameterSession.closeParameterTransaction(); currentTransaction = null;
		}

		private void updateHelperPoints(Sequence filletPrimitives)
		{
			// A primitive's helper point is taken only once, when it first enters the pair, so
			// later selection changes keep that point.
			ForwardIterator iter = filletPrimitives.start(); while ((!iter.atEnd())) {
				IBlockPrimitive p = (IBlockPrimitive) iter.nextElement(); if ((p != null) && (helperPointMap.get(p) == null)) {
					PointUV helper = getContext().getHelperPoint(p); if ((helper != null))
						helperPointMap.add(p, helper);
				}
			}
			// Entries for primitives no longer in the pair are removed.
			HashMapIterator hiter = helperPointMap.begin(); while ((!hiter.atEnd())) {
				IBlockPrimitive p = (IBlockPrimitive) hiter.key(); if ((!filletPrimitives.contains(p))) helperPointMap.remove(p); hiter.advance();
			}
		}

		private void updatePrimitives(Sequence selectedPrimitives)
		{
			// With at most two selected, the slots follow selection order and invalid entries
			// become empty, so the order of picks decides which primitive is first.
			Fillet2DMediator context = this; int size = selectedPrimitives.size(); if (size <= 2) {
				firstPrimitive = (size >= 1) ? (IBlockPrimitive) selectedPrimitives.at(0) : null;
				secondPrimitive = (size >= 2) ? (IBlockPrimitive) selectedPrimitives.at(1) : null; if ((!context.isValidSelection(firstPrimitive))) firstPrimitive = null; if ((!context.isValidSelection(secondPrimitive))) secondPrimitive = null;
			}
			else {
				// A single pass over the selection fills the empty slots it can; a slot stays
				// empty if the selection lacks enough valid, distinct primitives.
				if (getFilletPrimitives().size() < 2) {
					ForwardIterator iter = selectedPrimitives.start(); while ((!iter.atEnd())) {
						IBlockPrimitive p = (IBlockPrimitive) iter.nextElement(); if ((context.isValidSelection(p))) {
							if (firstPrimitive == null && !p.Equals(secondPrimitive))
								firstPrimitive = p; else if (secondPrimitive == null && !p.Equals(firstPrimitive))
								secondPrimitive = p;
						}
					}
				}
			}
		}

		/// <summary>
		/// Header properties carry the context's current entity layer.
		/// </summary>
		private static EntityHeaderProperties getHeaderProperties(EngineeringContext context)
		{
			return new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
		}


		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Observer;")]
		public class CustomChangeObserver:java.util.Observer
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private Fillet2DMediator mediator;
            
			/// <summary>
			/// Any custom change reported by the context restarts the mediator's state, dropping
			/// the radius chain and any radius parameter still in an open transaction.
			/// </summary>
			public virtual void  update(java.util.Observable sender, object argument)
			{
				mediator.initializeState();
			}
			
			public CustomChangeObserver(Fillet2DMediator t)
			{
				mediator = t; if ((mediator == null))
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this); object o = base.MemberwiseClone();
				return o;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class FilletSelectionObserver:com.renvonix.utils.SelectionObserver
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private Fillet2DMediator mediator;
            
			public override void  updateSelectionObserver(com.renvonix.utils.Selection selection, object argument)
			{
				// Slots are updated before helper points, and helper points before intersections,
				// because each step reads the previous one's result.
				mediator.updatePrimitives(mediator.getSelectedPrimitives()); Sequence filletPrimitives = mediator.getFilletPrimitives(); mediator.updateHelperPoints(filletPrimitives);
				if ((mediator.firstPrimitive != null) && (mediator.secondPrimitive != null)) {
					mediator.buildIntersections(mediator.firstPrimitive, mediator.secondPrimitive); if ((mediator.intersections.size() > 0)) {
						// Narrowing to one intersection only happens when both helper points are
						// known; otherwise every intersection found is kept.
						mediator.firstHelperPoint = (PointUV) mediator.helperPointMap.get(mediator.firstPrimitive); mediator.secondHelperPoint = (PointUV) mediator.helperPointMap.get(mediator.secondPrimitive); if ((mediator.firstHelperPoint != null) && (mediator.secondHelperPoint != null))
							mediator.intersections = mediator.getValidIntersections(mediator.intersections, mediator.firstHelperPoint, mediator.secondHelperPoint);
					}
				}
				mediator.noteChanges(selection);
			}
			
			public FilletSelectionObserver(Fillet2DMediator t)
			{
				mediator = t; if ((mediator == null))
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this); object o = base.MemberwiseClone();
				return o;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
