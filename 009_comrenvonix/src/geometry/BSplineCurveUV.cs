/*
 * Represents a planar B-spline curve in (u,v) coordinates, optionally rational, whose shape is
 * held in flat arrays: control points as interleaved u,v pairs, one weight per point when
 * rational, and knots read up to index numControlPoints + degree. Evaluation of points and
 * derivatives goes through BSplineHelper.evaluate, and the parameter search, extents, point
 * placement and splitting build on that or on the basis routines here. removeKnots, split, reverse
 * and movePoint rewrite the arrays in place and then call resetCachedData when they change the
 * curve; insertKnots does not. generateMeshData refines a copy by knot insertion and uses its
 * control polygon as the mesh vertices.
 */
using System;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.geometry
{
	public partial class BSplineCurveUV : SimpleFigureUV
	{
		/// <summary>
		/// Writes the point, then the requested derivatives, as u,v pairs into results.
		/// </summary>
		public virtual bool evaluate(double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results)
		{
			// The dimension argument 2 makes the helper treat points as u,v pairs, so results
			// needs 2 × (numDerivatives + 1) entries, as the callers here size it. Weights are
			// passed only while rational is true, so a non-rational curve is evaluated as a plain
			// B-spline even if some weights array is still stored.
			return BSplineHelper.evaluate(parameter, numDerivatives, evaluateAtUpperSide, results, 2, degree, numControlPoints, knotVector, controlPoints, rational ? weights : null);
		}

		/// <summary>
		/// The mean of the control points.
		/// </summary>
		public override PointUV getCentroid()
		{
			// Works on the control points, not on the traced curve, so the result generally
			// differs from the curve's own centroid; with no control points both divisions are 0/0
			// and give NaN.
			double u = 0, v = 0;
			for (int i = 0; i < numControlPoints; i++)
			{
				u += controlPoints[2 * i];
				v += controlPoints[2 * i + 1];
			}
			return new PointUV(u / numControlPoints, v / numControlPoints);
		}


		/// <summary>
		/// The basis routines, span search and knot indexing all use it, so it must agree with the
		/// knot vector: knots are read up to index numControlPoints + degree.
		/// </summary>
		public int degree;
		public bool periodic;
		/// <summary>
		/// When set, getEnd returns the start point, getClosedFigures rather than getOpenFigures
		/// lists the curve, and parameterNearPoint wraps Newton steps around the parameter range
		/// instead of clamping them.
		/// </summary>
		public bool closed;
		/// <summary>
		/// Kept apart from controlPoints.Length; the resizing methods update it, and it alone sets
		/// loop bounds and knot indices throughout the class.
		/// </summary>
		int numControlPoints;
		public bool rational;
		/// <summary>
		/// Point i sits at [2i] (u) and [2i + 1] (v). For rational curves these are Euclidean
		/// points; insertKnots and removeKnots divide by the new weight after blending to keep them
		/// that way.
		/// </summary>
		public double[] controlPoints;
		/// <summary>
		/// Meaningful only while rational is true, which the constructor and setters allow only
		/// when the length equals numControlPoints.
		/// </summary>
		public double[] weights;
		/// <summary>
		/// Must be non-decreasing for findSpan's binary search; the parameter range runs from the
		/// first entry to the one at index numControlPoints + degree.
		/// </summary>
		public double[] knotVector;

		/// <summary>
		/// Leaves all arrays null and the count at zero; they need to be set, for example through
		/// modifyBSplineCurve, before any method that indexes them.
		/// </summary>
		public BSplineCurveUV()
		{
		}

		/// <summary>
		/// Not periodic, and the knot vector is passed as null so the main constructor builds a
		/// clamped uniform one.
		/// </summary>
		public BSplineCurveUV(int degree, bool closed, int numControlPoints, double[] controlPoints, double[] weights)
			: this(degree, false, closed, numControlPoints, controlPoints, weights, null)
		{
		}

		public BSplineCurveUV(int degree, bool periodic, bool closed, int numControlPoints, double[] controlPoints, double[] weights, double[] knotVector)
		{
			var _this = this;
			this.degree = degree;
			this.periodic = periodic;
			this.closed = closed;
			this.numControlPoints = numControlPoints;
			this.controlPoints = controlPoints;
			// A null knot vector is replaced by computeKnotVector's clamped uniform vector, which
			// depends only on degree and count.
			if (knotVector == null)
			{
				this.knotVector = _this.computeKnotVector(degree, numControlPoints, controlPoints, weights);
			}
			else
			{
				this.knotVector = knotVector;
			}
			// Weights are kept only with exactly one entry per control point; otherwise the curve
			// is non-rational and the weights field is not assigned.
			if (weights == null || weights.Length != numControlPoints)
			{
				rational = false;
			}
			else
			{
				rational = true;
				this.weights = weights;
			}
		}

		/// <summary>
		/// Returns the degree + 1 nonzero basis values on the span that holds param, using the
		/// triangular recurrence. left holds param minus the left knots and right holds the
		/// right knots minus param. For degree 1 the result is {1 - t, t}, where t is the fraction
		/// of the span.
		/// </summary>
		public virtual double[] allBasisFunctionsAtParam(double param)
		{
			// The values belong to control points span - degree through span, in that order, and
			// sum to 1 for a param inside the range.
			var span = findSpan(param);
			var basis = new double[degree + 1];
			var left = new double[degree + 1];
			var right = new double[degree + 1];
			basis[0] = 1.0;
			
			for (var i = 1; i <= degree; i++)
			{
				left[i] = param - knotVector[span + 1 - i];
				right[i] = knotVector[span + i] - param;
				double saved = 0.0;
				for (var j = 0; j < i; j++)
				{
					// The denominator is the width of a knot interval around span; saved carries
					// the right-hand share of basis[j] over into basis[j + 1].
					var temp = basis[j] / (right[j + 1] + left[i - j]);
					basis[j] = saved + right[j + 1] * temp;
					saved = left[i - j] * temp;
				}
				basis[i] = saved;
			}
			return basis;
		}

		public override void applyTransform(TransformUV transform)
		{
			// Points are unpacked into PointUV objects so the transform acts on them in one call,
			// then written back over the same array; weights stay as they are.
			var pointUVs = new PointUV[numControlPoints];
			
			int i = 0;
			var readIndex = 0;
			while (i < numControlPoints)
			{
				pointUVs[i] = new PointUV(controlPoints[readIndex], controlPoints[readIndex + 1]);
				i++;
				readIndex += 2;
			}
			pointUVs = transform.transform(pointUVs);
			var j = 0;
			var writeIndex = 0;
			while (j < numControlPoints)
			{
				controlPoints[writeIndex] = pointUVs[j].u;
				controlPoints[writeIndex + 1] = pointUVs[j].v;
				j++;
				writeIndex += 2;
			}
			pointUVs = null;
			// An existing mesh is transformed along with the curve: its arrays are fetched before
			// resetCachedData, only the first two of every three floats per vertex change, and
			// setMeshData stores them back with the same faces.
			if (isMeshReady())
			{
				var faceData = getFaceData().get();
				var vertexData = getVertexData().get();
				resetCachedData();
				pointUVs = new PointUV[getVertexCount()];
				var k = 0;
				var vertexReadIndex = 0;
				while (k < getVertexCount())
				{
					pointUVs[k] = new PointUV(vertexData[vertexReadIndex], vertexData[vertexReadIndex + 1]);
					k++;
					vertexReadIndex += 3;
				}
				pointUVs = transform.transform(pointUVs);
				var l = 0;
				var vertexWriteIndex = 0;
				while (l < getVertexCount())
				{
					vertexData[vertexWriteIndex] = (float)pointUVs[l].u;
					vertexData[vertexWriteIndex + 1] = (float)pointUVs[l].v;
					l++;
					vertexWriteIndex += 3;
				}
				setMeshData(vertexData, faceData);
			}
		}

		public virtual double basisFunctionAtParam(int index, double param)
		{
			// lastKnot is the index of the final knot, so index lastKnot - degree - 1 is the last
			// control point. The first basis at the first knot and the last basis at the last knot
			// return 1 directly, since the half-open interval tests below would give 0 at the
			// closing end.
			var lastKnot = numControlPoints + degree;
			if (index == 0 && param == knotVector[0] || (index == lastKnot - degree - 1 && param == knotVector[lastKnot]))
			{
				return 1.0;
			}
			// Outside its support [knotVector[index], knotVector[index + degree + 1]) the function
			// is zero.
			if (param < knotVector[index] || param >= knotVector[index + degree + 1])
			{
				return 0.0;
			}
			// triangle starts as the degree-0 functions of the degree + 1 intervals in the support
			// and is folded up one degree per pass; zero entries are skipped, so zero-width
			// intervals from repeated knots never enter a division. Example: degree 1, knots
			// 0,0,1,1, index 0, param 0.5 gives triangle {0,1}, then triangle[0] = (1 - 0.5) × 1 =
			// 0.5.
			var triangle = new double[degree + 1];
			for (var i = 0; i <= degree; i++)
			{
				if (param >= knotVector[index + i] && param < knotVector[index + i + 1])
				{
					triangle[i] = 1.0;
				}
				else
				{
					triangle[i] = 0.0;
				}
			}
			double saved = 0.0;
			
			for (var j = 1; j <= degree; j++)
			{
				if (triangle[0] == 0.0)
				{
					saved = 0.0;
				}
				else
				{
					saved = (param - knotVector[index]) * triangle[0] / (knotVector[index + j] - knotVector[index]);
				}
				for (var k = 0; k < degree - j + 1; k++)
				{
					var leftKnot = knotVector[index + k + 1];
					var rightKnot = knotVector[index + k + j + 1];
					if (triangle[k + 1] == 0.0)
					{
						triangle[k] = saved;
						saved = 0.0;
					}
					else
					{
						var temp = triangle[k + 1] / (rightKnot - leftKnot);
						triangle[k] = saved + (rightKnot - param) * temp;
						saved = (param - leftKnot) * temp;
					}
				}
			}
			return triangle[0];
		}

		public override FigureUV copy()
		{
			// Arrays are cloned so later edits to either curve do not reach the other; weights are
			// cloned only for a rational curve, and the knot vector is passed so the constructor
			// does not recompute it.
			var controlPoints = (double[]) this.controlPoints.Clone();
			var knotVector = (double[]) this.knotVector.Clone();
			var weights = rational ? (double[]) this.weights.Clone() : null;
			return new BSplineCurveUV(degree, periodic, closed, numControlPoints, controlPoints, weights, knotVector);
		}

		public override void dump()
		{
			// Printed sizes come from array lengths, not from numControlPoints or
			// getKnotVectorSize, so after removeKnots the knot size includes the stale tail.
			Console.WriteLine("\n***BSpline\t" + this);
			Console.WriteLine("Degree\t\t" + degree);
			Console.WriteLine("Periodic\t" + periodic);
			Console.WriteLine("Rational\t" + rational);
			Console.WriteLine("Closed\t\t" + closed);
			var controlPointCount = controlPoints != null ? controlPoints.Length / 2 : 0;
			Console.WriteLine("CtrlPts Sz\t" + controlPointCount);
			var knotCount = knotVector != null ? knotVector.Length : 0;
			Console.WriteLine("KnotVector Sz\t" + knotCount);
			var weightCount = weights != null ? weights.Length : 0;
			Console.WriteLine("Weights Sz\t" + weightCount);
			if (controlPointCount > 0)
			{
				Console.Write("CtrlPts :\t");
				for (var i = 0; i < controlPointCount; i++)
				{
					Console.Write("(" + controlPoints[2 * i] + " , " + controlPoints[2 * i + 1] + ")  ");
				}
			}
			if (knotCount > 0)
			{
				Console.Write("\nKnotVector\t :\t(");
				for (var j = 0; j < knotCount; j++)
				{
					Console.Write(knotVector[j] + ",");
				}
				Console.Write(")");
			}
			if (weightCount > 0)
			{
				Console.Write("\nWeights\t :\t(");
				for (var k = 0; k < weightCount; k++)
				{
					Console.Write(weights[k] + ",");
				}
				Console.Write(")");
			}
			Console.WriteLine("\n");
		}

		public virtual int[] findSpanAndMultiplicity(double param)
		{
			// Counts knots equal to param, first downward from the span and then upward, advancing
			// span across equal knots above so it ends at the last copy, but never past
			// numControlPoints - 1. Multiplicity 0 means param is not a knot. Example: knots
			// 0,0,0,1,1,2,2,2, degree 2, param 1 gives span 4 with two equal knots at or below it
			// and none above, so {4, 2}.
			var spanAndMultiplicity = new int[2];
			var span = findSpan(param);
			var multiplicity = 0;
			for (var i = span; i >= 0 && knotVector[i] == param; i--)
			{
				multiplicity++;
			}
			for (var j = span + 1; j <= numControlPoints + degree && knotVector[j] == param; j++)
			{
				multiplicity++;
				if (span < numControlPoints - 1)
				{
					span++;
				}
			}
			spanAndMultiplicity[0] = span;
			spanAndMultiplicity[1] = multiplicity;
			return spanAndMultiplicity;
		}

		public virtual int findSpan(double param)
		{
			int span;
			// The knot at index numControlPoints is the first copy of the end value in a clamped
			// vector; it maps to the last nonempty span because the half-open test below would
			// never accept the end of the range.
			if (param == knotVector[numControlPoints])
			{
				span = numControlPoints - 1;
			}
			else
			{
				// Binary search over indices degree to numControlPoints for i with knotVector[i]
				// <= param < knotVector[i + 1]. When the midpoint stops moving the loop exits with
				// the current i, so a param below the range ends at span degree and one above at
				// numControlPoints - 1. Example: knots 0,0,0,1,2,3,3,3, degree 2, param 2.5 tries
				// i = 3, then i = 4, where 2 <= 2.5 < 3.
				var low = degree;
				var high = numControlPoints;
				var i = (low + high) / 2;
				while (param < knotVector[i] || param >= knotVector[i + 1])
				{
					if (param < knotVector[i])
					{
						high = i;
					}
					else
					{
						low = i;
					}
					var next = (low + high) / 2;
					if (i == next)
					{
						break;
					}
					i = next;
				}
				span = i;
			}
			return span;
		}

		public override double getLength()
		{
			return 0.0;
		}

		public override Sequence getClosedFigures()
		{
			// Holds this curve once when it is flagged closed and is empty otherwise;
			// getOpenFigures is the complement.
			Sequence iSequence = new Array();
			if (closed)
			{
				iSequence.add(this);
			}
			return iSequence;
		}

		/// <summary>
		/// The points where the figures' meshes cross, with this curve's parameter of each point
		/// added to thisParams and the other figure's to thatParams.
		/// </summary>
		public virtual Sequence getIntersections(FigureUV that, Sequence thisParams, Sequence thatParams)
		{
			// The base version is called directly because the one-argument override in this class
			// calls back into this method, so calling that here would recurse.
			Sequence points = base.getIntersections(that);
			// The two parameter sequences stay index-aligned with points; getParameterAtPoint
			// gives 0.0 for any point whose search fails.
			for (int i = 0; i < points.size(); i++)
			{
				PointUV point = (PointUV)points.at(i);
				thisParams.add(new java.lang.Double(getParameterAtPoint(point)));
				thatParams.add(new java.lang.Double(that.getParameterAtPoint(point)));
			}
			return points;
		}

		public override Sequence getIntersections(FigureUV that)
		{
			// The parameter lists are collected into temporary arrays and dropped.
			return getIntersections(that, new Array(), new Array());
		}

		public override Sequence getOpenFigures()
		{
			Sequence iSequence = new Array();
			if (!closed)
			{
				iSequence.add(this);
			}
			return iSequence;
		}

		public override PointUV getParametricPoint(double param)
		{
			// Returns null when param lies outside [first knot, last knot] or when evaluate
			// reports failure; only the position is evaluated, with no derivatives.
			var start = knotVector[0];
			var end = knotVector[numControlPoints + degree];
			PointUV result;
			if (param >= start && param <= end)
			{
				var coordinates = new double[2];
				if (evaluate(param, 0, false, coordinates))
				{
					var pointUV = new PointUV(coordinates[0], coordinates[1]);
					result = pointUV;
					return result;
				}
			}
			result = null;
			return result;
		}

		public override double[] getParametricRange()
		{
			// The end is the knot at index numControlPoints + degree, not the last array element,
			// since the array can be longer after removeKnots.
			var range = new double[2];
			range[0] = knotVector[0];
			range[1] = knotVector[numControlPoints + degree];
			return range;
		}

		public override Sequence getSelfIntersections()
		{
			return new Array();
		}

		public override PointUV getStart()
		{
			// Returns the first control point rather than evaluating the curve; it equals the
			// curve start when the knot vector is clamped, as computeKnotVector builds it.
			return new PointUV(controlPoints[0], controlPoints[1]);
		}

		public override PointUV getEnd()
		{
			PointUV pointUV;
			// A closed curve reports its start as its end; an open one reports the last control
			// point.
			if (closed)
			{
				pointUV = getStart();
			}
			else
			{
				pointUV = new PointUV(controlPoints[2 * (numControlPoints - 1)], controlPoints[2 * (numControlPoints - 1) + 1]);
			}
			return pointUV;
		}

		public override Sequence getEndPoints()
		{
			Sequence iSequence = new Array();
			iSequence.add(getStart());
			iSequence.add(getEnd());
			return iSequence;
		}

		public virtual int getControlPolygonSize()
		{
			return numControlPoints;
		}

		public virtual int getDegree()
		{
			return degree;
		}

		public virtual int getKnotVectorSize()
		{
			// Computed from the counts rather than knotVector.Length, which can be larger after
			// removeKnots.
			return numControlPoints + degree + 1;
		}

		public virtual bool getClosed()
		{
			return closed;
		}

		public virtual bool getPeriodic()
		{
			return periodic;
		}

		public virtual bool getRational()
		{
			return rational;
		}

		public override PointUV getReferencePoint()
		{
			// The full control point sequence is built just to take its first element;
			// modifyFigure moves the curve so that this point lands on a given reference point.
			return (PointUV)getControlPointUVs().front();
		}

		public virtual double[] getControlPoints()
		{
			// Returns a copy, so editing the result does not change the curve; setControlPoints
			// writes points back.
			return (double[])controlPoints.Clone();
		}

		public virtual Sequence getControlPointUVs()
		{
			var controlPointUVs = new Array();
			for (var i = 0; i < numControlPoints; i++)
			{
				controlPointUVs.add(new PointUV(controlPoints[i * 2], controlPoints[i * 2 + 1]));
			}
			return controlPointUVs;
		}

		public virtual double[] getNodes()
		{
			// Node i is the average of the degree knots after knot i, a parameter tied to control
			// point i; movePoint uses these to choose which point to move. Example: knots
			// 0,0,0,1,2,3,3,3 with degree 2 give 0, 0.5, 1.5, 2.5, 3.
			var nodes = new double[numControlPoints];
			for (var i = 0; i < numControlPoints; i++)
			{
				nodes[i] = 0.0;
				for (var j = 1; j <= degree; j++)
				{
					nodes[i] = nodes[i] + knotVector[i + j];
				}
				nodes[i] = nodes[i] / degree;
			}
			return nodes;
		}

		public virtual double[] getKnotVector()
		{
			return (double[])knotVector.Clone();
		}

		public virtual double[] getWeights()
		{
			double[] copy;
			if (rational)
			{
				copy = (double[])weights.Clone();
			}
			else
			{
				copy = null;
			}
			return copy;
		}

		public override ExtentUV getExtentsFromAnalyticalData()
		{
			// A rational curve uses the inherited getExtents instead.
			if (rational)
			{
				return getExtents();
			}
			// A non-rational curve lies inside the convex hull of its control points, so their
			// bounding box encloses it, though the box can be larger than the curve's own.
			var minU = controlPoints[0];
			var minV = controlPoints[1];
			var maxU = controlPoints[0];
			var maxV = controlPoints[1];
			for (var i = 1; i < numControlPoints; i++)
			{
				var u = controlPoints[i * 2];
				var v = controlPoints[i * 2 + 1];
				if (u < minU)
				{
					minU = u;
				}
				if (v < minV)
				{
					minV = v;
				}
				if (u > maxU)
				{
					maxU = u;
				}
				if (v > maxV)
				{
					maxV = v;
				}
			}
			return new ExtentUV(minU, minV, maxU, maxV);
		}

		public override bool isClosed()
		{
			return getClosed();
		}

		public virtual void insertKnots(int numKnots, double[] knots)
		{
			// Refines the knot vector with numKnots values, which must be sorted ascending; only
			// the first numKnots entries of knots are read, and numKnots must be at least 1
			// because knots[numKnots - 1] is indexed.
			var i = 0;
			var j = 0;
			var sourceIndex = 0;
			var sourcePoint = 0;
			var lastKnot = numControlPoints + degree;
			var newKnots = new double[lastKnot + 1 + numKnots];
			var newControlPoints = new double[2 * (numControlPoints + numKnots)];
			double[] newWeightsOrNull;
			if (rational)
			{
				newWeightsOrNull = new double[numControlPoints + numKnots];
			}
			else
			{
				newWeightsOrNull = null;
			}
			var newWeights = newWeightsOrNull;
			// l is the span of the smallest new knot and k one past the span of the largest.
			// Control points up to l - degree and from k - 1 on, and knots up to l and from k +
			// degree on, are unaffected and copied across, the later ones shifted up by numKnots.
			var l = findSpan(knots[0]);
			var k = findSpan(knots[numKnots - 1]);
			k++;
			for (var m = 0; m <= l - degree; m++)
			{
				newControlPoints[2 * m] = controlPoints[2 * m];
				newControlPoints[2 * m + 1] = controlPoints[2 * m + 1];
				if (rational)
				{
					newWeights[m] = weights[m];
				}
			}
			for (var m = k - 1; m <= numControlPoints - 1; m++)
			{
				i = m + numKnots;
				j = 2 * i;
				sourceIndex = 2 * m;
				newControlPoints[j] = controlPoints[sourceIndex];
				newControlPoints[j + 1] = controlPoints[sourceIndex + 1];
				if (rational)
				{
					newWeights[i] = weights[m];
				}
			}
			for (var m = 0; m <= l; m++)
			{
				newKnots[m] = knotVector[m];
			}
			for (var m = k + degree; m <= lastKnot; m++)
			{
				newKnots[m + numKnots] = knotVector[m];
			}
			// Works from the largest new knot down: n walks the old knots and n2 the new array
			// from the top. Old knots at or above the knot being inserted move up with their
			// control points, then degree points are blended around the new knot.
			var n = k + degree - 1;
			var n2 = k + degree + numKnots - 1;
			for (var m = numKnots - 1; m >= 0; m--)
			{
				while (knots[m] <= knotVector[n] && n > l)
				{
					i = n2 - degree - 1;
					var oldPoint = n - degree - 1;
					j = 2 * i;
					sourceIndex = 2 * oldPoint;
					newControlPoints[j] = controlPoints[sourceIndex];
					newControlPoints[j + 1] = controlPoints[sourceIndex + 1];
					if (rational)
					{
						newWeights[i] = weights[oldPoint];
					}
					newKnots[n2] = knotVector[n];
					n2--;
					n--;
				}
				i = n2 - degree - 1;
				sourcePoint = n2 - degree;
				j = 2 * i;
				sourceIndex = 2 * sourcePoint;
				newControlPoints[j] = newControlPoints[sourceIndex];
				newControlPoints[j + 1] = newControlPoints[sourceIndex + 1];
				if (rational)
				{
					newWeights[i] = newWeights[sourcePoint];
				}
				for (var i2 = 1; i2 <= degree; i2++)
				{
					i = n2 - degree + i2;
					// After division alpha is the left point's share in the blend. Example: degree
					// 1, knots 0,0,1,1, points P0, P1, inserting 0.5: the single blend gets alpha
					// = (1 - 0.5)/(1 - 0) = 0.5, leaving points P0, (P0 + P1)/2, P1 and knots
					// 0,0,0.5,1,1.
					var alpha = newKnots[n2 + i2] - knots[m];
					// A zero alpha makes the blend a plain copy of the right point, done directly
					// without the division.
					if (alpha == 0.0)
					{
						j = 2 * (i - 1);
						sourceIndex = 2 * i;
						newControlPoints[j] = newControlPoints[sourceIndex];
						newControlPoints[j + 1] = newControlPoints[sourceIndex + 1];
						if (rational)
						{
							newWeights[i - 1] = newWeights[i];
						}
					}
					else
					{
						// For rational curves both points are multiplied by their weights, blended
						// in that weighted form, and divided by the blended weight so the stored
						// point stays Euclidean.
						var leftWeight = !rational ? 1.0 : newWeights[i - 1];
						var rightWeight = !rational ? 1.0 : newWeights[i];
						alpha /= newKnots[n2 + i2] - knotVector[n - degree + i2];
						j = 2 * (i - 1);
						sourceIndex = 2 * i;
						newControlPoints[j] = alpha * newControlPoints[j] * leftWeight + (1.0 - alpha) * newControlPoints[sourceIndex] * rightWeight;
						newControlPoints[j + 1] = alpha * newControlPoints[j + 1] * leftWeight + (1.0 - alpha) * newControlPoints[sourceIndex + 1] * rightWeight;
						if (rational)
						{
							newWeights[i - 1] = alpha * newWeights[i - 1] + (1.0 - alpha) * newWeights[i];
							var blendedIndex = 2 * (i - 1);
							newControlPoints[blendedIndex] = newControlPoints[blendedIndex] / newWeights[i - 1];
							newControlPoints[blendedIndex + 1] = newControlPoints[blendedIndex + 1] / newWeights[i - 1];
						}
					}
				}
				newKnots[n2] = knots[m];
				n2--;
			}
			// The fields are replaced only after all blending, because the loops above read the
			// old controlPoints, weights and knotVector throughout.
			numControlPoints += numKnots;
			controlPoints = newControlPoints;
			knotVector = newKnots;
			if (rational)
			{
				weights = newWeights;
			}
		}

		public override bool isDegenerate()
		{
			return false;
		}

		public override bool isEquivalent(FigureUV figure)
		{
			// Compares only control points with PointUV.Equals: true when the counts match and the
			// points agree either in the same order or in exactly reversed order. Degree, knots
			// and weights are not compared. Example: A,B,C matches C,B,A but not B,A,C.
			bool result;
			if (!(figure is BSplineCurveUV))
			{
				result = false;
				return result;
			}
			var bSplineCurveUV = (BSplineCurveUV)figure;
			if (numControlPoints != bSplineCurveUV.numControlPoints)
			{
				result = false;
				return result;
			}
			var controlPointUVs = getControlPointUVs();
			var controlPointUVs2 = bSplineCurveUV.getControlPointUVs();
			var count = controlPointUVs.size();
			var i = 0;
			var reverseIndex = count - 1;
			var sameOrder = true;
			var reverseOrder = true;
			while (i < count)
			{
				var pointUV = (PointUV)controlPointUVs.at(i);
				var pointUV2 = (PointUV)controlPointUVs2.at(i);
				var pointUV3 = (PointUV)controlPointUVs2.at(reverseIndex);
				if (!pointUV.Equals(pointUV2))
				{
					sameOrder = false;
				}
				if (!pointUV.Equals(pointUV3))
				{
					reverseOrder = false;
				}
				i++;
				reverseIndex--;
			}
			int orderMatches;
			if (!sameOrder && !reverseOrder)
			{
				orderMatches = 0;
			}
			else
			{
				orderMatches = 1;
			}
			var sameCurve = orderMatches != 0;
			result = sameCurve;
			return result;
		}

		public override FigureXYZ mapToFigureXYZ(PlaneXYZ figurePlane)
		{
			return new BSplineCurveXYZ(this, figurePlane);
		}

		public virtual void modifyBSplineCurve(int degree, bool periodic, bool closed, int numControlPoints, double[] controlPoints, double[] weights, double[] knotVector)
		{
			// Replaces the whole definition at once and then clears cached data. Unlike the
			// constructor, a null knot vector is stored as given rather than recomputed, and the
			// weights array is stored only when its length equals numControlPoints.
			this.degree = degree;
			this.periodic = periodic;
			this.closed = closed;
			this.numControlPoints = numControlPoints;
			this.controlPoints = controlPoints;
			this.knotVector = knotVector;
			if (weights == null || weights.Length != numControlPoints)
			{
				rational = false;
				weights = null;
			}
			else
			{
				rational = true;
				this.weights = weights;
			}
			resetCachedData();
		}

		public override void modifyFigure(PointUV referencePoint)
		{
			// Translates the curve so its first control point lands on referencePoint, each point
			// keeping its offset from the first. Example: first point (1,1), another at (3,2) and
			// referencePoint (0,0) move that point to (2,1). Degree, weights and knots pass
			// through unchanged.
			var movedPoints = new Array();
			var controlPointUVs = getControlPointUVs();
			VectorUV offsetVector;

			for (int i = 0; i < numControlPoints; i++)
			{
				var pointUV = (PointUV)controlPointUVs.at(i);
				offsetVector = new VectorUV((PointUV)controlPointUVs.front(), pointUV);
				movedPoints.add(referencePoint.offset(offsetVector));
			}
			var newControlPoints = new double[2 * numControlPoints];
			for (var j = 0; j < numControlPoints; j++)
			{
				newControlPoints[2 * j] = ((PointUV)movedPoints.at(j)).u;
				newControlPoints[2 * j + 1] = ((PointUV)movedPoints.at(j)).v;
			}
			modifyBSplineCurve(degree, periodic, closed, numControlPoints, newControlPoints, weights, knotVector);
		}

		public virtual void movePoint(double param, PointUV toPt)
		{
			// Measures how far the curve point at param is from toPt; within 1e-6 the method
			// returns without changing anything.
			var curvePoint = new double[2];
			var evaluated = evaluate(param, 0, false, curvePoint);
			VectorUV vector = new VectorUV(new PointUV(curvePoint[0], curvePoint[1]), toPt);
			var length = vector.getLength();
			if (length <= 1e-06)
			{
				return;
			}
			vector = vector.normalize();
			// Picks the control point whose node is closest to param; ties keep the lower index.
			var nodes = getNodes();
			var nearestDistance = Math.Abs(param - nodes[0]);
			var nearestIndex = 0;
			
			for (int i = 1; i < numControlPoints; i++)
			{
				var distance = Math.Abs(param - nodes[i]);
				if (distance < nearestDistance)
				{
					nearestDistance = distance;
					nearestIndex = i;
				}
			}
			// Moving a control point by D moves the curve at param by its basis value times D, so
			// dividing the distance by that value makes a non-rational curve pass through toPt
			// after the move.
			var shift = length / basisFunctionAtParam(nearestIndex, param);
			var weight = 1.0;
			if (rational)
			{
				weight = weights[nearestIndex];
			}
			controlPoints[2 * nearestIndex] = controlPoints[2 * nearestIndex] * weight + shift * vector.u;
			if (rational)
			{
				// The same point's weight is used for the v coordinate, then updated once.
				weights[nearestIndex] = weight + shift;
			}
			controlPoints[2 * nearestIndex + 1] = controlPoints[2 * nearestIndex + 1] * weight + shift * vector.v;
			resetCachedData();
		}

		public override double getParameterAtPoint(PointUV point)
		{
			try
			{
				// Any exception from parameterNearPoint, such as a failed evaluation or more than
				// 100 Newton steps, is caught and reported as 0.0.
				return parameterNearPoint(point);
			}
			catch (Exception)
			{
				return 0.0;
			}
		}

		public virtual double parameterNearPoint(PointUV point)
		{
			var startPoint = getStart();
			VectorUV vectorUV2 = new VectorUV(startPoint, point);
			double result;
			// Points within 1e-6 of the start (squared distance 1e-12) map straight to the first
			// knot.
			if (vectorUV2.getLengthSquared() <= 1E-12)
			{
				result = knotVector[0];
			}
			else
			{
				// If we are not closed, check the end
				if (!closed)
				{
					var endPoint = getEnd();
					var vectorUV3 = new VectorUV(endPoint, point);
					if (vectorUV3.getLengthSquared() <= 1E-12)
					{
						result = knotVector[numControlPoints + degree];
						return result;
					}
				}
				// Coarse search: each span from index degree to numControlPoints - 1 is sampled at
				// up to 11 evenly spaced parameters, and the closest sample seeds the Newton
				// iteration below. The starting distance is double.MaxValue, so the first
				// successful sample always replaces it.
				var param = knotVector[degree];
				var nearestDistanceSquared = 1.7976931348623157E+308;
				var sample = new double[2];
				for (var i = degree; i <= numControlPoints - 1; i++)
				{
					var spanLength = knotVector[i + 1] - knotVector[i];
					var step = spanLength / 10.0;
					// Always check the start point (knot = degree)
					int j = (i == degree) ? 0 : 1;
					
					for (; j <= 10; j++)
					{
						var sampleParam = knotVector[i] + j * step;
						var sampled = evaluate(sampleParam, 0, false, sample);
						if (sampled)
						{
							var distanceSquared = (point.u - sample[0]) * (point.u - sample[0]) + ((point.v - sample[1]) * (point.v - sample[1]));
							if (distanceSquared >= nearestDistanceSquared)
							{
								continue;
							}
							param = sampleParam;
							nearestDistanceSquared = distanceSquared;
						}
					}
				}
				var iterations = 0;
				// derivatives holds position, first derivative and second derivative as u,v pairs.
				// Below degree 2 only one derivative is requested and the second is set to zero.
				var derivatives = new double[6];
				var offset = new double[2];
				var evaluated = evaluate(param, (degree >= 2) ? 2 : 1, false, derivatives);
				if (!evaluated)
				{
					throw new Exception("Failed to evaluate bspline at parameter = " + param);
				}
				if (degree < 2)
				{
					derivatives[4] = derivatives[5] = 0.0;
				}
				// Newton iteration on f(t) = C'(t)·(C(t) - P), whose root is where the offset from
				// P is perpendicular to the tangent; f'(t) = C''·(C - P) + |C'|², giving t - f/f'.
				// It stops when P is reached within 1e-6, when the offset is perpendicular to the
				// tangent, or when a step would move the curve point by at most 1e-6; past 100
				// steps it throws.
				while (true)
				{
					offset[0] = derivatives[0] - point.u;
					offset[1] = derivatives[1] - point.v;
					double distance = Math.Sqrt(offset[0] * offset[0] + offset[1] * offset[1]);
					if (distance <= 1e-06)
					{
						break;
					}
					var speed = Math.Sqrt(derivatives[2] * derivatives[2] + derivatives[3] * derivatives[3]);
					var tangentOffset = derivatives[2] * offset[0] + derivatives[3] * offset[1];
					// The left side is the absolute cosine between tangent and offset;
					// double.Epsilon is the smallest positive double, so this passes only when the
					// cosine is zero or underflows.
					if (Math.Abs(tangentOffset) / (speed * distance) < double.Epsilon)
					{
						break;
					}
					var denominator = derivatives[4] * offset[0] + derivatives[5] * offset[1] + speed * speed;
					var nextParam = param - tangentOffset / denominator;
					// A closed curve wraps an overshoot around by the length of the parameter
					// range; an open one clamps to the ends. Example: range 0 to 3 and a step to
					// -0.5 gives 2.5 when closed and 0 when open.
					if (closed)
					{
						if (nextParam < knotVector[0])
						{
							nextParam = knotVector[numControlPoints + degree] - (knotVector[0] - nextParam);
						}
						else if (nextParam > knotVector[numControlPoints + degree])
						{
							nextParam = knotVector[0] + (nextParam - knotVector[numControlPoints + degree]);
						}
					}
					else if (nextParam < knotVector[0])
					{
						nextParam = knotVector[0];
					}
					else if (nextParam > knotVector[numControlPoints + degree])
					{
						nextParam = knotVector[numControlPoints + degree];
					}
					if (Math.Abs(nextParam - param) * speed <= 1e-06)
					{
						break;
					}
					param = nextParam;
					evaluated = evaluate(param, (degree >= 2) ? 2 : 1, false, derivatives);
					if (!evaluated)
					{
						throw new Exception("Failed to evaluate bspline at parameter = " + param);
					}
					if (++iterations > 100)
					{
						throw new Exception("Solution failed to converge");
					}
				}
				result = param;
			}
			return result;
		}

		public virtual int removeKnots(double knotParam, int numRemovals)
		{
			// Tries to remove an interior knot up to numRemovals times and returns how many
			// removals succeeded; each is accepted only if the curve moves by at most 1e-6 in
			// weighted terms, and the first rejection ends the loop. The first and last knot
			// values are never removed, and a param that is not a knot returns 0.
			if (knotParam == knotVector[0] || knotParam == knotVector[getKnotVectorSize() - 1])
			{
				return 0;
			}
			var spanInfo = findSpanAndMultiplicity(knotParam);
			var knotMultiplicity = spanInfo[1];
			if (knotMultiplicity == 0)
			{
				return 0;
			}
			// spanIndex is the last copy of the knot; num5 is degree + 1. num8 and num7 bound the
			// affected control points and widen by one on each side after every success, and num6
			// is where closing the gap starts. array2 and array4 hold recomputed points and
			// weights, index 0 matching control point num8 - 1. Example: knots 0,0,0,1,1,2,2,2,
			// degree 2, param 1 give spanIndex 4, multiplicity 2, num7 = num8 = 2, num6 = 2.
			var spanIndex = spanInfo[0];
			var maxDeviation = 1E-06;
			var num4 = numControlPoints + degree;
			var num5 = degree + 1;
			var num6 = (2 * spanIndex - knotMultiplicity - degree) / 2;
			var array2 = new double[2 * (numRemovals + num5)];
			double[] array3;
			if (rational)
			{
				array3 = new double[numRemovals + num5];
			}
			else
			{
				array3 = null;
			}
			var array4 = array3;
			var num7 = spanIndex - knotMultiplicity;
			var num8 = spanIndex - degree;
			var removedCount = 0;
			while (removedCount < numRemovals)
			{
				var num10 = num8 - 1;
				array2[0] = controlPoints[2 * num10];
				array2[1] = controlPoints[2 * num10 + 1];
				array2[2 * (num7 + 1 - num10)] = controlPoints[2 * (num7 + 1)];
				array2[2 * (num7 + 1 - num10) + 1] = controlPoints[2 * (num7 + 1) + 1];
				if (rational)
				{
					array4[0] = weights[num10];
					array4[num7 + 1 - num10] = weights[num7 + 1];
				}
				var i = num8;
				var j = num7;
				var k = 1;
				var num12 = num7 - num10;
				var flag = false;
				// Solves for new points from both ends inward: from the left with control point i
				// and the previous new point, from the right with control point j and the next new
				// point, until the two fronts meet.
				while (j - i > removedCount)
				{
					var num13 = (knotParam - knotVector[i]) / (knotVector[i + num5 + removedCount] - knotVector[i]);
					var num14 = (knotParam - knotVector[j - removedCount]) / (knotVector[j + num5] - knotVector[j - removedCount]);
					var num15 = !rational ? 1.0 : weights[i];
					var num16 = !rational ? 1.0 : array4[k - 1];
					array2[2 * k] = (num15 * controlPoints[2 * i] - (1.0 - num13) * num16 * array2[2 * (k - 1)]) / num13;
					array2[2 * k + 1] = (num15 * controlPoints[2 * i + 1] - (1.0 - num13) * num16 * array2[2 * (k - 1) + 1]) / num13;
					if (rational)
					{
						array4[k] = (num15 - (1.0 - num13) * num16) / num13;
						array2[2 * k] = array2[2 * k] / array4[k];
						array2[2 * k + 1] = array2[2 * k + 1] / array4[k];
					}
					num15 = !rational ? 1.0 : weights[j];
					var num17 = !rational ? 1.0 : array4[num12 + 1];
					array2[2 * num12] = (num15 * controlPoints[2 * j] - num14 * num17 * array2[2 * (num12 + 1)]) / (1.0 - num14);
					array2[2 * num12 + 1] = (num15 * controlPoints[2 * j + 1] - num14 * num17 * array2[2 * (num12 + 1) + 1]) / (1.0 - num14);
					if (rational)
					{
						array4[num12] = (num15 - num14 * num17) / (1.0 - num14);
						array2[2 * num12] = array2[2 * num12] / array4[num12];
						array2[2 * num12 + 1] = array2[2 * num12 + 1] / array4[num12];
					}
					i++;
					k++;
					j--;
					num12--;
				}
				// If the fronts crossed, the two new points at the meeting place must agree;
				// otherwise the middle control point must match the blend of its neighbours. Both
				// checks use weightedDistanceSquare against 1e-6 squared.
				if (j - i < removedCount)
				{
					double num18 = weightedDistanceSquare(array2[2 * (k - 1)], array2[2 * (k - 1) + 1], !rational ? 1.0 : array4[k - 1], array2[2 * (num12 + 1)], array2[2 * (num12 + 1) + 1], !rational ? 1.0 : array4[num12 + 1]);
					if (num18 <= maxDeviation * maxDeviation)
					{
						flag = true;
					}
				}
				else
				{
					var num19 = (knotParam - knotVector[i]) / (knotVector[i + num5 + removedCount] - knotVector[i]);
					var num17 = !rational ? 1.0 : array4[k + removedCount + 1];
					var num16 = !rational ? 1.0 : array4[k - 1];
					var num20 = num19 * num17 * array2[2 * (k + removedCount + 1)] + (1.0 - num19) * num16 * array2[2 * (k - 1)];
					var num21 = num19 * num17 * array2[2 * (k + removedCount + 1) + 1] + (1.0 - num19) * num16 * array2[2 * (k - 1) + 1];
					var num22 = !rational ? 1.0 : num19 * num17 + (1.0 - num19) * num16;
					if (rational)
					{
						num20 /= num22;
						num21 /= num22;
					}
					if (weightedDistanceSquare(controlPoints[2 * i], controlPoints[2 * i + 1], !rational ? 1.0 : weights[i], num20, num21, num22) <= maxDeviation * maxDeviation)
					{
						flag = true;
					}
				}
				if (!flag)
				{
					break;
				}
				// The recomputed points are written into controlPoints only after the check
				// passes, so a rejected removal leaves the curve as it was.
				i = num8;
				j = num7;
				while (j - i > removedCount)
				{
					controlPoints[2 * i] = array2[2 * (i - num10)];
					controlPoints[2 * i + 1] = array2[2 * (i - num10) + 1];
					controlPoints[2 * j] = array2[2 * (j - num10)];
					controlPoints[2 * j + 1] = array2[2 * (j - num10) + 1];
					if (rational)
					{
						weights[i] = array4[i - num10];
						weights[j] = array4[j - num10];
					}
					i++;
					j--;
				}
				num8--;
				num7++;
				removedCount++;
			}
			if (removedCount == 0)
			{
				return removedCount;
			}
			// Knots after spanIndex shift down by removedCount.
			for (var l = spanIndex + 1; l <= num4; l++)
			{
				knotVector[l - removedCount] = knotVector[l];
			}
			// Starting at num6, the block of removed control points grows one index at a time,
			// alternately right and left; points after it then move down to close the gap.
			// Example: removedCount 3 from num6 2 gives num24 3 and num23 1, so points from index
			// 4 on move to index 1 onward.
			var num23 = num6;
			var num24 = num23;
			for (var m = 1; m < removedCount; m++)
			{
				if (m % 2 == 1)
				{
					num24++;
				}
				else
				{
					num23--;
				}
			}
			for (var n = num24 + 1; n < numControlPoints; n++)
			{
				controlPoints[2 * num23] = controlPoints[2 * n];
				controlPoints[2 * num23 + 1] = controlPoints[2 * n + 1];
				if (rational)
				{
					weights[num23] = weights[n];
				}
				num23++;
			}
			numControlPoints -= removedCount;
			if (removedCount > 0)
			{
				// The control point and weight arrays are trimmed to the new count. The knot array
				// keeps its old length and its tail is stale.
				if (rational)
				{
					System.Array.Resize(ref weights, numControlPoints);
				}
				var oldControlPoints = (double[])controlPoints.Clone();
				var _this = this;
				var coordinateCount = 2 * numControlPoints;
				_this.controlPoints = new double[coordinateCount];
				for (var pointIndex = 0; pointIndex < numControlPoints; pointIndex++)
				{
					controlPoints[2 * pointIndex] = oldControlPoints[2 * pointIndex];
					controlPoints[2 * pointIndex + 1] = oldControlPoints[2 * pointIndex + 1];
				}
			}
			resetCachedData();
			return removedCount;
		}

		public virtual int removeRedundantKnots()
		{
			// Walks the knots in runs of equal values and asks removeKnots to remove each whole
			// run; after a success the arrays have shifted, so the scan restarts near the front,
			// and the loop bound getKnotVectorSize shrinks with the count. A run is tried only
			// once a different value follows it, and the first run is the start knot, which
			// removeKnots refuses. Returns the total removed.
			var totalRemoved = 0;
			var knot = knotVector[0];
			var multiplicity = 1;
			for (var i = 1; i < getKnotVectorSize(); i++)
			{
				var nextKnot = knotVector[i];
				if (knot == nextKnot)
				{
					multiplicity++;
					continue;
				}
				var removed = removeKnots(knot, multiplicity);
				if (removed > 0)
				{
					totalRemoved += removed;
					i = 1;
					knot = knotVector[0];
					multiplicity = 1;
				}
				else
				{
					knot = nextKnot;
					multiplicity = 1;
				}
			}
			return totalRemoved;
		}

		public override void reverse()
		{
			// Control points and weights are copied in reverse order, and each knot becomes
			// knotRange minus its mirror knot. Example: knots 0,0,0,1,3,3,3 give 0,0,0,2,3,3,3, so
			// parameter t on the old curve becomes 3 - t. A non-rational curve ends with weights
			// set to null.
			var reversedPoints = new double[2 * numControlPoints];
			double[] array2;
			if (rational)
			{
				array2 = new double[numControlPoints];
			}
			else
			{
				array2 = null;
			}
			var reversedWeights = array2;
			var reversedKnots = new double[numControlPoints + degree + 1];
			var knotRange = knotVector[numControlPoints + degree] - knotVector[0];
			var fromIndex = numControlPoints - 1;
			var i = 0;
			while (i < numControlPoints)
			{
				reversedPoints[2 * i] = controlPoints[2 * fromIndex];
				reversedPoints[2 * i + 1] = controlPoints[2 * fromIndex + 1];
				if (rational)
				{
					reversedWeights[i] = weights[fromIndex];
				}
				i++;
				fromIndex--;
			}
			fromIndex = numControlPoints + degree;
			var j = 0;
			while (j <= numControlPoints + degree)
			{
				reversedKnots[j] = knotRange - knotVector[fromIndex];
				j++;
				fromIndex--;
			}
			knotVector = reversedKnots;
			controlPoints = reversedPoints;
			weights = reversedWeights;
			resetCachedData();
		}

		public virtual void setClosed(bool closed)
		{
			// Cached data is cleared only when the flag actually changes; setDegree and
			// setPeriodic work the same way.
			if (this.closed != closed)
			{
				this.closed = closed;
				resetCachedData();
			}
		}

		public virtual void setControlPoints(double[] controlPoints)
		{
			// The count comes from the array length and the closed flag from whether the first and
			// last points are equal; knots and weights are not adjusted, so they must already suit
			// the new count. An array with fewer than two entries fails on the first index.
			this.controlPoints = controlPoints;
			if (controlPoints != null)
			{
				numControlPoints = controlPoints.Length / 2;
				var pointUV = new PointUV(controlPoints[0], controlPoints[1]);
				var pointUV2 = new PointUV(controlPoints[(numControlPoints - 1) * 2], controlPoints[(numControlPoints - 1) * 2 + 1]);
				closed = pointUV.Equals(pointUV2);
			}
			else
			{
				numControlPoints = 0;
			}
			resetCachedData();
		}

		public virtual void setDegree(int degree)
		{
			// Only the degree changes; the knot vector keeps its length, so it must be replaced to
			// keep knots readable up to index numControlPoints + degree.
			if (this.degree != degree)
			{
				this.degree = degree;
				resetCachedData();
			}
		}

		public virtual void setKnotVector(double[] knotVector)
		{
			var _this = this;
			// Passing null rebuilds the clamped uniform vector from the current degree and count.
			this.knotVector = knotVector;
			if (knotVector == null)
			{
				this.knotVector = _this.computeKnotVector(degree, numControlPoints, controlPoints, weights);
			}
			resetCachedData();
		}

		public virtual void setPeriodic(bool periodic)
		{
			if (this.periodic != periodic)
			{
				this.periodic = periodic;
				resetCachedData();
			}
		}

		public virtual void setWeights(double[] weights)
		{
			// The array is stored whatever its length, but the curve counts as rational only with
			// one weight per control point.
			this.weights = weights;
			if (weights == null || weights.Length != numControlPoints)
			{
				rational = false;
			}
			else
			{
				rational = true;
			}
			resetCachedData();
		}

		public virtual bool split(double param, bool keepLeft)
		{
			// Makes param a knot of multiplicity degree by inserting the missing copies, then
			// keeps the left or right piece, its end knots repeated degree + 1 times at param. If
			// param already has multiplicity degree or more, nothing changes and false is
			// returned. Example: degree 1, knots 0,0,1,1, param 0.5 inserts one knot, giving P0,
			// M, P1; the left piece is P0, M with knots 0,0,0.5,0.5, the right M, P1 with
			// 0.5,0.5,1,1.
			var spanInfo = findSpanAndMultiplicity(param);
			var splitSpan = spanInfo[0];
			var paramMultiplicity = spanInfo[1];
			if (paramMultiplicity < degree)
			{
				var insertCount = degree - paramMultiplicity;
				var insertedKnots = new double[insertCount];
				for (var i = 0; i < insertCount; i++)
				{
					insertedKnots[i] = param;
				}
				insertKnots(insertCount, insertedKnots);
				// splitSpan still refers to the knots before insertion; subtracting the original
				// multiplicity gives the index of the shared point that ends the left piece and
				// starts the right one.
				splitSpan -= paramMultiplicity;
				if (keepLeft)
				{
					var leftPoints = new double[2 * (splitSpan + 1)];
					double[] array4;
					if (rational)
					{
						array4 = new double[splitSpan + 1];
					}
					else
					{
						array4 = null;
					}
					var leftWeights = array4;
					var leftKnots = new double[splitSpan + 1 + (degree + 1)];
					var j = 0;
					while (j <= splitSpan)
					{
						leftPoints[2 * j] = controlPoints[2 * j];
						leftPoints[2 * j + 1] = controlPoints[2 * j + 1];
						if (rational)
						{
							leftWeights[j] = weights[j];
						}
						leftKnots[j] = knotVector[j];
						j++;
					}
					var k = 1;
					while (k <= degree + 1)
					{
						leftKnots[splitSpan + k] = param;
						k++;
					}
					numControlPoints = splitSpan + 1;
					controlPoints = leftPoints;
					knotVector = leftKnots;
					weights = leftWeights;
					// The piece is marked open; periodic is left as it was.
					closed = false;
				}
				else
				{
					var rightPoints = new double[2 * (numControlPoints - splitSpan)];
					double[] array8;
					if (rational)
					{
						array8 = new double[numControlPoints - splitSpan];
					}
					else
					{
						array8 = null;
					}
					var rightWeights = array8;
					var rightKnots = new double[numControlPoints + degree + 1 - (splitSpan + 1) + 1];
					var l = 0;
					while (l <= degree)
					{
						rightKnots[l] = param;
						l++;
					}
					var m = 0;
					while (m < numControlPoints - splitSpan)
					{
						rightPoints[2 * m] = controlPoints[2 * (m + splitSpan)];
						rightPoints[2 * m + 1] = controlPoints[2 * (m + splitSpan) + 1];
						if (rational)
						{
							rightWeights[m] = weights[m + splitSpan];
						}
						rightKnots[degree + 1 + m] = knotVector[m + splitSpan + degree + 1];
						m++;
					}
					numControlPoints -= splitSpan;
					controlPoints = rightPoints;
					knotVector = rightKnots;
					weights = rightWeights;
					closed = false;
				}
				resetCachedData();
				return true;
			}
			return false;
		}

		public override void generateMeshData()
		{
			// A copy is refined so this curve's own knots stay unchanged: getSegmentCount() - 1
			// evenly spaced knots go into every span from index degree to numControlPoints - 1, in
			// the ascending order insertKnots needs. The array has room for getSegmentCount() per
			// span, but only the first insertedCount entries are filled and passed.
			var x = (BSplineCurveUV)copy();
			var spanCount = numControlPoints - degree;
			var arrayLength = getSegmentCount() * spanCount;
			var insertedKnots = new double[arrayLength];
			var insertedCount = 0;
			for (var i = degree; i <= numControlPoints - 1; i++)
			{
				var knotSpan = knotVector[i + 1] - knotVector[i];
				var segmentsPerSpan = getSegmentCount();
				var knotStep = knotSpan / segmentsPerSpan;
				for (var j = 1; j < segmentsPerSpan; j++)
				{
					insertedKnots[insertedCount++] = knotVector[i] + j * knotStep;
				}
			}
			x.insertKnots(insertedCount, insertedKnots);
			// The refined control polygon, which lies closer to the curve as more knots are
			// inserted, becomes the vertex list at three floats per vertex with the third set to
			// 0, the stride applyTransform reads.
			var controlPolygonSize = x.getControlPolygonSize();
			var refinedPoints = x.getControlPoints();
			arrayLength = controlPolygonSize * 3;
			var meshVertices = new float[arrayLength];
			var k = 0;
			var vertexIndex = 0;
			while (k < controlPolygonSize)
			{
				meshVertices[vertexIndex++] = (float)refinedPoints[2 * k];
				meshVertices[vertexIndex++] = (float)refinedPoints[2 * k + 1];
				meshVertices[vertexIndex++] = 0f;
				k++;
			}
			buildSingleFaceMesh(meshVertices);
			x = null;
			refinedPoints = null;
		}

		double[] computeKnotVector(int degree, int numControlPoints, double[] controlPoints, double[] weights)
		{
			// Builds a clamped uniform vector: degree + 1 zeros, interior knots counting up by 1,
			// then degree + 1 copies of numControlPoints - degree, so the range is 0 to
			// numControlPoints - degree. Example: degree 2 and 5 points give 0,0,0,1,2,3,3,3. The
			// control points and weights are not read.
			var knotValues = new double[numControlPoints + degree + 1];
			var i = 0;

			while (i <= degree)
			{
				knotValues[i] = 0.0;
				i++;
			}

			var j = degree + 1;
			while (j < numControlPoints)
			{
				knotValues[j] = knotValues[j - 1] + 1.0;
				j++;
			}

			var k = numControlPoints;
			while (k <= numControlPoints + degree)
			{
				knotValues[k] = numControlPoints - degree;
				k++;
			}
			return knotValues;
		}

		static double weightedDistanceSquare(double x1, double y1, double w1, double x2, double y2, double w2)
		{
			// Compares the points in weighted form (u·w, v·w, w) and returns the squared 3D
			// distance, so position and weight differences both count. With both weights 1 the
			// weight term is zero and this is the plain squared distance; (0,0) and (3,4) give 25.
			x1 *= w1;
			y1 *= w1;
			x2 *= w2;
			y2 *= w2;
			return (x2 - x1) * (x2 - x1) + ((y2 - y1) * (y2 - y1)) + (((w2 - w1) * (w2 - w1)));
		}
	}
}
