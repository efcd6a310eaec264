/*
 * Checks or records a tangency between two figures of the block definition (axes, circles,
 * ellipses and B-spline curves) by dispatching on the classes of both figures. A two-level set of
 * routers picks a connector for the figure pair. Each connector casts the figures and calls the
 * matching setTangentConstraint overload, and reversed pairs forward to one canonical order. Every
 * overload fills the shared point1/point2 holders with help points. It then either tests the pair
 * with tangentChecker or records the constraint through the session, as performCheckingRelation
 * selects. The public methods set that flag before routing, read the shared results afterwards and
 * lock the instance, so calls cannot interleave on these fields.
 */
using java.lang;
using System.Runtime.CompilerServices;

namespace com.renvonix.engineering.server
{
	/// <summary>
	/// getPrescribedHelpPoints, isEndPoint, setFixHelpParam and fixHelpParam used below are
	/// inherited members, not declared in this class.
	/// </summary>
	public class TangentConsort : ConstraintConsortUV
	{
		/// <summary>
		/// Computes help points when no prescribed ones exist; used by the axis, circle and ellipse
		/// pairs but never by a pair that includes a B-spline.
		/// </summary>
		private HelpPoint helpPointCalculator;

		/// <summary>
		/// One-element out-parameter holder whose slot 0 receives the help point on the first
		/// figure of the canonical pair (axis before circle before ellipse before B-spline);
		/// overwritten by every routed call.
		/// </summary>
		private com.renvonix.geometry.PointUV[] point1;

		/// <summary>
		/// Holder for the help point on the second figure of the canonical pair;
		/// getCalculatedHelpPoints reads both holders after routing.
		/// </summary>
		private com.renvonix.geometry.PointUV[] point2;

		/// <summary>
		/// Second-level router used when the first figure is an axis; it registers circle, ellipse
		/// and B-spline but no ReferenceAxisUV entry, and no overload accepts two axes.
		/// </summary>
		private com.renvonix.utils.Router axisRouter;

		/// <summary>
		/// Second-level routers for a circle, ellipse or B-spline first figure; each of these
		/// registers all four figure classes.
		/// </summary>
		private com.renvonix.utils.Router circleRouter;

		private com.renvonix.utils.Router ellipseRouter;

		private com.renvonix.utils.Router bsplineRouter;

		/// <summary>
		/// First-level router keyed by the first figure's class; each of its four entries hands off
		/// to one of the routers above.
		/// </summary>
		private com.renvonix.utils.Router startRouter;

		private BlockDefinitionSession session;

		/// <summary>
		/// Constraint factory of the block definition, fetched once here; it creates tangentChecker
		/// and the temporary radius constraints.
		/// </summary>
		private com.renvonix.constraint.server.ConstraintContextUV context;

		/// <summary>
		/// One reusable tangency constraint used only in check mode; setHelpData reloads it with
		/// the current pair before each check, and this class never passes it to the session.
		/// </summary>
		private com.renvonix.constraint.server.ConstraintPairUV tangentChecker;

		/// <summary>
		/// True selects check mode in every overload, false selects record mode; each public method
		/// sets it before routing.
		/// </summary>
		private bool performCheckingRelation;

		/// <summary>
		/// Result of the latest check; written only in check mode and returned by checkRelations.
		/// </summary>
		private bool checkedValue;

		public TangentConsort(BlockDefinitionSession session)
		{
			helpPointCalculator = new HelpPoint();
			point1 = new com.renvonix.geometry.PointUV[1];
			point2 = new com.renvonix.geometry.PointUV[1];
			axisRouter = new com.renvonix.utils.Router();
			circleRouter = new com.renvonix.utils.Router();
			ellipseRouter = new com.renvonix.utils.Router();
			bsplineRouter = new com.renvonix.utils.Router();
			startRouter = new com.renvonix.utils.Router();
			this.session = session;
			// The checker below is created from this context, so the definition needs its
			// constraint context at construction time.
			context = session.getBlockDefinition().getConstraintContext();
			tangentChecker = context.newTangentConstraint();
			// startRouter's connectors keep references to the sub-routers, so filling the
			// sub-routers after startRouter still takes effect.
			initializeStartRouter();
			initializeAxisRouter();
			initializeCircleRouter();
			initializeEllipseRouter();
			initializeBSplineRouter();
		}

		//------------------------------------------

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool checkRelations(com.renvonix.constraint.server.ReferenceFigureUV figure1, com.renvonix.constraint.server.ReferenceFigureUV figure2)
		{
			// Check mode makes the routed overload test the pair with tangentChecker and record
			// nothing.
			setCheckRelations(true);
			// Clears the result left by any earlier call.
			setCheckedValue(false);
			// Example: for circle c and ellipse e, startRouter's circle entry calls
			// circleRouter.execute(e, c). Its ellipse entry calls setTangentConstraint(e, c),
			// which forwards to setTangentConstraint(c, e), leaving point1[0] on c and point2[0]
			// on e.
			startRouter.execute(figure1, figure2);
			// False unless a check branch ran and passed.
			return checkedValue;
		}

		//------------------------------------------

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void getCalculatedHelpPoints(com.renvonix.constraint.server.ReferenceFigureUV figure1, com.renvonix.constraint.server.ReferenceFigureUV figure2, com.renvonix.geometry.PointUV[] helper1, com.renvonix.geometry.PointUV[] helper2)
		{
			// Check mode keeps this query from recording anything; checkedValue is updated as a
			// side effect but is not cleared first.
			setCheckRelations(true);
			startRouter.execute(figure1, figure2);
			// For mixed classes helper1 belongs to whichever figure comes first in axis, circle,
			// ellipse, B-spline order. For two figures of the same class it belongs to figure2,
			// because the routers swap the pair. Each result goes through the PointUV constructor
			// rather than handing out the holders that the next call overwrites.
			helper1[0] = new com.renvonix.geometry.PointUV(point1[0]);
			helper2[0] = new com.renvonix.geometry.PointUV(point2[0]);
		}

		//------------------------------------------

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void recordConstraint(com.renvonix.constraint.server.ReferenceFigureUV figure1, com.renvonix.constraint.server.ReferenceFigureUV figure2)
		{
			// Record mode makes the routed overload register the tangency with the session.
			setCheckRelations(false);
			startRouter.execute(figure1, figure2);
			// The circle and B-spline overloads have already evaluated once inside, with their
			// temporary radius constraints or parameter fixes in place. The axis–ellipse,
			// circle–ellipse and ellipse–ellipse overloads rely on this evaluation alone.
			session.evaluateDefinition();
		}

		//------------------------------------------

		private bool isCheckRelations()
		{
			return performCheckingRelation;
		}

		//------------------------------------------

		private void setCheckRelations(bool isCheckRelation)
		{
			performCheckingRelation = isCheckRelation;
		}

		//------------------------------------------

		private void setCheckedValue(bool isOK)
		{
			checkedValue = isOK;
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceAxisUV axis, com.renvonix.constraint.server.ReferenceCircleUV circle)
		{
			// Prescribed help points take precedence; only when getPrescribedHelpPoints returns
			// false are both points calculated from the axis and circle geometry.
			if (!getPrescribedHelpPoints(axis, circle, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(axis.getAxis(), circle.getCircle(), point1, point2);
			}
			if (isCheckRelations())
			{
				// The shared checker is reloaded with this pair and its help points, since one
				// instance serves every figure combination.
				tangentChecker.setHelpData(axis, point1[0], circle, point2[0]);
				// A check result of 0 means the tangency holds; any other value leaves
				// checkedValue false.
				setCheckedValue(tangentChecker.check(circle, axis) == 0);
			}
			else
			{
				double radius = circle.getRadius();
				com.renvonix.constraint.server.ConstraintCircularUV radiusConstraint = null;
				// A fixed circle gets no radius constraint. A free one has its current radius held
				// by a temporary constraint while the new tangency is first evaluated.
				if (!circle.isFixed())
				{
					radiusConstraint = context.newRadiusConstraint(radius);
					radiusConstraint.constrain(circle);
				}
				session.recordConstrainTangent(axis, point1[0], circle, point2[0]);
				session.evaluateDefinition();
				// Removing the temporary constraint after evaluation frees the radius again, so
				// the recorded tangency is what remains.
				if (radiusConstraint != null)
				{
					radiusConstraint.remove();
				}
			}
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceAxisUV axis, com.renvonix.constraint.server.ReferenceEllipseUV ellipse)
		{
			// Same help-point rule as the circle case, using the ellipse geometry.
			if (!getPrescribedHelpPoints(axis, ellipse, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(axis.getAxis(), ellipse.getEllipse(), point1, point2);
			}
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(axis, point1[0], ellipse, point2[0]);
				setCheckedValue(tangentChecker.check(ellipse, axis) == 0);
			}
			else
			{
				// Record mode here adds no temporary constraint and no evaluation;
				// recordConstraint evaluates afterwards.
				session.recordConstrainTangent(axis, point1[0], ellipse, point2[0]);
			}
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceAxisUV axis, com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline)
		{
			// The return value is not tested and helpPointCalculator is not called, so for
			// B-spline pairs the help points come from getPrescribedHelpPoints alone.
			getPrescribedHelpPoints(axis, bspline, point1, point2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(axis, point1[0], bspline, point2[0]);
				setCheckedValue(tangentChecker.check(bspline, axis) == 0);
			}
			else
			{
				// Only point2[0] is tested, because in this canonical order it is the help point
				// lying on the spline.
				bool setFixHelpParamForCheckRelation = isEndPoint(point2[0], bspline.getBSpline());
				if (setFixHelpParamForCheckRelation)
				{
					setFixHelpParam(true);
				}
				// The returned constraint is kept because the spline parameter is fixed, and
				// possibly unfixed, against it.
				com.renvonix.constraint.server.ConstraintPairUV c = session.recordConstrainTangent(axis, point1[0], bspline, point2[0]);
				// Fixing the spline's help parameter before evaluating keeps it constant during
				// this evaluation.
				session.recordFixParameter(bspline, c);
				session.evaluateDefinition();
				// The parameter is unfixed after evaluation unless fixHelpParam is set; for an end
				// point setFixHelpParam(true) was called above.
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, c);
				}
			}
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceCircleUV circle, com.renvonix.constraint.server.ReferenceAxisUV axis)
		{
			// Reversed order forwards to the axis-first overload, so point1 always ends on the
			// axis.
			setTangentConstraint(axis, circle);
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceCircleUV circle1, com.renvonix.constraint.server.ReferenceCircleUV circle2)
		{
			// Help points are prescribed if available, otherwise calculated from both circles.
			if (!getPrescribedHelpPoints(circle1, circle2, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(circle1.getCircle(), circle2.getCircle(), point1, point2);
			}
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(circle1, point1[0], circle2, point2[0]);
				setCheckedValue(tangentChecker.check(circle1, circle2) == 0);
			}
			else
			{
				double circle1Radius = circle1.getRadius();
				double circle2Radius = circle2.getRadius();
				com.renvonix.constraint.server.ConstraintCircularUV circle1RadiusConstraint = null;
				com.renvonix.constraint.server.ConstraintCircularUV circle2RadiusConstraint = null;
				// Each free circle gets its own temporary radius constraint and a fixed one gets
				// none, so none, one or both may be created.
				if (!circle1.isFixed())
				{
					circle1RadiusConstraint = context.newRadiusConstraint(circle1Radius);
					circle1RadiusConstraint.constrain(circle1);
				}
				if (!circle2.isFixed())
				{
					circle2RadiusConstraint = context.newRadiusConstraint(circle2Radius);
					circle2RadiusConstraint.constrain(circle2);
				}
				session.recordConstrainTangent(circle1, point1[0], circle2, point2[0]);
				session.evaluateDefinition();
				// The two temporary constraints are removed independently, each only if it was
				// created.
				if (circle1RadiusConstraint != null)
				{
					circle1RadiusConstraint.remove();
				}
				if (circle2RadiusConstraint != null)
				{
					circle2RadiusConstraint.remove();
				}
			}
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceCircleUV circle, com.renvonix.constraint.server.ReferenceEllipseUV ellipse)
		{
			// Prescribed help points first, otherwise calculated from the circle and ellipse.
			if (!getPrescribedHelpPoints(circle, ellipse, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(circle.getCircle(), ellipse.getEllipse(), point1, point2);
			}
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(circle, point1[0], ellipse, point2[0]);
				setCheckedValue(tangentChecker.check(circle, ellipse) == 0);
			}
			else
			{
				// As in the axis–ellipse case, recording adds no temporary constraint and leaves
				// evaluation to recordConstraint.
				session.recordConstrainTangent(circle, point1[0], ellipse, point2[0]);
			}
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceCircleUV circle, com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline)
		{
			// Same flow as the axis–B-spline case with the circle as first figure; the help points
			// come only from getPrescribedHelpPoints.
			getPrescribedHelpPoints(circle, bspline, point1, point2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(circle, point1[0], bspline, point2[0]);
				setCheckedValue(tangentChecker.check(circle, bspline) == 0);
			}
			else
			{
				// Only point2[0], the help point on the spline, is tested for being an end point.
				bool setFixHelpParamForCheckRelation = isEndPoint(point2[0], bspline.getBSpline());
				if (setFixHelpParamForCheckRelation)
				{
					setFixHelpParam(true);
				}
				com.renvonix.constraint.server.ConstraintPairUV c = session.recordConstrainTangent(circle, point1[0], bspline, point2[0]);
				session.recordFixParameter(bspline, c);
				session.evaluateDefinition();
				// Unfixes the spline parameter unless fixHelpParam is set.
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, c);
				}
			}
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceEllipseUV ellipse, com.renvonix.constraint.server.ReferenceAxisUV axis)
		{
			// Forwards to the axis-first overload so point1 lies on the axis.
			setTangentConstraint(axis, ellipse);
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceEllipseUV ellipse, com.renvonix.constraint.server.ReferenceCircleUV circle)
		{
			// Forwards to the circle-first overload so point1 lies on the circle.
			setTangentConstraint(circle, ellipse);
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceEllipseUV ellipse1, com.renvonix.constraint.server.ReferenceEllipseUV ellipse2)
		{
			// Prescribed help points first, otherwise calculated from both ellipses.
			if (!getPrescribedHelpPoints(ellipse1, ellipse2, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(ellipse1.getEllipse(), ellipse2.getEllipse(), point1, point2);
			}
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(ellipse1, point1[0], ellipse2, point2[0]);
				setCheckedValue(tangentChecker.check(ellipse1, ellipse2) == 0);
			}
			else
			{
				// Record mode only registers the tangency; evaluation is left to recordConstraint.
				session.recordConstrainTangent(ellipse1, point1[0], ellipse2, point2[0]);
			}
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceEllipseUV ellipse, com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline)
		{
			// The ellipse comes first and the spline second, so point2[0] is the spline's help
			// point tested below.
			getPrescribedHelpPoints(ellipse, bspline, point1, point2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(ellipse, point1[0], bspline, point2[0]);
				setCheckedValue(tangentChecker.check(ellipse, bspline) == 0);
			}
			else
			{
				bool setFixHelpParamForCheckRelation = isEndPoint(point2[0], bspline.getBSpline());
				if (setFixHelpParamForCheckRelation)
				{
					setFixHelpParam(true);
				}
				com.renvonix.constraint.server.ConstraintPairUV c = session.recordConstrainTangent(ellipse, point1[0], bspline, point2[0]);
				session.recordFixParameter(bspline, c);
				session.evaluateDefinition();
				// Unfixes the spline parameter unless fixHelpParam is set.
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, c);
				}
			}
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline, com.renvonix.constraint.server.ReferenceAxisUV axis)
		{
			// Forwards so the axis is the first figure and the spline the second.
			setTangentConstraint(axis, bspline);
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline, com.renvonix.constraint.server.ReferenceCircleUV circle)
		{
			// Forwards so the circle is the first figure and the spline the second.
			setTangentConstraint(circle, bspline);
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline, com.renvonix.constraint.server.ReferenceEllipseUV ellipse)
		{
			// Forwards so the ellipse is the first figure and the spline the second.
			setTangentConstraint(ellipse, bspline);
		}

		//------------------------------------------

		private void setTangentConstraint(com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline1, com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline2)
		{
			// Both figures are splines, so both help points come only from
			// getPrescribedHelpPoints.
			getPrescribedHelpPoints(bspline1, bspline2, point1, point2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(bspline1, point1[0], bspline2, point2[0]);
				setCheckedValue(tangentChecker.check(bspline1, bspline2) == 0);
			}
			else
			{
				bool setFixHelpParamForCheckRelation1 = isEndPoint(point1[0], bspline1.getBSpline());
				bool setFixHelpParamForCheckRelation2 = isEndPoint(point2[0], bspline2.getBSpline());
				// An end point on either spline sets the flag, and that flag then governs both
				// parameters.
				if (setFixHelpParamForCheckRelation1 || setFixHelpParamForCheckRelation2)
				{
					setFixHelpParam(true);
				}
				com.renvonix.constraint.server.ConstraintPairUV c = session.recordConstrainTangent(bspline1, point1[0], bspline2, point2[0]);
				// The same constraint c carries both parameter fixes.
				session.recordFixParameter(bspline1, c);
				session.recordFixParameter(bspline2, c);
				session.evaluateDefinition();
				// Both fixes are undone together when fixHelpParam is not set, or kept together
				// when it is.
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline1, c);
					session.recordUnfixParameter(bspline2, c);
				}
			}
		}

		//------------------------------------------

		private void initializeStartRouter()
		{
			// Keys are the java.lang.Class objects of the figure types; the first figure's class
			// selects a second-level router.
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceAxisUV)), new TangentConsort.ArgumentRouteConnector(axisRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceCircleUV)), new TangentConsort.ArgumentRouteConnector(circleRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceEllipseUV)), new TangentConsort.ArgumentRouteConnector(ellipseRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceBSplineCurveUV)), new TangentConsort.ArgumentRouteConnector(bsplineRouter));
		}

		//------------------------------------------

		private void initializeAxisRouter()
		{
			// Connectors are named key class first and router class second; for example,
			// CircleAxisConnector sits in axisRouter under ReferenceCircleUV.
			axisRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceCircleUV)), new CircleAxisConnector(this));
			axisRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceEllipseUV)), new EllipseAxisConnector(this));
			axisRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceBSplineCurveUV)), new BSplineAxisConnector(this));
		}

		//------------------------------------------

		private void initializeCircleRouter()
		{
			// A circle pairs with every figure class, including another circle.
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceAxisUV)), new AxisCircleConnector(this));
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceCircleUV)), new CircleCircleConnector(this));
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceEllipseUV)), new EllipseCircleConnector(this));
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceBSplineCurveUV)), new BSplineCircleConnector(this));
		}

		//------------------------------------------

		private void initializeEllipseRouter()
		{
			// An ellipse pairs with every figure class, including another ellipse.
			ellipseRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceAxisUV)), new AxisEllipseConnector(this));
			ellipseRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceCircleUV)), new CircleEllipseConnector(this));
			ellipseRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceEllipseUV)), new EllipseEllipseConnector(this));
			ellipseRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceBSplineCurveUV)), new BSplineEllipseConnector(this));
		}

		//------------------------------------------

		private void initializeBSplineRouter()
		{
			// A spline pairs with every figure class, including another spline.
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceAxisUV)), new AxisBSplineConnector(this));
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceCircleUV)), new CircleBSplineConnector(this));
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceEllipseUV)), new EllipseBSplineConnector(this));
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ReferenceBSplineCurveUV)), new BSplineBSplineConnector(this));
		}

		//------------------------------------------

		private class ArgumentRouteConnector : com.renvonix.utils.IRouteConnector
		{
			/// <summary>
			/// Sub-router for the pair's second step; this connector only forwards to it.
			/// </summary>
			private com.renvonix.utils.Router argumentRouter;

			//------------------------------------------

			public ArgumentRouteConnector(com.renvonix.utils.Router argumentRouter)
			{
				this.argumentRouter = argumentRouter;
			}

			//------------------------------------------

			public virtual void execute(object @object, object argument)
			{
				// Swaps the arguments, so the sub-router is handed the second figure first and the
				// connector it picks receives the original first figure as its second argument.
				argumentRouter.execute(argument, @object);
			}
		}

		//============================================

		public class CircleAxisConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedAxis)
			{
				// object is the second figure of the original call and assumedAxis the first; a
				// figure of another type makes the cast throw InvalidCastException.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceCircleUV)@object, (com.renvonix.constraint.server.ReferenceAxisUV)assumedAxis);
			}

			public CircleAxisConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class EllipseAxisConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedAxis)
			{
				// Forwards through the ellipse–axis overload, which puts the axis first.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceEllipseUV)@object, (com.renvonix.constraint.server.ReferenceAxisUV)assumedAxis);
			}

			public EllipseAxisConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class BSplineAxisConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedAxis)
			{
				// Forwards through the B-spline–axis overload, which puts the axis first.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceBSplineCurveUV)@object, (com.renvonix.constraint.server.ReferenceAxisUV)assumedAxis);
			}

			public BSplineAxisConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class AxisCircleConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedCircle)
			{
				// Already in canonical order, so the overload that does the work is called
				// directly.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceAxisUV)@object, (com.renvonix.constraint.server.ReferenceCircleUV)assumedCircle);
			}

			public AxisCircleConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class CircleCircleConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedCircle)
			{
				// Both casts target ReferenceCircleUV; the original second figure becomes circle1,
				// so point1 ends on it.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceCircleUV)@object, (com.renvonix.constraint.server.ReferenceCircleUV)assumedCircle);
			}

			public CircleCircleConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class EllipseCircleConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedCircle)
			{
				// Reaches the circle-first overload through the ellipse–circle forwarder.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceEllipseUV)@object, (com.renvonix.constraint.server.ReferenceCircleUV)assumedCircle);
			}

			public EllipseCircleConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class BSplineCircleConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedCircle)
			{
				// Reaches the circle-first overload through the B-spline–circle forwarder.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceBSplineCurveUV)@object, (com.renvonix.constraint.server.ReferenceCircleUV)assumedCircle);
			}

			public BSplineCircleConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class AxisEllipseConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedEllipse)
			{
				// Already in canonical order: axis first, ellipse second.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceAxisUV)@object, (com.renvonix.constraint.server.ReferenceEllipseUV)assumedEllipse);
			}

			public AxisEllipseConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class CircleEllipseConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedEllipse)
			{
				// Already in canonical order: circle first, ellipse second.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceCircleUV)@object, (com.renvonix.constraint.server.ReferenceEllipseUV)assumedEllipse);
			}

			public CircleEllipseConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class EllipseEllipseConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedEllipse)
			{
				// The original second figure becomes ellipse1 and receives point1.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceEllipseUV)@object, (com.renvonix.constraint.server.ReferenceEllipseUV)assumedEllipse);
			}

			public EllipseEllipseConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class BSplineEllipseConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedEllipse)
			{
				// Reaches the ellipse-first overload through the B-spline–ellipse forwarder.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceBSplineCurveUV)@object, (com.renvonix.constraint.server.ReferenceEllipseUV)assumedEllipse);
			}

			public BSplineEllipseConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class AxisBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedSpline)
			{
				// Already in canonical order: axis first, spline second.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceAxisUV)@object, (com.renvonix.constraint.server.ReferenceBSplineCurveUV)assumedSpline);
			}

			public AxisBSplineConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class CircleBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedSpline)
			{
				// Already in canonical order: circle first, spline second.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceCircleUV)@object, (com.renvonix.constraint.server.ReferenceBSplineCurveUV)assumedSpline);
			}

			public CircleBSplineConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class EllipseBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedSpline)
			{
				// Already in canonical order: ellipse first, spline second.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceEllipseUV)@object, (com.renvonix.constraint.server.ReferenceBSplineCurveUV)assumedSpline);
			}

			public EllipseBSplineConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}

		//============================================

		public class BSplineBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			private TangentConsort consort;

			//------------------------------------------

			public virtual void execute(object @object, object assumedSpline)
			{
				// The original second figure becomes bspline1, so point1 and the first parameter
				// fix belong to it.
				consort.setTangentConstraint((com.renvonix.constraint.server.ReferenceBSplineCurveUV)@object, (com.renvonix.constraint.server.ReferenceBSplineCurveUV)assumedSpline);
			}

			public BSplineBSplineConnector(TangentConsort consort)
			{
				this.consort = consort;
			}
		}
	}
}
