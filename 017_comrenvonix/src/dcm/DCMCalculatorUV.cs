/*
 * Finds intersection points between pairs of planar figures, and also serves equation parsing,
 * fillets and B-spline operations. findIntersectionPoints sends both figures into startRouter,
 * whose connectors are registered per figure type and forward to a type-specific router. That
 * router's connectors cast the pair and call one of the addIntersectionPoints overloads, which
 * append IntersectionTriplet results to the shared intersectionsArray. Arc and segment cases
 * compute on the full circle, ellipse or axis first and then drop points with the remove...Misses
 * filters. Splines are searched by intersecting sampled chords and refining, while ellipse work
 * goes to DCM2Solver and B-spline work to the curve itself.
 */
using System.Runtime.CompilerServices;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using java.lang;
using Enumeration = java.util.Enumeration;

namespace com.renvonix.dcm
{
	public sealed partial class DCMCalculatorUV : CalculatorUV, IVariableSource
	{
		/// <summary>
		/// Left-hand name wrapped around the parsed text. findVariable answers it with the single
		/// constantVariable, never with a pooled extra variable.
		/// </summary>
		private const string CONSTANT_EXPRESSION_NAME = "CALCULATEDCONSTANTVALUE";
		/// <summary>
		/// Same value as the 75.0E-3 acceptance distance and holder tolerance written inline in the
		/// spline overload.
		/// </summary>
		private const double FILTER_DELTA = 75.0E-3;
		private const double PARAMETRIC_SPACE_START = 0.0;
		private const double PARAMETRIC_SPACE_END = 1.0;
		/// <summary>
		/// 0.0625 is 1/16, matching the 16 passed to the first getLocalPolygon call; the spline
		/// overload writes these values inline.
		/// </summary>
		private const double PARAMETRIC_SPACE_INITIAL_INTERVAL = 0.0625;
		private const int PARAMETRIC_SPACE_INITIAL_DIVISION_NUMBER = 16;
		private const int PARAMETRIC_SPACE_DIVISION_NUMBER = 2;
		/// <summary>
		/// Tolerance shared by the parallel-axis test, the fillet determinant test and the
		/// constant-term test.
		/// </summary>
		private static readonly double EPSILON = PointXYZ.EPSILON;
		/// <summary>
		/// findIntersectionPoints enters startRouter; the eight per-type routers are reached
		/// through its connectors or the reference connectors.
		/// </summary>
		private Router startRouter;
		private Router axisRouter;
		private Router lineRouter;
		private Router circleRouter;
		private Router circularArcRouter;
		private Router ellipseRouter;
		private Router ellipticalArcRouter;
		private Router splineRouter;
		private Router bSplineRouter;
		private DomainFinder domainFinder;
		private EquationParser parser;
		/// <summary>
		/// Result accumulator shared by every overload. findIntersectionPoints and the
		/// remove...Misses filters replace it and initializeSolutionSet clears it, so a helper must
		/// not expect earlier contents to survive a nested call.
		/// </summary>
		private Sequence intersectionsArray;
		private DCM2Solver solver;
		private Variable constantVariable;
		/// <summary>
		/// Maps uppercased names to Variables for the current hasConstantTerms parse and is cleared
		/// at the start of each such parse.
		/// </summary>
		private HashMap extraVariablesMap;
		/// <summary>
		/// Pool of solver variables reused across parses; usedExtraVariables counts how many of
		/// them the current parse has handed out.
		/// </summary>
		private Array extraVariables;
		/// <summary>
		/// Set true by hasConstantTerms and false by evaluateExpression. When false, findVariable
		/// returns null for every name other than CALCULATEDCONSTANTVALUE.
		/// </summary>
		private bool allowExtraVariables;
		private int usedExtraVariables;

		public DCMCalculatorUV()
		{
			startRouter = new Router();
			axisRouter = new Router();
			lineRouter = new Router();
			circleRouter = new Router();
			circularArcRouter = new Router();
			ellipseRouter = new Router();
			ellipticalArcRouter = new Router();
			splineRouter = new Router();
			bSplineRouter = new Router();
			domainFinder = new DomainFinder();
			// This instance is handed to the parser as its IVariableSource.
			parser = new EquationParser(this);
			extraVariablesMap = new HashMap();
			extraVariables = new Array();
			// All routers are created above before any initialize call, because
			// initializeStartRouter stores references to the per-type routers inside its
			// ArgumentRouteConnector instances; a router still null at that point would be
			// captured as null.
			initializeStartRouter();
			initializeAxisRouter();
			initializeCircleRouter();
			initializeCircularArcRouter();
			initializeEllipseRouter();
			initializeEllipticalArcRouter();
			initializeLineRouter();
			initializeSplineRouter();
			initializeBSplineRouter();
			// Creates the DCM2Solver now, so the later checkSolver guards find it already in
			// place.
			checkSolver();

		}


		/// <summary>
		/// Resolves a name met by the parser. CALCULATEDCONSTANTVALUE always maps to one
		/// constantVariable, created on first use. Other names get a Variable only while
		/// allowExtraVariables is set: the lookup goes through the uppercased key, and a name not
		/// yet seen takes the next unused pool entry, growing the pool by one new 0.0 variable when
		/// all entries are taken. Otherwise the result is null.
		/// </summary>
		public Variable findVariable(string name)
		{
			Variable variable = null;
			if (!CONSTANT_EXPRESSION_NAME.Equals(name))
			{
				if (allowExtraVariables)
				{
					// Uppercasing makes 'x' and 'X' share one variable within a parse.
					string upperName = name.ToUpper();
					variable = (Variable)extraVariablesMap.get(upperName);
					if (variable == null)
					{
						// When the pool is exhausted, for example with 3 entries and
						// usedExtraVariables at 3, a fourth entry is added and the counter is set
						// to 3, its index; the lines below then hand it out and move the counter
						// to 4.
						if (usedExtraVariables >= extraVariables.size())
						{
							extraVariables.add(solver.getContext().newVariable(0.0));
							usedExtraVariables = extraVariables.size() - 1;
						}
						// Pool entries are handed out again after hasConstantTerms resets the
						// counter, so the same Variable objects serve different names in different
						// parses.
						int index = usedExtraVariables;
						usedExtraVariables = index + 1;
						variable = (Variable)extraVariables.at(index);
						extraVariablesMap.put(upperName, variable);
					}
				}
			}
			else
			{
				// Created on first use; checkSolver runs first because the variable comes from the
				// solver's context.
				if (constantVariable == null)
				{
					checkSolver();
					constantVariable = solver.getContext().newVariable(0.0);
				}
				variable = constantVariable;
			}
			return variable;
		}

		/// <summary>
		/// Synchronized on the instance because every overload writes the shared
		/// intersectionsArray, and two overlapping calls would mix or clear each other's results. A
		/// new array per call leaves earlier holders' arrays alone. The holder is built from the
		/// field after routing, so a filter that replaced the field is reflected in the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override IntersectionHolderUV findIntersectionPoints(object first, object second)
		{
			intersectionsArray = new Array();
			startRouter.execute(first, second);
			return new IntersectionHolderUV(intersectionsArray);
		}

		public override Sequence getConnectedFigures(Sequence offsets, Sequence codes)
		{
			DCM2OffsetIterator dCM2OffsetIterator = new DCM2OffsetIterator();
			Sequence connectedFigures = dCM2OffsetIterator.getConnectedFigures(offsets, codes);
			// terminate runs only after the connected figures have been taken into a local.
			dCM2OffsetIterator.terminate();
			return connectedFigures;
		}

		/// <summary>
		/// Builds a fillet arc of the given radius between two axes. It needs their intersection
		/// (returning null if none comes back), the centre from getFilletCenter (returning null for
		/// parallel axes), and the centre's feet on both axes. help1[0] always receives the foot on
		/// axisA and help2[0] the foot on axisB, so each caller array needs at least one slot.
		/// </summary>
		public override CircularArcUV getFillet(AxisUV axisA, AxisUV axisB, double radius, PointUV indicator1, PointUV indicator2, PointUV[] help1, PointUV[] help2, int[] startPointIndicator)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			Sequence intersections = findIntersectionPoints(axisA, axisB).getIntersections();
			if (intersections == null)
			{
				return null;
			}
			PointUV edge = null;
			PointUV point = null;
			PointUV intersection = ((IntersectionTriplet)intersections.front()).getIntersection();
			PointUV pointUV = indicator1.subtract(intersection);
			PointUV pointUV2 = indicator2.subtract(intersection);
			PointUV filletCenter = dCMCalculatorUV.getFilletCenter(axisA, axisB, radius, indicator1, indicator2);
			if (filletCenter == null)
			{
				return null;
			}
			// The sign of the 2D cross product of the indicator offsets decides orientation.
			// Example: offsets (1,0) and (0,1) give 1·1 − 0·0 = 1 > 0, so the arc constructor gets
			// the foot on axisB before the foot on axisA and startPointIndicator[0] is 2;
			// otherwise the two feet swap places and the indicator is 1.
			if (pointUV.u * pointUV2.v - pointUV.v * pointUV2.u > 0.0)
			{
				point = dCMCalculatorUV.getPointProjection(axisA, filletCenter);
				edge = dCMCalculatorUV.getPointProjection(axisB, filletCenter);
				help2[0] = edge;
				help1[0] = point;
				startPointIndicator[0] = 2;
			}
			else
			{
				point = dCMCalculatorUV.getPointProjection(axisB, filletCenter);
				edge = dCMCalculatorUV.getPointProjection(axisA, filletCenter);
				help2[0] = point;
				help1[0] = edge;
				startPointIndicator[0] = 1;
			}
			return new CircularArcUV(filletCenter, edge, point, true);
		}

		/// <summary>
		/// Tells whether an expression has a non-zero constant part. Extra variables are allowed
		/// and the pool counter and name map are reset, so findVariable hands out pooled variables
		/// for any names. The parse is 'CALCULATEDCONSTANTVALUE = expression', and only whether
		/// |constant| is at least EPSILON decides the answer, whatever its sign.
		/// </summary>
		public override bool hasConstantTerms(string expression)
		{
			allowExtraVariables = true;
			extraVariablesMap.clear();
			usedExtraVariables = 0;
			parser.parse(new StringBuffer(CONSTANT_EXPRESSION_NAME).append(" = ").append(expression).ToString());
			return Math.abs(parser.getConstant()) >= EPSILON;
		}

		/// <summary>
		/// The value of a constant expression such as "2*3+1", parsed as
		/// CALCULATEDCONSTANTVALUE = expression (the constant then holds minus the value); null when
		/// the text is not such an expression, for example when it names a variable.
		/// </summary>
		public override java.lang.Double evaluateExpression(string expression)
		{
			allowExtraVariables = false;
			parser.parse(new StringBuffer(CONSTANT_EXPRESSION_NAME).append(" = ").append(expression).ToString());
			// The left-hand CALCULATEDCONSTANTVALUE supplies one linear term, so a non-linear
			// parse or any other term count returns null.
			if (!parser.isLinear() || parser.getLinearTerms().size() != 1)
			{
				return null;
			}
			return new java.lang.Double(-parser.getConstant());
		}

		/// <summary>
		/// checkSolver guards each of the three B-spline methods that delegate to the solver.
		/// </summary>
		public override BSplineCurveUV createBSplineByInterpolation(double[] points, int degree, VectorUV slopeAtStart, VectorUV slopeAtEnd, VectorUV curvatureAtStart, VectorUV curvatureAtEnd)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.checkSolver();
			return solver.createBSplineByInterpolation(points, degree, slopeAtStart, slopeAtEnd, curvatureAtStart, curvatureAtEnd);
		}

		public override bool changeBSplineSlopeAtParameter(BSplineCurveUV curve, double parameter, VectorUV slope)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.checkSolver();
			return solver.changeBSplineSlopeAtParameter(curve, parameter, slope);
		}

		public override bool evaluateBSplineAtParameter(BSplineCurveUV curve, double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.checkSolver();
			return solver.evaluateBSplineAtParameter(curve, parameter, numDerivatives, evaluateAtUpperSide, results);
		}

		/// <summary>
		/// Solves originA + t·directionA = originB + s·directionB with 2D cross products. The
		/// denominator is zero for parallel or coincident axes, which add nothing. Example: A from
		/// (0,0) along (1,0) and B from (2,−1) along (0,1) give denominator −1, numerator −2, t = 2
		/// and the point (2,0).
		/// </summary>
		private void addIntersectionPoints(AxisUV axisA, AxisUV axisB)
		{
			PointUV originA = axisA.origin;
			VectorUV directionA = axisA.direction;
			PointUV originB = axisB.origin;
			VectorUV directionB = axisB.direction;
			double denominator = directionA.v * directionB.u - directionA.u * directionB.v;
			if (Math.abs(denominator) >= EPSILON)
			{
				double numerator = (originB.v - originA.v) * directionB.u - (originB.u - originA.u) * directionB.v;
				double parameter = numerator / denominator;
				PointUV step = directionA.asPoint();
				intersectionsArray.add(new IntersectionTriplet(originA.add(step.scale(parameter))));
			}
		}

		/// <summary>
		/// Intersects the axis with the line through the centre along the axis's perpendicular to
		/// get the foot of the centre. A foot within 1.0E-6 of the radius counts as a tangent and
		/// yields that foot alone; a foot farther out yields nothing; a foot nearer in leads to
		/// solving |origin + t·direction − centre|² = r² as a quadratic. Example: an axis from
		/// (−5,0) along (1,0) and a unit circle at the origin give a = 1, b = −10, c = 24,
		/// discriminant 4, t = 6 and 4, and the points (1,0) and (−1,0).
		/// </summary>
		private void addIntersectionPoints(AxisUV axis, CircleUV circle)
		{
			PointUV center = circle.getCenter();
			double radius = circle.getRadius();
			LineUV lineUV = new LineUV(center, axis.perpendicular().direction);
			LineUV lineUV2 = new LineUV(axis.origin, axis.direction);
			PointUV pointUV = lineUV.findIntersection(lineUV2);
			if (pointUV != null)
			{
				double distance = center.distance(pointUV);
				if (Math.abs(distance - radius) <= 1.0E-6)
				{
					intersectionsArray.add(new IntersectionTriplet(pointUV));
				}
				else if (distance - radius <= 1.0E-6)
				{
					double a = (axis.direction.u * axis.direction.u + axis.direction.v * axis.direction.v);
					PointUV pointUV2 = axis.origin.subtract(center);
					double b = 2.0 * pointUV2.dotProduct(axis.direction.asPoint());
					double c = pointUV2.u * pointUV2.u + pointUV2.v * pointUV2.v - radius * radius;
					double discriminant = b * b - 4.0 * a * c;
					// A discriminant within 1.0E-12 of zero snaps to a single root, so rounding
					// neither splits a tangent into two points nor loses it.
					if (Math.abs(discriminant) <= 1.0E-12)
					{
						discriminant = 0.0;
					}
					if (discriminant >= 0.0)
					{
						if (discriminant == 0.0)
						{
							double t = -b / 2.0 / a;
							double u = axis.origin.u + t * axis.direction.u;
							double v = axis.origin.v + t * axis.direction.v;
							intersectionsArray.add(new IntersectionTriplet(new PointUV(u, v)));
						}
						else
						{
							double t1 = (0.0 - b + Math.sqrt(discriminant)) / 2.0 / a;
							double t2 = (0.0 - b - Math.sqrt(discriminant)) / 2.0 / a;
							double u2 = axis.origin.u + t1 * axis.direction.u;
							double v2 = axis.origin.v + t1 * axis.direction.v;
							double u3 = axis.origin.u + t2 * axis.direction.u;
							double v3 = axis.origin.v + t2 * axis.direction.v;
							intersectionsArray.add(new IntersectionTriplet(new PointUV(u2, v2)));
							intersectionsArray.add(new IntersectionTriplet(new PointUV(u3, v3)));
						}
					}
				}
			}
		}

		/// <summary>
		/// Arc overloads reuse the full-circle result and then keep only the points the arc's
		/// filter accepts. The filter has to run after the points are added, because it scans the
		/// whole intersectionsArray.
		/// </summary>
		private void addIntersectionPoints(AxisUV axis, CircularArcUV circularArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(axis, circularArc.asCircle());
			dCMCalculatorUV.removeCircularArcMisses(circularArc);
		}

		/// <summary>
		/// Ellipse cases are computed by the solver, and each returned PointUV becomes a triplet.
		/// </summary>
		private void addIntersectionPoints(AxisUV axis, EllipseUV ellipse)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			Sequence sequence = new Array();
			dCMCalculatorUV.checkSolver();
			sequence = solver.intersectionAxisAndEllipse(axis, ellipse);
			ForwardIterator forwardIterator = sequence.start();
			while (!forwardIterator.atEnd())
			{
				intersectionsArray.add(new IntersectionTriplet((PointUV)forwardIterator.get()));
				forwardIterator.advance();
			}
		}

		private void addIntersectionPoints(AxisUV axis, EllipticalArcUV ellipticalArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(axis, ellipticalArc.asEllipse());
			dCMCalculatorUV.removeEllipticalArcMisses(ellipticalArc);
		}

		/// <summary>
		/// The line is widened to its axis, and removeLineMisses then filters the hits against the
		/// line.
		/// </summary>
		private void addIntersectionPoints(AxisUV axis, LineUV line)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(axis, line.asAxis());
			dCMCalculatorUV.removeLineMisses(line);
		}

		/// <summary>
		/// Spline pairs hand over to the spline overload, with the other figure passed as the
		/// object.
		/// </summary>
		private void addIntersectionPoints(AxisUV axis, SplineUV spline)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(spline, axis);
		}

		/// <summary>
		/// Reversed pairs only swap their arguments, so each pair of types is computed in one
		/// place.
		/// </summary>
		private void addIntersectionPoints(CircleUV circle, AxisUV axis)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(axis, circle);
		}

		/// <summary>
		/// Circle–circle intersection is computed entirely by the solver.
		/// </summary>
		private void addIntersectionPoints(CircleUV circleA, CircleUV circleB)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			Sequence sequence = new Array();
			dCMCalculatorUV.checkSolver();
			sequence = solver.intersectionCircles(circleA, circleB);
			ForwardIterator forwardIterator = sequence.start();
			while (!forwardIterator.atEnd())
			{
				intersectionsArray.add(new IntersectionTriplet((PointUV)forwardIterator.get()));
				forwardIterator.advance();
			}
		}

		private void addIntersectionPoints(CircleUV circle, CircularArcUV circularArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circle, circularArc.asCircle());
			dCMCalculatorUV.removeCircularArcMisses(circularArc);
		}

		private void addIntersectionPoints(CircleUV circle, EllipseUV ellipse)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			Sequence sequence = new Array();
			dCMCalculatorUV.checkSolver();
			sequence = solver.intersectionCircleAndEllipse(circle, ellipse);
			ForwardIterator forwardIterator = sequence.start();
			while (!forwardIterator.atEnd())
			{
				intersectionsArray.add(new IntersectionTriplet((PointUV)forwardIterator.get()));
				forwardIterator.advance();
			}
		}

		private void addIntersectionPoints(CircleUV circle, EllipticalArcUV ellipticalArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circle, ellipticalArc.asEllipse());
			dCMCalculatorUV.removeEllipticalArcMisses(ellipticalArc);
		}

		private void addIntersectionPoints(CircleUV circle, LineUV line)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(line.asAxis(), circle);
			dCMCalculatorUV.removeLineMisses(line);
		}

		private void addIntersectionPoints(CircleUV circle, SplineUV spline)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(spline, circle);
		}

		private void addIntersectionPoints(CircularArcUV circularArc, AxisUV axis)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(axis, circularArc);
		}

		private void addIntersectionPoints(CircularArcUV circularArc, CircleUV circle)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circle, circularArc);
		}

		/// <summary>
		/// Both arcs filter the points: the inner call filters by circularArcB and this one by
		/// circularArcA.
		/// </summary>
		private void addIntersectionPoints(CircularArcUV circularArcA, CircularArcUV circularArcB)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circularArcA.asCircle(), circularArcB);
			dCMCalculatorUV.removeCircularArcMisses(circularArcA);
		}

		private void addIntersectionPoints(CircularArcUV circularArc, EllipseUV ellipse)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circularArc.asCircle(), ellipse);
			dCMCalculatorUV.removeCircularArcMisses(circularArc);
		}

		/// <summary>
		/// The inner call already filters by the circular arc; this one adds the elliptical arc's
		/// filter.
		/// </summary>
		private void addIntersectionPoints(CircularArcUV circularArc, EllipticalArcUV ellipticalArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circularArc, ellipticalArc.asEllipse());
			dCMCalculatorUV.removeEllipticalArcMisses(ellipticalArc);
		}

		/// <summary>
		/// Goes through circle–line, which filters by the line, and then filters by the arc.
		/// </summary>
		private void addIntersectionPoints(CircularArcUV circularArc, LineUV line)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circularArc.asCircle(), line);
			dCMCalculatorUV.removeCircularArcMisses(circularArc);
		}

		private void addIntersectionPoints(CircularArcUV circularArc, SplineUV spline)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(spline, circularArc);
		}

		private void addIntersectionPoints(EllipseUV ellipse, AxisUV axis)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(axis, ellipse);
		}

		private void addIntersectionPoints(EllipseUV ellipse, CircleUV circle)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circle, ellipse);
		}

		private void addIntersectionPoints(EllipseUV ellipse, CircularArcUV circularArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circularArc, ellipse);
		}

		private void addIntersectionPoints(EllipseUV ellipseA, EllipseUV ellipseB)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			Sequence sequence = new Array();
			dCMCalculatorUV.checkSolver();
			sequence = solver.intersectionEllipses(ellipseA, ellipseB);
			ForwardIterator forwardIterator = sequence.start();
			while (!forwardIterator.atEnd())
			{
				intersectionsArray.add(new IntersectionTriplet((PointUV)forwardIterator.get()));
				forwardIterator.advance();
			}
		}

		private void addIntersectionPoints(EllipseUV ellipse, EllipticalArcUV ellipticalArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(ellipse, ellipticalArc.asEllipse());
			dCMCalculatorUV.removeEllipticalArcMisses(ellipticalArc);
		}

		private void addIntersectionPoints(EllipseUV ellipse, LineUV line)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(line.asAxis(), ellipse);
			dCMCalculatorUV.removeLineMisses(line);
		}

		private void addIntersectionPoints(EllipseUV ellipse, SplineUV spline)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(spline, ellipse);
		}

		private void addIntersectionPoints(EllipticalArcUV ellipticalArc, AxisUV axis)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(axis, ellipticalArc);
		}

		private void addIntersectionPoints(EllipticalArcUV ellipticalArc, CircleUV circle)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circle, ellipticalArc);
		}

		private void addIntersectionPoints(EllipticalArcUV ellipticalArc, CircularArcUV circularArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circularArc, ellipticalArc);
		}

		private void addIntersectionPoints(EllipticalArcUV ellipticalArc, EllipseUV ellipse)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(ellipse, ellipticalArc);
		}

		/// <summary>
		/// Both elliptical arcs filter the ellipse–ellipse points: the inner call filters by
		/// ellipticalArcB and this one by ellipticalArcA.
		/// </summary>
		private void addIntersectionPoints(EllipticalArcUV ellipticalArcA, EllipticalArcUV ellipticalArcB)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(ellipticalArcA.asEllipse(), ellipticalArcB);
			dCMCalculatorUV.removeEllipticalArcMisses(ellipticalArcA);
		}

		private void addIntersectionPoints(EllipticalArcUV ellipticalArc, LineUV line)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(ellipticalArc.asEllipse(), line);
			dCMCalculatorUV.removeEllipticalArcMisses(ellipticalArc);
		}

		private void addIntersectionPoints(EllipticalArcUV ellipticalArc, SplineUV spline)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(spline, ellipticalArc);
		}

		private void addIntersectionPoints(LineUV line, AxisUV axis)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(axis, line);
		}

		private void addIntersectionPoints(LineUV line, CircleUV circle)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circle, line);
		}

		private void addIntersectionPoints(LineUV line, CircularArcUV circularArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(circularArc, line);
		}

		private void addIntersectionPoints(LineUV line, EllipseUV ellipse)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(ellipse, line);
		}

		private void addIntersectionPoints(LineUV line, EllipticalArcUV ellipticalArc)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(ellipticalArc, line);
		}

		/// <summary>
		/// The inner axis–line call filters by lineB and this call adds lineA's filter, so a hit
		/// must pass both.
		/// </summary>
		private void addIntersectionPoints(LineUV lineA, LineUV lineB)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(lineA.asAxis(), lineB);
			dCMCalculatorUV.removeLineMisses(lineA);
		}

		private void addIntersectionPoints(LineUV line, SplineUV spline)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			dCMCalculatorUV.addIntersectionPoints(spline, line);
		}

		/// <summary>
		/// Finds a figure's intersections with a spline by sampling chords. Each mesh segment is
		/// sampled with getLocalPolygon(i, 16, 0.0, 1.0), and getPolygonIntersections intersects
		/// the figure with every chord. A chord hit whose spline position at the chord parameter
		/// lies within 0.075 becomes a result, skipping duplicates within 1.0E-6. Otherwise the
		/// holder records the hit and a polygon over its parameter window is queued. The queue is
		/// first-in first-out and each pop costs one pass from passBudget; entries left when the
		/// budget runs out are dropped.
		/// </summary>
		private void addIntersectionPoints(SplineUV spline, object figure)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			int passBudget = 200;
			Sequence sequence = null;
			Array accepted = new Array();
			Array pending = new Array();
			Sequence meshPoints = spline.getMeshPoints();
			SplineSolutionHolder splineSolutionHolder = new SplineSolutionHolder(this, 75.0E-3);
			for (int i = 0; i < meshPoints.size() - 1; i++)
			{
				// Queue entries are (local polygon, (mesh segment index, convergent factor)), and
				// the first factor is 0.0625.
				Pair pair = new Pair(new Integer(i), new Double(0.0625));
				Pair o = new Pair(spline.getLocalPolygon(i, 16, 0.0, 1.0), pair);
				pending.add(o);
			}
			// Ellipse and elliptical-arc figures get 20 passes instead of 200.
			if (figure is EllipseUV || figure is EllipticalArcUV)
			{
				passBudget = 20;
			}
			while (!pending.isEmpty() && passBudget > 0)
			{
				passBudget--;
				Pair pair2 = (Pair)pending.popFront();
				Pair pair3 = (Pair)pair2.second;
				// The mesh points act as the global polygon, so hit parameters are fractions of
				// the whole mesh segment.
				LocalPolygonData lpData = new LocalPolygonData(this, ((Integer)pair3.first).intValue(), (Sequence)pair2.first, meshPoints, ((Double)pair3.second).doubleValue());
				sequence = dCMCalculatorUV.getPolygonIntersections(lpData, figure);
				if (sequence == null)
				{
					continue;
				}
				for (int j = 0; j < sequence.size(); j++)
				{
					double[] splineU = new double[1];
					double[] splineV = new double[1];
					SplineIntersectionIterator splineIntersectionIterator = (SplineIntersectionIterator)sequence.at(j);
					int segmentIndex = splineIntersectionIterator.getSegmentIndex();
					double chordIntersectionParameter = splineIntersectionIterator.getChordIntersectionParameter();
					spline.calculateSplinePosition(segmentIndex, splineIntersectionIterator.getChordIntersectionParameter(), splineU, splineV);
					PointUV pointUV = new PointUV(splineU[0], splineV[0]);
					PointUV chordPoint = splineIntersectionIterator.getChordPoint();
					// Acceptance test. Example: a chord hit at (1,0) with spline position (1,0.05)
					// is 0.05 away and accepted; with spline position (1,0.1) it goes back for
					// refinement.
					if (pointUV.distance(chordPoint) < 75.0E-3)
					{
						bool isNewPoint = true;
						ForwardIterator forwardIterator = accepted.start();
						while (!forwardIterator.atEnd())
						{
							PointUV intersection = ((IntersectionTriplet)forwardIterator.get()).getIntersection();
							// Checks against every accepted point. The chord point, not the
							// evaluated spline position, is what gets stored.
							if (intersection.subtract(chordPoint).getLength() < 1.0E-6)
							{
								isNewPoint = false;
							}
							forwardIterator.advance();
						}
						if (isNewPoint)
						{
							IntersectionTriplet o2 = new IntersectionTriplet(chordPoint, segmentIndex, chordIntersectionParameter);
							accepted.add(o2);
						}
					}
					else
					{
						// The holder sees every rejected candidate before the refined polygon over
						// [left, right] is queued with the candidate's window width as its next
						// factor.
						splineSolutionHolder.update(segmentIndex, chordIntersectionParameter, splineIntersectionIterator.getLeftBound(), splineIntersectionIterator.getRightBound(), splineIntersectionIterator.getChordPoint());
						Pair pair4 = new Pair(new Integer(segmentIndex), new Double(splineIntersectionIterator.getConvergentFactor()));
						Pair o3 = new Pair(spline.getLocalPolygon(segmentIndex, 2, splineIntersectionIterator.getLeftBound(), splineIntersectionIterator.getRightBound()), pair4);
						pending.add(o3);
					}
				}
			}
			// Clears the chord hits that the last getPolygonIntersections pass left in
			// intersectionsArray before the final results are copied in.
			dCMCalculatorUV.initializeSolutionSet();
			// Each segment index returned by getMissing has the holder's triplet for that segment
			// appended to the accepted list.
			Sequence missing = splineSolutionHolder.getMissing(new Array());
			for (int k = 0; k < missing.size(); k++)
			{
				int segmentIndex2 = ((Integer)missing.at(k)).intValue();
				accepted.add(splineSolutionHolder.getIntersectionTriplet(segmentIndex2));
			}
			Copying.copy(accepted, intersectionsArray);
		}

		/// <summary>
		/// Replaces the unbounded axis with a finite segment centred on the projection of the
		/// curve's extent centre, with a half-length equal to the full extent diagonal; this covers
		/// every point of the axis inside the extent. Example: a 3 × 4 extent gives half-length 5
		/// and a segment 10 long. An extent whose diagonal is 1.0E-6 or less returns with nothing
		/// added.
		/// </summary>
		private void addIntersectionPoints(AxisUV axis, BSplineCurveUV bspline)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			ExtentUV extents = bspline.getExtents();
			PointUV pointUV = extents.getCenter();
			pointUV = axis.getPointProjection(pointUV);
			double height = extents.getHeight();
			double width = extents.getWidth();
			double halfLength = Math.sqrt(height * height + width * width);
			if (!(halfLength > 1.0E-6))
			{
				return;
			}
			VectorUV vectorUV = axis.direction.normalize().scale(halfLength);
			LineUV lineUV = new LineUV(pointUV.subtract(vectorUV.asPoint()), pointUV.add(vectorUV.asPoint()));
			if (lineUV != null)
			{
				dCMCalculatorUV.addIntersectionPoints(lineUV, bspline);
			}
		}

		/// <summary>
		/// The curve fills sequence with one parameter per returned point, and the two sequences
		/// are walked in step, so they must be the same length. intersectionsArray is cleared
		/// first, and each triplet gets segment index −1.
		/// </summary>
		private void addIntersectionPoints(FigureUV figure, BSplineCurveUV bspline)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			Sequence sequence = new Array();
			Sequence intersections = bspline.getIntersections(figure, sequence, new Array());
			dCMCalculatorUV.initializeSolutionSet();
			ForwardIterator forwardIterator = intersections.start();
			ForwardIterator forwardIterator2 = sequence.start();
			while (!forwardIterator.atEnd())
			{
				// nextElement both reads and advances, which is why the loop has no separate
				// advance.
				IntersectionTriplet o = new IntersectionTriplet((PointUV)forwardIterator.nextElement(), -1, ((Double)forwardIterator2.nextElement()).doubleValue());
				intersectionsArray.add(o);
			}
		}

		/// <summary>
		/// Creates the solver on first need and has no effect once it exists.
		/// </summary>
		private void checkSolver()
		{
			if (solver == null)
			{
				solver = new DCM2Solver();
			}
		}

		/// <summary>
		/// Writes each axis as m·u + n·v + k = 0 (m = dv/du, n = −1, k = v0 − m·u0; a vertical axis
		/// uses m = 1, n = 0, k = −u0), shifts it by the radius with the indicator-derived sign,
		/// and solves the two shifted lines. Returns null for a near-zero determinant. Example:
		/// axisA along (1,0) and axisB along (0,1), both through the origin, radius 1 and both
		/// signs +1 give kA = kB = 1, determinant 1 and centre (1,−1).
		/// </summary>
		private PointUV getFilletCenter(AxisUV axisA, AxisUV axisB, double radius, PointUV indicator1, PointUV indicator2)
		{
			PointUV origin = axisA.origin;
			PointUV origin2 = axisB.origin;
			VectorUV direction = axisA.direction;
			VectorUV direction2 = axisB.direction;
			double signA = 0.0;
			double signB = 0.0;
			double mA = 0.0;
			double nA = 0.0;
			double kA = 0.0;
			double mB = 0.0;
			double nB = 0.0;
			double kB = 0.0;
			double offsetA = 0.0;
			double offsetB = 0.0;
			// signA depends on indicator2's distance from axisA and signB on indicator1's distance
			// from axisB; a positive distance gives +1, and zero or a negative distance gives −1.
			signA = ((!(indicator2.distance(axisA) > 0.0)) ? (-1) : 1);
			signB = ((!(indicator1.distance(axisB) > 0.0)) ? (-1) : 1);
			if (Math.abs(direction.u) < EPSILON)
			{
				mA = 1.0;
				// sqrt(m² + n²)·radius turns the radius into the constant shift for this
				// unnormalized line form.
				offsetA = signA * Math.sqrt(mA * mA + nA * nA) * radius;
				kA = 0.0 - origin.u;
			}
			else
			{
				mA = direction.v / direction.u;
				nA = -1.0;
				offsetA = signA * Math.sqrt(mA * mA + nA * nA) * radius;
				kA = (direction.u * origin.v - direction.v * origin.u) / direction.u;
			}
			if (Math.abs(direction2.u) < EPSILON)
			{
				mB = 1.0;
				offsetB = signB * Math.sqrt(mB * mB + nB * nB) * radius;
				kB = 0.0 - origin2.u;
			}
			else
			{
				mB = direction2.v / direction2.u;
				nB = -1.0;
				offsetB = signB * Math.sqrt(mB * mB + nB * nB) * radius;
				kB = (direction2.u * origin2.v - direction2.v * origin2.u) / direction2.u;
			}
			// Cramer's rule on the two offset line equations, using the determinant below.
			kA = offsetA - kA;
			kB = offsetB - kB;
			double determinant = mA * nB - mB * nA;
			if (Math.abs(determinant) < EPSILON)
			{
				return null;
			}
			return new PointUV((kA * nB - kB * nA) / determinant, (mA * kB - mB * kA) / determinant);
		}

		/// <summary>
		/// Returning null rather than an empty sequence lets callers skip with a single check.
		/// </summary>
		private Sequence getIntersections()
		{
			return (!intersectionsArray.isEmpty()) ? intersectionsArray : null;
		}

		/// <summary>
		/// For each chord of the local polygon, clears intersectionsArray, intersects the figure
		/// with the chord as a LineUV, and applies the chord's filter (and, for lines and arcs, the
		/// figure's own filter); figure types not tested here add nothing. Each surviving hit
		/// becomes a SplineIntersectionIterator whose window is ± getConvergentFactor() around its
		/// parameter, clamped to [0,1]. Returns a copy of the candidates, or null if there are
		/// none.
		/// </summary>
		private Sequence getPolygonIntersections(LocalPolygonData lpData, object figure)
		{
			DCMCalculatorUV dCMCalculatorUV = this;
			Array candidates = new Array();
			Sequence polygon = lpData.getPolygon();
			for (int i = 0; i < polygon.size() - 1; i++)
			{
				// The clear must come first for each chord, because getIntersections below reads
				// the whole shared array.
				dCMCalculatorUV.initializeSolutionSet();
				PointUV begin = (PointUV)polygon.at(i);
				PointUV end = (PointUV)polygon.at(i + 1);
				LineUV line = new LineUV(begin, end);
				if (figure is AxisUV)
				{
					dCMCalculatorUV.addIntersectionPoints((AxisUV)figure, line);
					dCMCalculatorUV.removeLineMisses(line);
				}
				else if (figure is LineUV)
				{
					dCMCalculatorUV.addIntersectionPoints((LineUV)figure, line);
					dCMCalculatorUV.removeLineMisses((LineUV)figure);
					dCMCalculatorUV.removeLineMisses(line);
				}
				else if (figure is CircleUV)
				{
					dCMCalculatorUV.addIntersectionPoints((CircleUV)figure, line);
					dCMCalculatorUV.removeLineMisses(line);
				}
				else if (figure is CircularArcUV)
				{
					dCMCalculatorUV.addIntersectionPoints((CircularArcUV)figure, line);
					dCMCalculatorUV.removeCircularArcMisses((CircularArcUV)figure);
					dCMCalculatorUV.removeLineMisses(line);
				}
				else if (figure is IReferenceCircleUV)
				{
					dCMCalculatorUV.addIntersectionPoints(((IReferenceCircleUV)figure).getCircle(), line);
					dCMCalculatorUV.removeLineMisses(line);
				}
				else if (figure is EllipseUV)
				{
					dCMCalculatorUV.addIntersectionPoints((EllipseUV)figure, line);
					dCMCalculatorUV.removeLineMisses(line);
				}
				else if (figure is EllipticalArcUV)
				{
					dCMCalculatorUV.addIntersectionPoints((EllipticalArcUV)figure, line);
					dCMCalculatorUV.removeEllipticalArcMisses((EllipticalArcUV)figure);
					dCMCalculatorUV.removeLineMisses(line);
				}
				Sequence sequence = dCMCalculatorUV.getIntersections();
				if (sequence == null)
				{
					continue;
				}
				ForwardIterator forwardIterator = sequence.start();
				while (!forwardIterator.atEnd())
				{
					PointUV intersection = ((IntersectionTriplet)forwardIterator.get()).getIntersection();
					// A non-negative global index is kept for every chord; only a negative one
					// falls back to the chord's own index.
					int globalIndex = ((lpData.getGlobalIndex() >= 0) ? lpData.getGlobalIndex() : i);
					double parameter = lpData.getParameter(i, intersection);
					double convergentFactor = lpData.getConvergentFactor();
					double leftBound = ((!(parameter - convergentFactor < 0.0)) ? (parameter - convergentFactor) : 0.0);
					double rightBound = ((!(parameter + convergentFactor > 1.0)) ? (parameter + convergentFactor) : 1.0);
					// A window pinned at 0 keeps its full width. Example: parameter 0.01 with
					// factor 0.0372 gives a left bound of −0.027, clamped to 0, so the right bound
					// becomes 0.0745 instead of 0.047.
					if (Math.abs(leftBound) < 1.0E-6)
					{
						rightBound = 2.0 * convergentFactor;
					}
					if (Math.abs(rightBound) < 1.0E-6)
					{
						leftBound = 1.0 - 2.0 * convergentFactor;
					}
					leftBound = ((!(leftBound < 0.0)) ? leftBound : 0.0);
					rightBound = ((!(rightBound > 1.0)) ? rightBound : 1.0);
					// The clamped width, not the factor, is stored as the candidate's convergent
					// factor and seeds the next LocalPolygonData.
					SplineIntersectionIterator o = new SplineIntersectionIterator(this, globalIndex, leftBound, rightBound, parameter, intersection, rightBound - leftBound);
					candidates.add(o);
					forwardIterator.advance();
				}
			}
			return ((!candidates.isEmpty()) ? ((Sequence)candidates.MemberwiseClone()) : null);
		}

		/// <summary>
		/// Returns the foot of the perpendicular from the point: the origin plus the normalized
		/// direction scaled by its dot product with point − origin. Example: origin (0,0),
		/// direction (2,0) and point (3,4) give (3,0).
		/// </summary>
		private PointUV getPointProjection(AxisUV axis, PointUV point)
		{
			PointUV value = axis.direction.normalize().asPoint();
			PointUV origin = axis.origin;
			PointUV value2 = point.subtract(origin);
			return new PointUV(origin.add(value.scale(value.dotProduct(value2))));
		}

		/// <summary>
		/// Empties the current array in place, unlike the filters, which swap in a new array.
		/// </summary>
		private void initializeSolutionSet()
		{
			intersectionsArray.clear();
		}

		/// <summary>
		/// Each first-figure type gets an ArgumentRouteConnector into its own router. The reference
		/// types are the exception: their connectors unwrap getAxis() or getCircle() and call
		/// axisRouter or circleRouter directly.
		/// </summary>
		private void initializeStartRouter()
		{
			startRouter.registerConnector(Class.FromType(typeof(AxisUV)), new ArgumentRouteConnector(axisRouter));
			startRouter.registerConnector(Class.FromType(typeof(LineUV)), new ArgumentRouteConnector(lineRouter));
			startRouter.registerConnector(Class.FromType(typeof(CircleUV)), new ArgumentRouteConnector(circleRouter));
			startRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new ArgumentRouteConnector(circularArcRouter));
			startRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new ArgumentRouteConnector(ellipseRouter));
			startRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new ArgumentRouteConnector(ellipticalArcRouter));
			startRouter.registerConnector(Class.FromType(typeof(SplineUV)), new ArgumentRouteConnector(splineRouter));
			startRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisConnector(this));
			startRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleConnector(this));
			startRouter.registerConnector(Class.FromType(typeof(BSplineCurveUV)), new ArgumentRouteConnector(bSplineRouter));
		}

		/// <summary>
		/// In each type router, a connector named XY is registered under X, the other figure's
		/// type, and casts its first argument to X. The B-spline entries pass the B-spline last.
		/// </summary>
		private void initializeAxisRouter()
		{
			axisRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(SplineUV)), new SplineAxisConnector(this));
			axisRouter.registerConnector(Class.FromType(typeof(BSplineCurveUV)), new BSplineAxisConnector(this));
		}

		/// <summary>
		/// The B-spline router registers FigureUV and the two reference types.
		/// </summary>
		private void initializeBSplineRouter()
		{
			bSplineRouter.registerConnector(Class.FromType(typeof(FigureUV)), new FigureBSplineConnector(this));
			bSplineRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisBSplineConnector(this));
			bSplineRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleBSplineConnector(this));
		}

		private void initializeCircleRouter()
		{
			circleRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(SplineUV)), new SplineCircleConnector(this));
			circleRouter.registerConnector(Class.FromType(typeof(BSplineCurveUV)), new BSplineCircleConnector(this));
		}

		private void initializeCircularArcRouter()
		{
			circularArcRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisCircularArcConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineCircularArcConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleCircularArcConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcCircularArcConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseCircularArcConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcCircularArcConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisCircularArcConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleCircularArcConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(SplineUV)), new SplineCircularArcConnector(this));
			circularArcRouter.registerConnector(Class.FromType(typeof(BSplineCurveUV)), new BSplineCircularArcConnector(this));
		}

		private void initializeEllipseRouter()
		{
			ellipseRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(SplineUV)), new SplineEllipseConnector(this));
			ellipseRouter.registerConnector(Class.FromType(typeof(BSplineCurveUV)), new BSplineEllipseConnector(this));
		}

		private void initializeEllipticalArcRouter()
		{
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisEllipticalArcConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineEllipticalArcConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleEllipticalArcConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcEllipticalArcConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseEllipticalArcConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcEllipticalArcConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisEllipticalArcConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleEllipticalArcConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(SplineUV)), new SplineEllipticalArcConnector(this));
			ellipticalArcRouter.registerConnector(Class.FromType(typeof(BSplineCurveUV)), new BSplineEllipticalArcConnector(this));
		}

		private void initializeLineRouter()
		{
			lineRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisLineConnector(this));
			lineRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineLineConnector(this));
			lineRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleLineConnector(this));
			lineRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcLineConnector(this));
			lineRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseLineConnector(this));
			lineRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcLineConnector(this));
			lineRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisLineConnector(this));
			lineRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleLineConnector(this));
			lineRouter.registerConnector(Class.FromType(typeof(SplineUV)), new SplineLineConnector(this));
			lineRouter.registerConnector(Class.FromType(typeof(BSplineCurveUV)), new BSplineLineConnector(this));
		}

		private void initializeSplineRouter()
		{
			splineRouter.registerConnector(Class.FromType(typeof(AxisUV)), new AxisSplineConnector(this));
			splineRouter.registerConnector(Class.FromType(typeof(LineUV)), new LineSplineConnector(this));
			splineRouter.registerConnector(Class.FromType(typeof(CircleUV)), new CircleSplineConnector(this));
			splineRouter.registerConnector(Class.FromType(typeof(CircularArcUV)), new CircularArcSplineConnector(this));
			splineRouter.registerConnector(Class.FromType(typeof(EllipseUV)), new EllipseSplineConnector(this));
			splineRouter.registerConnector(Class.FromType(typeof(EllipticalArcUV)), new EllipticalArcSplineConnector(this));
			splineRouter.registerConnector(Class.FromType(typeof(SplineUV)), new SplineSplineConnector(this));
			splineRouter.registerConnector(Class.FromType(typeof(IReferenceAxisUV)), new ReferenceAxisSplineConnector(this));
			splineRouter.registerConnector(Class.FromType(typeof(IReferenceCircleUV)), new ReferenceCircleSplineConnector(this));
		}

		/// <summary>
		/// Rebuilds intersectionsArray, keeping only triplets for which
		/// domainFinder.getDomain(circularArc, point) is 0. It assigns a new array instead of
		/// editing the old one. findIntersectionPoints reads the field after routing, so the
		/// replacement is what gets returned. An empty array returns at once.
		/// </summary>
		private void removeCircularArcMisses(CircularArcUV circularArc)
		{
			if (intersectionsArray.isEmpty())
			{
				return;
			}
			Sequence sequence = (Sequence)intersectionsArray.MemberwiseClone();
			intersectionsArray = new Array();
			ForwardIterator forwardIterator = sequence.start();
			while (!forwardIterator.atEnd())
			{
				IntersectionTriplet intersectionTriplet = (IntersectionTriplet)forwardIterator.nextElement();
				if (domainFinder.getDomain(circularArc, intersectionTriplet.getIntersection()) == 0)
				{
					intersectionsArray.add(intersectionTriplet);
				}
			}
		}

		/// <summary>
		/// Applies the same filter against the elliptical arc.
		/// </summary>
		private void removeEllipticalArcMisses(EllipticalArcUV ellipticalArc)
		{
			if (intersectionsArray.isEmpty())
			{
				return;
			}
			Sequence sequence = (Sequence)intersectionsArray.MemberwiseClone();
			intersectionsArray = new Array();
			ForwardIterator forwardIterator = sequence.start();
			while (!forwardIterator.atEnd())
			{
				IntersectionTriplet intersectionTriplet = (IntersectionTriplet)forwardIterator.nextElement();
				if (domainFinder.getDomain(ellipticalArc, intersectionTriplet.getIntersection()) == 0)
				{
					intersectionsArray.add(intersectionTriplet);
				}
			}
		}

		/// <summary>
		/// Applies the same filter against the line, and also drops null triplets.
		/// </summary>
		private void removeLineMisses(LineUV line)
		{
			if (intersectionsArray.isEmpty())
			{
				return;
			}
			Sequence sequence = (Sequence)intersectionsArray.MemberwiseClone();
			intersectionsArray = new Array();
			ForwardIterator forwardIterator = sequence.start();
			while (!forwardIterator.atEnd())
			{
				IntersectionTriplet intersectionTriplet = (IntersectionTriplet)forwardIterator.nextElement();
				if (intersectionTriplet != null && domainFinder.getDomain(line, intersectionTriplet.getIntersection()) == 0)
				{
					intersectionsArray.add(intersectionTriplet);
				}
			}
		}

		public static void forceClassInitialization()
		{
		}
	}
}
