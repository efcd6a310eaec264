/*
 * Checks or records a normal constraint between two UV reference figures, each an axis, a circle,
 * an ellipse or a B-spline curve, against a block definition session. Each public entry point
 * first sets a mode flag and then passes both figures to a two-level router. The first level is
 * keyed by figure1's type, the second by figure2's type, and a small connector class casts the
 * pair and calls the matching private setNormalConstraint overload. Mirrored overloads swap their
 * arguments and forward, so each unordered pair of types has one working overload. Help points
 * pass through the shared one-element arrays point1 and point2, and a check's outcome through
 * checkedValue. For that reason the flag, the routing and the reading of the result must happen in
 * that order within one synchronized call.
 */
using System;

using System.Runtime.CompilerServices;

using java.lang;

using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.engineering.server
{

	
	/// <summary>
	/// Holds one set of routers, scratch arrays and flags per instance. Every public call writes
	/// these same fields, so the public methods are synchronized on the instance, and one call's
	/// flag, help points and result cannot interleave with another's on the same object.
	/// </summary>
	public class NormalConstraintConsort : ConstraintConsortUV
	{
		/// <summary>
		/// Computes help points from the geometry. It is used only for pairs made of axes, circles
		/// and ellipses, and only when getPrescribedHelpPoints returns false.
		/// </summary>
		private HelpPoint helpPointCalculator;
		/// <summary>
		/// One-element array used as an output slot. point1[0] is the help point on the first
		/// figure in the order of the working overload. Every routed call overwrites it, so its
		/// value is valid only until the next call.
		/// </summary>
		private PointUV[] point1;
		/// <summary>
		/// Output slot for the help point on the second figure in the working overload's order; it
		/// is reused in the same way as point1.
		/// </summary>
		private PointUV[] point2;
		/// <summary>
		/// Second-level router used when figure1 is an axis. Its keys are figure2's type.
		/// </summary>
		private Router axisRouter;
		private Router circleRouter;
		private Router ellipseRouter;
		private Router bsplineRouter;
		/// <summary>
		/// First-level router, keyed by figure1's type. Each of its connectors forwards the pair to
		/// one of the four second-level routers.
		/// </summary>
		private Router startRouter;
		private BlockDefinitionSession session;
		private ConstraintContextUV context;
		/// <summary>
		/// A single constraint object from the context, reused for every check. Before each check,
		/// setHelpData loads it with that pair's figures and help points.
		/// </summary>
		private ConstraintPairUV normalChecker;
		/// <summary>
		/// When true, the overloads check the relation. When false, they record a constraint in the
		/// session.
		/// </summary>
		private bool performCheckingRelation = false;
		/// <summary>
		/// Result of the last check. It stays false when no overload runs after checkRelations
		/// clears it.
		/// </summary>
		private bool checkedValue = false;
		
		public NormalConstraintConsort(BlockDefinitionSession session)
		{

			helpPointCalculator = new HelpPoint();

			point1 = new PointUV[1];

			point2 = new PointUV[1];

			// All five routers must exist before any initialize call, because
			// initializeStartRouter stores references to the other four routers inside its
			// connectors.
			axisRouter = new Router();
			circleRouter = new Router();
			ellipseRouter = new Router();
			bsplineRouter = new Router();
			startRouter = new Router();

			this.session = session;
			// The block definition must already be reachable from the session when the consort is
			// built, since the checker comes from its constraint context.
			context = session.getBlockDefinition().getConstraintContext();
			normalChecker = context.newNormalConstraint();
			// The start router only holds references to the other routers, so the initialize calls
			// can run in any order once the router objects exist.
			initializeStartRouter();
			initializeAxisRouter();
			initializeCircleRouter();
			initializeEllipseRouter();
			initializeBSplineRouter();
		}
		
		/// <summary> Check normal between reference entities.
		/// 
		/// </summary>
		/// <param name="figure1">
		/// </param>
		/// <param name="figure2">
		/// </param>
		/// <returns> true if passed check, false if failed
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool checkRelations(ReferenceFigureUV figure1, ReferenceFigureUV figure2)
		{

			// The flag is set first because the overloads read it while the router is executing.
			setCheckRelations(true);
			setCheckedValue(false);
			startRouter.execute(figure1, figure2);
			// checkedValue is cleared before routing. If no routine runs for this pair of
			// types, the value returned is false.
			return checkedValue;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void getCalculatedHelpPoints(ReferenceFigureUV figure1, ReferenceFigureUV figure2, PointUV[] helper1, PointUV[] helper2)
		{
			
			// This method runs in check mode, so nothing is recorded. It does not clear
			// checkedValue, but any overload that runs still overwrites checkedValue as a side
			// effect.
			setCheckRelations(true);
			startRouter.execute(figure1, figure2);
			// helper1 and helper2 need at least one element. The caller gets a new PointUV built
			// from each field value, not the object held in point1 or point2, which later calls
			// reuse. If no overload runs for the pair, the slots still hold what an earlier call
			// left, or null before any call.
			helper1[0] = new PointUV(point1[0]);
			helper2[0] = new PointUV(point2[0]);
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="figure1">
		/// </param>
		/// <param name="figure2">
		/// </param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void recordConstraint(ReferenceFigureUV figure1, ReferenceFigureUV figure2)
		{
			// Record mode. The overload reached stores the constraint instead of checking it.
			setCheckRelations(false);
			startRouter.execute(figure1, figure2);
			// The definition is evaluated after any pair has been recorded. The B-spline overloads
			// also evaluate internally, so pairs involving a B-spline are evaluated twice.
			session.evaluateDefinition();
		}
		
		/// <returns> true if you check the relation between entities
		/// </returns>
		private bool isCheckRelations()
		{
			// Every setNormalConstraint overload reads this to choose between checking and
			// recording.
			return performCheckingRelation;
		}
		
		/// <summary> You set flag if you check the relation between entities.
		/// 
		/// </summary>
		/// <param name="isCheckRelation">
		/// </param>
		private void setCheckRelations(bool isCheckRelation)
		{
			performCheckingRelation = isCheckRelation;
		}

		private void setCheckedValue(bool isOK)
		{
			checkedValue = isOK;
		}

		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="axis">
		/// </param>
		/// <param name="circle">
		/// </param>
		private void setNormalConstraint(ReferenceAxisUV axis, ReferenceCircleUV circle)
		{

			// Prescribed help points take priority. Only when getPrescribedHelpPoints reports none
			// does helpPointCalculator fill point1[0] (on the axis) and point2[0] (on the circle).
			if (!getPrescribedHelpPoints(axis, circle, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(axis.getAxis(), circle.getCircle(), point1, point2);
			}
			if (isCheckRelations())
			{
				// The help data is loaded before the check so that the shared checker holds this
				// pair's points, not a previous call's, when check runs.
				normalChecker.setHelpData(axis, point1[0], circle, point2[0]);
				// A result of 0 counts as passed, and any other value sets checkedValue to false.
				// check takes the curve before the axis, which is the reverse of setHelpData's
				// order. The other axis overloads follow the same pattern.
				setCheckedValue(normalChecker.check(circle, axis) == 0);
			}
			else
			{
				// Unlike the B-spline overloads, this one discards the object returned by
				// recordConstrainNormal, because no parameter needs fixing afterwards.
				session.recordConstrainNormal(axis, point1[0], circle, point2[0]);
			}
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="axis">
		/// </param>
		/// <param name="ellipse">
		/// </param>
		private void setNormalConstraint(ReferenceAxisUV axis, ReferenceEllipseUV ellipse)
		{

			// Same flow as the axis-circle overload. point1[0] lies on the axis and point2[0] on
			// the ellipse.
			if (!getPrescribedHelpPoints(axis, ellipse, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(axis.getAxis(), ellipse.getEllipse(), point1, point2);
			}
			if (isCheckRelations())
			{
				normalChecker.setHelpData(axis, point1[0], ellipse, point2[0]);
				setCheckedValue(normalChecker.check(ellipse, axis) == 0);
			}
			else
			{
				session.recordConstrainNormal(axis, point1[0], ellipse, point2[0]);
			}
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="axis">
		/// </param>
		/// <param name="bspline">
		/// </param>
		private void setNormalConstraint(ReferenceAxisUV axis, ReferenceBSplineCurveUV bspline)
		{

			// For pairs that include a B-spline, help points come only from
			// getPrescribedHelpPoints, and helpPointCalculator is not called.
			getPrescribedHelpPoints(axis, bspline, point1, point2);
			if (isCheckRelations())
			{
				normalChecker.setHelpData(axis, point1[0], bspline, point2[0]);
				setCheckedValue(normalChecker.check(bspline, axis) == 0);
			}
			else
			{
				// Only the point on the B-spline is tested, since the axis has no end that matters
				// here.
				var isEnd = isEndPoint(point2[0], bspline.getBSpline());
				if (isEnd)
				{
					// If the help point is an end point of the B-spline, fixHelpParam is set. This
					// keeps the parameter fixed after evaluation.
					setFixHelpParam(true);
				}
				// The returned constraint is kept because the fix and unfix calls below need it to
				// find the B-spline parameter that belongs to this constraint.
				var constraint = session.recordConstrainNormal(axis, point1[0], bspline, point2[0]);
				// The fix comes before evaluateDefinition, so the evaluation runs with this
				// constraint's B-spline parameter held fixed. Afterwards the fix is removed unless
				// fixHelpParam is set.
				session.recordFixParameter(bspline, constraint);
				session.evaluateDefinition();
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, constraint);
				}
			}
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="circle">
		/// </param>
		/// <param name="axis">
		/// </param>
		private void setNormalConstraint(ReferenceCircleUV circle, ReferenceAxisUV axis)
		{
			// Mirrored overload that swaps the arguments to reach the axis-first overload. It
			// exists because the routers can deliver the circle first.
			setNormalConstraint(axis, circle);
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="circle1">
		/// </param>
		/// <param name="circle2">
		/// </param>
		private void setNormalConstraint(ReferenceCircleUV circle1, ReferenceCircleUV circle2)
		{

			// Both figures are circles. point1[0] lies on circle1 and point2[0] on circle2, and
			// check receives them in the same order as setHelpData.
			if (!getPrescribedHelpPoints(circle1, circle2, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(circle1.getCircle(), circle2.getCircle(), point1, point2);
			}
			if (isCheckRelations())
			{
				normalChecker.setHelpData(circle1, point1[0], circle2, point2[0]);
				setCheckedValue(normalChecker.check(circle1, circle2) == 0);
			}
			else
			{
				session.recordConstrainNormal(circle1, point1[0], circle2, point2[0]);
			}
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="circle">
		/// </param>
		/// <param name="ellipse">
		/// </param>
		private void setNormalConstraint(ReferenceCircleUV circle, ReferenceEllipseUV ellipse)
		{

			// Same pattern with the circle first. helpPointCalculator is called only when no
			// prescribed points exist.
			if (!getPrescribedHelpPoints(circle, ellipse, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(circle.getCircle(), ellipse.getEllipse(), point1, point2);
			}
			if (isCheckRelations())
			{
				normalChecker.setHelpData(circle, point1[0], ellipse, point2[0]);
				setCheckedValue(normalChecker.check(circle, ellipse) == 0);
			}
			else
			{
				session.recordConstrainNormal(circle, point1[0], ellipse, point2[0]);
			}
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="circle">
		/// </param>
		/// <param name="bspline">
		/// </param>
		private void setNormalConstraint(ReferenceCircleUV circle, ReferenceBSplineCurveUV bspline)
		{

			// As in the axis-B-spline case, prescribed points are the only source. Only point2[0],
			// which lies on the B-spline, is tested against its ends before recording.
			getPrescribedHelpPoints(circle, bspline, point1, point2);
			if (isCheckRelations())
			{
				normalChecker.setHelpData(circle, point1[0], bspline, point2[0]);
				setCheckedValue(normalChecker.check(circle, bspline) == 0);
			}
			else
			{
				var isEnd = isEndPoint(point2[0], bspline.getBSpline());
				if (isEnd)
				{
					setFixHelpParam(true);
				}
				var constraint = session.recordConstrainNormal(circle, point1[0], bspline, point2[0]);
				session.recordFixParameter(bspline, constraint);
				session.evaluateDefinition();
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, constraint);
				}
			}
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="ellipse">
		/// </param>
		/// <param name="axis">
		/// </param>
		private void setNormalConstraint(ReferenceEllipseUV ellipse, ReferenceAxisUV axis)
		{
			// Swaps the arguments so the axis-ellipse overload does the work.
			setNormalConstraint(axis, ellipse);
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="ellipse">
		/// </param>
		/// <param name="circle">
		/// </param>
		private void setNormalConstraint(ReferenceEllipseUV ellipse, ReferenceCircleUV circle)
		{
			// Swaps the arguments so the circle-ellipse overload does the work.
			setNormalConstraint(circle, ellipse);
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="ellipse1">
		/// </param>
		/// <param name="ellipse2">
		/// </param>
		private void setNormalConstraint(ReferenceEllipseUV ellipse1, ReferenceEllipseUV ellipse2)
		{

			if (!getPrescribedHelpPoints(ellipse1, ellipse2, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(ellipse1.getEllipse(), ellipse2.getEllipse(), point1, point2);
			}
			if (isCheckRelations())
			{
				normalChecker.setHelpData(ellipse1, point1[0], ellipse2, point2[0]);
				setCheckedValue(normalChecker.check(ellipse1, ellipse2) == 0);
			}
			else
			{
				session.recordConstrainNormal(ellipse1, point1[0], ellipse2, point2[0]);
			}
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="ellipse">
		/// </param>
		/// <param name="bspline">
		/// </param>
		private void setNormalConstraint(ReferenceEllipseUV ellipse, ReferenceBSplineCurveUV bspline)
		{

			// Ellipse paired with a B-spline. The fix, evaluate and conditional unfix sequence
			// matches the other B-spline overloads.
			getPrescribedHelpPoints(ellipse, bspline, point1, point2);
			if (isCheckRelations())
			{
				normalChecker.setHelpData(ellipse, point1[0], bspline, point2[0]);
				setCheckedValue(normalChecker.check(ellipse, bspline) == 0);
			}
			else
			{
				var isEnd = isEndPoint(point2[0], bspline.getBSpline());
				if (isEnd)
				{
					setFixHelpParam(true);
				}
				var constraint = session.recordConstrainNormal(ellipse, point1[0], bspline, point2[0]);
				session.recordFixParameter(bspline, constraint);
				session.evaluateDefinition();
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, constraint);
				}
			}
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="bspline">
		/// </param>
		/// <param name="axis">
		/// </param>
		private void setNormalConstraint(ReferenceBSplineCurveUV bspline, ReferenceAxisUV axis)
		{
			// Swaps the arguments so the axis-B-spline overload does the work.
			setNormalConstraint(axis, bspline);
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="bspline">
		/// </param>
		/// <param name="circle">
		/// </param>
		private void setNormalConstraint(ReferenceBSplineCurveUV bspline, ReferenceCircleUV circle)
		{
			// Swaps the arguments so the circle-B-spline overload does the work.
			setNormalConstraint(circle, bspline);
		}
		
		/// <summary> Record normal constraint between reference entities.
		/// 
		/// </summary>
		/// <param name="bspline">
		/// </param>
		/// <param name="ellipse">
		/// </param>
		private void setNormalConstraint(ReferenceBSplineCurveUV bspline, ReferenceEllipseUV ellipse)
		{
			// Swaps the arguments so the ellipse-B-spline overload does the work.
			setNormalConstraint(ellipse, bspline);
		}
		
		/// <summary> Record normal constraint between bsplines.
		/// 
		/// </summary>
		/// <param name="bspline1">
		/// </param>
		/// <param name="bspline2">
		/// </param>
		private void setNormalConstraint(ReferenceBSplineCurveUV bspline1, ReferenceBSplineCurveUV bspline2)
		{

			// Both figures are B-splines, so each help point is tested against the ends of its own
			// curve.
			getPrescribedHelpPoints(bspline1, bspline2, point1, point2);
			if (isCheckRelations())
			{
				normalChecker.setHelpData(bspline1, point1[0], bspline2, point2[0]);
				setCheckedValue(normalChecker.check(bspline1, bspline2) == 0);
			}
			else
			{
				var isEnd1 = isEndPoint(point1[0], bspline1.getBSpline());
				var isEnd2 = isEndPoint(point2[0], bspline2.getBSpline());
				// An end point on either curve is enough to set fixHelpParam. For example, if
				// point1[0] lies at an end of bspline1 and point2[0] lies inside bspline2, both
				// parameters stay fixed.
				if (isEnd1 || isEnd2)
				{
					setFixHelpParam(true);
				}
				var constraint = session.recordConstrainNormal(bspline1, point1[0], bspline2, point2[0]);
				// Both curves' parameters are fixed for the same constraint before evaluation and,
				// unless fixHelpParam is set, both are unfixed afterwards.
				session.recordFixParameter(bspline1, constraint);
				session.recordFixParameter(bspline2, constraint);
				session.evaluateDefinition();
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline1, constraint);
					session.recordUnfixParameter(bspline2, constraint);
				}
			}
		}

		/// Sets up start dispatch router
		private void initializeStartRouter()
		{

			// Trace for checkRelations(axis, circle): the ReferenceAxisUV key yields an
			// ArgumentRouteConnector, which calls axisRouter.execute(circle, axis). The
			// ReferenceCircleUV key there selects CircleAxisConnector, which calls
			// setNormalConstraint(circle, axis), and that forwards to setNormalConstraint(axis,
			// circle).
			startRouter.registerConnector(Class.FromType(typeof(ReferenceAxisUV)), new ArgumentRouteConnector(axisRouter));
			startRouter.registerConnector(Class.FromType(typeof(ReferenceCircleUV)), new ArgumentRouteConnector(circleRouter));
			startRouter.registerConnector(Class.FromType(typeof(ReferenceEllipseUV)), new ArgumentRouteConnector(ellipseRouter));
			startRouter.registerConnector(Class.FromType(typeof(ReferenceBSplineCurveUV)), new ArgumentRouteConnector(bsplineRouter));
		}
		
		/// <summary> Sets up axis dispatch router</summary>
		private void initializeAxisRouter()
		{

			// axisRouter has no ReferenceAxisUV key, so an axis paired with an axis reaches no
			// overload. checkRelations then returns false, and recordConstraint records nothing
			// before it evaluates.
			axisRouter.registerConnector(Class.FromType(typeof(ReferenceCircleUV)), new CircleAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(ReferenceEllipseUV)), new EllipseAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(ReferenceBSplineCurveUV)), new BSplineAxisConnector(this));
		}

		private void initializeCircleRouter()
		{

			// circleRouter has keys for all four figure types. Each connector receives figure2
			// first and the circle second.
			circleRouter.registerConnector(Class.FromType(typeof(ReferenceAxisUV)), new AxisCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(ReferenceCircleUV)), new CircleCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(ReferenceEllipseUV)), new EllipseCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(ReferenceBSplineCurveUV)), new BSplineCircleConnector(this));
		}
		
		/// <summary> Sets up ellipse dispatch router</summary>
		private void initializeEllipseRouter()
		{

			// Entries for when figure1 is an ellipse. Each connector name starts with figure2's
			// type.
			ellipseRouter.registerConnector(Class.FromType(typeof(ReferenceAxisUV)), new AxisEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(ReferenceCircleUV)), new CircleEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(ReferenceEllipseUV)), new EllipseEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(ReferenceBSplineCurveUV)), new BSplineEllipseConnector(this));
		}
		
		/// <summary> Sets up bspline dispatch router</summary>
		private void initializeBSplineRouter()
		{

			// Entries for when figure1 is a B-spline, covering all four partner types.
			bsplineRouter.registerConnector(Class.FromType(typeof(ReferenceAxisUV)), new AxisBSplineConnector(this));
			bsplineRouter.registerConnector(Class.FromType(typeof(ReferenceCircleUV)), new CircleBSplineConnector(this));
			bsplineRouter.registerConnector(Class.FromType(typeof(ReferenceEllipseUV)), new EllipseBSplineConnector(this));
			bsplineRouter.registerConnector(Class.FromType(typeof(ReferenceBSplineCurveUV)), new BSplineBSplineConnector(this));
		}

		/// <summary>
		/// Connects the first routing level to the second. It holds one second-level router, chosen
		/// by figure1's type at registration.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		private class ArgumentRouteConnector : com.renvonix.utils.IRouteConnector
		{
			
			private com.renvonix.utils.Router argumentRouter;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ArgumentRouteConnector(com.renvonix.utils.Router argumentRouter)
			{
				this.argumentRouter = argumentRouter;
			}
			public virtual void  execute(object object_Renamed, object argument)
			{
				// The arguments are swapped so that the second-level router sees figure2 first.
				// Judging by the registrations, each router picks its connector by the class of
				// its first argument, so this router's keys name figure2's type.
				argumentRouter.execute(argument, object_Renamed);
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				// ObjectImpl.clone is called on this before the shallow copy from
				// base.MemberwiseClone is returned. The copy shares the same argumentRouter.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				// The text comes from ObjectImpl.jloToString rather than from any field of the
				// connector.
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Reached from axisRouter when figure2 is a circle. It receives the circle first and the
		/// axis second.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class CircleAxisConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedAxis)
			{
				// The casts follow from the router key. If a figure of another type arrived, the
				// cast would throw InvalidCastException before any constraint work began.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceCircleUV) object_Renamed, (com.renvonix.constraint.server.ReferenceAxisUV) assumedAxis);
			}

			public CircleAxisConnector(NormalConstraintConsort consort)
			{
				// Every connector keeps the owning consort so its execute method can call the
				// private overloads.
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				// As in ArgumentRouteConnector, the copy is shallow and keeps the same consort.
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
		/// Reached from axisRouter when figure2 is an ellipse.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class EllipseAxisConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedAxis)
			{
				// Ellipse first, axis second. The mirrored overload then forwards to the
				// axis-ellipse overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceEllipseUV) object_Renamed, (com.renvonix.constraint.server.ReferenceAxisUV) assumedAxis);
			}

			public EllipseAxisConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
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
		/// Reached from axisRouter when figure2 is a B-spline.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class BSplineAxisConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedAxis)
			{
				// B-spline first, axis second. The mirrored overload then forwards to the
				// axis-B-spline overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceBSplineCurveUV) object_Renamed, (com.renvonix.constraint.server.ReferenceAxisUV) assumedAxis);
			}

			public BSplineAxisConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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
		/// Reached from circleRouter when figure2 is an axis.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class AxisCircleConnector : com.renvonix.utils.IRouteConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedCircle)
			{
				// Axis first, circle second, which lands directly on the working axis-circle
				// overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceAxisUV) object_Renamed, (com.renvonix.constraint.server.ReferenceCircleUV) assumedCircle);
			}

			public AxisCircleConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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
		/// Reached from circleRouter when both figures are circles.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class CircleCircleConnector : com.renvonix.utils.IRouteConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedCircle)
			{
				// For a circle-circle pair, the swap in ArgumentRouteConnector makes figure2
				// circle1 and figure1 circle2.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceCircleUV) object_Renamed, (com.renvonix.constraint.server.ReferenceCircleUV) assumedCircle);
			}

			public CircleCircleConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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
		/// Reached from circleRouter when figure2 is an ellipse.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class EllipseCircleConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedCircle)
			{
				// Ellipse first, circle second. The mirrored overload forwards to the
				// circle-ellipse overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceEllipseUV) object_Renamed, (com.renvonix.constraint.server.ReferenceCircleUV) assumedCircle);
			}

			public EllipseCircleConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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
		/// Reached from circleRouter when figure2 is a B-spline.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class BSplineCircleConnector : com.renvonix.utils.IRouteConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedCircle)
			{
				// B-spline first, circle second. The mirrored overload forwards to the
				// circle-B-spline overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceBSplineCurveUV) object_Renamed, (com.renvonix.constraint.server.ReferenceCircleUV) assumedCircle);
			}

			public BSplineCircleConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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
		/// Reached from ellipseRouter when figure2 is an axis.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class AxisEllipseConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedEllipse)
			{
				// Axis first, ellipse second, which is directly the working axis-ellipse overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceAxisUV) object_Renamed, (com.renvonix.constraint.server.ReferenceEllipseUV) assumedEllipse);
			}

			public AxisEllipseConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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
		/// Reached from ellipseRouter when figure2 is a circle.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class CircleEllipseConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedEllipse)
			{
				// Circle first, ellipse second, which is directly the working circle-ellipse
				// overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceCircleUV) object_Renamed, (com.renvonix.constraint.server.ReferenceEllipseUV) assumedEllipse);
			}

			public CircleEllipseConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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
		/// Reached from ellipseRouter when both figures are ellipses.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class EllipseEllipseConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedEllipse)
			{
				// Because of the swap, figure2 becomes ellipse1 and figure1 becomes ellipse2 in
				// the overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceEllipseUV) object_Renamed, (com.renvonix.constraint.server.ReferenceEllipseUV) assumedEllipse);
			}

			public EllipseEllipseConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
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
		/// Reached from ellipseRouter when figure2 is a B-spline.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class BSplineEllipseConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedEllipse)
			{
				// B-spline first, ellipse second. The mirrored overload forwards to the
				// ellipse-B-spline overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceBSplineCurveUV) object_Renamed, (com.renvonix.constraint.server.ReferenceEllipseUV) assumedEllipse);
			}

			public BSplineEllipseConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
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
		/// Reached from bsplineRouter when figure2 is an axis.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class AxisBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedSpline)
			{
				// Axis first, B-spline second, which lands on the axis-B-spline overload with its
				// end-point test.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceAxisUV) object_Renamed, (com.renvonix.constraint.server.ReferenceBSplineCurveUV) assumedSpline);
			}

			public AxisBSplineConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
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
		/// Reached from bsplineRouter when figure2 is a circle.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class CircleBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedSpline)
			{
				// Circle first, B-spline second, which lands directly on the circle-B-spline
				// overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceCircleUV) object_Renamed, (com.renvonix.constraint.server.ReferenceBSplineCurveUV) assumedSpline);
			}

			public CircleBSplineConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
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
		/// Reached from bsplineRouter when figure2 is an ellipse.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class EllipseBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedSpline)
			{
				// Ellipse first, B-spline second, which lands directly on the ellipse-B-spline
				// overload.
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceEllipseUV) object_Renamed, (com.renvonix.constraint.server.ReferenceBSplineCurveUV) assumedSpline);
			}

			public EllipseBSplineConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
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
		/// Reached from bsplineRouter when both figures are B-splines.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class BSplineBSplineConnector : com.renvonix.utils.IRouteConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private NormalConstraintConsort consort;

			public virtual void  execute(object object_Renamed, object assumedSpline)
			{
				// Because of the swap, figure2 becomes bspline1 and figure1 becomes bspline2. This
				// decides which curve's end test applies to point1[0] and which to point2[0].
				consort.setNormalConstraint((com.renvonix.constraint.server.ReferenceBSplineCurveUV) object_Renamed, (com.renvonix.constraint.server.ReferenceBSplineCurveUV) assumedSpline);
			}

			public BSplineBSplineConnector(NormalConstraintConsort consort)
			{
				this.consort = consort;
				if (consort == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(consort);
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				// Shallow copy sharing the consort, as in the other connectors.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				// The text comes from ObjectImpl.jloToString, like every other connector here.
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
