/*
 * Builds a fillet, a circular arc primitive that joins two block primitives whose figures are
 * lines, circular arcs or elliptical arcs, and records it as points and constraints in a
 * BlockDefinitionSession. addFillet stores its inputs in fields and sends the two figures through
 * a two-level router. The start router picks an inner router by one figure's type, and that
 * router's connector calls one of three implement methods. Each method picks an end holder on each
 * figure, creates the fillet points and the arc, records coincident and tangent constraints, and
 * evaluates the session while both source figures are held fixed. The result comes back through
 * the filletPrimitive field, so calls share instance state.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.constraint.server;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.utils;
using java.lang;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.server
{
	
	
	public class FilletConsort:CornerConsort
	{
		public const bool FIRST_PRIMITIVE = true;
		public const bool SECOND_PRIMITIVE = false;
		
		/// <summary>
		/// Guide points, one per figure in field order. They choose which figure end is used,
		/// become the fillet arc's end and tangent points, and set the arc's orientation.
		/// </summary>
		private PointUV indicator1;
		private PointUV indicator2;
		
		/// <summary>
		/// Candidate intersection points of the two figures. getIntersection reads only the front
		/// and the back element.
		/// </summary>
		private Sequence intersections;
		/// <summary>
		/// Output slot for the current call. Only the implement methods assign it, and addFillet
		/// returns it.
		/// </summary>
		private BlockPrimitive filletPrimitive;
		private double filletRadius;
		/// <summary>
		/// After initialize, primitive1 holds addFillet's second argument and primitive2 its first,
		/// matching the argument reversal done by ArgumentRouteConnector.
		/// </summary>
		private BlockPrimitive primitive1;
		private BlockPrimitive primitive2;
		
		/// <summary>
		/// Inner routers, one per figure type of the first figure. Their connectors are keyed by
		/// the type of the other figure.
		/// </summary>
		private Router axisRouter;
		private Router circularArcRouter;
		private Router ellipticalArcRouter;
		
		/// <summary>
		/// Entry router, keyed by figure type. Each entry forwards to one inner router through an
		/// ArgumentRouteConnector.
		/// </summary>
		private Router startRouter;
		
		
		/// <summary>
		/// Forwards to an inner router with the two arguments swapped. The figure that selected
		/// this connector therefore becomes the second argument of the inner call.
		/// </summary>
		private class ArgumentRouteConnector:IRouteConnector
		{
			
			private Router argumentRouter;
			
			public ArgumentRouteConnector(Router argumentRouter)
			{
				this.argumentRouter = argumentRouter;
			}
			
			public  virtual void  execute(System.Object object_Renamed, System.Object argument)
			{
				argumentRouter.execute(argument, object_Renamed);
			}
			/// <summary>
			/// Calls ObjectImpl.clone and then returns the shallow copy from base.MemberwiseClone,
			/// so the copy shares the same argumentRouter.
			/// </summary>
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		/// <summary>
		/// Line-with-line case: both arguments are cast to LineUV and go to the two-line
		/// implementFilletDefinition.
		/// </summary>
		public class FigureAxisRouteConnector:IRouteConnector
		{
			public FigureAxisRouteConnector(FilletConsort enclosing)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(FilletConsort enclosing)
			{
				this.enclosing = enclosing;
			}
			private FilletConsort enclosing;
			
			public  virtual void  execute(System.Object object_Renamed, System.Object assumedAxis)
			{
				enclosing.implementFilletDefinition((LineUV) object_Renamed, (LineUV) assumedAxis);
			}
			/// <summary>
			/// Returns a shallow copy, so the clone still points at the same enclosing
			/// FilletConsort.
			/// </summary>
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		/// <summary>
		/// Used when the first figure is a line and the other is a circular arc. The arc is passed
		/// first, which matches the (FigureUV, LineUV) overload.
		/// </summary>
		public class FigureCircularArcRouteConnector:IRouteConnector
		{
			public FigureCircularArcRouteConnector(FilletConsort enclosing)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(FilletConsort enclosing)
			{
				this.enclosing = enclosing;
			}
			private FilletConsort enclosing;
			
			public  virtual void  execute(System.Object object_Renamed, System.Object assumedAxis)
			{
				enclosing.implementFilletDefinition((FigureUV) object_Renamed, (LineUV) assumedAxis);
			}
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		/// <summary>
		/// Same as the circular case, but for an elliptical arc paired with a line.
		/// </summary>
		public class FigureEllipticalArcRouteConnector:IRouteConnector
		{
			public FigureEllipticalArcRouteConnector(FilletConsort enclosing)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(FilletConsort enclosing)
			{
				this.enclosing = enclosing;
			}
			private FilletConsort enclosing;
			
			public  virtual void  execute(System.Object object_Renamed, System.Object assumedAxis)
			{
				enclosing.implementFilletDefinition((FigureUV) object_Renamed, (LineUV) assumedAxis);
			}
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		/// <summary>
		/// Line-then-circular-arc order. The (LineUV, FigureUV) overload swaps the primitives
		/// before delegating.
		/// </summary>
		public class CircularAxisRouteConnector:IRouteConnector
		{
			public CircularAxisRouteConnector(FilletConsort enclosing)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(FilletConsort enclosing)
			{
				this.enclosing = enclosing;
			}
			private FilletConsort enclosing;
			
			public  virtual void  execute(System.Object object_Renamed, System.Object assumedCircularArc)
			{
				enclosing.implementFilletDefinition((LineUV) object_Renamed, (FigureUV) assumedCircularArc);
			}
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		/// <summary>
		/// Two circular arcs go to implementFilletDefinitionOnArcs, which uses no projection or
		/// halving of the guide points.
		/// </summary>
		public class CircularCircularArcRouteConnector:IRouteConnector
		{
			public CircularCircularArcRouteConnector(FilletConsort enclosing)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(FilletConsort enclosing)
			{
				this.enclosing = enclosing;
			}
			private FilletConsort enclosing;
			
			public  virtual void  execute(System.Object object_Renamed, System.Object assumedCircularArc)
			{
				enclosing.implementFilletDefinitionOnArcs((FigureUV) object_Renamed, (CircularArcUV) assumedCircularArc);
			}
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		/// <summary>
		/// Circular arc as the selecting figure and an elliptical arc as the key. The second
		/// argument is still the circular arc.
		/// </summary>
		public class CircularEllipticalArcRouteConnector:IRouteConnector
		{
			public CircularEllipticalArcRouteConnector(FilletConsort enclosing)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(FilletConsort enclosing)
			{
				this.enclosing = enclosing;
			}
			private FilletConsort enclosing;
			
			public  virtual void  execute(System.Object object_Renamed, System.Object assumedCircularArc)
			{
				enclosing.implementFilletDefinitionOnArcs((FigureUV) object_Renamed, (CircularArcUV) assumedCircularArc);
			}
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		/// <summary>
		/// Line key with an elliptical arc as the selecting figure. This reaches the swapping
		/// (LineUV, FigureUV) overload.
		/// </summary>
		public class EllipticalAxisRouteConnector:IRouteConnector
		{
			public EllipticalAxisRouteConnector(FilletConsort enclosing)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(FilletConsort enclosing)
			{
				this.enclosing = enclosing;
			}
			private FilletConsort enclosing;
			
			public  virtual void  execute(System.Object object_Renamed, System.Object assumedEllipticalArc)
			{
				enclosing.implementFilletDefinition((LineUV) object_Renamed, (FigureUV) assumedEllipticalArc);
			}
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		/// <summary>
		/// Elliptical arc as the selecting figure with a circular-arc key. Both are treated as
		/// FigureUV by the arcs method.
		/// </summary>
		public class EllipticalCircularArcRouteConnector:IRouteConnector
		{
			public EllipticalCircularArcRouteConnector(FilletConsort enclosing)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(FilletConsort enclosing)
			{
				this.enclosing = enclosing;
			}
			private FilletConsort enclosing;
			
			public  virtual void  execute(System.Object object_Renamed, System.Object assumedEllipticalArc)
			{
				enclosing.implementFilletDefinitionOnArcs((FigureUV) object_Renamed, (EllipticalArcUV) assumedEllipticalArc);
			}
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		/// <summary>
		/// Two elliptical arcs. This is handled by the same arcs method as the circular pairs.
		/// </summary>
		public class EllipticalEllipticalArcRouteConnector:IRouteConnector
		{
			public EllipticalEllipticalArcRouteConnector(FilletConsort enclosing)
			{
				InitBlock(enclosing);
			}
			private void  InitBlock(FilletConsort enclosing)
			{
				this.enclosing = enclosing;
			}
			private FilletConsort enclosing;
			
			public  virtual void  execute(System.Object object_Renamed, System.Object assumedEllipticalArc)
			{
				enclosing.implementFilletDefinitionOnArcs((FigureUV) object_Renamed, (EllipticalArcUV) assumedEllipticalArc);
			}
			public new virtual System.Object MemberwiseClone()
			{
				System.Object tempObject;
				ObjectImpl.clone(this);
				tempObject = base.MemberwiseClone();
				return tempObject;
			}
			public override System.String ToString()
			{
				System.String temp;
				temp = ObjectImpl.jloToString(this);
				return temp;
			}
		}
		
		
		/// <summary>
		/// InitBlock must run first because the register calls below need the routers to exist. The
		/// start router can be filled before the inner routers because ArgumentRouteConnector keeps
		/// only a reference.
		/// </summary>
		public FilletConsort(BlockDefinitionSession session):base(session)
		{
			InitBlock();
			initializeStartRouter();
			initializeAxisRouter();
			initializeCircularArcRouter();
			initializeEllipticalArcRouter();
		}
		
		/// <summary>
		/// Synchronized on the instance because the fields hold per-call state, and concurrent
		/// calls on one instance would overwrite each other's inputs and result.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		virtual public BlockPrimitive addFillet(BlockPrimitive primitive1, BlockPrimitive primitive2, Sequence intersections, PointUV indicator1, PointUV indicator2, double filletRadius)
		{
			
			// Stores the inputs crossed: field primitive1 and indicator1 come from the second
			// primitive and second indicator.
			initialize(primitive1, primitive2, intersections, indicator1, indicator2, filletRadius);
			// Cleared so that a call reaching no implement method returns null instead of the
			// previous result.
			filletPrimitive = null;
			// Passes the figures in argument order. ArgumentRouteConnector reverses them, so
			// figure1 in the implement methods belongs to field primitive1.
			startRouter.execute(primitive1.getFigure(), primitive2.getFigure());
			return filletPrimitive;
		}
		
		/// <summary>
		/// Chooses one of a line's two end reference points by using q (the intersection) and d (a
		/// guide point). A point within 1e-6 of q wins directly; otherwise the domain of q relative
		/// to the p1-p2 line decides (1 gives p1, 2 gives p2).
		/// </summary>
		private ReferencePointUV getActivatedBoundaryPoint(ReferencePointUV p1, ReferencePointUV p2, PointUV q, PointUV d)
		{
			
			DomainFinder domainFinder = new DomainFinder();
			PointUV p1Point = p1.getPoint();
			PointUV p2Point = p2.getPoint();
			
			LineUV line = new LineUV(p1Point, p2Point);
			
			int domain = 0;
			
			ReferencePointUV activated;
			PointUV axisPoint;
			// Short-circuit: when q coincides with p1, the domain is never computed and stays 0.
			// This does not matter because that branch returns p1.
			if (p1Point.distance(q) < 1e-6 || (domain = domainFinder.getDomain(line, q)) == 1)
			{
				activated = p1;
			}
			else if (p2Point.distance(q) < 1e-6 || domain == 2)
			{
				activated = p2;
			}
			else
			{
				// The domain was neither 1 nor 2. A new line runs from d's foot on the p1-p2 axis
				// to q. If p1 falls in domain 1 of that line, p2 is chosen; otherwise p1 is
				// chosen.
				axisPoint = line.asAxis().getPointProjection(d);
				
				line = new LineUV(axisPoint, q);
				if (domainFinder.getDomain(line, p1Point) == 1)
				{
					activated = p2;
				}
				else
				{
					activated = p1;
				}
			}
			return activated;
		}
		
		/// <summary>
		/// Arc counterpart of getActivatedBoundaryPoint. It returns a plain point, either the arc's
		/// start or its end.
		/// </summary>
		private PointUV getActivatedArcBoundaryPoint(CircularArcUV arc, PointUV q, PointUV d)
		{
			
			DomainFinder domainFinder = new DomainFinder();
			PointUV center = arc.getCenter();
			
			PointUV start = null;
			PointUV end = null;
			
			int domain = domainFinder.getDomain(arc, q);
			
			PointUV activated;
			// This branch is taken when q's domain relative to the arc is 0 and q is not within
			// 1e-6 of both ends at once.
			if ((arc.getStart().distance(q) > 1e-6 || arc.getEnd().distance(q) > 1e-6) && domain == 0)
			{
				if (arc.getStart().distance(q) < 1e-6)
				{
					activated = arc.getStart();
				}
				else if (arc.getEnd().distance(q) < 1e-6)
				{
					activated = arc.getEnd();
				}
				else
				{
					// Orders the ends by the arc's handedness, so start and end below follow one
					// consistent direction whichever way the arc is stored.
					if (!arc.isRightHandRule())
					{
						start = arc.getStart();
						end = arc.getEnd();
					}
					else
					{
						end = arc.getStart();
						start = arc.getEnd();
					}
					
					// Builds the sub-arc from the ordered start to q. If d lies in domain 0 of
					// that sub-arc, the start is chosen; otherwise the end is chosen.
					CircularArcUV halfArc = new CircularArcUV(center, start, q, true);
					if (domainFinder.getDomain(halfArc, d) == 0)
					{
						activated = start;
					}
					else
					{
						activated = end;
					}
				}
			}
			else
			{
				start = arc.getStart();
				end = arc.getEnd();
				// Fallback chooses the end nearer q. For example, distances of 3 to start and 5 to
				// end give start; a tie gives end because the test is strict.
				if (q.distance(start) < q.distance(end))
				{
					activated = start;
				}
				else
				{
					activated = end;
				}
			}
			return activated;
		}
		
		/// <summary>
		/// Returns true when the cross product of (indicator1 - intersection) and (indicator2 -
		/// intersection) is negative. For example, with intersection (0,0), indicator1 (0,1) and
		/// indicator2 (1,0), 0*0 - 1*1 = -1 gives true. The reverse order gives false, and
		/// collinear points (0) also give false.
		/// </summary>
		private bool getFilletArcOrientation(PointUV indicator1, PointUV indicator2, PointUV intersection)
		{
			PointUV diff1 = indicator1.subtract(intersection);
			PointUV diff2 = indicator2.subtract(intersection);
			
			return ((diff1.u * diff2.v - diff1.v * diff2.u) < 0)?true:false;
		}
		
		/// <summary>
		/// Uses the front candidate unless there are several candidates and the back one is
		/// strictly nearer indicator1. For example, front (0,0), back (10,0) and indicator1 (8,0)
		/// give distances 8 and 2, so the back is chosen. Middle elements are never considered.
		/// </summary>
		private PointUV getIntersection()
		{
			PointUV intersection = (PointUV) intersections.front();
			
			if (intersections.size() > 1)
			{
				PointUV altIntersection = (PointUV) intersections.back();
				intersection = (indicator1.distance(intersection) > indicator1.distance(altIntersection))?altIntersection:intersection;
			}
			return intersection;
		}
		
		/// <summary>
		/// Line-with-line fillet. Both guide points are projected and pulled toward the
		/// intersection before end selection.
		/// </summary>
		private void  implementFilletDefinition(LineUV figure1, LineUV figure2)
		{
			
			PointUV intersection = getIntersection();
			
			ReferenceFigureUV rf1 = primitive1.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV rf2 = primitive2.getPrimaryReferenceFigureLocal();
			
			bool fixed1 = rf1.isFixed();
			bool fixed2 = rf2.isFixed();
			
			// The original fixed flags are saved so that only figures fixed here are unfixed at
			// the end. The restore runs only if the steps in between return normally.
			rf1.fix();
			rf2.fix();
			
			ReferencePointUV rpf1End1 = primitive1.getReferencePointLocal(figure1.getStart());
			ReferencePointUV rpf1End2 = primitive1.getReferencePointLocal(figure1.getEnd());
			ReferencePointUV rpf2End1 = primitive2.getReferencePointLocal(figure2.getStart());
			ReferencePointUV rpf2End2 = primitive2.getReferencePointLocal(figure2.getEnd());
			
			// Projection puts each guide point on its own line, so the fillet points start on the
			// figures.
			indicator1 = figure1.getProjection(indicator1);
			indicator2 = figure2.getProjection(indicator2);
			
			// Halves the gap until the guide point is within 2.5 radii of the intersection. For
			// example, with radius 2 and a distance of 20, the loop gives 10, then 5, and stops
			// because 5 is not greater than 5.
			while (indicator1.distance(intersection) > 2.5 * filletRadius)
			{
				indicator1 = PointUV.midPoint(indicator1, intersection);
			}
			
			while (indicator2.distance(intersection) > 2.5 * filletRadius)
			{
				indicator2 = PointUV.midPoint(indicator2, intersection);
			}
			
			// The chosen end depends on the pulled guide points, so these calls must come after
			// the loops above.
			PointUV boundary1 = getActivatedBoundaryPoint(rpf1End1, rpf1End2, intersection, indicator1).getPoint(); // figure 1 end point
			PointUV boundary2 = getActivatedBoundaryPoint(rpf2End1, rpf2End2, intersection, indicator2).getPoint(); // figure 2 end point
			
			IPointHolderUV endHolder1 = figure1.getNearestEndHolder(boundary1);
			IPointHolderUV endHolder2 = figure2.getNearestEndHolder(boundary2);
			
			// prepareEndPoint is inherited and runs for both figures before the new points are
			// attached to their end holders.
			prepareEndPoint(endHolder1, primitive1);
			prepareEndPoint(endHolder2, primitive2);
			
			// The center starts at the midpoint of the two fillet points. The recorded constraints
			// and the evaluation below then act on it.
			ReferencePointUV center = getSession().newReferencePointLocal(PointUV.midPoint(indicator1, indicator2));
			ReferencePointUV fillet1 = getSession().newReferencePointLocal(indicator1);
			ReferencePointUV fillet2 = getSession().newReferencePointLocal(indicator2);
			
			// Each fillet point becomes dependent on its figure's chosen end holder, lies on its
			// figure, and is added to its primitive.
			getSession().recordAddDependentPoint(fillet1, endHolder1);
			getSession().recordAddDependentPoint(fillet2, endHolder2);
			getSession().recordConstrainCoincident(rf1, fillet1);
			getSession().recordConstrainCoincident(rf2, fillet2);
			
			getSession().recordAddReferenceFigure(primitive1, fillet1);
			getSession().recordAddReferenceFigure(primitive2, fillet2);
			
			// The arc runs from fillet1 to fillet2, and its orientation comes from the guide
			// points' turn around the intersection.
			filletPrimitive = (BlockPrimitive) getSession().newCircularArcPrimitive(center, fillet1, fillet2, getFilletArcOrientation(indicator1, indicator2, intersection), true, false, getSession().getHeaderProperties());
			ReferenceCircleUV filletFigure = (ReferenceCircleUV) filletPrimitive.getPrimaryReferenceFigureLocal();
			
			// Tangency is recorded at each guide point between the fillet circle and the matching
			// source figure.
			getSession().recordConstrainTangent(filletFigure, indicator1, rf1, indicator1);
			getSession().recordConstrainTangent(filletFigure, indicator2, rf2, indicator2);
			
			// Evaluation happens while both source figures are still fixed.
			getSession().evaluateMinimumDefinition();
			
			if (!fixed1)
			{
				rf1.unfix();
			}
			if (!fixed2)
			{
				rf2.unfix();
			}
		}
		
		/// <summary>
		/// Reached when the line belongs to field primitive1. Swapping the primitives and
		/// indicators makes primitive1 own the arc so that the (FigureUV, LineUV) overload sees a
		/// consistent pairing.
		/// </summary>
		private void  implementFilletDefinition(LineUV axis, FigureUV arc)
		{
			
			switchBlockPrimitives();
			implementFilletDefinition(arc, axis);
		}
		
		/// <summary>
		/// Arc-with-line fillet, where figure1 is the arc of primitive1 and figure2 is the line of
		/// primitive2. Only the line's guide point is projected and pulled; indicator1 is used as
		/// given.
		/// </summary>
		private void  implementFilletDefinition(FigureUV figure1, LineUV figure2)
		{
			
			ReferenceFigureUV rf1 = primitive1.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV rf2 = primitive2.getPrimaryReferenceFigureLocal();
			
			bool fixed2 = rf2.isFixed();
			bool fixed1 = rf1.isFixed();
			
			rf2.fix();
			rf1.fix();
			
			IPointHolderUV endHolder1 = null;
			IPointHolderUV endHolder2 = null;
			
			PointUV intersection = getIntersection();
			ReferencePointUV rpf1End1 = primitive1.getReferencePointLocal(figure1.getStart());
			ReferencePointUV rpf1End2 = primitive1.getReferencePointLocal(figure1.getEnd());
			ReferencePointUV rpf2End1 = primitive2.getReferencePointLocal(figure2.getStart());
			ReferencePointUV rpf2End2 = primitive2.getReferencePointLocal(figure2.getEnd());
			
			PointUV boundary1 = null;
			// Only indicator2 is projected onto its figure, because getProjection is called only
			// on the line here.
			indicator2 = figure2.getProjection(indicator2);
			
			while (indicator2.distance(intersection) > 2.5 * filletRadius)
			{
				indicator2 = PointUV.midPoint(indicator2, intersection);
			}
			
			
			// Circular arcs use the arc-specific selection. Elliptical arcs fall back to the line
			// test on the chord through their end reference points.
			if (figure1 is CircularArcUV)
			{
				boundary1 = getActivatedArcBoundaryPoint((CircularArcUV) figure1, intersection, indicator1);
			}
			else
			{
				boundary1 = getActivatedBoundaryPoint(rpf1End1, rpf1End2, intersection, indicator1).getPoint();
			}
			
			PointUV boundary2 = getActivatedBoundaryPoint(rpf2End1, rpf2End2, intersection, indicator2).getPoint();
			
			endHolder1 = figure1.getNearestEndHolder(boundary1);
			endHolder2 = figure2.getNearestEndHolder(boundary2);
			
			prepareEndPoint(endHolder1, primitive1);
			prepareEndPoint(endHolder2, primitive2);
			
			ReferencePointUV center = getSession().newReferencePointLocal(PointUV.midPoint(indicator1, indicator2));
			// Despite the names, fillet2 sits at indicator1 and belongs to figure1 and primitive1,
			// while fillet1 sits at indicator2 on the line.
			ReferencePointUV fillet2 = getSession().newReferencePointLocal(indicator1);
			ReferencePointUV fillet1 = getSession().newReferencePointLocal(indicator2);
			
			getSession().recordAddDependentPoint(fillet2, endHolder1);
			getSession().recordAddDependentPoint(fillet1, endHolder2);
			getSession().recordConstrainCoincident(rf1, fillet2);
			getSession().recordConstrainCoincident(rf2, fillet1);
			
			getSession().recordAddReferenceFigure(primitive1, fillet2);
			getSession().recordAddReferenceFigure(primitive2, fillet1);
			
			// The arc runs from the arc-side point to the line-side point, and orientation is
			// computed from indicator1 and indicator2 in that same order.
			filletPrimitive = (BlockPrimitive) getSession().newCircularArcPrimitive(center, fillet2, fillet1, getFilletArcOrientation(indicator1, indicator2, intersection), true, false, getSession().getHeaderProperties());
			ReferenceCircleUV filletFigure = (ReferenceCircleUV) filletPrimitive.getPrimaryReferenceFigureLocal();
			
			getSession().recordConstrainTangent(filletFigure, indicator2, rf2, indicator2);
			getSession().recordConstrainTangent(filletFigure, indicator1, rf1, indicator1);
			
			getSession().evaluateMinimumDefinition();
			
			if (!fixed2)
			{
				rf2.unfix();
			}
			if (!fixed1)
			{
				rf1.unfix();
			}
		}
		
		
		/// <summary>
		/// Arc-with-arc fillet. End holders are taken nearest the intersection itself, and the
		/// guide points are used unchanged, with no projection or halving.
		/// </summary>
		private void  implementFilletDefinitionOnArcs(FigureUV figure1, FigureUV figure2)
		{
			
			ReferenceFigureUV rf1 = primitive1.getPrimaryReferenceFigureLocal();
			ReferenceFigureUV rf2 = primitive2.getPrimaryReferenceFigureLocal();
			
			bool fixed1 = rf1.isFixed();
			bool fixed2 = rf2.isFixed();
			
			rf1.fix();
			rf2.fix();
			
			IPointHolderUV endHolder1 = null;
			IPointHolderUV endHolder2 = null;
			
			PointUV intersection = getIntersection();
			
			// No side test is applied, so the end nearest the intersection is used on each arc.
			endHolder1 = figure1.getNearestEndHolder(intersection);
			endHolder2 = figure2.getNearestEndHolder(intersection);
			
			prepareEndPoint(endHolder1, primitive1);
			prepareEndPoint(endHolder2, primitive2);
			
			// The remaining steps mirror the two-line case, with fillet1 tied to primitive1 and
			// fillet2 tied to primitive2.
			ReferencePointUV center = getSession().newReferencePointLocal(PointUV.midPoint(indicator1, indicator2));
			ReferencePointUV fillet1 = getSession().newReferencePointLocal(indicator1);
			ReferencePointUV fillet2 = getSession().newReferencePointLocal(indicator2);
			
			getSession().recordAddDependentPoint(fillet1, endHolder1);
			getSession().recordAddDependentPoint(fillet2, endHolder2);
			getSession().recordConstrainCoincident(rf1, fillet1);
			getSession().recordConstrainCoincident(rf2, fillet2);
			
			
			getSession().recordAddReferenceFigure(primitive1, fillet1);
			getSession().recordAddReferenceFigure(primitive2, fillet2);
			filletPrimitive = (BlockPrimitive) getSession().newCircularArcPrimitive(center, fillet1, fillet2, getFilletArcOrientation(indicator1, indicator2, intersection), true, false, getSession().getHeaderProperties());
			ReferenceCircleUV filletFigure = (ReferenceCircleUV) filletPrimitive.getPrimaryReferenceFigureLocal();
			
			getSession().recordConstrainTangent(filletFigure, indicator1, rf1, indicator1);
			getSession().recordConstrainTangent(filletFigure, indicator2, rf2, indicator2);
			
			getSession().evaluateMinimumDefinition();
			
			if (!fixed1)
			{
				rf1.unfix();
			}
			if (!fixed2)
			{
				rf2.unfix();
			}
		}
		
		/// <summary>
		/// Crossing the pairs here offsets the argument swap in ArgumentRouteConnector. As a
		/// result, figure1 in every implement method belongs to field primitive1 and is guided by
		/// field indicator1.
		/// </summary>
		private void  initialize(BlockPrimitive primitive1, BlockPrimitive primitive2, Sequence intersections, PointUV indicator1, PointUV indicator2, double filletRadius)
		{
			this.filletRadius = filletRadius;
			this.indicator2 = indicator1;
			this.indicator1 = indicator2;
			this.intersections = intersections;
			this.primitive2 = primitive1;
			this.primitive1 = primitive2;
		}
		
		/// <summary>
		/// Swaps the primitives and the indicators together so that each guide point stays with its
		/// own primitive.
		/// </summary>
		private void  switchBlockPrimitives()
		{
			BlockPrimitive temp = primitive1;
			primitive1 = primitive2;
			primitive2 = temp;
			
			PointUV tempIndicator = indicator1;
			indicator1 = indicator2;
			indicator2 = tempIndicator;
		}
		
		/// <summary>
		/// Keys are matched by the first figure's type, and each entry hands off to the inner
		/// router for that type.
		/// </summary>
		private void  initializeStartRouter()
		{
			startRouter.registerConnector(Class.FromType(typeof(LineUV)), new ArgumentRouteConnector(axisRouter));
			startRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new ArgumentRouteConnector(circularArcRouter));
			startRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new ArgumentRouteConnector(ellipticalArcRouter));
		}
		
		/// <summary>
		/// Inner router for a line as the first figure. All three connectors expect the line as the
		/// second argument.
		/// </summary>
		private void  initializeAxisRouter()
		{
			axisRouter.registerConnector(Class.FromType(typeof(LineUV)), new FigureAxisRouteConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new FigureCircularArcRouteConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new FigureEllipticalArcRouteConnector(this));
		}
		
		/// <summary>
		/// Inner router for a circular arc as the first figure. Connectors receive that arc as the
		/// second argument.
		/// </summary>
		private void  initializeCircularArcRouter()
		{
			circularArcRouter.registerConnector(Class.FromType(typeof(LineUV)), new CircularAxisRouteConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularCircularArcRouteConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new CircularEllipticalArcRouteConnector(this));
		}
		
		/// <summary>
		/// Inner router for an elliptical arc as the first figure, following the same pattern as
		/// the circular router.
		/// </summary>
		private void  initializeEllipticalArcRouter()
		{
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(LineUV)), new EllipticalAxisRouteConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new EllipticalCircularArcRouteConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalEllipticalArcRouteConnector(this));
		}
		
		/// <summary>
		/// Creates the four routers empty, and the constructor registers connectors afterwards.
		/// </summary>
		private void  InitBlock()
		{
			axisRouter = new Router();
			circularArcRouter = new Router();
			ellipticalArcRouter = new Router();
			startRouter = new Router();
		}
	}
}
