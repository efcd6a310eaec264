/*
 * Wraps a 2D constraint-solver context to build and edit B-spline curves and to find intersections
 * of axes, circles and ellipses. The constructor creates one context, plus reusable reference
 * figures and four coincident constraints that the intersection methods reuse on every call. Each
 * intersection method loads its inputs into those reference figures and fixes them. It then seeds
 * free points near the curves, constrains them onto both figures and asks the solver to evaluate.
 * Points the solver reports as solved are collected without duplicates. Spline creation builds
 * interpolation conditions and passes them to the solver system through a temporary reference
 * spline, then copies the resulting data back into a new curve object.
 */
namespace com.renvonix.dcm
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/dcm/IDCM2Constants;")]
	public class DCM2Solver : IDCM2Constants
	{
		private readonly double MACHINE_DELTA_ERROR;
		private com.renvonix.constraint.server.ConstraintContextUV context;
		private com.renvonix.constraint.server.ReferenceEllipseUV refEllipse1;
		private com.renvonix.constraint.server.ReferenceEllipseUV refEllipse2;
		private com.renvonix.constraint.server.ReferenceCircleUV refCircle1;
		private com.renvonix.constraint.server.ReferenceCircleUV refCircle2;
		private com.renvonix.constraint.server.ReferencePointUV refPoint1;
		private com.renvonix.constraint.server.ReferencePointUV refPoint2;
		private com.renvonix.constraint.server.ReferenceAxisUV refAxis;
		private com.renvonix.constraint.server.ConstraintPairUV coincident1;
		private com.renvonix.constraint.server.ConstraintPairUV coincident2;
		private com.renvonix.constraint.server.ConstraintPairUV coincident3;
		private com.renvonix.constraint.server.ConstraintPairUV coincident4;

		/// <summary>
		/// Interpolates a curve through the flattened (u, v) pairs in points and returns null when
		/// fewer than two points are given or the solver fails. An odd-length array loses its last
		/// value to the integer division. Conditions are laid out as start conditions, then all
		/// points, then end conditions. Point conditions use type 0, slope conditions type 2 and
		/// curvature conditions type 3, each placed at a cumulative chord-length parameter.
		/// </summary>
		virtual public com.renvonix.geometry.BSplineCurveUV createBSplineByInterpolation(double[] points, int degree, com.renvonix.geometry.VectorUV slopeAtStart, com.renvonix.geometry.VectorUV slopeAtEnd, com.renvonix.geometry.VectorUV curvatureAtStart, com.renvonix.geometry.VectorUV curvatureAtEnd)
		{
			int pointCount = points.Length / 2;
			if (pointCount < 2)
			{
				return null;
			}
			// Two or three points always get exactly two end conditions, and any end vectors the
			// caller passed are ignored.
			bool twoPoints = pointCount == 2;
			bool threePoints = pointCount == 3;
			bool hasEndConditions = slopeAtStart != null || slopeAtEnd != null || curvatureAtStart != null || curvatureAtEnd != null;
			bool fewPoints = twoPoints || threePoints;
			com.renvonix.geometry.PointUV firstPoint = new com.renvonix.geometry.PointUV(points[0], points[1]);
			com.renvonix.geometry.PointUV lastPoint = new com.renvonix.geometry.PointUV(points[points.Length - 2], points[points.Length - 1]);
			// A curve is treated as closed when its first and last points compare equal; this only
			// matters when no end conditions are given.
			bool closed = firstPoint.Equals(lastPoint);
			// Every branch below must fill exactly as many extra slots as it counts here. Example:
			// 4 points with only slopeAtStart and curvatureAtEnd give 6 conditions.
			int conditionCount = pointCount;
			if (fewPoints)
			{
				conditionCount += 2;
			}
			else if (hasEndConditions)
			{
				if (slopeAtStart != null)
				{
					conditionCount++;
				}
				if (slopeAtEnd != null)
				{
					conditionCount++;
				}
				if (curvatureAtStart != null)
				{
					conditionCount++;
				}
				if (curvatureAtEnd != null)
				{
					conditionCount++;
				}
			}
			else
			{
				conditionCount += 2;
			}
			int periodicity = 0;
			int rationality = 0;
			int rigidity = 0;
			double[] vectors = new double[conditionCount * 2];
			double[] parameters = new double[conditionCount];
			int[] types = new int[conditionCount];
			double[] weights = null;
			int[] durations = null;
			// chordLengths holds the running chord length up to each point, so the first entry is
			// 0 and the last is the total. Example: (0,0), (3,4), (3,10) give 0, 5, 11.
			double[] chordLengths = new double[pointCount];
			double totalLength = 0.0;
			com.renvonix.geometry.PointUV previousPoint = new com.renvonix.geometry.PointUV(points[0], points[1]);
			for (int index = 0; index < pointCount; index++)
			{
				com.renvonix.geometry.PointUV currentPoint = new com.renvonix.geometry.PointUV(points[2 * index], points[2 * index + 1]);
				totalLength += System.Math.Abs(currentPoint.distance(previousPoint));
				chordLengths[index] = totalLength;
				previousPoint = currentPoint;
			}
			// front fills slots upward from index 0 and back fills them downward from
			// conditionCount - 1. After the end conditions are placed, the point loop's ++front
			// fills exactly the slots left between them.
			int front = -1;
			int back = conditionCount;
			int slot;
			if (fewPoints)
			{
				if (twoPoints)
				{
					// With two points, both ends get the unit direction of the chord as their
					// slope, so the result follows the segment.
					com.renvonix.geometry.VectorUV direction = new com.renvonix.geometry.VectorUV(firstPoint, lastPoint).normalize();
					slot = ++front;
					vectors[2 * slot] = direction.u;
					vectors[2 * slot + 1] = direction.v;
					parameters[slot] = chordLengths[0];
					types[slot] = 2;
					slot = --back;
					vectors[2 * slot] = direction.u;
					vectors[2 * slot + 1] = direction.v;
					parameters[slot] = chordLengths[pointCount - 1];
					types[slot] = 2;
				}
				else if (threePoints)
				{
					// With three points, both ends get zero curvature.
					slot = ++front;
					vectors[2 * slot] = 0.0;
					vectors[2 * slot + 1] = 0.0;
					parameters[slot] = 0.0;
					types[slot] = 3;
					slot = --back;
					vectors[2 * slot] = 0.0;
					vectors[2 * slot + 1] = 0.0;
					parameters[slot] = chordLengths[pointCount - 1];
					types[slot] = 3;
				}
			}
			else if (hasEndConditions)
			{
				// Start conditions are written in the order slope then curvature, so a given start
				// slope always precedes a start curvature. At the end, slope takes the last slot
				// and curvature the one before it.
				if (slopeAtStart != null)
				{
					slot = ++front;
					vectors[2 * slot] = slopeAtStart.u;
					vectors[2 * slot + 1] = slopeAtStart.v;
					parameters[slot] = 0.0;
					types[slot] = 2;
				}
				if (curvatureAtStart != null)
				{
					slot = ++front;
					vectors[2 * slot] = curvatureAtStart.u;
					vectors[2 * slot + 1] = curvatureAtStart.v;
					parameters[slot] = 0.0;
					types[slot] = 3;
				}
				if (slopeAtEnd != null)
				{
					slot = --back;
					vectors[2 * slot] = slopeAtEnd.u;
					vectors[2 * slot + 1] = slopeAtEnd.v;
					parameters[slot] = chordLengths[pointCount - 1];
					types[slot] = 2;
				}
				if (curvatureAtEnd != null)
				{
					slot = --back;
					vectors[2 * slot] = curvatureAtEnd.u;
					vectors[2 * slot + 1] = curvatureAtEnd.v;
					parameters[slot] = chordLengths[pointCount - 1];
					types[slot] = 3;
				}
			}
			else if (!closed)
			{
				// An open curve with no end conditions gets zero curvature at both ends.
				slot = ++front;
				vectors[2 * slot] = 0.0;
				vectors[2 * slot + 1] = 0.0;
				parameters[slot] = 0.0;
				types[slot] = 3;
				slot = --back;
				vectors[2 * slot] = 0.0;
				vectors[2 * slot + 1] = 0.0;
				parameters[slot] = chordLengths[pointCount - 1];
				types[slot] = 3;
			}
			else
			{
				// A closed curve is first fitted as an open curve with zero end curvature, using
				// its own arrays of pointCount + 2 conditions. Its first derivatives at both ends
				// are then averaged, and that average is used as the slope at both ends of the
				// real fit, so the start and end tangents match.
				int closedCount = pointCount + 2;
				double[] closedVectors = new double[closedCount * 2];
				double[] closedParameters = new double[closedCount];
				int[] closedTypes = new int[closedCount];
				int closedIndex = 0;
				closedVectors[2 * closedIndex] = 0.0;
				closedVectors[2 * closedIndex + 1] = 0.0;
				closedParameters[closedIndex] = 0.0;
				closedTypes[closedIndex] = 3;
				for (int index = 0; index < pointCount; index++)
				{
					closedIndex++;
					closedVectors[2 * closedIndex] = points[2 * index];
					closedVectors[2 * closedIndex + 1] = points[2 * index + 1];
					closedParameters[closedIndex] = chordLengths[index];
					closedTypes[closedIndex] = 0;
				}
				closedIndex++;
				closedVectors[2 * closedIndex] = 0.0;
				closedVectors[2 * closedIndex + 1] = 0.0;
				closedParameters[closedIndex] = chordLengths[pointCount - 1];
				closedTypes[closedIndex] = 3;
				// openSpline is null if the solver fails, and then null is returned.
				com.renvonix.geometry.BSplineCurveUV openSpline = createBSplineByInterpolation(degree, periodicity, rationality, rigidity, closedVectors, closedParameters, closedTypes, null, null);
				if (openSpline == null)
				{
					return null;
				}
				double[] range = openSpline.getParametricRange();
				double startParameter = range[0];
				double endParameter = range[1];
				double[] startValues = new double[4];
				double[] endValues = new double[4];
				// With one derivative requested, this method reads entries 2 and 3 of the four
				// results as the slope; entries 0 and 1 are not used here.
				com.renvonix.utils.CalculatorUV.getSingleton().evaluateBSplineAtParameter(openSpline, startParameter, 1, true, startValues);
				com.renvonix.geometry.VectorUV startSlope = new com.renvonix.geometry.VectorUV(startValues[2], startValues[3]);
				com.renvonix.utils.CalculatorUV.getSingleton().evaluateBSplineAtParameter(openSpline, endParameter, 1, true, endValues);
				com.renvonix.geometry.VectorUV endSlope = new com.renvonix.geometry.VectorUV(endValues[2], endValues[3]);
				com.renvonix.geometry.VectorUV averageSlope = new com.renvonix.geometry.VectorUV((startSlope.u + endSlope.u) / 2.0, (startSlope.v + endSlope.v) / 2.0);
				slot = ++front;
				vectors[2 * slot] = averageSlope.u;
				vectors[2 * slot + 1] = averageSlope.v;
				parameters[slot] = 0.0;
				types[slot] = 2;
				slot = --back;
				vectors[2 * slot] = averageSlope.u;
				vectors[2 * slot + 1] = averageSlope.v;
				parameters[slot] = chordLengths[pointCount - 1];
				types[slot] = 2;
			}
			// Points go into the slots between the start and end conditions, each at its
			// chord-length parameter.
			for (int index = 0; index < pointCount; index++)
			{
				slot = ++front;
				vectors[2 * slot] = points[2 * index];
				vectors[2 * slot + 1] = points[2 * index + 1];
				parameters[slot] = chordLengths[index];
				types[slot] = 0;
			}
			return createBSplineByInterpolation(degree, periodicity, rationality, rigidity, vectors, parameters, types, weights, durations);
		}

		/// <summary>
		/// Changes the slope of bSpline at the given parameter by letting the solver modify a copy.
		/// On success, the copy's control points and knot vector are written back into the caller's
		/// spline and true is returned. When the reference geometry is 0 or the modification fails,
		/// false is returned and bSpline is left unchanged.
		/// </summary>
		virtual public bool changeBSplineSlopeAtParameter(com.renvonix.geometry.BSplineCurveUV bSpline, double parameter, com.renvonix.geometry.VectorUV slope)
		{
			com.renvonix.constraint.server.ReferenceBSplineCurveUV referenceBSplineCurveUV = context.newReferenceBSpline((com.renvonix.geometry.BSplineCurveUV)bSpline.copy());
			ApplicationGeometryUV geometry = ((IApplicationGeometryHolderUV)(object)referenceBSplineCurveUV).getGeometry();
			referenceBSplineCurveUV.includeInSolution();
			if (geometry.getReference() == 0)
			{
				return false;
			}
			bool modified = context.modifyBSplineGeometry(referenceBSplineCurveUV, parameter, slope);
			if (!modified)
			{
				return false;
			}
			// The result is copied before the reference is taken out of the solution. After that,
			// the application geometry's spline is cleared.
			com.renvonix.geometry.BSplineCurveUV modifiedSpline = (com.renvonix.geometry.BSplineCurveUV)referenceBSplineCurveUV.getBSpline().copy();
			referenceBSplineCurveUV.removeFromSolution();
			((ApplicationBSplineCurveUV)(object)geometry).setBSpline(null);
			bSpline.setControlPoints(modifiedSpline.getControlPoints());
			bSpline.setKnotVector(modifiedSpline.getKnotVector());
			return true;
		}

		/// <summary>
		/// Asks the solver for the position and numDerivatives derivatives of bSpline at parameter.
		/// evaluateAtUpperSide selects the side used at the parameter. Values are copied into
		/// results only when the solver status is 0, so results must have room for every value
		/// returned. The method returns whether that status was 0.
		/// </summary>
		virtual public bool evaluateBSplineAtParameter(com.renvonix.geometry.BSplineCurveUV bSpline, double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results)
		{
			com.renvonix.constraint.server.ReferenceBSplineCurveUV referenceBSplineCurveUV = context.newReferenceBSpline(bSpline);
			ApplicationGeometryUV geometry = ((IApplicationGeometryHolderUV)(object)referenceBSplineCurveUV).getGeometry();
			referenceBSplineCurveUV.includeInSolution();
			if (geometry.getReference() == 0)
			{
				return false;
			}
			// The side flag is passed as 1 for the upper side and 0 for the lower.
			int side = evaluateAtUpperSide ? 1 : 0;
			// The solver replaces this empty array through the ref argument with the values it
			// computed.
			System.Array derivatives = new double[0];
			int status = context.getSystem().getSplineDerivatives(COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryUVCallback)(object)geometry), parameter, numDerivatives, side, ref derivatives);
			double[] values = (double[])derivatives;
			if (status == 0)
			{
				for (int index = 0; index < values.Length; index++)
				{
					results[index] = values[index];
				}
			}
			referenceBSplineCurveUV.removeFromSolution();
			((ApplicationBSplineCurveUV)(object)geometry).setBSpline(null);
			return status == 0;
		}

		/// <summary>
		/// Forwards to the shared context. Every method in this class works on that one context.
		/// </summary>
		virtual public void evaluateAll()
		{
			context.evaluateAll();
		}

		virtual public com.renvonix.constraint.server.ConstraintContextUV getContext()
		{
			return context;
		}

		/// <summary>
		/// Returns up to two distinct points where the axis meets the ellipse by letting the solver
		/// pull seed points onto both figures. When the ellipse's center lies farther from the axis
		/// than its larger radius plus 1E-06, an empty sequence is returned without solving.
		/// </summary>
		virtual public com.fenvovio.jgl.Sequence intersectionAxisAndEllipse(com.renvonix.geometry.AxisUV axis, com.renvonix.geometry.EllipseUV ellipse)
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			com.renvonix.geometry.PointUV center = ellipse.getCenter();
			com.renvonix.geometry.PointUV pointProjection = getPointProjection(axis, center);
			double majorRadius = ellipse.getMajorRadius();
			double minorRadius = ellipse.getMinorRadius();
			// Picks the larger of the two radii.
			double largestRadius = !(majorRadius > minorRadius) ? minorRadius : majorRadius;
			if (center.distance(pointProjection) > largestRadius + 1E-06)
			{
				return sequence;
			}
			refEllipse1.setEllipse(ellipse);
			refAxis.setAxis(axis);
			// Fixing both figures leaves only the seed point free, so the solver moves the point
			// rather than the curves.
			refAxis.fix();
			refEllipse1.fix();
			double angle = 0.0;
			// Angular seeds are spaced by this step in radians, which gives at most 36 seeds over
			// a full turn.
			com.renvonix.geometry.AngleUV angleUV = com.renvonix.geometry.AngleUV.fromRadians(0.17453292519943295);
			// The analytic intersections of a line spanning the ellipse along the axis are used as
			// seeds when there are at least two of them. Otherwise the method samples seed points
			// around the ellipse by angle.
			com.renvonix.geometry.LineUV line = getSuitableLineFromIntersectingAxis(axis, ellipse);
			com.fenvovio.jgl.Sequence intersections = ellipse.getIntersections(line);
			bool useIntersections = intersections != null && intersections.size() > 1;
			bool done = false;
			int intersectionIndex = 0;
			// In intersection mode the angle never advances, so the loop ends when the last
			// intersection has been tried or two points have been found.
			while (!done && angle < 6.283185307179586 && sequence.size() < 2)
			{
				com.renvonix.geometry.PointUV pointUV = null;
				if (useIntersections)
				{
					pointUV = (com.renvonix.geometry.PointUV)intersections.at(intersectionIndex);
					intersectionIndex++;
					if (intersectionIndex >= intersections.size())
					{
						done = true;
					}
				}
				else
				{
					pointUV = getEllipsePoint(ellipse, com.renvonix.geometry.AngleUV.fromRadians(angle));
					angle += angleUV.getRadians();
				}
				refPoint1.setPoint(pointUV);
				// The two coincident constraints are attached for each seed and removed at the end
				// of the iteration, so every solve starts without leftover constraints.
				coincident1.constrain(refPoint1, refAxis);
				coincident2.constrain(refPoint1, refEllipse1);
				context.evaluateAll();
				int geometryStatus = context.getGeometryStatus(refPoint1);
				// Only a point whose geometry status is 10 after evaluation is kept as a solution.
				if (geometryStatus == 10)
				{
					addUniquePoint(sequence, refPoint1.getPoint());
				}
				coincident1.remove();
				coincident2.remove();
			}
			// Both figures are unfixed before returning so the shared references are left free for
			// the next call.
			refAxis.unfix();
			refEllipse1.unfix();
			return sequence;
		}

		/// <summary>
		/// Collects intersection points of two ellipses by solving two seed points per iteration,
		/// both constrained onto both ellipses. It returns an empty sequence at once when the
		/// centers are farther apart than the sum of the larger radii plus 1E-06.
		/// </summary>
		virtual public com.fenvovio.jgl.Sequence intersectionEllipses(com.renvonix.geometry.EllipseUV ellipse1, com.renvonix.geometry.EllipseUV ellipse2)
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			com.renvonix.geometry.PointUV center = ellipse1.getCenter();
			com.renvonix.geometry.PointUV center2 = ellipse2.getCenter();
			double majorRadius = ellipse1.getMajorRadius();
			double minorRadius = ellipse1.getMinorRadius();
			double majorRadius2 = ellipse2.getMajorRadius();
			double minorRadius2 = ellipse2.getMinorRadius();
			double largestRadius = !(majorRadius > minorRadius) ? minorRadius : majorRadius;
			double largestRadius2 = !(majorRadius2 > minorRadius2) ? minorRadius2 : majorRadius2;
			double distance = center.distance(center2);
			if (distance > largestRadius + largestRadius2 + 1E-06)
			{
				return sequence;
			}
			com.renvonix.geometry.AngleUV angleUV = com.renvonix.geometry.AngleUV.fromRadians(0.17453292519943295);
			refEllipse1.setEllipse(ellipse1);
			refEllipse2.setEllipse(ellipse2);
			double firstAngle = 0.0;
			// The two seeds start half a turn apart and advance by the same step, giving at most
			// 18 iterations. The size check runs only between iterations, and one iteration can
			// add two points.
			double secondAngle = 3.141592653589793;
			refEllipse1.fix();
			refEllipse2.fix();
			while (firstAngle < 3.141592653589793 && secondAngle < 6.283185307179586 && sequence.size() < 5)
			{
				com.renvonix.geometry.PointUV ellipsePoint = getEllipsePoint(ellipse1, com.renvonix.geometry.AngleUV.fromRadians(firstAngle));
				com.renvonix.geometry.PointUV ellipsePoint2 = getEllipsePoint(ellipse1, com.renvonix.geometry.AngleUV.fromRadians(secondAngle));
				refPoint1.setPoint(ellipsePoint);
				refPoint2.setPoint(ellipsePoint2);
				coincident1.constrain(refPoint1, refEllipse1);
				coincident2.constrain(refPoint1, refEllipse2);
				coincident3.constrain(refPoint2, refEllipse1);
				coincident4.constrain(refPoint2, refEllipse2);
				context.evaluateAll();
				// Status is read after the single evaluateAll, so each point's result comes from
				// the same solve.
				int geometryStatus = context.getGeometryStatus(refPoint1);
				if (geometryStatus == 10)
				{
					addUniquePoint(sequence, refPoint1.getPoint());
				}
				firstAngle += angleUV.getRadians();
				geometryStatus = context.getGeometryStatus(refPoint2);
				if (geometryStatus == 10)
				{
					addUniquePoint(sequence, refPoint2.getPoint());
				}
				secondAngle += angleUV.getRadians();
				coincident1.remove();
				coincident2.remove();
				coincident3.remove();
				coincident4.remove();
			}
			refEllipse1.unfix();
			refEllipse2.unfix();
			return sequence;
		}

		/// <summary>
		/// Finds up to two distinct intersection points of two circles in the same way, one seed
		/// taken from each circle per iteration. It returns empty when the circles are too far
		/// apart or one lies inside the other. Example: radii 5 and 2 with centers 1 apart gives 1
		/// &lt; 3 - 1E-06, which is rejected.
		/// </summary>
		virtual public com.fenvovio.jgl.Sequence intersectionCircles(com.renvonix.geometry.CircleUV circle1, com.renvonix.geometry.CircleUV circle2)
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			com.renvonix.geometry.PointUV center = circle1.getCenter();
			com.renvonix.geometry.PointUV center2 = circle2.getCenter();
			double radius = circle1.getRadius();
			double radius2 = circle2.getRadius();
			double distance = center.distance(center2);
			if (distance > radius + radius2 + 1E-06 || distance < System.Math.Abs(radius - radius2) - 1E-06)
			{
				return sequence;
			}
			com.renvonix.geometry.AngleUV angleUV = com.renvonix.geometry.AngleUV.fromRadians(0.17453292519943295);
			refCircle1.setCircle(circle1);
			refCircle2.setCircle(circle2);
			double firstAngle = 0.0;
			double secondAngle = 3.141592653589793;
			refCircle1.fix();
			refCircle2.fix();
			// The loop stops once two points are found, since two distinct circles meet in at most
			// two.
			while (firstAngle < 3.141592653589793 && secondAngle < 6.283185307179586 && sequence.size() < 2)
			{
				com.renvonix.geometry.PointUV circlePoint = getCirclePoint(circle1, com.renvonix.geometry.AngleUV.fromRadians(firstAngle));
				com.renvonix.geometry.PointUV circlePoint2 = getCirclePoint(circle2, com.renvonix.geometry.AngleUV.fromRadians(secondAngle));
				refPoint1.setPoint(circlePoint);
				refPoint2.setPoint(circlePoint2);
				coincident1.constrain(refPoint1, refCircle1);
				coincident2.constrain(refPoint1, refCircle2);
				coincident3.constrain(refPoint2, refCircle1);
				coincident4.constrain(refPoint2, refCircle2);
				context.evaluateAll();
				int geometryStatus = context.getGeometryStatus(refPoint1);
				if (geometryStatus == 10)
				{
					addUniquePoint(sequence, refPoint1.getPoint());
				}
				firstAngle += angleUV.getRadians();
				geometryStatus = context.getGeometryStatus(refPoint2);
				if (geometryStatus == 10)
				{
					addUniquePoint(sequence, refPoint2.getPoint());
				}
				secondAngle += angleUV.getRadians();
				coincident1.remove();
				coincident2.remove();
				coincident3.remove();
				coincident4.remove();
			}
			refCircle1.unfix();
			refCircle2.unfix();
			return sequence;
		}

		/// <summary>
		/// Finds circle–ellipse intersections with one seed from the circle and one from the
		/// ellipse per iteration. This method has no early distance rejection, so separate figures
		/// still go through every seed solve.
		/// </summary>
		virtual public com.fenvovio.jgl.Sequence intersectionCircleAndEllipse(com.renvonix.geometry.CircleUV circle, com.renvonix.geometry.EllipseUV ellipse)
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			com.renvonix.geometry.AngleUV angleUV = com.renvonix.geometry.AngleUV.fromRadians(0.17453292519943295);
			refCircle1.setCircle(circle);
			refEllipse1.setEllipse(ellipse);
			double circleAngle = 0.0;
			double ellipseAngle = 3.141592653589793;
			refCircle1.fix();
			refEllipse1.fix();
			// The loop runs while fewer than five points have been collected.
			while (circleAngle < 3.141592653589793 && ellipseAngle < 6.283185307179586 && sequence.size() < 5)
			{
				com.renvonix.geometry.PointUV circlePoint = getCirclePoint(circle, com.renvonix.geometry.AngleUV.fromRadians(circleAngle));
				com.renvonix.geometry.PointUV ellipsePoint = getEllipsePoint(ellipse, com.renvonix.geometry.AngleUV.fromRadians(ellipseAngle));
				refPoint1.setPoint(circlePoint);
				refPoint2.setPoint(ellipsePoint);
				coincident1.constrain(refPoint1, refCircle1);
				coincident2.constrain(refPoint1, refEllipse1);
				coincident3.constrain(refPoint2, refCircle1);
				coincident4.constrain(refPoint2, refEllipse1);
				context.evaluateAll();
				int geometryStatus = context.getGeometryStatus(refPoint1);
				if (geometryStatus == 10)
				{
					addUniquePoint(sequence, refPoint1.getPoint());
				}
				circleAngle += angleUV.getRadians();
				geometryStatus = context.getGeometryStatus(refPoint2);
				if (geometryStatus == 10)
				{
					addUniquePoint(sequence, refPoint2.getPoint());
				}
				ellipseAngle += angleUV.getRadians();
				coincident1.remove();
				coincident2.remove();
				coincident3.remove();
				coincident4.remove();
			}
			refCircle1.unfix();
			refEllipse1.unfix();
			return sequence;
		}

		/// <summary>
		/// Forwards termination to the shared context that all methods here use.
		/// </summary>
		virtual public void terminate()
		{
			context.terminate();
		}

		virtual public void writeJournal(string filename)
		{
			context.writeJournal(filename);
		}

		virtual public void writeDebugFile(string str)
		{
			context.writeDebugFile(str);
		}

		/// <summary>
		/// Appends newPoint only when no point already in the list is equal to it under
		/// PointUV.Equals. The check is a linear scan.
		/// </summary>
		private void addUniquePoint(com.fenvovio.jgl.Sequence allPoints, com.renvonix.geometry.PointUV newPoint)
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = allPoints.start();
			while (!forwardIterator.atEnd())
			{
				if (newPoint.Equals((com.renvonix.geometry.PointUV)forwardIterator.nextElement()))
				{
					return;
				}
			}
			allPoints.add(newPoint);
		}

		/// <summary>
		/// Low-level interpolation that hands the condition arrays to the solver system through a
		/// temporary reference spline, then reads back the result. On any nonzero status it logs,
		/// prints the status and returns null. The returned curve holds the solver's degree,
		/// control points, knots and weights.
		/// </summary>
		private com.renvonix.geometry.BSplineCurveUV createBSplineByInterpolation(int ipDegree, int ipPeriodicity, int ipRationality, int ipRigidity, double[] ipVectors, double[] ipParameters, int[] ipTypes, double[] ipWeights, int[] ipDurations)
		{
			int status = 0;
			System.Array vectorsArray = ipVectors;
			System.Array parametersArray = ipParameters;
			System.Array typesArray = ipTypes;
			System.Array weightsArray = ipWeights;
			System.Array durationsArray = ipDurations;
			// The reference is created without a spline. The callback wrapper around its
			// application geometry is how the system delivers the spline it builds.
			com.renvonix.constraint.server.ReferenceBSplineCurveUV referenceBSplineCurveUV = context.newReferenceBSpline(null);
			ApplicationGeometryUV geometry = ((IApplicationGeometryHolderUV)(object)referenceBSplineCurveUV).getGeometry();
			// Each condition holds two doubles, so the count is half the vectors array length.
			int vectorCount = ipVectors.Length / 2;
			status = context.getSystem().addSplineFromInterpolationPoints(COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryUVCallback)(object)geometry), vectorCount, ipDegree, ipPeriodicity, ipRationality, ipRigidity, ref vectorsArray, ref parametersArray, ref typesArray, ref weightsArray, ref durationsArray);
			if (status != 0)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DCM2Solver:createBSplineByInterpolation () - Failed to create interpolated spline : DCM_BS_STATUS = " + status);
				java.lang.System.@out.println("DCM2Solver:createBSplineByInterpolation () - Failed to create interpolated spline : DCM_BS_STATUS = " + status);
				return null;
			}
			int controlPointCount = 0;
			int degree = 0;
			int rationality = 0;
			int periodicity = 0;
			int knotCount = 0;
			// The counts read here size the data request below.
			status = context.getSystem().enquireSplineProperties(COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryUVCallback)(object)geometry), ref controlPointCount, ref degree, ref rationality, ref periodicity, ref knotCount);
			if (status != 0)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DCM2Solver:createBSplineByInterpolation () - Failed to enquire spline properties : DCM_BS_STATUS = " + status);
				java.lang.System.@out.println("DCM2Solver:createBSplineByInterpolation () - Failed to enquire spline properties : DCM_BS_STATUS = " + status);
				return null;
			}
			System.Array weightsData = new double[0];
			System.Array controlPointsData = new double[0];
			System.Array knotsData = new double[0];
			System.Array idsData = new int[0];
			int startIndex = 0;
			int endIndex = 0;
			status = context.getSystem().enquireSplineData(COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance((COMCallbackWrappers.dcm.IApplicationGeometryUVCallback)(object)geometry), controlPointCount, startIndex, endIndex, degree, rationality, periodicity, knotCount, ref weightsData, ref controlPointsData, ref knotsData, ref idsData);
			if (status != 0)
			{
				com.renvonix.utils.ApplicationContext.logVerbose("DCM2Solver:createBSplineByInterpolation () - Failed to enquire spline data : DCM_BS_STATUS = " + status);
				java.lang.System.@out.println("DCM2Solver:createBSplineByInterpolation () - Failed to enquire spline data : DCM_BS_STATUS = " + status);
				return null;
			}
			double[] weights = (double[])weightsData;
			double[] controlPoints = (double[])controlPointsData;
			double[] knots = (double[])knotsData;
			// A rationality of 1 marks the curve rational. The curve is marked closed when its
			// first and last control points compare equal.
			bool rational = rationality == 1;
			com.renvonix.geometry.PointUV firstPoint = new com.renvonix.geometry.PointUV(controlPoints[0], controlPoints[1]);
			com.renvonix.geometry.PointUV lastPoint = new com.renvonix.geometry.PointUV(controlPoints[controlPoints.Length - 2], controlPoints[controlPoints.Length - 1]);
			bool closed = firstPoint.Equals(lastPoint);
			com.renvonix.geometry.BSplineCurveUV bSpline = new com.renvonix.geometry.BSplineCurveUV(degree, rational, closed, controlPointCount, controlPoints, knots, weights);
			// The temporary reference is removed once its data has been copied, so it does not
			// stay in the context.
			context.removeReferenceFigure(referenceBSplineCurveUV);
			return bSpline;
		}

		/// <summary>
		/// Forwards to the context's minimum evaluation.
		/// </summary>
		private void evaluateAllMinimum()
		{
			context.evaluateAllMinimum();
		}

		/// <summary>
		/// Evaluates with the given list passed to the context as soft references.
		/// </summary>
		private void evaluateAll(com.renvonix.constraint.IReferenceGeometryList softReferenceList)
		{
			context.evaluateAll(softReferenceList);
		}

		/// <summary>
		/// Builds a seed point for the solver from the ellipse's center, its major radius and its
		/// major-axis angle added to the given angle.
		/// </summary>
		private com.renvonix.geometry.PointUV getEllipsePoint(com.renvonix.geometry.EllipseUV ellipse, com.renvonix.geometry.AngleUV angle)
		{
			com.renvonix.geometry.PointUV center = ellipse.getCenter();
			double majorRadius = ellipse.getMajorRadius();
			double minorRadius = ellipse.getMinorRadius();
			com.renvonix.geometry.AngleUV majorAxisAngle = ellipse.getMajorAxisAngle();
			double u = center.u + majorRadius * System.Math.Cos(angle.getRadians() + majorAxisAngle.getRadians());
			double v = center.v + majorRadius * System.Math.Sin(angle.getRadians() + majorAxisAngle.getRadians());
			return new com.renvonix.geometry.PointUV(u, v);
		}

		/// <summary>
		/// Returns the point on the circle at the given angle measured from the positive u
		/// direction.
		/// </summary>
		private com.renvonix.geometry.PointUV getCirclePoint(com.renvonix.geometry.CircleUV circle, com.renvonix.geometry.AngleUV angle)
		{
			com.renvonix.geometry.PointUV center = circle.getCenter();
			double radius = circle.getRadius();
			double u = center.u + radius * System.Math.Cos(angle.getRadians());
			double v = center.v + radius * System.Math.Sin(angle.getRadians());
			return new com.renvonix.geometry.PointUV(u, v);
		}

		/// <summary>
		/// Orthogonal projection of point onto the axis line: origin + d * (d · (point - origin))
		/// with d the unit direction. Example: origin (0,0), direction (2,0), point (3,4) give d =
		/// (1,0) and dot product 3, so the result is (3,0).
		/// </summary>
		private com.renvonix.geometry.PointUV getPointProjection(com.renvonix.geometry.AxisUV axis, com.renvonix.geometry.PointUV point)
		{
			com.renvonix.geometry.PointUV direction = axis.direction.normalize().asPoint();
			com.renvonix.geometry.PointUV origin = axis.origin;
			com.renvonix.geometry.PointUV offset = point.subtract(origin);
			return new com.renvonix.geometry.PointUV(origin.add(direction.scale(direction.dotProduct(offset))));
		}

		/// <summary>
		/// Builds a segment along the axis, centered on the projection of the figure's extent
		/// center, with half-length equal to extent height plus width, so it spans the whole
		/// figure. Example: a 4 by 2 extent gives a half-length of 6. Degenerate extents of 1E-06
		/// or less fall back to the axis as a line.
		/// </summary>
		private com.renvonix.geometry.LineUV getSuitableLineFromIntersectingAxis(com.renvonix.geometry.AxisUV axis, com.renvonix.geometry.FigureUV figure)
		{
			com.renvonix.geometry.LineUV lineUV = null;
			com.renvonix.geometry.ExtentUV extents = figure.getExtents();
			com.renvonix.geometry.PointUV center = extents.getCenter();
			center = axis.getPointProjection(center);
			double height = extents.getHeight();
			double width = extents.getWidth();
			double length = height + width;
			if (length > 1E-06)
			{
				com.renvonix.geometry.VectorUV vectorUV = axis.direction.normalize().scale(length);
				lineUV = new com.renvonix.geometry.LineUV(center.subtract(vectorUV.asPoint()), center.add(vectorUV.asPoint()));
			}
			if (lineUV == null)
			{
				lineUV = axis.asLine();
			}
			return lineUV;
		}

		/// <summary>
		/// Creates the context and every shared reference figure and constraint once. The reference
		/// geometry starts as default values that the intersection methods overwrite before each
		/// use. Because the methods share these objects, calls on one instance that overlap would
		/// interfere with each other.
		/// </summary>
		public DCM2Solver()
		{
			MACHINE_DELTA_ERROR = 1E-06;
			context = com.renvonix.constraint.server.ConstraintContextFactory.getSingleton().newInstanceUV();
			refEllipse1 = context.newReferenceEllipse(new com.renvonix.geometry.EllipseUV());
			refEllipse2 = context.newReferenceEllipse(new com.renvonix.geometry.EllipseUV());
			refCircle1 = context.newReferenceCircle(new com.renvonix.geometry.CircleUV());
			refCircle2 = context.newReferenceCircle(new com.renvonix.geometry.CircleUV());
			refPoint1 = context.newReferencePoint(com.renvonix.geometry.PointUV.ORIGIN_UV);
			refPoint2 = context.newReferencePoint(com.renvonix.geometry.PointUV.ORIGIN_UV);
			refAxis = context.newReferenceAxis(com.renvonix.geometry.AxisUV.AXIS_U);
			coincident1 = context.newCoincidentConstraint();
			coincident2 = context.newCoincidentConstraint();
			coincident3 = context.newCoincidentConstraint();
			coincident4 = context.newCoincidentConstraint();
		}

		/// <summary>
		/// Runs the runtime's clone hook before returning a shallow member-wise copy, so the copy
		/// shares the same context and reference objects.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Uses the runtime's default object string form.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
