/*
 * Computes intersection points between 3D figures by dispatching twice on their runtime types, and
 * hands B-spline construction, slope changes and evaluation to a DCM3Solver.
 * findIntersectionPoints installs a new shared intersectionsArray and passes the pair to
 * startRouter. startRouter picks a connector registered for one figure's type, and that connector
 * either forwards the swapped pair into a second, per-type router or first unwraps a reference
 * object. The second router's connector casts both figures and calls the matching
 * addIntersectionPoints overload, which appends IntersectionTripletXYZ entries to
 * intersectionsArray. Router registration happens once in the constructor, and the solver is
 * created lazily before any delegation.
 */
using System;
using System.Dynamic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.executive;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorXYZ : CalculatorXYZ
	{
		private static readonly double EPSILON;
		private const string CONSTANT_EXPRESSION_NAME = "CALCULATEDCONSTANTVALUE";
		private const double FILTER_DELTA = 0.075;
		private const double PARAMETRIC_SPACE_START = 0;
		private const double PARAMETRIC_SPACE_END = 1;
		/// <summary>
		/// Equals (PARAMETRIC_SPACE_END - PARAMETRIC_SPACE_START) /
		/// PARAMETRIC_SPACE_INITIAL_DIVISION_NUMBER = 1 / 16, so these three values must be changed
		/// together to stay consistent.
		/// </summary>
		private const double PARAMETRIC_SPACE_INITIAL_INTERVAL = 0.0625;
		private const int PARAMETRIC_SPACE_INITIAL_DIVISION_NUMBER = 16;
		private const int PARAMETRIC_SPACE_DIVISION_NUMBER = 2;
		/// <summary>
		/// First-level dispatch table, keyed by figure type for the first figure given to
		/// findIntersectionPoints. Its connectors either lead into one of the per-type routers
		/// below or unwrap a reference object.
		/// </summary>
		private com.renvonix.utils.Router startRouter = new com.renvonix.utils.Router();
		/// <summary>
		/// Second-level table for pairs where one figure is an axis. Each connector here receives
		/// the other figure first and the axis second, matching the casts in the axis connector
		/// classes.
		/// </summary>
		private com.renvonix.utils.Router axisRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router lineRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router circleRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router circularArcRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router ellipseRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router ellipticalArcRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router splineRouter = new com.renvonix.utils.Router();
		private com.renvonix.utils.Router bSplineRouter = new com.renvonix.utils.Router();
		private DomainFinder domainFinder = new com.renvonix.geometry.DomainFinder();
		/// <summary>
		/// Result buffer shared by findIntersectionPoints and the addIntersectionPoints overloads.
		/// It stays null until the first findIntersectionPoints call, which is the only place it is
		/// assigned.
		/// </summary>
		private Sequence intersectionsArray;
		/// <summary>
		/// Created on demand by checkSolver. The constructor and each delegating B-spline method
		/// call checkSolver, so those methods never read this field as null.
		/// </summary>
		private DCM3Solver solver;
		private com.renvonix.constraint.server.Variable constantVariable;
		private com.fenvovio.jgl.HashMap extraVariablesMap = new com.fenvovio.jgl.HashMap();
		private com.fenvovio.jgl.Array extraVariables = new com.fenvovio.jgl.Array();
		private bool allowExtraVariables;
		private int usedExtraVariables;
		/// <summary>
		/// The routers are created by field initializers before this body runs. That lets
		/// initializeStartRouter capture references to axisRouter and the others before their own
		/// connectors are registered.
		/// </summary>
		public DCMCalculatorXYZ()
		{
			this.initializeStartRouter();
			this.initializeAxisRouter();
			this.initializeCircleRouter();
			this.initializeCircularArcRouter();
			this.initializeEllipseRouter();
			this.initializeEllipticalArcRouter();
			this.initializeLineRouter();
			this.initializeSplineRouter();
			this.initializeBSplineRouter();
			this.checkSolver();
		}
		public override CircularArcXYZ getFillet(com.renvonix.geometry.AxisXYZ axisA, com.renvonix.geometry.AxisXYZ axisB, double radius, com.renvonix.geometry.PointXYZ indicator1, com.renvonix.geometry.PointXYZ indicator2, com.renvonix.geometry.PointXYZ[] help1, com.renvonix.geometry.PointXYZ[] help2, int[] startPointIndicator)
		{
			return null;
		}
		public override BSplineCurveXYZ createBSplineByInterpolation(double[] points, int degree, com.renvonix.geometry.VectorXYZ slopeAtStart, com.renvonix.geometry.VectorXYZ slopeAtEnd, com.renvonix.geometry.VectorXYZ curvatureAtStart, com.renvonix.geometry.VectorXYZ curvatureAtEnd, java.lang.Double startDerivMagnitude, java.lang.Double endDerviMagnitude)
		{
			// Ensures the shared solver exists. Building the curve, including how null slope,
			// curvature or magnitude arguments are treated, is left entirely to DCM3Solver.
			this.checkSolver();
			DCM3Solver dcmSolver = this.solver;
			return dcmSolver.createBSplineByInterpolation(points, degree, slopeAtStart, slopeAtEnd, curvatureAtStart, curvatureAtEnd, startDerivMagnitude, endDerviMagnitude);
		}
		public override BSplineCurveXYZ createBSplineByInterpolation(int ipDegree, int ipPeriodicity, int ipRationality, int ipRigidity, double[] ipVectors, double[] ipParameters, int[] ipTypes, double[] ipWeights, int[] ipDurations)
		{
			// Same delegation as the other overload but with array-based control data; checking
			// that the arrays agree in length is up to the solver.
			this.checkSolver();
			DCM3Solver dcmSolver = this.solver;
			return dcmSolver.createBSplineByInterpolation(ipDegree, ipPeriodicity, ipRationality, ipRigidity, ipVectors, ipParameters, ipTypes, ipWeights, ipDurations);
		}
		public override bool changeBSplineSlopeAtParameter(BSplineCurveXYZ curve, double parameter, com.renvonix.geometry.VectorXYZ slope)
		{
			// Delegates unchanged; the returned flag is whatever the solver reports.
			this.checkSolver();
			DCM3Solver dcmSolver = this.solver;
			return dcmSolver.changeBSplineSlopeAtParameter(curve, parameter, slope);
		}
		public override bool evaluateBSplineAtParameter(BSplineCurveXYZ curve, double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results)
		{
			// Delegates unchanged; the caller supplies the results array, and how many values the
			// solver writes into it depends on numDerivatives.
			this.checkSolver();
			DCM3Solver dcmSolver = this.solver;
			return dcmSolver.evaluateBSplineAtParameter(curve, parameter, numDerivatives, evaluateAtUpperSide, results);
		}
		/// <summary>
		/// Synchronized on the instance because every call replaces and then fills the shared
		/// intersectionsArray field. Two concurrent calls would otherwise mix their points into one
		/// buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override IntersectionHolderXYZ findIntersectionPoints(object first, object second)
		{
			// A new array is created for each call instead of clearing the old one, so the array
			// behind an earlier result is not emptied by this call.
			this.intersectionsArray = new com.fenvovio.jgl.Array();
			// The connectors reached from here append to intersectionsArray, and the holder below
			// wraps whatever they added, which may be nothing.
			this.startRouter.execute(first, second);
			return new IntersectionHolderXYZ(this.intersectionsArray);
		}
		/// <summary>
		/// Appends at most one point for an axis/axis pair.
		/// </summary>
		private void addIntersectionPoints(com.renvonix.geometry.AxisXYZ axisA, com.renvonix.geometry.AxisXYZ axisB)
		{
			com.renvonix.geometry.PointXYZ intersection;
			// Parallel axes are skipped before getIntersection is called, so it only sees
			// non-parallel pairs; a null result from it still adds nothing.
			if (!axisA.isParallel(axisB))
			{
				intersection = axisA.getIntersection(axisB);
			}
			else
			{
				intersection = null;
			}
			if (intersection != null)
			{
				this.intersectionsArray.add(new IntersectionTripletXYZ(intersection));
			}
		}
		private void addIntersectionPoints(com.renvonix.geometry.AxisXYZ axis, LineXYZ line)
		{
			com.renvonix.geometry.PointXYZ intersection;
			// Works on line.asAxis() and then applies the same parallel test and null check as the
			// axis/axis overload. Nothing here compares the found point against the line's end
			// points.
			com.renvonix.geometry.AxisXYZ lineAxis = line.asAxis();
			if (!axis.isParallel(lineAxis))
			{
				intersection = axis.getIntersection(lineAxis);
			}
			else
			{
				intersection = null;
			}
			if (intersection != null)
			{
				this.intersectionsArray.add(new IntersectionTripletXYZ(intersection));
			}
		}
		/// <summary>
		/// Intersects the axis with the circle's base plane. An axis crossing the plane gives at
		/// most one candidate, kept only if it lies on the circle. An axis lying in the plane is
		/// solved as a quadratic, giving zero, one or two points. An axis parallel to the plane but
		/// off it gives none.
		/// </summary>
		private void addIntersectionPoints(com.renvonix.geometry.AxisXYZ axis, CircleXYZ circle)
		{
			com.renvonix.geometry.PlaneXYZ basePlane = circle.getBasePlane();
			com.renvonix.geometry.VectorXYZ basePlaneNormal = basePlane.normal;
			com.renvonix.geometry.PointXYZ basePlaneOrigin = basePlane.origin;
			com.renvonix.geometry.PointXYZ axisOrigin = axis.origin;
			com.renvonix.geometry.VectorXYZ vector = new com.renvonix.geometry.VectorXYZ(axisOrigin, basePlaneOrigin);
			// With vector = planeOrigin - axisOrigin, t = (vector·n) / (direction·n) is where
			// axisOrigin + t·direction meets the plane. The numerator is zero when the axis origin
			// lies in the plane.
			double numerator = vector.dotProduct(basePlaneNormal);
			double denominator = axis.direction.dotProduct(basePlaneNormal);
			// A near-zero denominator means the direction is perpendicular to the normal, so the
			// axis is parallel to the plane. The 1E-06 tolerance is absolute, so its meaning
			// depends on the lengths of direction and normal.
			if (System.Math.Abs(denominator) < 1E-06)
			{
				// The axis lies in the plane, so solve |S + t·d|² = r² with S = axisOrigin -
				// planeOrigin, which gives A = d·d, B = 2·S·d and C = S·S - r², treating the plane
				// origin as the centre. Example: origin (-2,0,0), direction (1,0,0) and radius 1
				// at (0,0,0) give A = 1, B = -4, C = 3 and discriminant 4. The roots t = 3 and t =
				// 1 give the points (1,0,0) and (-1,0,0).
				if (System.Math.Abs(numerator) < 1E-06)
				{
					double A = axis.direction.dotProduct(axis.direction);
					com.renvonix.geometry.VectorXYZ S = new com.renvonix.geometry.VectorXYZ(basePlaneOrigin, axisOrigin);
					double B = 2 * S.dotProduct(axis.direction);
					double radius = circle.getRadius();
					double C = S.dotProduct(S) - radius * radius;
					double discriminant = B * B - 4 * A * C;
					// A discriminant within 1E-06 of zero counts as tangency and adds the single
					// root t = -B / (2A). Because the test is applied to B² - 4AC, its effective
					// tolerance grows with the square of the axis and circle sizes.
					if (System.Math.Abs(discriminant) < 1E-06)
					{
						double t = -B / (2 * A);
						com.renvonix.geometry.PointXYZ point = axisOrigin.add(axis.direction.scale(t).asPoint());
						this.intersectionsArray.add(new IntersectionTripletXYZ(point));
					}
					else
					{
						// A negative discriminant means the axis misses the circle, and nothing is
						// appended.
						if (discriminant > 0)
						{
							// A = d·d is positive, so t ≥ t2 and the larger-t point is appended
							// first. In the example above that is (1,0,0), then (-1,0,0).
							double root = System.Math.Sqrt(discriminant);
							double t = (-B + root) / (2 * A);
							double t2 = (-B - root) / (2 * A);
							com.renvonix.geometry.PointXYZ point = axisOrigin.add(axis.direction.scale(t).asPoint());
							com.renvonix.geometry.PointXYZ secondPoint = axisOrigin.add(axis.direction.scale(t2).asPoint());
							this.intersectionsArray.add(new IntersectionTripletXYZ(point));
							this.intersectionsArray.add(new IntersectionTripletXYZ(secondPoint));
						}
					}
				}
			}
			else
			{
				// Example: axis origin (1,0,5), direction (0,0,-1) and plane z = 0 through (0,0,0)
				// give numerator -5, denominator -1 and t = 5, so the candidate is (1,0,0). With
				// centre (0,0,0) and radius 1 its distance equals the radius, so it is kept.
				double t = numerator / denominator;
				com.renvonix.geometry.PointXYZ intersection = axisOrigin.add(axis.direction.scale(t).asPoint());
				// This branch measures from circle.getCenter(), whereas the in-plane branch uses
				// the base plane origin. The candidate is kept only if its distance from the
				// centre is within 1E-06 of the radius.
				if (System.Math.Abs(circle.getCenter().distance(intersection) - circle.getRadius()) < 1E-06)
				{
					this.intersectionsArray.add(new IntersectionTripletXYZ(intersection));
				}
			}
		}
		private void addIntersectionPoints(com.renvonix.geometry.AxisXYZ axis, CircularArcXYZ circularArc)
		{
		}
		private void addIntersectionPoints(EllipseXYZ ellipse, com.renvonix.geometry.AxisXYZ axis)
		{
		}
		private void addIntersectionPoints(EllipticalArcXYZ ellipse, com.renvonix.geometry.AxisXYZ axis)
		{
		}
		private void addIntersectionPoints(com.renvonix.geometry.AxisXYZ axis, SplineXYZ spline)
		{
		}
		private void addIntersectionPoints(CircleXYZ circle, com.renvonix.geometry.AxisXYZ axis)
		{
		}
		private void addIntersectionPoints(CircleXYZ circleA, CircleXYZ circleB)
		{
		}
		private void addIntersectionPoints(CircleXYZ circle, CircularArcXYZ circularArc)
		{
		}
		private void addIntersectionPoints(CircleXYZ circle, LineXYZ line)
		{
		}
		private void addIntersectionPoints(CircleXYZ circle, SplineXYZ spline)
		{
		}
		private void addIntersectionPoints(CircularArcXYZ circularArc, com.renvonix.geometry.AxisXYZ axis)
		{
		}
		private void addIntersectionPoints(CircularArcXYZ circularArc, CircleXYZ circle)
		{
		}
		private void addIntersectionPoints(CircularArcXYZ circularArcA, CircularArcXYZ circularArcB)
		{
		}
		private void addIntersectionPoints(CircularArcXYZ circularArc, LineXYZ line)
		{
		}
		private void addIntersectionPoints(CircularArcXYZ circularArc, SplineXYZ spline)
		{
		}
		private void addIntersectionPoints(LineXYZ line, com.renvonix.geometry.AxisXYZ axis)
		{
		}
		private void addIntersectionPoints(LineXYZ line, CircleXYZ circle)
		{
		}
		private void addIntersectionPoints(LineXYZ line, CircularArcXYZ circularArc)
		{
		}
		private void addIntersectionPoints(LineXYZ lineA, LineXYZ lineB)
		{
		}
		private void addIntersectionPoints(LineXYZ line, SplineXYZ spline)
		{
		}
		private void addIntersectionPoints(SplineXYZ spline, object figure)
		{
		}
		private void addIntersectionPoints(com.renvonix.geometry.AxisXYZ axis, BSplineCurveXYZ bspline)
		{
		}
		private void addIntersectionPoints(FigureXYZ figure, BSplineCurveXYZ bspline)
		{
		}
		/// <summary>
		/// Lazily creates the DCM3Solver that every delegating B-spline method reuses; once set,
		/// the field is never replaced.
		/// </summary>
		private void checkSolver()
		{
			if (this.solver == null)
			{
				this.solver = new DCM3Solver();
			}
		}
		private com.renvonix.geometry.PointXYZ getFilletCenter(com.renvonix.geometry.AxisXYZ axisA, com.renvonix.geometry.AxisXYZ axisB, double radius, com.renvonix.geometry.PointXYZ indicator1, com.renvonix.geometry.PointXYZ indicator2)
		{
			return null;
		}
		/// <summary>
		/// Returns null instead of an empty sequence, so callers must test for null. It throws if
		/// findIntersectionPoints has never run, because intersectionsArray is still null then.
		/// </summary>
		private Sequence getIntersections()
		{
			return (!this.intersectionsArray.isEmpty()) ? this.intersectionsArray : null;
		}
		private Sequence getPolygonIntersections(DCMCalculatorXYZ.LocalPolygonData lpData, object figure)
		{
			return null;
		}
		/// <summary>
		/// Orthogonal projection onto the axis: with unit direction u and e = point - origin, the
		/// result is origin + u·(u·e). Example: origin (0,0,0), direction (2,0,0) and point (3,4,0)
		/// give u = (1,0,0) and u·e = 3, so the result is (3,0,0). Normalizing first lets direction
		/// have any non-zero length.
		/// </summary>
		private com.renvonix.geometry.PointXYZ getPointProjection(com.renvonix.geometry.AxisXYZ axis, com.renvonix.geometry.PointXYZ point)
		{
			com.renvonix.geometry.PointXYZ axisDirection = axis.direction.normalize().asPoint();
			com.renvonix.geometry.PointXYZ axisOrigin = axis.origin;
			com.renvonix.geometry.PointXYZ e = point.subtract(axisOrigin);
			return new com.renvonix.geometry.PointXYZ(axisOrigin.add(axisDirection.scale(axisDirection.dotProduct(e))));
		}
		/// <summary>
		/// Empties the current buffer in place, unlike findIntersectionPoints, which installs a new
		/// one. It requires that call to have assigned intersectionsArray first.
		/// </summary>
		private void initializeSolutionSet()
		{
			this.intersectionsArray.clear();
		}
		/// <summary>
		/// Each of the eight plain figure types registered here is forwarded by an
		/// ArgumentRouteConnector to the router for that type, so the first figure chooses the
		/// second router. The two reference interfaces get dedicated connectors instead, and the
		/// B-spline entry is keyed on BSplineCurveUV.
		/// </summary>
		private void initializeStartRouter()
		{
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.geometry.AxisXYZ)), new DCMCalculatorXYZ.ArgumentRouteConnector(this.axisRouter));
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(LineXYZ)), new DCMCalculatorXYZ.ArgumentRouteConnector(this.lineRouter));
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(CircleXYZ)), new DCMCalculatorXYZ.ArgumentRouteConnector(this.circleRouter));
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(CircularArcXYZ)), new DCMCalculatorXYZ.ArgumentRouteConnector(this.circularArcRouter));
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(EllipseXYZ)), new DCMCalculatorXYZ.ArgumentRouteConnector(this.ellipseRouter));
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(EllipticalArcXYZ)), new DCMCalculatorXYZ.ArgumentRouteConnector(this.ellipticalArcRouter));
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(SplineXYZ)), new DCMCalculatorXYZ.ArgumentRouteConnector(this.splineRouter));
			// Reference objects are not forwarded as they are: the connector replaces the
			// reference with its axis or circle and dispatches that directly into axisRouter or
			// circleRouter.
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceAxisXYZ)), new DCMCalculatorXYZ.ReferenceAxisConnector(this));
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleUV)), new DCMCalculatorXYZ.ReferenceCircleConnector(this));
			this.startRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.geometry.BSplineCurveUV)), new DCMCalculatorXYZ.ArgumentRouteConnector(this.bSplineRouter));
		}
		/// <summary>
		/// Each connector casts its first argument to the type it is registered under and its
		/// second to an axis, so a registration key must match the cast inside its connector.
		/// Reference types are unwrapped to their axis or circle before the overload is called.
		/// </summary>
		private void initializeAxisRouter()
		{
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.geometry.AxisXYZ)), new DCMCalculatorXYZ.AxisAxisConnector(this));
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(LineXYZ)), new DCMCalculatorXYZ.LineAxisConnector(this));
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(CircleXYZ)), new DCMCalculatorXYZ.CircleAxisConnector(this));
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(CircularArcXYZ)), new DCMCalculatorXYZ.CircularArcAxisConnector(this));
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(EllipseXYZ)), new DCMCalculatorXYZ.EllipseAxisConnector(this));
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(EllipticalArcXYZ)), new DCMCalculatorXYZ.EllipticalArcAxisConnector(this));
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceAxisXYZ)), new DCMCalculatorXYZ.ReferenceAxisAxisConnector(this));
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferenceCircleXYZ)), new DCMCalculatorXYZ.ReferenceCircleAxisConnector(this));
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(SplineXYZ)), new DCMCalculatorXYZ.SplineAxisConnector(this));
			this.axisRouter.registerConnector(java.lang.Class.FromType(typeof(BSplineCurveXYZ)), new DCMCalculatorXYZ.BSplineAxisConnector(this));
		}
		private void initializeBSplineRouter()
		{
		}
		private void initializeCircleRouter()
		{
		}
		private void initializeCircularArcRouter()
		{
		}
		private void initializeEllipseRouter()
		{
		}
		private void initializeEllipticalArcRouter()
		{
		}
		private void initializeLineRouter()
		{
		}
		private void initializeSplineRouter()
		{
		}
		private void removeCircularArcMisses(CircularArcXYZ circularArc)
		{
		}
		private void removeLineMisses(LineXYZ line)
		{
		}
		public static void forceClassInitialization()
		{
		}
		/// <summary>
		/// Any exception from ObjectImpl.clone escapes before a copy is made. The copy itself is a
		/// shallow base.MemberwiseClone, so it shares the routers, solver and buffers, and the
		/// routers' connectors still refer to the original calculator.
		/// </summary>
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// Gives a point a fraction of the path that runs from global vertex globalIndex, through
		/// the local polyline, to global vertex globalIndex + 1. A negative globalIndex switches
		/// getParameter to a simple ratio within one local segment.
		/// </summary>
		[JavaFlags(34), InnerAttribute]
		private class LocalPolygonData
		{
			private readonly double alpha;
			private int globalIndex;
			private double convergentFactor;
			private com.fenvovio.jgl.Sequence localPolygon;
			private com.fenvovio.jgl.Sequence globalPolygon;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DCMCalculatorXYZ calculator;
			public LocalPolygonData(DCMCalculatorXYZ calculator, int globalIndex, com.fenvovio.jgl.Sequence localPolygon, com.fenvovio.jgl.Sequence globalPolygon, double convergentFactor)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
				// The same literal divides the stored factor in getConvergentFactor.
				this.alpha = 1.678;
				this.globalIndex = globalIndex;
				this.globalPolygon = globalPolygon;
				this.localPolygon = localPolygon;
				this.convergentFactor = convergentFactor;
			}
			public int getGlobalIndex()
			{
				return this.globalIndex;
			}
			public double getConvergentFactor()
			{
				// Example: a stored convergentFactor of 3.356 is returned as 2.0.
				return this.convergentFactor / 1.678;
			}
			public com.fenvovio.jgl.Sequence getPolygon()
			{
				return this.localPolygon;
			}
			/// <summary>
			/// Measures point from vertex localIndex, so the result is meaningful for a point on
			/// the local segment starting there. localIndex + 1 must be a valid index of
			/// localPolygon.
			/// </summary>
			public double getParameter(int localIndex, com.renvonix.geometry.PointXYZ point)
			{
				double sum = 0;
				double previousSum = 0;
                DCMCalculatorXYZ.LocalPolygonData localPolygonData = this;
				double result;
				// Only the segment from localIndex to localIndex + 1 is read in this branch.
				// Example: segment (0,0,0)-(4,0,0) and point (1,0,0) give 1/4 = 0.25. A
				// zero-length segment divides by zero and yields Infinity or NaN rather than
				// throwing.
				if (localPolygonData.isCoincide())
				{
					com.renvonix.geometry.PointXYZ pointA = (com.renvonix.geometry.PointXYZ)this.localPolygon.at(localIndex);
					com.renvonix.geometry.PointXYZ pointB = (com.renvonix.geometry.PointXYZ)this.localPolygon.at(localIndex + 1);
					double segmentLength = pointA.distance(pointB);
					result = point.distance(pointA) / segmentLength;
				}
				else
				{
					// After the loop, sum is the length of the whole local polyline and
					// previousSum is the length before vertex localIndex.
					for (int i = 0; i < this.localPolygon.size() - 1; i++)
					{
						com.renvonix.geometry.PointXYZ pointA = (com.renvonix.geometry.PointXYZ)this.localPolygon.at(i);
						com.renvonix.geometry.PointXYZ pointB = (com.renvonix.geometry.PointXYZ)this.localPolygon.at(i + 1);
						double segmentLength = pointA.distance(pointB);
						sum += segmentLength;
						if (i < localIndex)
						{
							previousSum += segmentLength;
						}
					}
					// globalIndex + 1 must also be a valid index of globalPolygon in this branch.
					com.renvonix.geometry.PointXYZ globalPointA = (com.renvonix.geometry.PointXYZ)this.globalPolygon.at(this.globalIndex);
					com.renvonix.geometry.PointXYZ globalPointB = (com.renvonix.geometry.PointXYZ)this.globalPolygon.at(this.globalIndex + 1);
					com.renvonix.geometry.PointXYZ localPointA = (com.renvonix.geometry.PointXYZ)this.localPolygon.at(0);
					com.renvonix.geometry.PointXYZ localPointB = (com.renvonix.geometry.PointXYZ)this.localPolygon.at(this.localPolygon.size() - 1);
					double globalSegmentALength = globalPointA.distance(localPointA);
					double globalSegmentBLength = localPointB.distance(globalPointB);
					// Total path = gap from global vertex A to the first local vertex + local
					// length + gap from the last local vertex to global vertex B. Example: global
					// (0,0,0)-(10,0,0), local (2,0,0), (5,0,0), (8,0,0), localIndex 1 and point
					// (6,0,0) give initP = 2 + 6 + 2 = 10 and numerator 2 + 3 + 1 = 6, so the
					// result is 0.6.
					double initP = globalSegmentALength + sum + globalSegmentBLength;
					double parameterSum = globalSegmentALength + previousSum + point.distance((com.renvonix.geometry.PointXYZ)this.localPolygon.at(localIndex));
					double parameterForPoint = (globalSegmentALength + previousSum + point.distance((com.renvonix.geometry.PointXYZ)this.localPolygon.at(localIndex))) / initP;
					result = parameterForPoint;
				}
				return result;
			}
			/// <summary>
			/// A negative globalIndex is the only thing that selects the single-segment branch of
			/// getParameter, which then never reads globalPolygon.
			/// </summary>
			private bool isCoincide()
			{
				return (this.globalIndex < 0) ? true : false;
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Holds a parameter bracket [p0, p1], a segment index, a chord parameter and point, and a
		/// factor. All of them are set in the constructor and afterwards only read through getters.
		/// </summary>
		[JavaFlags(34), InnerAttribute]
		private class SplineIntersectionIterator
		{
			private double parameter;
			private double p0;
			private double p1;
			private int knot;
			private com.renvonix.geometry.PointXYZ chordPoint;
			private double convergentFactor;
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private DCMCalculatorXYZ calculator;
			public SplineIntersectionIterator(DCMCalculatorXYZ calculator, int knot, double p0, double p1, double parameter, com.renvonix.geometry.PointXYZ chordPoint, double convergentFactor)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
				this.chordPoint = null;
				// Copies the coordinates into a new PointXYZ so later changes to the caller's
				// point do not reach this object. A null chordPoint throws here.
				this.chordPoint = new com.renvonix.geometry.PointXYZ(chordPoint.x, chordPoint.y, chordPoint.z);
				this.knot = knot;
				this.p0 = p0;
				this.p1 = p1;
				this.parameter = parameter;
				this.convergentFactor = convergentFactor;
			}
			public double getChordIntersectionParameter()
			{
				return this.parameter;
			}
			public com.renvonix.geometry.PointXYZ getChordPoint()
			{
				return this.chordPoint;
			}
			public double getConvergentFactor()
			{
				return this.convergentFactor;
			}
			public double getLeftBound()
			{
				return this.p0;
			}
			public double getRightBound()
			{
				return this.p1;
			}
			public int getSegmentIndex()
			{
				return this.knot;
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Bridges the first-level router to a per-type router by swapping the pair. The figure
		/// already matched becomes the second argument, and the other figure is dispatched on next.
		/// </summary>
		[JavaFlags(42), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        private class ArgumentRouteConnector : com.renvonix.utils.IRouteConnector
        {
            private com.renvonix.utils.Router argumentRouter;
			[JavaFlags(0)]
			public ArgumentRouteConnector(com.renvonix.utils.Router argumentRouter)
			{
				this.argumentRouter = argumentRouter;
			}
			public void execute(object @object, object argument)
			{
				this.argumentRouter.execute(argument, @object);
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Replaces the reference with its axis and sends (other figure, axis) straight into
		/// axisRouter, without the ArgumentRouteConnector step.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class ReferenceAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private DCMCalculatorXYZ calculator;
			public void execute(object @object, object argument)
			{
                this.calculator.axisRouter.execute(argument, ((com.renvonix.constraint.IReferenceAxisXYZ)@object).getAxis());
			}
			public ReferenceAxisConnector(DCMCalculatorXYZ calculator)
			{
                this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Same pattern for IReferenceCircleUV: its circle goes second into circleRouter, and the
		/// other figure is dispatched on first.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class ReferenceCircleConnector : com.renvonix.utils.IRouteConnector
        {
            [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
            private DCMCalculatorXYZ calculator;
			public void execute(object @object, object argument)
			{
				this.calculator.circleRouter.execute(argument, ((com.renvonix.constraint.IReferenceCircleUV)@object).getCircle());
			}
			public ReferenceCircleConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class AxisAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
            private DCMCalculatorXYZ calculator;
			public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints((com.renvonix.geometry.AxisXYZ)@object, (com.renvonix.geometry.AxisXYZ)assumedAxis);
			}
			public AxisAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Reorders the arguments to (axis, line), because the overload that works through
		/// line.asAxis takes the axis first.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class LineAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
            private DCMCalculatorXYZ calculator;
			public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints((com.renvonix.geometry.AxisXYZ)assumedAxis, (LineXYZ)@object);
			}
			public LineAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Reorders the arguments to (axis, circle), which selects the overload that does the plane
		/// and quadratic computation rather than the (circle, axis) one.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class CircleAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private DCMCalculatorXYZ calculator;
            public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints((com.renvonix.geometry.AxisXYZ)assumedAxis, (CircleXYZ)@object);
			}
			public CircleAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Keeps the (arc, axis) order and so reaches the overload that takes the circular arc
		/// first.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class CircularArcAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private DCMCalculatorXYZ calculator;
            public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints((CircularArcXYZ)@object, (com.renvonix.geometry.AxisXYZ)assumedAxis);
			}
			public CircularArcAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Calls the (ellipse, axis) overload without reordering, since that overload already takes
		/// the figure first.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class EllipseAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private DCMCalculatorXYZ calculator;
            public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints((EllipseXYZ)@object, (com.renvonix.geometry.AxisXYZ)assumedAxis);
			}
			public EllipseAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Elliptical arcs use the (EllipticalArcXYZ, axis) overload in the same order.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class EllipticalArcAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private DCMCalculatorXYZ calculator;
            public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints((EllipticalArcXYZ)@object, (com.renvonix.geometry.AxisXYZ)assumedAxis);
			}
			public EllipticalArcAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Unwraps the reference to its axis, so an axis paired with a reference axis goes through
		/// the same axis/axis computation, including its parallel test.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class ReferenceAxisAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private DCMCalculatorXYZ calculator;
            public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints(((com.renvonix.constraint.IReferenceAxisXYZ)@object).getAxis(), (com.renvonix.geometry.AxisXYZ)assumedAxis);
			}
			public ReferenceAxisAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Matches IReferenceCircleXYZ, whereas startRouter's circle-reference entry matches
		/// IReferenceCircleUV; each connector casts to the type it is registered under.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class ReferenceCircleAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private DCMCalculatorXYZ calculator;
            /// <summary>
            /// Unwraps the reference to its plain circle before dispatching on the axis/circle
            /// overload.
            /// </summary>
            public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints((com.renvonix.geometry.AxisXYZ)assumedAxis, ((com.renvonix.constraint.IReferenceCircleXYZ)@object).getCircle());
			}
			public ReferenceCircleAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Passes the axis into the (spline, object) overload, which accepts any figure as its
		/// second argument.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class SplineAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private DCMCalculatorXYZ calculator;
            public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints((SplineXYZ)@object, (com.renvonix.geometry.AxisXYZ)assumedAxis);
			}
			public SplineAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
		/// Reorders the arguments to (axis, bspline); this connector is registered in axisRouter
		/// under BSplineCurveXYZ.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
        public class BSplineAxisConnector : com.renvonix.utils.IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
            private DCMCalculatorXYZ calculator;
            public void execute(object @object, object assumedAxis)
			{
				this.calculator.addIntersectionPoints((com.renvonix.geometry.AxisXYZ)assumedAxis, (BSplineCurveXYZ)@object);
			}
			public BSplineAxisConnector(DCMCalculatorXYZ calculator)
			{
				this.calculator = calculator;
                if (calculator == null)
                {
                    ObjectImpl.getClass(calculator);
                }
			}
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public object MemberwiseClone()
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
	}
}
