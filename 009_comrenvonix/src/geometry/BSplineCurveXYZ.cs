/*
 * Holds a three-dimensional B-spline curve as flat arrays: control points packed as x, y, z per
 * point, an optional weight per point that makes the curve rational, and a knot vector. Most of
 * the curve mathematics (evaluation, span search, knot insertion and removal, splitting, reversal)
 * goes to BSplineHelper, which receives either the fields spelled out or this object itself.
 * Setters that change the shape call resetCachedData so the mesh kept by the FigureXYZ base is
 * rebuilt, while each of the ...Internal setters assigns one field without that reset.
 * generateMeshData refines a copy by inserting evenly spaced knots and uses the refined control
 * polygon as mesh vertices. parameterNearPoint finds a curve parameter by coarse sampling followed
 * by Newton iteration.
 */
using System;
namespace com.renvonix.geometry
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/geometry/IBSplineCurve;")]
	public class BSplineCurveXYZ : FigureXYZ, IBSplineCurve
	{
		/// <summary>
		/// Passes dimension 3, and passes the weights only when the curve is rational, so a
		/// non-rational curve is evaluated as a plain polynomial spline. The returned flag reports
		/// whether the helper succeeded. parameterNearPoint reads results as consecutive xyz
		/// triples: the point first, then each derivative, so a request for two derivatives fills 9
		/// values.
		/// </summary>
		public virtual bool evaluate(double parameter, int numDerivatives, bool evaluateAtUpperSide, double[] results)
		{
			return BSplineHelper.evaluate(parameter, numDerivatives, evaluateAtUpperSide, results, 3, degree, numControlPoints, knotVector, controlPoints, rational ? weights : null);
		}

		/// <summary>
		/// Polynomial degree. The knot vector is expected to hold numControlPoints + degree + 1
		/// values, which is the count getKnotVectorSize reports.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int degree;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool periodic;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool closed;

		/// <summary>
		/// Number of packed control points, so controlPoints holds three times this many doubles;
		/// setControlPoints derives it from the array length divided by 3.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int numControlPoints;

		/// <summary>
		/// Set to true only when the weights have exactly one entry per control point; each setter
		/// that takes weights recomputes it by that test.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool rational;

		/// <summary>
		/// Packed coordinates: point i occupies slots 3*i, 3*i+1 and 3*i+2.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public double[] controlPoints;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public double[] weights;

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public double[] knotVector;

		public BSplineCurveXYZ()
		{
		}

		/// <summary>
		/// Sets only the degree; the arrays stay null and the counts stay zero until later setters
		/// fill them.
		/// </summary>
		public BSplineCurveXYZ(int degree)
		{
			//Parameters are: degree,
			this.degree = degree;
		}

		/// <summary>
		/// Forwards with periodic set to false and a null knot vector, so the full constructor
		/// computes the knots.
		/// </summary>
		public BSplineCurveXYZ(int degree, bool closed, int numControlPoints, double[] controlPoints, double[] weights) : this(degree, false, closed, numControlPoints, controlPoints, weights, null)
		{
		}

		/// <summary>
		/// Stores the arrays as given, without copying them. The knot vector is computed before the
		/// weights are examined, so computeKnotVector receives the raw weights argument even when
		/// it is rejected afterwards.
		/// </summary>
		public BSplineCurveXYZ(int degree, bool periodic, bool closed, int numControlPoints, double[] controlPoints, double[] weights, double[] knotVector)
		{
			var bSplineCurveXYZ = this;
			this.degree = degree;
			this.periodic = periodic;
			this.closed = closed;
			this.numControlPoints = numControlPoints;
			this.controlPoints = controlPoints;
			if (knotVector == null)
			{
				this.knotVector = bSplineCurveXYZ.computeKnotVector(degree, numControlPoints, controlPoints, weights);
			}
			else
			{
				this.knotVector = knotVector;
			}
			// Weights whose length differs from numControlPoints leave the curve non-rational and
			// the weights field null; for example, 4 control points with 3 weights give a
			// non-rational curve.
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
		/// Builds a spatial curve from a planar one. The parametric data are taken from splineUV's
		/// getters, and each UV control point is mapped onto figurePlane to become an xyz triple.
		/// </summary>
		public BSplineCurveXYZ(BSplineCurveUV splineUV, PlaneXYZ figurePlane)
		{
			degree = splineUV.getDegree();
			periodic = splineUV.getPeriodic();
			closed = splineUV.getClosed();
			knotVector = splineUV.getKnotVector();
			rational = splineUV.getRational();
			weights = splineUV.getWeights();
			var controlPointUVs = splineUV.getControlPointUVs();
			numControlPoints = controlPointUVs.size();
			BSplineCurveXYZ obj = this;
			// The count is checked before allocation so that a negative count raises
			// NegativeArraySizeException, as the other methods here do, instead of the runtime's
			// own overflow error.
			int num = numControlPoints * 3;
			if (num >= 0)
			{
				var array = new double[num];
                obj.controlPoints = array;
				num = 0;
				// Points are written in enumeration order, so the order of the UV control points
				// becomes the packed order here.
				var pointEnum = controlPointUVs.elements();
				while (pointEnum.hasMoreElements())
				{
					var uv = (PointUV)pointEnum.nextElement();
					var controlPoint = figurePlane.mapUVtoXYZ(uv);
					controlPoints[num] = controlPoint.x;
					controlPoints[num + 1] = controlPoint.y;
					controlPoints[num + 2] = controlPoint.z;
					num += 3;
				}
				return;
			}
			throw new java.lang.NegativeArraySizeException();
		}

		public virtual double[] allBasisFunctionsAtParam(double param)
		{
			return BSplineHelper.allBasisFunctionsAtParam(param, this);
		}

		/// <summary>
		/// Transforms the control points in place by way of PointXYZ arrays. If a mesh already
		/// exists, its vertex floats are transformed too and stored back with the existing faces,
		/// so the mesh follows the curve without being regenerated.
		/// </summary>
		public override void applyTransform(TransformXYZ transform)
		{
			//Parameters are: transform
			int controlPointCount = numControlPoints;
			if (controlPointCount >= 0)
			{
				var points1 = new PointXYZ[controlPointCount];
				for (int index = 0; index < numControlPoints; ++index)
					points1[index] = new PointXYZ(controlPoints[3*index], controlPoints[3*index + 1], controlPoints[3*index + 2]);
				PointXYZ[] points2 = transform.transform(points1);
				for (int index = 0; index < numControlPoints; ++index)
				{
					controlPoints[3*index] = points2[index].x;
					controlPoints[3*index + 1] = points2[index].y;
					controlPoints[3*index + 2] = points2[index].z;
				}
				if (isMeshReady())
				{
					// The mesh arrays are taken before resetCachedData is called and are then
					// handed back through setMeshData.
					var faceData = getFaceData().get();
					var vertexData = getVertexData().get();
                    this.resetCachedData();
					int vertexCount = getVertexCount();
					if (vertexCount < 0)
						throw new java.lang.NegativeArraySizeException();
					PointXYZ[] vertices = new PointXYZ[vertexCount];
					int index1 = 0;
					for (int index2 = 0; index2 < getVertexCount(); ++index2)
					{
						vertices[index2] = new PointXYZ(vertexData[index1], vertexData[index1 + 1], vertexData[index1 + 2]);
						index1 += 3;
					}
					PointXYZ[] transformedVertices = transform.transform(vertices);
					int index3 = 0;
					for (int index2 = 0; index2 < getVertexCount(); ++index2)
					{
						// Transformed coordinates are narrowed from double back to the float
						// vertex storage.
						vertexData[index3] = (float)transformedVertices[index2].x;
						vertexData[index3 + 1] = (float)transformedVertices[index2].y;
						vertexData[index3 + 2] = (float)transformedVertices[index2].z;
						index3 += 3;
					}
					setMeshData(vertexData, faceData);
				}
				return;
			}
			throw new java.lang.NegativeArraySizeException();
		}

		public virtual double basisFunctionAtParam(int index, double param)
		{
			//Parameters are: index, param
			return BSplineHelper.basisFunctionAtParam(index, param, this);
		}

		/// <summary>
		/// Deep copy. The arrays are cloned first because the constructor keeps the references it
		/// is given. Weights are cloned only for rational curves, and passing the knot vector stops
		/// the constructor from computing a new one.
		/// </summary>
		public override FigureXYZ copy()
		{
			var controlPoints = (double[])this.controlPoints.Clone();
			var knotVector = (double[])this.knotVector.Clone();
			double[] weights = !rational ? null : (double[])this.weights.Clone();
			return new BSplineCurveXYZ(degree, periodic, closed, numControlPoints, controlPoints, weights, knotVector);
		}

		/// <summary>
		/// Writes a debug listing to standard output. The control point count here comes from the
		/// array length divided by 3, not from numControlPoints, and each section is skipped when
		/// its array is null or empty.
		/// </summary>
		public virtual void dump()
		{
			java.lang.System.@out.println("\n***BSpline\t" + this);
			java.lang.System.@out.println("Degree\t\t" + degree);
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Periodic\t").append(periodic).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Rational\t").append(rational).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Closed\t\t").append(closed).ToString());
			int controlPointCount = controlPoints != null ? controlPoints.Length/3 : 0;
			java.lang.System.@out.println("CtrlPts Sz\t" + controlPointCount);
			int knotCount = knotVector != null ? knotVector.Length : 0;
			java.lang.System.@out.println("KnotVector Sz\t" + knotCount);
			int weightCount = weights != null ? weights.Length : 0;
			java.lang.System.@out.println("Weights Sz\t" + weightCount);
			if (controlPointCount > 0)
			{
				java.lang.System.@out.print("CtrlPts :\t");
				for (var index = 0; index < controlPointCount; ++index)
					java.lang.System.@out.print(new java.lang.StringBuffer().append("(").append(controlPoints[3*index]).append(" , ")
						.append(controlPoints[3*index + 1]).append(" , ").append(controlPoints[3*index + 2]).append(")  ").ToString());
			}
			if (knotCount > 0)
			{
				java.lang.System.@out.print("\nKnotVector\t :\t(");
				for (var index = 0; index < knotCount; ++index)
					java.lang.System.@out.print(new java.lang.StringBuffer().append(knotVector[index]).append(",").ToString());
				java.lang.System.@out.print(")");
			}
			if (weightCount > 0)
			{
				java.lang.System.@out.print("\nWeights\t :\t(");
				for (var index = 0; index < weightCount; ++index)
					java.lang.System.@out.print(new java.lang.StringBuffer().append(weights[index]).append(",").ToString());
				java.lang.System.@out.print(")");
			}
			java.lang.System.@out.println("\n");
		}

		public virtual int[] findSpanAndMultiplicity(double param)
		{
			//Parameters are: param
			return BSplineHelper.findSpanAndMultiplicity(param, this);
		}

		public virtual int findSpan(double param)
		{
			//Parameters are: param
			return BSplineHelper.findSpan(param, this);
		}

		public virtual double getLength()
		{
			return 0.0;
		}

		public override PointXYZ getCentroid()
		{
			return PointXYZ.ORIGIN_XYZ;
		}

		/// <summary>
		/// Returns a one-element list holding this curve when it is closed, otherwise an empty
		/// list. getOpenFigures is the complement, so the curve appears in exactly one of the two.
		/// </summary>
		public override com.fenvovio.jgl.Sequence getClosedFigures()
		{
			var sequence = new com.fenvovio.jgl.Array();
			if (closed)
				((com.fenvovio.jgl.Container)sequence).@add(this);
			return sequence;
		}

		public virtual com.fenvovio.jgl.Sequence getIntersections(FigureXYZ that)
		{
			return getIntersections(that, new com.fenvovio.jgl.Array(), new com.fenvovio.jgl.Array());
		}

		public virtual com.fenvovio.jgl.Sequence getIntersections(FigureXYZ that, com.fenvovio.jgl.Sequence thisParams, com.fenvovio.jgl.Sequence thatParams)
		{
			return null;
		}

		public override com.fenvovio.jgl.Sequence getOpenFigures()
		{
			var sequence = new com.fenvovio.jgl.Array();
			if (!closed)
				((com.fenvovio.jgl.Container)sequence).@add(this);
			return sequence;
		}

		public override PointXYZ getParametricPoint(double param)
		{
			//Parameters are: param
			return BSplineHelper.getParametricPointXYZ(param, this);
		}

		public virtual double[] getParametricRange()
		{
			return BSplineHelper.getParametricRange(degree, numControlPoints, knotVector);
		}

		public virtual com.fenvovio.jgl.Sequence getSelfIntersections()
		{
			return new com.fenvovio.jgl.Array();
		}

		/// <summary>
		/// Returns the first control point itself rather than evaluating the curve.
		/// </summary>
		public override PointXYZ getStart()
		{
			return new PointXYZ(controlPoints[0], controlPoints[1], controlPoints[2]);
		}

		/// <summary>
		/// The direction runs from the first control point to the second, so at least two control
		/// points are needed; the difference vector is normalized.
		/// </summary>
		public override AxisXYZ getStartTangent()
		{
			var start = getStart();
			var pt2 = new PointXYZ(controlPoints[3], controlPoints[4], controlPoints[5]);
			return new AxisXYZ(start, pt2.subtract(start).asVector().normalize());
		}

		/// <summary>
		/// A closed curve reports its start as its end. Otherwise the last packed triple is used,
		/// at offset 3*(numControlPoints-1); for four points that is slots 9 to 11.
		/// </summary>
		public override PointXYZ getEnd()
		{
			PointXYZ pointXYZ;
			if (closed)
			{
				pointXYZ = getStart();
			}
			else
			{
				pointXYZ = new PointXYZ(controlPoints[3*(numControlPoints - 1)],
					controlPoints[3*(numControlPoints - 1) + 1], controlPoints[3*(numControlPoints - 1) + 2]);
			}
			return pointXYZ;
		}

		/// <summary>
		/// The direction runs from the second-to-last control point toward the end point. For a
		/// closed curve the end point is the first control point, so the direction points from the
		/// penultimate point toward the start.
		/// </summary>
		public override AxisXYZ getEndTangent()
		{
			var end = getEnd();
			var pt2 = new PointXYZ(controlPoints[3*(numControlPoints - 2)],
				controlPoints[3*(numControlPoints - 2) + 1], controlPoints[3*(numControlPoints - 2) + 2]);
			return new AxisXYZ(end, end.subtract(pt2).asVector().normalize());
		}

		public virtual int getControlPolygonSize()
		{
			return numControlPoints;
		}

		public virtual int getDegree()
		{
			return degree;
		}

		/// <summary>
		/// Computed from the counts, not read from knotVector.Length: 5 control points of degree 3
		/// give 9.
		/// </summary>
		public virtual int getKnotVectorSize()
		{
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

		public virtual int getNumControlPoints()
		{
			return numControlPoints;
		}

		public virtual bool getRational()
		{
			return rational;
		}

		/// <summary>
		/// The array getters return clones, so callers cannot change the curve through them; the
		/// fields themselves remain public.
		/// </summary>
		public virtual double[] getControlPoints()
		{
			return (double[])controlPoints.Clone();
		}

		public virtual double[] getNodes()
		{
			return BSplineHelper.getNodes(this);
		}

		public virtual double[] getKnotVector()
		{
			return (double[])knotVector.Clone();
		}

		/// <summary>
		/// Returns null for a non-rational curve even when the weights field holds an array.
		/// </summary>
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

		public override bool isClosed()
		{
			return getClosed();
		}

		public virtual void insertKnots(int numKnots, double[] knots)
		{
			//Parameters are: numKnots, knots
			BSplineHelper.insertKnots(numKnots, knots, this);
		}

		public virtual bool isDegenerate()
		{
			return false;
		}

		/// <summary>
		/// Replaces every defining field at once, storing the arrays by reference, and clears the
		/// cached mesh. Unlike the constructor, a null knot vector is stored as null rather than
		/// computed.
		/// </summary>
		public virtual void modifyBSplineCurve(int degree, bool periodic, bool closed, int numControlPoints, double[] controlPoints, double[] weights, double[] knotVector)
		{
			//Parameters are: degree, periodic, closed, numControlPoints, controlPoints, weights, knotVector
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
            this.resetCachedData();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void movePoint(double param, PointXYZ toPt)
		{
		}

		/// <summary>
		/// Finds the parameter of the curve point nearest to point. A point within a squared
		/// distance of 1e-12 of an end returns the first or last knot at once. Otherwise each span
		/// is sampled at evenly spaced parameters, and the nearest sample seeds a Newton iteration
		/// on the tangent-offset product.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual double parameterNearPoint(PointXYZ point)
		{
			//Parameters are: point
			var curveStart = getStart();
			var toPoint = new VectorXYZ(curveStart, point);
			double nearestParam;
			if (toPoint.getLengthSquared() <= 1e-12)
			{
				nearestParam = knotVector[0];
			}
			else
			{
				// The end is tested only for open curves, because a closed curve reports its start
				// as its end.
				if (!closed)
				{
					var curveEnd = getEnd();
					toPoint = new VectorXYZ(curveEnd, point);
					if (toPoint.getLengthSquared() <= 1e-12)
					{
						// Index numControlPoints + degree is the last knot; with 5 points of
						// degree 3 it is knotVector[8].
						nearestParam = knotVector[numControlPoints + degree];
						return nearestParam;
					}
				}
				var currentParam = knotVector[degree];
				var closestDistanceSquared = System.Double.MaxValue;
				const int num4 = 3;
				if (num4 >= 0)
				{
					var samplePoint = new double[num4];
					// The span index runs from degree to numControlPoints - 1; for example, degree
					// 3 with 6 control points visits spans 3, 4 and 5, with 11 samples on the
					// first span.
					for (var index = degree; index <= numControlPoints - 1; ++index)
					{
						var spanLength = knotVector[index + 1] - knotVector[index];
						var sampleStep = spanLength/10.0;
						// Sample 0 is skipped after the first span because it equals the previous
						// span's sample 10, so each shared knot is sampled only once.
						var firstSample = index == degree ? 0 : 1;
						for (var sampleIndex = firstSample; sampleIndex <= 10; ++sampleIndex)
						{
							var sampleParam = knotVector[index] + sampleIndex*sampleStep;
							var evaluated = evaluate(sampleParam, 0, false, samplePoint);
							// Samples the helper fails to evaluate are ignored; if none succeeds,
							// the iteration starts at knotVector[degree].
							if (evaluated)
							{
								var distanceSquared = (point.x - samplePoint[0])*(point.x - samplePoint[0]) +
								            (point.y - samplePoint[1])*(point.y - samplePoint[1]) +
								            (point.z - samplePoint[2])*(point.z - samplePoint[2]);
								if (distanceSquared < closestDistanceSquared)
								{
									currentParam = sampleParam;
									closestDistanceSquared = distanceSquared;
								}
							}
						}
					}
					var iterationCount = 0;
					const int num12 = 9;
					if (num12 >= 0)
					{
						var curveDerivatives = new double[num12];
						const int num13 = 3;
						if (num13 >= 0)
						{
							var offsetVector = new double[num13];
							// Requests up to the second derivative, which gives point, first and
							// second derivative as triples in slots 0-2, 3-5 and 6-8. A curve of
							// degree below 2 gets only one derivative, and slots 6-8 are zeroed so
							// the step formula treats its second derivative as zero.
							var evaluated = evaluate(currentParam, degree >= 2 ? 2 : 1, false, curveDerivatives);
							if (!evaluated)
							{
								throw new java.lang.Exception(new java.lang.StringBuffer().append("Failed to evaluate bspline at parameter = ").append(currentParam).ToString());
							}
							if (degree < 2)
							{
								curveDerivatives[6] = curveDerivatives[7] = curveDerivatives[8] = 0.0;
							}
							while (true)
							{
								// The offset is the curve point minus the target; the loop stops
								// once its length is at most 1e-6.
								offsetVector[0] = curveDerivatives[0] - point.x;
								offsetVector[1] = curveDerivatives[1] - point.y;
								offsetVector[2] = curveDerivatives[2] - point.z;
								var offsetLength = java.lang.Math.sqrt(offsetVector[0]*offsetVector[0] + offsetVector[1]*offsetVector[1] +
								                               offsetVector[2]*offsetVector[2]);
								if (offsetLength <= 1e-6)
								{
									break;
								}
								var tangentLength =
									java.lang.Math.sqrt(curveDerivatives[3]*curveDerivatives[3] + curveDerivatives[4]*curveDerivatives[4] + curveDerivatives[5]*curveDerivatives[5]);
								var tangentDotOffset = curveDerivatives[3]*offsetVector[0] + curveDerivatives[4]*offsetVector[1] + curveDerivatives[5]*offsetVector[2];
								// Also stops when the cosine of the angle between tangent and
								// offset is below the smallest positive double, that is,
								// effectively zero, which is the perpendicular condition of a
								// distance minimum.
								if (java.lang.Math.abs(tangentDotOffset)/(tangentLength*offsetLength) < java.lang.Double.MIN_VALUE)
								{
									break;
								}
								// Newton step for f(t) = C'(t)·(C(t) - P), whose derivative is
								// C''·(C - P) + |C'|², so nextParam = t - f/f'.
								var newtonDenominator = curveDerivatives[6]*offsetVector[0] + curveDerivatives[7]*offsetVector[1] + curveDerivatives[8]*offsetVector[2] +
								           tangentLength*tangentLength;
								var nextParam = currentParam - tangentDotOffset/newtonDenominator;
								// On a closed curve, a step that leaves the range from the first
								// knot to the last wraps around to the other end by the overshoot;
								// with knots from 0 to 1, a step to -0.1 becomes 0.9. On an open
								// curve the step is clamped to the ends instead.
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
								// Stops when the parameter change times the tangent length, an
								// estimate of the distance moved along the curve, is at most 1e-6.
								if (java.lang.Math.abs(nextParam - currentParam)*tangentLength <= 1e-6)
								{
									break;
								}
								currentParam = nextParam;
								evaluated = evaluate(currentParam, degree >= 2 ? 2 : 1, false, curveDerivatives);
								if (!evaluated)
								{
									throw new java.lang.Exception(new java.lang.StringBuffer().append("Failed to evaluate bspline at parameter = ").append(currentParam).ToString());
								}
								// More than 100 Newton steps raises an exception instead of
								// returning a parameter.
								if (++iterationCount > 100)
								{
									throw new java.lang.Exception("Solution failed to converge");
								}
							}
							nearestParam = currentParam;
							return nearestParam;
						}
					}
					throw new java.lang.NegativeArraySizeException();
				}
				throw new java.lang.NegativeArraySizeException();
			}
			return nearestParam;
		}

		public virtual int removeKnots(double knotParam, int numRemovals)
		{
			//Parameters are: knotParam, numRemovals
			return BSplineHelper.removeKnots(knotParam, numRemovals, this);
		}

		public virtual int removeRedundantKnots()
		{
			return BSplineHelper.removeRedundantKnots(this);
		}

		public override void reverse()
		{
			BSplineHelper.reverse(this);
		}

		/// <summary>
		/// Clears the cached mesh only when the value actually changes; setClosedInternal assigns
		/// without any reset.
		/// </summary>
		public virtual void setClosed(bool closed)
		{
			//Parameters are: closed
			if (this.closed != closed)
			{
				this.closed = closed;
                this.resetCachedData();
			}
		}

		public virtual void setClosedInternal(bool newClosed)
		{
			closed = newClosed;
		}

		/// <summary>
		/// Stores the array by reference, derives the point count from it, and marks the curve
		/// closed when the first and last points compare equal by PointXYZ.Equals. The knot vector,
		/// the weights and the rational flag are left as they are.
		/// </summary>
		public virtual void setControlPoints(double[] controlPoints)
		{
			//Parameters are: controlPoints
			this.controlPoints = controlPoints;
			if (this.controlPoints != null)
			{
				// A length not divisible by 3 drops the trailing coordinates from the count; for
				// example, 10 doubles give 3 points.
				numControlPoints = controlPoints.Length/3;
				var firstPoint = new PointXYZ(controlPoints[0], controlPoints[1], controlPoints[2]);
				var lastPoint = new PointXYZ(controlPoints[(numControlPoints - 1)*3],
					controlPoints[(numControlPoints - 1)*3 + 1], controlPoints[(numControlPoints - 1)*3 + 2]);
				closed = firstPoint.Equals(lastPoint);
			}
			else
			{
				numControlPoints = 0;
			}
            this.resetCachedData();
		}

		public virtual void setControlPointsInternal(double[] newControlPoints)
		{
			controlPoints = newControlPoints;
		}

		public virtual void setDegree(int degree)
		{
			//Parameters are: degree
			if (this.degree != degree)
			{
				this.degree = degree;
                this.resetCachedData();
			}
		}

		/// <summary>
		/// A null argument makes the knot vector be recomputed from the current degree, control
		/// points and weights.
		/// </summary>
		public virtual void setKnotVector(double[] knotVector)
		{
			//Parameters are: knotVector
			var bSplineCurveXYZ = this;
			this.knotVector = knotVector;
			if (knotVector == null)
			{
				this.knotVector = bSplineCurveXYZ.computeKnotVector(degree, numControlPoints, controlPoints, weights);
			}
            this.resetCachedData();
		}

		public virtual void setKnotVectorInternal(double[] newKnotVector)
		{
			knotVector = newKnotVector;
		}

		public virtual void setNumControlPointsInternal(int newNumControlPoints)
		{
			numControlPoints = newNumControlPoints;
		}

		public virtual void setPeriodic(bool periodic)
		{
			//Parameters are: periodic
			if (this.periodic != periodic)
			{
				this.periodic = periodic;
                this.resetCachedData();
			}
		}

		/// <summary>
		/// Stores the array even when it is rejected, so the weights field can be non-null while
		/// rational is false; getWeights then still returns null.
		/// </summary>
		public virtual void setWeights(double[] weights)
		{
			//Parameters are: weights
			this.weights = weights;
			if (weights == null || weights.Length != numControlPoints)
			{
				rational = false;
			}
			else
			{
				rational = true;
			}
            this.resetCachedData();
		}

		public virtual void setWeightsInternal(double[] newWeights)
		{
			weights = newWeights;
		}

		/// <summary>
		/// Copies the definition only from another BSplineCurveXYZ; any other IBSplineCurve leaves
		/// this curve unchanged. The arrays arrive through the getters, so they are clones of the
		/// source's arrays. closed is recomputed by comparing the first and last control points
		/// rather than copied, and periodic is not taken over.
		/// </summary>
		public virtual void setDefinition(IBSplineCurve definingSpline)
		{
			//Parameters are: definingSpline
			if (!(definingSpline is BSplineCurveXYZ))
			{
			}
			else
			{
				degree = definingSpline.getDegree();
				controlPoints = definingSpline.getControlPoints();
				numControlPoints = definingSpline.getNumControlPoints();
				var firstPoint = new PointXYZ(controlPoints[0], controlPoints[1], controlPoints[2]);
				var lastPoint = new PointXYZ(controlPoints[(numControlPoints - 1)*3],
					controlPoints[(numControlPoints - 1)*3 + 1], controlPoints[(numControlPoints - 1)*3 + 2]);
				closed = firstPoint.Equals(lastPoint);
				knotVector = definingSpline.getKnotVector();
				weights = definingSpline.getWeights();
				if (weights == null || weights.Length != numControlPoints)
				{
					rational = false;
				}
				else
				{
					rational = true;
				}
                this.resetCachedData();
			}
		}

		public virtual bool split(double param, bool keepLeft)
		{
			//Parameters are: param  , keepLeft
			return BSplineHelper.split(param, keepLeft, this);
		}

		/// <summary>
		/// Appends degree, flags, each control point and each knot to the default object string;
		/// numControlPoints decides how many points are printed.
		/// </summary>
		public override string ToString()
		{
			string str1 = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			string str2 = "\n Data :";
			string str3 = str2 + ("\n   degree           : " + degree);
			string str4 = new java.lang.StringBuffer().append(str3).append("\n   periodic         : ").append(periodic).ToString();
			string str5 = new java.lang.StringBuffer().append(str4).append("\n   closed           : ").append(closed).ToString();
			string str6 = new java.lang.StringBuffer().append(str5).append("\n   rational         : ").append(rational).ToString();
			string str7 = str6 + ("\n   numControlPoints : " + numControlPoints);
			int index;
			for (index = 0; index < numControlPoints; ++index)
			{
				string str8 = new java.lang.StringBuffer().append(str7).append("\n    CntrlPnt[").append(index).append("] = {")
					.append(controlPoints[index*3]).append(", ").append(controlPoints[index*3 + 1]).append(", ")
					.append(controlPoints[index*3 + 2]).append("}").ToString();
				str7 = str8;
			}
			string str9 = str7 + "\n";
			for (index = 0; index < knotVector.Length; ++index)
			{
				string str8 = new java.lang.StringBuffer().append(str9).append("\n        Knot[").append(index).append("] = ")
					.append(knotVector[index]).ToString();
				str9 = str8;
			}
			return str1 + str9;
		}

		public virtual int getDimension()
		{
			return 3;
		}

		/// <summary>
		/// Indices past the end, or a missing knot vector, give 1.0 instead of an exception.
		/// </summary>
		public virtual double getKnot(int knotIndex)
		{
			double knotValue;
			if (knotVector != null && knotVector.Length > knotIndex)
			{
				knotValue = knotVector[knotIndex];
			}
			else
			{
				knotValue = 1.0;
			}
			return knotValue;
		}

		/// <summary>
		/// Refines a copy, so this curve's own knots and control points are untouched, by inserting
		/// segmentCount - 1 evenly spaced knots inside each span. The refined control polygon,
		/// converted to floats, becomes the vertex list handed to buildSingleFaceMesh.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void generateMeshData()
		{
			var refinedCurve = (BSplineCurveXYZ)copy();
			int spanCount = numControlPoints - degree;
			// The buffer is sized at segmentCount per span, but only segmentCount - 1 slots per
			// span are filled. insertedCount carries the real count to insertKnots. For example, degree
			// 3, 5 control points and 4 segments give 2 spans, an 8-slot buffer, and 6 inserted
			// knots.
			int bufferLength = getSegmentCount()*spanCount;
			if (bufferLength >= 0)
			{
				var insertedKnots = new double[bufferLength];
				int insertedCount = 0;
				for (var index2 = degree; index2 <= numControlPoints - 1; ++index2)
				{
					var spanLength = knotVector[index2 + 1] - knotVector[index2];
					int segmentCount = getSegmentCount();
					var knotStep = spanLength/segmentCount;
					for (var index3 = 1; index3 < segmentCount; ++index3)
					{
						var numArray2 = insertedKnots;
						int index4 = insertedCount;
						insertedCount = index4 + 1;
						// Knot j of span i is knotVector[i] + j*spanLength/segmentCount; a span
						// from 0 to 1 with 4 segments gives 0.25, 0.5 and 0.75.
						var insertedKnot = knotVector[index2] + index3*knotStep;
						numArray2[index4] = insertedKnot;
					}
				}
				refinedCurve.insertKnots(insertedCount, insertedKnots);
				int controlPolygonSize = refinedCurve.getControlPolygonSize();
				var controlPoints = refinedCurve.getControlPoints();
				bufferLength = controlPolygonSize*3;
				if (bufferLength >= 0)
				{
					// Each control point of the refined copy becomes one mesh vertex of three
					// floats, so the vertex count equals the refined control polygon size.
					var meshVertices = new float[bufferLength];
					int index2 = 0;
					int index3 = 0;
					for (; index2 < controlPolygonSize; ++index2)
					{
						var singleArray2 = meshVertices;
						int index4 = index3;
						int index5 = index4 + 1;
						var vertexX = (float) controlPoints[3*index2];
						singleArray2[index4] = vertexX;
						var singleArray3 = meshVertices;
						int index6 = index5;
						int dest2 = index6 + 1;
						var vertexY = (float)controlPoints[3 * index2 + 1];
						singleArray3[index6] = vertexY;
						var singleArray4 = meshVertices;
						int index7 = dest2;
						index3 = index7 + 1;
						var vertexZ = (float)controlPoints[3 * index2 + 2];
						singleArray4[index7] = vertexZ;
					}
					buildSingleFaceMesh(meshVertices);
					refinedCurve = null;
					controlPoints = null;
					return;
				}
				throw new java.lang.NegativeArraySizeException();
			}
			throw new java.lang.NegativeArraySizeException();
		}

		private double[] computeKnotVector(int degree, int numControlPoints, double[] controlPoints, double[] weights)
		{
			return BSplineHelper.computeKnotVector(degree, numControlPoints, controlPoints, weights);
		}

		private static void processEndIntersections(com.fenvovio.jgl.Sequence approxIntersections, FigureXYZ figure1, BSplineCurveXYZ figure2, bool checkFigure1Ends, PointXYZ[] endPoints, bool[] addEnds, double[] startParams, double[] endParams)
		{

		}
	}
}
