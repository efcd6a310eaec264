/*
 * Computes the points where two planar curves in UV coordinates cross, for pairings of axes,
 * bounded lines, circles, circular arcs, ellipses, elliptical arcs and splines, and holds them in
 * one shared list that getIntersections reads back. A bounded curve is solved against the
 * unbounded curve it comes from, and candidates that DomainFinder does not place in domain 0 of
 * the bounded piece are dropped. Ellipse cases are solved by DCM2Solver, whose result replaces the
 * list. Spline cases cut the spline's mesh polygon into chords, intersect each chord, evaluate the
 * spline at the matching parameter, and then either accept the point or queue a finer local
 * polygon around it. A caller makes one addIntersectionPoints call and then reads
 * getIntersections, because the axis and circle overloads append to whatever the list already
 * holds.
 */
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.dcm
{
	public class DCM2IntersectionsIterator
	{
		/// <summary>
		/// Pairs a polygon under refinement with the full mesh polygon it came from. globalIndex is
		/// the mesh segment the local polygon was built on, or it is negative when the local
		/// polygon is the mesh polygon itself. The methods map a hit on a local chord back to that
		/// mesh segment.
		/// </summary>
		private class LocalPolygonData
		{
			private DCM2IntersectionsIterator outer;
			public LocalPolygonData(DCM2IntersectionsIterator owner, int globalIndex, Sequence localPolygon, Sequence globalPolygon)
			{
				outer = owner;
				this.globalIndex = globalIndex;
				this.globalPolygon = globalPolygon;
				this.localPolygon = localPolygon;
			}
			
			public virtual int getBlobalIndex()
			{
				return globalIndex;
			}
			
			public virtual Sequence getPolygon()
			{
				return localPolygon;
			}
			
			/// <summary>
			/// Returns the start vertex of mesh segment index when isStart is set, and otherwise
			/// its end vertex at index + 1, so index must be below the mesh size minus one.
			/// </summary>
			public virtual PointUV getGlobalCoordinates(bool isStart, int index)
			{
				PointUV result;
				if (isStart)
					result = (PointUV) globalPolygon.at(index);
				else
					result = (PointUV) globalPolygon.at(index + 1);
				return result;
			}
			
			/// <summary>
			/// Length of mesh segment index, measured from vertex index to vertex index + 1.
			/// </summary>
			public virtual double getLength(int index)
			{
				PointUV leftPoint = (PointUV) globalPolygon.at(index);
				PointUV rightPoint = (PointUV) globalPolygon.at(index + 1);
				return leftPoint.distance(rightPoint);
			}
			
			/// <summary>
			/// Length of the shortest local chord. The value 1000000 comes back when the local
			/// polygon has fewer than two points and so has no chord.
			/// </summary>
			public virtual double getLocalLength()
			{
				double result = 1000000;
				for (int i = 0; i < localPolygon.size() - 1; i++)
				{
					PointUV leftPoint = (PointUV) localPolygon.at(i);
					PointUV rightPoint = (PointUV) localPolygon.at(i + 1);
					double l = leftPoint.distance(rightPoint);
					if (l < result)
						result = l;
				}
				return result;
			}
			
			/// <summary>
			/// Arc-length fraction of point along a path that runs from the mesh segment's start
			/// vertex to the first local vertex, then along the local polygon, then from its last
			/// vertex to the segment's end vertex. Example with globalIndex -1 and a local polygon
			/// equal to the mesh (0,0),(1,0),(2,0), localIndex 1, point (1.5,0): totalLength 2,
			/// localLength 1, both global points (1,0), d1 = 1, d2 = 1, d12 = 4, result (1 + 0.5) /
			/// 4 = 0.375.
			/// </summary>
			public virtual double getParameter(int localIndex, PointUV point)
			{
				double totalLength = 0;
				double localLength = 0;
				for (int i = 0; i < localPolygon.size() - 1; i++)
				{
					PointUV leftPoint = (PointUV) localPolygon.at(i);
					PointUV rightPoint = (PointUV) localPolygon.at(i + 1);
					double l = leftPoint.distance(rightPoint);
					totalLength += l;
					if (i < localIndex)
						localLength += l;
				}
				// With no global index, both ends fall on mesh vertex localIndex, so d1 and d2 are
				// measured from that single vertex.
				PointUV startGlobalPoint = (PointUV) globalPolygon.at((globalIndex >= 0?globalIndex:localIndex));
				PointUV endGlobalPoint = (PointUV) globalPolygon.at((globalIndex >= 0?globalIndex + 1:localIndex));
				PointUV startLocalPoint = (PointUV) localPolygon.at(0);
				PointUV endLocalPoint = (PointUV) localPolygon.at(localPolygon.size() - 1);
				double d1 = startGlobalPoint.distance(startLocalPoint);
				double d2 = endLocalPoint.distance(endGlobalPoint);
				double d12 = d1 + totalLength + d2;
				double _localLength = localLength + point.distance((PointUV) localPolygon.at(localIndex));
				// The numerator is the length of the chords before localIndex plus the distance
				// from that chord's start vertex to point.
				return (localLength + point.distance((PointUV) localPolygon.at(localIndex))) / d12;
			}
			
			/// <summary>
			/// True only when both polygons have the same number of points and each pair of
			/// same-index points lies within 0.000001 of each other.
			/// </summary>
			private bool isCoincide()
			{
				bool isCoincident;
				if (localPolygon.size() != globalPolygon.size())
				{
					return false;
				}
				else
				{
					isCoincident = true;
					for (int i = 0; i < globalPolygon.size(); i++)
					{
						PointUV local = (PointUV) localPolygon.at(i);
						PointUV global_Renamed = (PointUV) globalPolygon.at(i);
						if (local.distance(global_Renamed) > 0.000001)
							isCoincident = false;
					}
					return isCoincident;
				}
			}
			
			private int globalIndex;
			private Sequence localPolygon;
			private Sequence globalPolygon;
		}
		
		
		/// <summary>
		/// Record of one chord hit. It holds the mesh segment index, the parameter found on that
		/// segment, the window [p0, p1] around the parameter used to build a finer polygon, and the
		/// hit point on the chord used to check the spline evaluation.
		/// </summary>
		private class SplineIntersectionIterator
		{
			private DCM2IntersectionsIterator outer;
			public SplineIntersectionIterator(DCM2IntersectionsIterator owner, int knot, double p0, double p1, double parameter, PointUV chordPoint)
			{
				outer = owner;
				this.chordPoint = null;
				this.chordPoint = chordPoint;
				this.knot = knot;
				this.p0 = p0;
				this.p1 = p1;
				this.parameter = parameter;
			}
			
			public virtual double getChordIntersectionParameter()
			{
				return parameter;
			}
			
			public virtual PointUV getChordPoint()
			{
				return chordPoint;
			}
			
			public virtual double getLeftBound()
			{
				return p0;
			}
			
			public virtual double getRightBound()
			{
				return p1;
			}
			
			public virtual int getSegmentIndex()
			{
				return knot;
			}
			
			private double parameter;
			private double p0;
			private double p1;
			private int knot;
			private PointUV chordPoint;
		}
		/// <summary>
		/// Starts with an empty result list. domainFinder is the only classifier the miss filters
		/// use.
		/// </summary>
		public DCM2IntersectionsIterator()
		{
			domainFinder = new DomainFinder();
			intersections = new Array();
		}
		
		/// <summary>
		/// Solves o1 + s·d1 = o2 + t·d2 with 2D cross products and appends o1 + s·d1 to the list
		/// without clearing it.
		/// </summary>
		public virtual void  addIntersectionPoints(AxisUV axisA, AxisUV axisB)
		{
			PointUV o1 = axisA.origin;
			VectorUV d1 = axisA.direction;
			PointUV o2 = axisB.origin;
			VectorUV d2 = axisB.direction;
			// Cross product of the two directions. Below 1e-9 in size the axes count as parallel
			// and nothing is added, and this includes coincident axes.
			double d = d1.v * d2.u - d1.u * d2.v;
			if (System.Math.Abs(d) < 0.000000001)
				return ;
			double n = (o2.v - o1.v) * d2.u - (o2.u - o1.u) * d2.v;
			double m = (o2.v - o1.v) * d1.u - (o2.u - o1.u) * d1.v;
			double s;
			
			// Example: axisA from (0,0) with direction (1,0) and axisB from (2,1) with direction
			// (0,1) give d = -1, n = -2 and s = 2, so the point (2,0) is appended.
			s = n / d;
			PointUV vector = d1.asPoint();
			intersections.add(o1.add(vector.scale(s)));
		}
		
		/// <summary>
		/// Substitutes origin + t·direction into the circle equation, giving a·t² + b·t + c = 0
		/// where a is the squared direction length, and appends the points at the real roots.
		/// </summary>
		public virtual void  addIntersectionPoints(AxisUV axis, CircleUV circle)
		{
			PointUV center = circle.getCenter();
			double radius = circle.getRadius();
			double a = axis.direction.u * axis.direction.u + axis.direction.v * axis.direction.v;
			PointUV temp = axis.origin.subtract(center);
			double b = 2.0 * temp.dotProduct(axis.direction.asPoint());
			double c = temp.u * temp.u + temp.v * temp.v - (radius * radius);
			double d = b * b - 4.0 * a * c;
			// Snaps a near-zero discriminant to zero, so a nearly tangent axis yields one touching
			// point rather than none or two close ones.
			if (System.Math.Abs(d) < 0.000001)
				d = 0;
			if (d < 0)
				return ;
			// Example: an axis from (-2,0) with direction (1,0) and a unit circle at the origin
			// give a = 1, b = -4, c = 3 and d = 4. Then t1 = 3 gives (1,0) and t2 = 1 gives
			// (-1,0), and the t1 point is appended first.
			double t1 = (- b + System.Math.Sqrt(d)) / 2.0 / a;
			double t2 = (- b - System.Math.Sqrt(d)) / 2.0 / a;
			double u = axis.origin.u + t1 * axis.direction.u;
			double v = axis.origin.v + t1 * axis.direction.v;
			intersections.add(new PointUV(u, v));
			// After the snap above, this holds only when d is exactly zero, so a tangent
			// contributes a single point.
			if (System.Math.Abs(d) < 0.000000001)
				return ;
			double u_Renamed = axis.origin.u + t2 * axis.direction.u;
			double v_Renamed = axis.origin.v + t2 * axis.direction.v;
			intersections.add(new PointUV(u_Renamed, v_Renamed));
		}
		
		/// <summary>
		/// Intersects with the whole circle, then keeps only points in domain 0 of the arc. The
		/// filter runs over the whole list, so points added earlier are filtered too.
		/// </summary>
		public virtual void  addIntersectionPoints(AxisUV axis, CircularArcUV circularArc)
		{
			addIntersectionPoints(axis, circularArc.asCircle());
			removeCircularArcMisses(circularArc);
		}
		
		/// <summary>
		/// Unlike the axis and circle overloads, this replaces the result list with the solver's
		/// list instead of appending to it. The solver is terminated once its result has been
		/// taken.
		/// </summary>
		public virtual void  addIntersectionPoints(AxisUV axis, EllipseUV ellipse)
		{
			DCM2Solver solver = new DCM2Solver();
			intersections = solver.intersectionAxisAndEllipse(axis, ellipse);
			solver.terminate();
		}
		
		public virtual void  addIntersectionPoints(AxisUV axis, EllipticalArcUV ellipticalArc)
		{
			addIntersectionPoints(axis, ellipticalArc.asEllipse());
			removeEllipticalArcMisses(ellipticalArc);
		}
		
		/// <summary>
		/// Treats the line as an unbounded axis, then drops points outside the line's domain 0.
		/// </summary>
		public virtual void  addIntersectionPoints(AxisUV axis, LineUV line)
		{
			addIntersectionPoints(axis, line.asAxis());
			removeLineMisses(line);
		}
		
		/// <summary>
		/// Every spline case goes to the spline-and-figure overload with the spline as the first
		/// argument.
		/// </summary>
		public virtual void  addIntersectionPoints(AxisUV axis, SplineUV spline)
		{
			addIntersectionPoints(spline, axis);
		}
		
		public virtual void  addIntersectionPoints(CircleUV circle, AxisUV axis)
		{
			addIntersectionPoints(axis, circle);
		}
		
		public virtual void  addIntersectionPoints(CircleUV circleA, CircleUV circleB)
		{
			DCM2Solver solver = new DCM2Solver();
			intersections = solver.intersectionCircles(circleA, circleB);
			solver.terminate();
		}
		
		public virtual void  addIntersectionPoints(CircleUV circle, CircularArcUV circularArc)
		{
			addIntersectionPoints(circle, circularArc.asCircle());
			removeCircularArcMisses(circularArc);
		}
		
		public virtual void  addIntersectionPoints(CircleUV circle, EllipseUV ellipse)
		{
			DCM2Solver solver = new DCM2Solver();
			intersections = solver.intersectionCircleAndEllipse(circle, ellipse);
			solver.terminate();
		}
		
		public virtual void  addIntersectionPoints(CircleUV circle, EllipticalArcUV ellipticalArc)
		{
			addIntersectionPoints(circle, ellipticalArc.asEllipse());
			removeEllipticalArcMisses(ellipticalArc);
		}
		
		public virtual void  addIntersectionPoints(CircleUV circle, LineUV line)
		{
			addIntersectionPoints(line.asAxis(), circle);
			removeLineMisses(line);
		}
		
		public virtual void  addIntersectionPoints(CircleUV circle, SplineUV spline)
		{
			addIntersectionPoints(spline, circle);
		}
		
		public virtual void  addIntersectionPoints(CircularArcUV circularArc, AxisUV axis)
		{
			addIntersectionPoints(axis, circularArc);
		}
		
		public virtual void  addIntersectionPoints(CircularArcUV circularArc, CircleUV circle)
		{
			addIntersectionPoints(circle, circularArc);
		}
		
		/// <summary>
		/// The circle-and-arc call already filters by circularArcB, and this filter then applies
		/// circularArcA, so only points in domain 0 of both arcs remain.
		/// </summary>
		public virtual void  addIntersectionPoints(CircularArcUV circularArcA, CircularArcUV circularArcB)
		{
			addIntersectionPoints(circularArcA.asCircle(), circularArcB);
			removeCircularArcMisses(circularArcA);
		}
		
		public virtual void  addIntersectionPoints(CircularArcUV circularArc, EllipseUV ellipse)
		{
			addIntersectionPoints(circularArc.asCircle(), ellipse);
			removeCircularArcMisses(circularArc);
		}
		
		/// <summary>
		/// Same two-stage filtering: the inner call removes misses of the circular arc, and this
		/// call removes those of the elliptical arc.
		/// </summary>
		public virtual void  addIntersectionPoints(CircularArcUV circularArc, EllipticalArcUV ellipticalArc)
		{
			addIntersectionPoints(circularArc, ellipticalArc.asEllipse());
			removeEllipticalArcMisses(ellipticalArc);
		}
		
		public virtual void  addIntersectionPoints(CircularArcUV circularArc, LineUV line)
		{
			addIntersectionPoints(circularArc.asCircle(), line);
			removeCircularArcMisses(circularArc);
		}
		
		public virtual void  addIntersectionPoints(CircularArcUV circularArc, SplineUV spline)
		{
			addIntersectionPoints(spline, circularArc);
		}
		
		public virtual void  addIntersectionPoints(EllipseUV ellipse, AxisUV axis)
		{
			addIntersectionPoints(axis, ellipse);
		}
		
		public virtual void  addIntersectionPoints(EllipseUV ellipse, CircleUV circle)
		{
			addIntersectionPoints(circle, ellipse);
		}
		
		public virtual void  addIntersectionPoints(EllipseUV ellipse, CircularArcUV circularArc)
		{
			addIntersectionPoints(circularArc, ellipse);
		}
		
		public virtual void  addIntersectionPoints(EllipseUV ellipseA, EllipseUV ellipseB)
		{
			DCM2Solver solver = new DCM2Solver();
			intersections = solver.intersectionEllipses(ellipseA, ellipseB);
			solver.terminate();
		}
		
		public virtual void  addIntersectionPoints(EllipseUV ellipse, EllipticalArcUV ellipticalArc)
		{
			addIntersectionPoints(ellipse, ellipticalArc.asEllipse());
			removeEllipticalArcMisses(ellipticalArc);
		}
		
		public virtual void  addIntersectionPoints(EllipseUV ellipse, LineUV line)
		{
			addIntersectionPoints(line.asAxis(), ellipse);
			removeLineMisses(line);
		}
		
		public virtual void  addIntersectionPoints(EllipseUV ellipse, SplineUV spline)
		{
			addIntersectionPoints(spline, ellipse);
		}
		
		public virtual void  addIntersectionPoints(EllipticalArcUV ellipticalArc, AxisUV axis)
		{
			addIntersectionPoints(axis, ellipticalArc);
		}
		
		public virtual void  addIntersectionPoints(EllipticalArcUV ellipticalArc, CircleUV circle)
		{
			addIntersectionPoints(circle, ellipticalArc);
		}
		
		public virtual void  addIntersectionPoints(EllipticalArcUV ellipticalArc, CircularArcUV circularArc)
		{
			addIntersectionPoints(circularArc, ellipticalArc);
		}
		
		public virtual void  addIntersectionPoints(EllipticalArcUV ellipticalArc, EllipseUV ellipse)
		{
			addIntersectionPoints(ellipse, ellipticalArc);
		}
		
		public virtual void  addIntersectionPoints(EllipticalArcUV ellipticalArcA, EllipticalArcUV ellipticalArcB)
		{
			addIntersectionPoints(ellipticalArcA.asEllipse(), ellipticalArcB);
			removeEllipticalArcMisses(ellipticalArcA);
		}
		
		public virtual void  addIntersectionPoints(EllipticalArcUV ellipticalArc, LineUV line)
		{
			addIntersectionPoints(ellipticalArc.asEllipse(), line);
			removeEllipticalArcMisses(ellipticalArc);
		}
		
		public virtual void  addIntersectionPoints(EllipticalArcUV ellipticalArc, SplineUV spline)
		{
			addIntersectionPoints(spline, ellipticalArc);
		}
		
		public virtual void  addIntersectionPoints(LineUV line, AxisUV axis)
		{
			addIntersectionPoints(axis, line);
		}
		
		public virtual void  addIntersectionPoints(LineUV line, CircleUV circle)
		{
			addIntersectionPoints(circle, line);
		}
		
		public virtual void  addIntersectionPoints(LineUV line, CircularArcUV circularArc)
		{
			addIntersectionPoints(circularArc, line);
		}
		
		public virtual void  addIntersectionPoints(LineUV line, EllipseUV ellipse)
		{
			addIntersectionPoints(ellipse, line);
		}
		
		public virtual void  addIntersectionPoints(LineUV line, EllipticalArcUV ellipticalArc)
		{
			addIntersectionPoints(ellipticalArc, line);
		}
		
		/// <summary>
		/// Same pattern for two segments: the inner call filters by lineB and this line filters by
		/// lineA.
		/// </summary>
		public virtual void  addIntersectionPoints(LineUV lineA, LineUV lineB)
		{
			addIntersectionPoints(lineA.asAxis(), lineB);
			removeLineMisses(lineA);
		}
		
		public virtual void  addIntersectionPoints(LineUV line, SplineUV spline)
		{
			addIntersectionPoints(spline, line);
		}
		
		/// <summary>
		/// Refinement loop. stackSize is passed to getLocalPolygon, and delta is the largest
		/// allowed gap between a chord hit and the evaluated spline point. The queue holds pairs of
		/// a polygon and a mesh segment index, starting with the mesh polygon and index -1. Each
		/// hit either becomes an accepted point or queues a local polygon for its segment over the
		/// hit's parameter window. At most 100 polygons are processed, and any still queued after
		/// that are dropped.
		/// </summary>
		public virtual void  addIntersectionPoints(SplineUV spline, object figure)
		{
			int stackSize = 5;
			int iter = 0;
			double delta = 0.2;
			Sequence solution = null;
			Array buffer = new Array();
			Array polygonList = new Array();
			Sequence polygon = spline.getMeshPoints();
			polygonList.add(new Pair(polygon, -1));
			while (!polygonList.isEmpty() && iter < 100)
			{
				iter++;
				Pair P = (Pair) polygonList.popFront();
				LocalPolygonData lpData = new LocalPolygonData(this, ((System.Int32) P.second), (Sequence) P.first, polygon);
				// getPolygonIntersections clears the shared list for every chord, so accepted
				// points are kept in buffer and copied into the list only after the loop.
				solution = getPolygonIntersections(lpData, figure);
				if (solution != null)
				{
					for (int i = 0; i < solution.size(); i++)
					{
						SplineIntersectionIterator it = (SplineIntersectionIterator) solution.at(i);
						int index = it.getSegmentIndex();
						double p = it.getChordIntersectionParameter();
						double[] u = new double[1];
						double[] v = new double[1];
						// calculateSplinePosition writes its result through the one-element
						// arrays. The segment index and parameter come from the chord hit.
						spline.calculateSplinePosition(index, it.getChordIntersectionParameter(), u, v);
						PointUV point = new PointUV(u[0], v[0]);
						PointUV chord = it.getChordPoint();
						if (point.distance(it.getChordPoint()) < delta)
						{
							bool isNewPoint = true;
							ForwardIterator fit = buffer.start();
							while (!fit.atEnd())
							{
								PointUV oldPoint = (PointUV) fit.get();
								// A point within 0.000001 of an already accepted point counts as a
								// duplicate and is not added again.
								if (oldPoint.subtract(point).getLength() < 0.000001)
									isNewPoint = false;
								fit.advance();
							}
							if (isNewPoint)
							{
								buffer.add(point);
							}
						}
						else
						{
							// The spline point is too far from the chord hit, so a local polygon
							// is built on the same segment, bounded by the hit's parameter window,
							// and searched in a later round.
							Pair newPair = new Pair(spline.getLocalPolygon(index, stackSize, it.getLeftBound(), it.getRightBound()), index);
							polygonList.add(newPair);
							continue;
						}
					}
				}
			}
			// Clears the scratch results left by the last chord test before the accepted points
			// are copied in.
			initializeSolutionSet();
			Copying.copy(buffer, intersections);
		}
		
		/// <summary>
		/// Two-spline variant. Both queues pop one polygon per round and every chord pair is
		/// tested, and the loop stops when either queue empties or after 100 rounds. The acceptance
		/// tolerance is 0.000001, far tighter than the 0.2 used for a single spline, and stackSize
		/// is 2. Hits are checked on each spline independently, and only the points evaluated on
		/// splineA, held in buffer1, go into the result.
		/// </summary>
		private void  addIntersectionPoints(SplineUV splineA, SplineUV splineB)
		{
			int stackSize = 2;
			int iter = 0;
			Array buffer1 = new Array();
			Array buffer2 = new Array();
			Array polygonList1 = new Array();
			Array polygonList2 = new Array();
			Sequence polygon1 = splineA.getMeshPoints();
			Sequence polygon2 = splineB.getMeshPoints();
			polygonList1.add(new Pair(polygon1, -1));
			polygonList2.add(new Pair(polygon2, -1));
			while (!polygonList1.isEmpty() && !polygonList2.isEmpty() && iter < 100)
			{
				iter++;
				Sequence[] solution1 = new Sequence[1];
				Sequence[] solution2 = new Sequence[1];
				Pair P1 = (Pair) polygonList1.popFront();
				Pair P2 = (Pair) polygonList2.popFront();
				LocalPolygonData lpData1 = new LocalPolygonData(this, ((System.Int32) P1.second), (Sequence) P1.first, polygon1);
				LocalPolygonData lpData2 = new LocalPolygonData(this, ((System.Int32) P2.second), (Sequence) P2.first, polygon2);
				// Results come back through the one-element arrays, and each is null when no chord
				// pair met.
				getPolygonIntersections(lpData1, lpData2, solution1, solution2);
				if (solution1[0] != null)
				{
					for (int i = 0; i < solution1[0].size(); i++)
					{
						double[] u = new double[1];
						double[] v = new double[1];
						SplineIntersectionIterator it = (SplineIntersectionIterator) solution1[0].at(i);
						int index = it.getSegmentIndex();
						splineA.calculateSplinePosition(index, it.getChordIntersectionParameter(), u, v);
						PointUV point = new PointUV(u[0], v[0]);
						if (point.distance(it.getChordPoint()) < 0.000001)
						{
							bool isNewPoint = true;
							ForwardIterator fit = buffer1.start();
							while (!fit.atEnd())
							{
								PointUV oldPoint = (PointUV) fit.get();
								if (oldPoint.subtract(point).getLength() < 0.000001)
									isNewPoint = false;
								fit.advance();
							}
							if (isNewPoint)
							{
								buffer1.add(point);
							}
						}
						else
						{
							Pair newPair = new Pair(splineA.getLocalPolygon(index, stackSize, it.getLeftBound(), it.getRightBound()), index);
							polygonList1.add(newPair);
							continue;
						}
					}
				}
				if (solution2[0] != null)
				{
					for (int i = 0; i < solution2[0].size(); i++)
					{
						double[] u = new double[1];
						double[] v = new double[1];
						SplineIntersectionIterator it = (SplineIntersectionIterator) solution2[0].at(i);
						int index = it.getSegmentIndex();
						splineB.calculateSplinePosition(index, it.getChordIntersectionParameter(), u, v);
						PointUV point = new PointUV(u[0], v[0]);
						if (point.distance(it.getChordPoint()) < 0.000001)
						{
							bool isNewPoint = true;
							ForwardIterator fit = buffer2.start();
							while (!fit.atEnd())
							{
								PointUV oldPoint = (PointUV) fit.get();
								if (oldPoint.subtract(point).getLength() < 0.000001)
									isNewPoint = false;
								fit.advance();
							}
							if (isNewPoint)
							{
								buffer2.add(point);
							}
						}
						else
						{
							Pair newPair = new Pair(splineB.getLocalPolygon(index, stackSize, it.getLeftBound(), it.getRightBound()), index);
							polygonList2.add(newPair);
							continue;
						}
					}
				}
			}
			initializeSolutionSet();
			Copying.copy(buffer1, intersections);
		}
		
		/// <summary>
		/// Returns null instead of an empty list when nothing was found, so callers must test for
		/// null.
		/// </summary>
		public virtual Sequence getIntersections()
		{
			return (!intersections.isEmpty()?intersections:null);
		}
		
		/// <summary>
		/// Tests each chord of the local polygon against figure, one chord at a time on a freshly
		/// cleared shared list, and turns every hit into a SplineIntersectionIterator. Returns null
		/// when no chord hit anything.
		/// </summary>
		private Sequence getPolygonIntersections(LocalPolygonData lpData, System.Object figure)
		{
			
			Array interList = new Array();
			Sequence poly = lpData.getPolygon();
			for (int i = 0; i < poly.size() - 1; i++)
			{
				initializeSolutionSet();
				PointUV leftPoint = (PointUV) poly.at(i);
				PointUV rightPoint = (PointUV) poly.at(i + 1);
				LineUV line = new LineUV(leftPoint, rightPoint);
				// A figure of a type not listed here leaves the cleared list empty, so that chord
				// yields no hits. An IReferenceCircleUV is intersected through its circle.
				if (figure is AxisUV)
				{
					addIntersectionPoints((AxisUV) figure, line);
					removeLineMisses(line);
				}
				else if (figure is LineUV)
				{
					addIntersectionPoints((LineUV) figure, line);
					removeLineMisses((LineUV) figure);
					removeLineMisses(line);
				}
				else if (figure is CircleUV)
				{
					addIntersectionPoints((CircleUV) figure, line);
					removeLineMisses(line);
				}
				else if (figure is CircularArcUV)
				{
					addIntersectionPoints((CircularArcUV) figure, line);
					removeCircularArcMisses((CircularArcUV) figure);
					removeLineMisses(line);
				}
				else if (figure is IReferenceCircleUV)
				{
					addIntersectionPoints(((IReferenceCircleUV) figure).getCircle(), line);
					removeLineMisses(line);
				}
				else if (figure is EllipticalArcUV)
				{
					addIntersectionPoints((EllipticalArcUV) figure, line);
					removeEllipticalArcMisses((EllipticalArcUV) figure);
					removeLineMisses(line);
				}
				else if (figure is EllipseUV)
				{
					addIntersectionPoints((EllipseUV) figure, line);
					removeLineMisses(line);
				}
				Sequence solution = getIntersections();
				if (solution != null)
				{
					ForwardIterator it = solution.start();
					while (!it.atEnd())
					{
						PointUV point = (PointUV) it.get();
						// On the mesh polygon, where the global index is negative, chord index i
						// is itself the mesh segment. On a local polygon, every chord maps to the
						// segment the polygon was built on.
						int global1Index = (lpData.getBlobalIndex() >= 0?lpData.getBlobalIndex():i);
						PointUV global1 = lpData.getGlobalCoordinates(true, global1Index);
						double global1Length = lpData.getLength(global1Index);
						double g_Param = lpData.getParameter(i, point);
						// Parameter window of half the shortest local chord on each side of
						// g_Param, clamped to [0, 1]. For example, g_Param 0.9 with a shortest
						// chord of 0.4 gives [0.7, 1].
						double startParam = (g_Param - lpData.getLocalLength() / 2 < 0)?0:g_Param - lpData.getLocalLength() / 2;
						double endParam = (g_Param + lpData.getLocalLength() / 2 > 1)?1:g_Param + lpData.getLocalLength() / 2;
						SplineIntersectionIterator sit = new SplineIntersectionIterator(this, global1Index, startParam, endParam, g_Param, point);
						interList.add(sit);
						it.advance();
					}
				}
			}
			return (!interList.isEmpty()?(Sequence) interList.MemberwiseClone():null);
		}
		
		/// <summary>
		/// Tests every chord of polygon A against every chord of polygon B. Each hit produces one
		/// record per polygon, both carrying the same point. solutionA[0] and solutionB[0] receive
		/// the record lists, or null when the lists are empty.
		/// </summary>
		private void  getPolygonIntersections(LocalPolygonData lpDataA, LocalPolygonData lpDataB, Sequence[] solutionA, Sequence[] solutionB)
		{
			
			Array sit1List = new Array();
			Array sit2List = new Array();
			Sequence poly_a = lpDataA.getPolygon();
			Sequence poly_b = lpDataB.getPolygon();
			for (int i = 0; i < poly_a.size() - 1; i++)
			{
				PointUV leftPointA = (PointUV) poly_a.at(i);
				PointUV rightPointA = (PointUV) poly_a.at(i + 1);
				LineUV lineA = new LineUV(leftPointA, rightPointA);
				for (int j = 0; j < poly_b.size() - 1; j++)
				{
					initializeSolutionSet();
					PointUV leftPointB = (PointUV) poly_b.at(j);
					PointUV rightPointB = (PointUV) poly_b.at(j + 1);
					LineUV lineB = new LineUV(leftPointB, rightPointB);
					addIntersectionPoints(lineA, lineB);
					removeLineMisses(lineA);
					removeLineMisses(lineB);
					Sequence solution = getIntersections();
					if (solution != null && !solution.isEmpty())
					{
						// solution still refers to the previous list, so walking it below is not
						// affected by the field now pointing at a fresh list.
						intersections = new Array();
						ForwardIterator it = solution.start();
						while (!it.atEnd())
						{
							PointUV point = (PointUV) it.get();
							int global1Index = (lpDataA.getBlobalIndex() >= 0?lpDataA.getBlobalIndex():i);
							PointUV global1 = lpDataA.getGlobalCoordinates(true, global1Index);
							double global1Length = lpDataA.getLength(global1Index);
							double g_ParamA = lpDataA.getParameter(i, point);
							double startParamA = (g_ParamA - lpDataA.getLocalLength() / 2 < 0)?0:g_ParamA - lpDataA.getLocalLength() / 2;
							double endParamA = (g_ParamA + lpDataA.getLocalLength() / 2 > 1)?1:g_ParamA + lpDataA.getLocalLength() / 2;
							SplineIntersectionIterator __sit1 = new SplineIntersectionIterator(this, global1Index, startParamA, endParamA, g_ParamA, point);
							sit1List.add(__sit1);
							// Same index mapping and window as for A, using chord index j and B's
							// polygon data.
							int global2Index = (lpDataB.getBlobalIndex() >= 0?lpDataB.getBlobalIndex():j);
							global1 = lpDataB.getGlobalCoordinates(true, global2Index);
							global1Length = lpDataB.getLength(global2Index);
							double g_ParamB = lpDataB.getParameter(j, point);
							double startParamB = (g_ParamB - lpDataB.getLocalLength() / 2 < 0)?0:g_ParamB - lpDataB.getLocalLength() / 2;
							double endParamB = (g_ParamB + lpDataB.getLocalLength() / 2 > 1)?1:g_ParamB + lpDataB.getLocalLength() / 2;
							SplineIntersectionIterator sit2 = new SplineIntersectionIterator(this, global2Index, startParamB, endParamB, g_ParamB, point);
							sit2List.add(sit2);
							it.advance();
						}
					}
				}
			}
			solutionA[0] = (!sit1List.isEmpty()?(Sequence) sit1List.MemberwiseClone():null);
			solutionB[0] = (!sit2List.isEmpty()?(Sequence) sit2List.MemberwiseClone():null);
		}
		
		/// <summary>
		/// Empties the shared list in place, so any reference obtained earlier from
		/// getIntersections also sees it empty.
		/// </summary>
		private void  initializeSolutionSet()
		{
			intersections.clear();
		}
		
		/// <summary>
		/// Rebuilds the shared list from the points DomainFinder puts in domain 0 of the arc, and
		/// leaves an empty list as it is. The loop relies on nextElement moving the iterator
		/// forward.
		/// </summary>
		private void  removeCircularArcMisses(CircularArcUV circularArc)
		{
			if (!intersections.isEmpty())
			{
				Sequence buffer = intersections;
				intersections = new Array();
				ForwardIterator sit = buffer.start();
				while (!sit.atEnd())
				{
					PointUV temp = (PointUV) sit.nextElement();
					if (domainFinder.getDomain(circularArc, temp) == 0)
						intersections.add(temp);
				}
			}
		}
		
		private void  removeEllipticalArcMisses(EllipticalArcUV ellipticalArc)
		{
			if (!intersections.isEmpty())
			{
				Sequence buffer = intersections;
				intersections = new Array();
				ForwardIterator sit = buffer.start();
				while (!sit.atEnd())
				{
					PointUV temp = (PointUV) sit.nextElement();
					if (domainFinder.getDomain(ellipticalArc, temp) == 0)
						intersections.add(temp);
				}
			}
		}
		
		/// <summary>
		/// Same as the arc filter, except that null entries are dropped as well.
		/// </summary>
		private void  removeLineMisses(LineUV line)
		{
			if (!intersections.isEmpty())
			{
				Sequence buffer = intersections;
				intersections = new Array();
				ForwardIterator sit = buffer.start();
				while (!sit.atEnd())
				{
					PointUV temp = (PointUV) sit.nextElement();
					if (temp != null && domainFinder.getDomain(line, temp) == 0)
						intersections.add(temp);
				}
			}
		}
		
		/// <summary>
		/// Non-mutating variants that filter candidates into a new list and return null when none
		/// survive. candidates must not be null.
		/// </summary>
		private Sequence removeCircularArcMisses(CircularArcUV circularArc, Sequence candidates)
		{
			Array buffer = new Array();
			if (!candidates.isEmpty())
			{
				ForwardIterator sit = candidates.start();
				while (!sit.atEnd())
				{
					PointUV temp = (PointUV) sit.nextElement();
					if (domainFinder.getDomain(circularArc, temp) == 0)
						buffer.add(temp);
				}
			}
			return (!buffer.isEmpty()?(Sequence) buffer.MemberwiseClone():null);
		}
		
		private Sequence removeEllipticalArcMisses(EllipticalArcUV ellipticalArc, Sequence candidates)
		{
			Array buffer = new Array();
			if (!candidates.isEmpty())
			{
				ForwardIterator sit = candidates.start();
				while (!sit.atEnd())
				{
					PointUV temp = (PointUV) sit.nextElement();
					if (domainFinder.getDomain(ellipticalArc, temp) == 0)
						buffer.add(temp);
				}
			}
			return (!buffer.isEmpty()?(Sequence) buffer.MemberwiseClone():null);
		}
		
		private Sequence removeLineMisses(LineUV line, Sequence candidates)
		{
			Array buffer = new Array();
			if (!candidates.isEmpty())
			{
				ForwardIterator sit = candidates.start();
				while (!sit.atEnd())
				{
					PointUV temp = (PointUV) sit.nextElement();
					if (temp != null && domainFinder.getDomain(line, temp) == 0)
						buffer.add(temp);
				}
			}
			return (!buffer.isEmpty()?(Sequence) buffer.MemberwiseClone():null);
		}
		/// <summary>
		/// Shared working list. Every add overload and filter writes it, and the chord tests clear
		/// it once per chord.
		/// </summary>
		private Sequence intersections = null;
		private DomainFinder domainFinder = null;
	}
}
