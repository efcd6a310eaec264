/*
 * Checks, computes help points for, and records a tangent constraint between two sketch figures,
 * each an axis, circle or B-spline. Each public method sets a mode flag and hands both figures to
 * startRouter, which picks a nested router by the first figure; that router picks a connector by
 * the second figure. The connector calls the matching setTangentConstraint overload. In check mode
 * the overload sets checkedValue from the shared tangentChecker; otherwise it records the
 * constraint through the session into addedConstraint. Help points pass between steps in the
 * one-element arrays point1 and point2.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.topology.server;
using com.renvonix.engineering.server;
using com.renvonix.utils;


namespace com.renvonix.design.server.sketchXYZ
{
	[System.Serializable]
	public class TangentXYZConsort : ConstraintXYZConsort
	{
		/// <summary>
		/// Fallback source of help points for axis and circle pairs when no prescribed ones are
		/// found.
		/// </summary>
		private HelpPointXYZ helpPointCalculator;

		/// <summary>
		/// One-element arrays filled as output parameters by the help point calls. They are
		/// overwritten on every routed call, so their content belongs to the latest call only.
		/// </summary>
		private PointXYZ[] point1;

		private PointXYZ[] point2;

		private Router axisRouter;

		private Router circleRouter;

		private Router ellipseRouter;

		private Router bsplineRouter;

		private Router startRouter;

		private SketchXYZSession session;

		/// <summary>
		/// Taken from the session's sketch at construction; it supplies the tangent checker and the
		/// temporary radius constraints.
		/// </summary>
		private ConstraintContextXYZ context;

		/// <summary>
		/// Created once and reused for every check; setHelpData sets its figures and help points
		/// before each check call.
		/// </summary>
		private ConstraintPairXYZ tangentChecker;

		/// <summary>
		/// Decides, in every overload, between only checking and actually recording the constraint.
		/// </summary>
		private bool performCheckingRelation;

		private bool checkedValue;

		/// <summary>
		/// Set by a recording overload, then handed out and cleared by recordConstraint.
		/// </summary>
		private ConstraintPairXYZ addedConstraint;

		public TangentXYZConsort(SketchXYZSession session)
		{
			helpPointCalculator = new HelpPointXYZ();
			point1 = new PointXYZ[1];
			point2 = new PointXYZ[1];
			axisRouter = new Router();
			circleRouter = new Router();
			ellipseRouter = new Router();
			bsplineRouter = new Router();
			startRouter = new Router();
			addedConstraint = null;
			this.session = session;
			context = session.getSketchLocal().getConstraintContext();
			tangentChecker = context.newTangentConstraint();
			initializeStartRouter();
			initializeAxisRouter();
			initializeCircleRouter();
			initializeBSplineRouter();
		}

		/// <summary>
		/// The public methods share the mode flag, checked value, help point arrays and
		/// addedConstraint. Synchronized locks the instance so the state of one call doesn't mix
		/// with another's.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual bool checkRelations(IReferenceFigureXYZ figure1, IReferenceFigureXYZ figure2)
		{
			setCheckRelations(true);
			// Reset first so a value from an earlier call isn't returned; only a connector reached
			// through the routers sets it again.
			setCheckedValue(false);
			// Example: checkRelations(axis, circle) passes (circle, axis) from startRouter to
			// axisRouter, then to CircleAxisConnector, then to setTangentConstraint(circle, axis),
			// which forwards to the axis and circle overload.
			startRouter.execute(figure1, figure2);
			return checkedValue;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void getCalculatedHelpPoints(IReferenceFigureXYZ figure1, IReferenceFigureXYZ figure2, PointXYZ[] helper1, PointXYZ[] helper2)
		{
			// Runs in check mode, so nothing is recorded. The help points left in point1 and
			// point2 are returned as new PointXYZ instances, so the caller holds no internal array
			// elements.
			setCheckRelations(true);
			startRouter.execute(figure1, figure2);
			helper1[0] = new PointXYZ(point1[0]);
			helper2[0] = new PointXYZ(point2[0]);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual ConstraintXYZ recordConstraint(IReferenceFigureXYZ figure1, IReferenceFigureXYZ figure2)
		{
			// Recording mode: the overload that is reached stores its constraint and evaluates the
			// definition, and the definition is evaluated once more here.
			setCheckRelations(false);
			startRouter.execute(figure1, figure2);
			session.evaluateDefinition();
			ConstraintXYZ result = addedConstraint;
			// Cleared so a later call whose figures reach no overload returns null rather than
			// this constraint.
			addedConstraint = null;
			return result;
		}

		private bool isCheckRelations()
		{
			return performCheckingRelation;
		}

		private void setCheckRelations(bool isCheckRelation)
		{
			performCheckingRelation = isCheckRelation;
		}

		private void setCheckedValue(bool isOK)
		{
			checkedValue = isOK;
		}

		/// <summary>
		/// Axis and circle pair, also reached from the circle-first order. Help points come from
		/// getPrescribedHelpPoints when it returns true, and otherwise from the calculator.
		/// </summary>
		private void setTangentConstraint(IReferenceAxisXYZ axis, IReferenceCircleXYZ circle)
		{
			if (!getPrescribedHelpPoints(axis, circle, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(axis, circle, point1, point2);
			}
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(axis, point1[0], circle, point2[0]);
				// checkedValue is true for any check result other than 2.
				setCheckedValue(tangentChecker.check(circle, axis) != 2);
			}
			else
			{
				// Example: a non-fixed circle of radius 5 gets a radius constraint of 5. The
				// tangent is recorded and evaluated, then that constraint is removed, so the
				// radius stays 5 while the tangency is solved and no radius constraint remains.
				double radius = circle.getCircleRadius();
				ConstraintCircularXYZ circleRadius = null;
				if (!circle.isFixed())
				{
					circleRadius = context.newRadiusConstraint(radius);
					circleRadius.constrain(circle);
				}
				addedConstraint = session.recordConstrainTangent(axis, point1[0], circle, point2[0]);
				session.evaluateDefinition();
				if (circleRadius != null)
				{
					circleRadius.remove();
				}
			}
		}

		/// <summary>
		/// Axis and B-spline pair, also reached from the spline-first order. Help points come only
		/// from getPrescribedHelpPoints, whose result is ignored and which has no calculator
		/// fallback.
		/// </summary>
		private void setTangentConstraint(IReferenceAxisXYZ axis, IReferenceBSplineCurveXYZ bspline)
		{
			getPrescribedHelpPoints(axis, bspline, point1, point2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(axis, point1[0], bspline, point2[0]);
				setCheckedValue(tangentChecker.check(bspline, axis) != 2);
			}
			else
			{
				// If the spline's help point is an end point, setFixHelpParam(true) keeps the
				// parameter fix recorded below after evaluation. Otherwise the fix holds only
				// during evaluateDefinition and is then unfixed.
				bool endPoint = isEndPoint(point2[0], bspline.getBSpline());
				if (endPoint)
				{
					setFixHelpParam(true);
				}
				addedConstraint = session.recordConstrainTangent(axis, point1[0], bspline, point2[0]);
				session.recordFixParameter(bspline, addedConstraint);
				session.evaluateDefinition();
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, addedConstraint);
				}
			}
		}

		private void setTangentConstraint(IReferenceCircleXYZ circle, IReferenceAxisXYZ axis)
		{
			setTangentConstraint(axis, circle);
		}

		/// <summary>
		/// Each non-fixed circle keeps its current radius through a temporary constraint during
		/// evaluation, and that constraint is removed afterwards.
		/// </summary>
		private void setTangentConstraint(IReferenceCircleXYZ circle1, IReferenceCircleXYZ circle2)
		{
			if (!getPrescribedHelpPoints(circle1, circle2, point1, point2))
			{
				helpPointCalculator.calculateHelpPoint(circle1, circle2, point1, point2);
			}
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(circle1, point1[0], circle2, point2[0]);
				setCheckedValue(tangentChecker.check(circle1, circle2) != 2);
			}
			else
			{
				double radius1 = circle1.getCircleRadius();
				double radius2 = circle2.getCircleRadius();
				ConstraintCircularXYZ circleRadius1 = null;
				ConstraintCircularXYZ circleRadius2 = null;
				if (!circle1.isFixed())
				{
					circleRadius1 = context.newRadiusConstraint(radius1);
					circleRadius1.constrain(circle1);
				}
				if (!circle2.isFixed())
				{
					circleRadius2 = context.newRadiusConstraint(radius2);
					circleRadius2.constrain(circle2);
				}
				addedConstraint = session.recordConstrainTangent(circle1, point1[0], circle2, point2[0]);
				session.evaluateDefinition();
				if (circleRadius1 != null)
				{
					circleRadius1.remove();
				}
				if (circleRadius2 != null)
				{
					circleRadius2.remove();
				}
			}
		}

		/// <summary>
		/// Circle and B-spline pair; it works like the axis and B-spline overload, with the circle
		/// in place of the axis.
		/// </summary>
		private void setTangentConstraint(IReferenceCircleXYZ circle, IReferenceBSplineCurveXYZ bspline)
		{
			getPrescribedHelpPoints(circle, bspline, point1, point2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(circle, point1[0], bspline, point2[0]);
				setCheckedValue(tangentChecker.check(circle, bspline) != 2);
			}
			else
			{
				bool endPoint = isEndPoint(point2[0], bspline.getBSpline());
				if (endPoint)
				{
					setFixHelpParam(true);
				}
				addedConstraint = session.recordConstrainTangent(circle, point1[0], bspline, point2[0]);
				session.recordFixParameter(bspline, addedConstraint);
				session.evaluateDefinition();
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline, addedConstraint);
				}
			}
		}

		private void setTangentConstraint(IReferenceBSplineCurveXYZ bspline, IReferenceAxisXYZ axis)
		{
			setTangentConstraint(axis, bspline);
		}

		private void setTangentConstraint(IReferenceBSplineCurveXYZ bspline, IReferenceCircleXYZ circle)
		{
			setTangentConstraint(circle, bspline);
		}

		/// <summary>
		/// Both splines get a parameter fix. If either help point is an end point of its spline,
		/// both fixes stay after evaluation; otherwise both are unfixed.
		/// </summary>
		private void setTangentConstraint(IReferenceBSplineCurveXYZ bspline1, IReferenceBSplineCurveXYZ bspline2)
		{
			getPrescribedHelpPoints(bspline1, bspline2, point1, point2);
			if (isCheckRelations())
			{
				tangentChecker.setHelpData(bspline1, point1[0], bspline2, point2[0]);
				setCheckedValue(tangentChecker.check(bspline1, bspline2) != 2);
			}
			else
			{
				bool isEndPoint1 = isEndPoint(point1[0], bspline1.getBSpline());
				bool isEndPoint2 = isEndPoint(point2[0], bspline2.getBSpline());
				if (isEndPoint1 || isEndPoint2)
				{
					setFixHelpParam(true);
				}
				addedConstraint = session.recordConstrainTangent(bspline1, point1[0], bspline2, point2[0]);
				session.recordFixParameter(bspline1, addedConstraint);
				session.recordFixParameter(bspline2, addedConstraint);
				session.evaluateDefinition();
				if (!fixHelpParam)
				{
					session.recordUnfixParameter(bspline1, addedConstraint);
					session.recordUnfixParameter(bspline2, addedConstraint);
				}
			}
		}

		/// <summary>
		/// Picks the nested router by the first figure's type; the connector swaps the arguments so
		/// the nested router sees the second figure first.
		/// </summary>
		private void initializeStartRouter()
		{
			startRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceAxisXYZ)), new ArgumentRouteConnector(axisRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceCircleXYZ)), new ArgumentRouteConnector(circleRouter));
			startRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceBSplineCurveXYZ)), new ArgumentRouteConnector(bsplineRouter));
		}
		
		/// <summary>
		/// Reached when the first figure is an axis; no connector is registered for a second axis.
		/// </summary>
		private void initializeAxisRouter()
		{
			axisRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceCircleXYZ)), new CircleAxisConnector(this));
			axisRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceBSplineCurveXYZ)), new BSplineAxisConnector(this));
		}
		
		private void initializeCircleRouter()
		{
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceAxisXYZ)), new AxisCircleConnector(this));
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceCircleXYZ)), new CircleCircleConnector(this));
			circleRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceBSplineCurveXYZ)), new BSplineCircleConnector(this));
		}
		
		private void initializeBSplineRouter()
		{
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceAxisXYZ)), new AxisBSplineConnector(this));
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceCircleXYZ)), new CircleBSplineConnector(this));
			bsplineRouter.registerConnector(java.lang.Class.FromType(typeof(IReferenceBSplineCurveXYZ)), new BSplineBSplineConnector(this));
		}

		/// <summary>
		/// Each connector's casts treat its first argument as the type it was registered under.
		/// Swapping here lets the nested router select by the second figure while the first figure
		/// travels along as the argument.
		/// </summary>
		private class ArgumentRouteConnector : IRouteConnector
		{
			private Router argumentRouter;

			public ArgumentRouteConnector(Router argumentRouter)
			{
				this.argumentRouter = argumentRouter;
			}

			public virtual void execute(object object_Renamed, object argument)
			{
				argumentRouter.execute(argument, object_Renamed);
			}
		}

		/// <summary>
		/// Axis followed by circle: after the swap the circle arrives first, and the call goes on
		/// to the axis and circle overload.
		/// </summary>
		public class CircleAxisConnector : IRouteConnector
		{
			private TangentXYZConsort consort;

			public CircleAxisConnector(TangentXYZConsort consort)
			{
				this.consort = consort;
			}

			public virtual void execute(object object_Renamed, object assumedAxis)
			{
				consort.setTangentConstraint((IReferenceCircleXYZ)object_Renamed, (IReferenceAxisXYZ)assumedAxis);
			}
		}

		public class BSplineAxisConnector : IRouteConnector
		{
			private TangentXYZConsort consort;

			public BSplineAxisConnector(TangentXYZConsort consort)
			{
				this.consort = consort;
			}

			public virtual void execute(object object_Renamed, object assumedAxis)
			{
				consort.setTangentConstraint((IReferenceBSplineCurveXYZ)object_Renamed, (IReferenceAxisXYZ)assumedAxis);
			}
		}

		public class AxisCircleConnector : IRouteConnector
		{
			private TangentXYZConsort consort;

			public AxisCircleConnector(TangentXYZConsort consort)
			{
				this.consort = consort;
			}

			public virtual void execute(object object_Renamed, object assumedCircle)
			{
				consort.setTangentConstraint((IReferenceAxisXYZ)object_Renamed, (IReferenceCircleXYZ)assumedCircle);
			}
		}

		public class CircleCircleConnector : IRouteConnector
		{
			private TangentXYZConsort consort;

			public CircleCircleConnector(TangentXYZConsort consort)
			{
				this.consort = consort;
			}

			public virtual void execute(object object_Renamed, object assumedCircle)
			{
				consort.setTangentConstraint((IReferenceCircleXYZ)object_Renamed, (IReferenceCircleXYZ)assumedCircle);
			}
		}

		public class BSplineCircleConnector : IRouteConnector
		{
			private TangentXYZConsort consort;

			public BSplineCircleConnector(TangentXYZConsort consort)
			{
				this.consort = consort;
			}

			public virtual void execute(object object_Renamed, object assumedCircle)
			{
				consort.setTangentConstraint((IReferenceBSplineCurveXYZ)object_Renamed, (IReferenceCircleXYZ)assumedCircle);
			}
		}

		public class AxisBSplineConnector : IRouteConnector
		{
			private TangentXYZConsort consort;

			public AxisBSplineConnector(TangentXYZConsort consort)
			{
				this.consort = consort;
			}

			public virtual void execute(object object_Renamed, object assumedSpline)
			{
				consort.setTangentConstraint((IReferenceAxisXYZ)object_Renamed, (IReferenceBSplineCurveXYZ)assumedSpline);
			}
		}

		public class CircleBSplineConnector : IRouteConnector
		{
			private TangentXYZConsort consort;

			public CircleBSplineConnector(TangentXYZConsort consort)
			{
				this.consort = consort;
			}

			public virtual void execute(object object_Renamed, object assumedSpline)
			{
				consort.setTangentConstraint((IReferenceCircleXYZ)object_Renamed, (IReferenceBSplineCurveXYZ)assumedSpline);
			}
		}

		public class BSplineBSplineConnector : IRouteConnector
		{
			private TangentXYZConsort consort;

			public BSplineBSplineConnector(TangentXYZConsort consort)
			{
				this.consort = consort;
			}

			public virtual void execute(object object_Renamed, object assumedSpline)
			{
				consort.setTangentConstraint((IReferenceBSplineCurveXYZ)object_Renamed, (IReferenceBSplineCurveXYZ)assumedSpline);
			}
		}
	}
}
