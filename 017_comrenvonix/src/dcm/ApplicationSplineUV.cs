/*
 * Exposes a spline to the dimension system as a parametric curve whose parameter counts points:
 * point k sits at t = k and segment j spans [j, j+1], with limits set by the constructor to 0 and
 * countPoints() - 1. evaluator, getStart and getEnd pick a segment and a local t from 0 to 1, and
 * get position, first and second derivatives from the spline's own calculate methods. Interior
 * points are reported as discontinuities, and transforms are handed to the spline's
 * applyTransform.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.util;
using java.lang;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.constraint.server;

namespace com.renvonix.dcm
{
	[JavaInterfaces("2;com/renvonix/constraint/IReferenceSplineUV;com/renvonix/dcm/IApplicationSplineUV;")]
	public class ApplicationSplineUV : ApplicationGeometryUV, IReferenceSplineUV, IApplicationSplineUV
	{
		public ApplicationSplineUV(com.renvonix.dcm.DimensionSystemAdapterUV context, SplineUV spline)
			:
			base(context, null, 4)
		{			
			this.spline = spline;
			lB = 0;
			uB = spline.countPoints() - 1;
		}

		[JavaFlags(4)]
		public override PointUV implementGetBasePoint()
		{
			PointUV basePt;
			basePt = spline.getCentroid();
			return basePt;
		}

		[JavaFlags(4)]
		public virtual VectorUV implementGetSpLineDirection()
		{
			VectorUV line_direct;
			line_direct = this.getDirection();
			return line_direct;
		}

		[JavaFlags(4)]
		public override void implementGetParametricDisconData(int n, int side, double[] t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			// At interior point n, side 1 uses the chord to the next point and any other value
			// uses the chord from the previous point. The tangent is that chord's unit direction
			// and the second derivative is zero, rather than values from the spline's derivative
			// methods.
			if (side == 1)
			{
				PointUV pt1 = spline.getPoint(n);
				PointUV pt2 = spline.getPoint(n + 1);
				VectorUV diff = new VectorUV(pt2.u - pt1.u, pt2.v - pt1.v);

				t[0] = n;
				u[0] = pt1.u;	v[0] = pt1.v;
				u1[0] = (pt2.u - pt1.u) / diff.getLength();	v1[0] = (pt2.v - pt1.v) / diff.getLength();
				u2[0] = 0.0; v2[0] = 0.0;
			}
			else
			{
				PointUV pt1 = spline.getPoint(n-1);
				PointUV pt2 = spline.getPoint(n);
				VectorUV diff = new VectorUV(pt2.u - pt1.u, pt2.v - pt1.v);

				t[0] = n;
				u[0] = pt2.u;	v[0] = pt2.v;
				u1[0] = (pt2.u - pt1.u) / diff.getLength();	v1[0] = (pt2.v - pt1.v) / diff.getLength();
				u2[0] = 0.0; v2[0] = 0.0;
			}
		}

		[JavaFlags(4)]
		public override void implementGetParametricDirection(double[] u, double[] v)
		{
			VectorUV line_direct;
			line_direct = getDirection();
			u[0] = line_direct.u;
			v[0] = line_direct.v;
		}

		[JavaFlags(4)]
		public override void implementParametricEvaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			evaluator(t, u, v, u1, v1, u2, v2);
		}

		[JavaFlags(4)]
		public override void implementGetParametricLimits(double[] upper, double[] lower)
		{
			upper[0] = uB;
			lower[0] = lB;
		}

		[JavaFlags(4)]
		public override void implementGetParametricNDiscon(int[] n)
		{
			// Points other than the two ends are the joins between segments, so 5 points give 3.
			n[0] = spline.countPoints() - 2;
		}

		[JavaFlags(4)]
		public override void implementGetParametricPeriod(double[] period)
		{
			// The period is the whole parameter span uB - lB.
			period[0] = uB - lB;
		}

		[JavaFlags(4)]
		public override void implementTransform(TransformUV transform)
		{
			spline.applyTransform(transform);
		}

		public override bool evaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			bool success;

			if ((t < lB) || (t > uB))
			{
				java.lang.System.@out.println("ApplicationLineUV.evaluator() has no value.");
				success = false;
			}
			else
			{
				success = true;
				int n;
				int j;
				int i = spline.countPoints();

				// Find the enclosing segment
				n = 0;
				// Take the first segment whose span holds t, with 1e-9 of slack at each end, and
				// make t local to it; t = 3.25 on 5 points gives n = 3 with local t = 0.25. If
				// none matches, n stays 0 and t is passed on unchanged.
				for (j = 0; j < i-1; j++)
				{
					if (
						(java.lang.Math.abs(t - j) < 0.000000001) ||
						(java.lang.Math.abs(t - (j+1)) < 0.000000001) ||
						((t > j) && (t < (j+1))) )
					{
						n = j;
						t -= j;
						break;
					}
				}

				spline.calculateSplinePosition(n, t, u, v);
				spline.calculateSpline1stDerivative(n, t, u1, v1);
				spline.calculateSpline2ndDerivative(n, t, u2, v2);
			}

			return success;

		}

		public virtual void getEnd(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			double t;

			// The last segment is count - 2, and evaluating it at local t = 1 gives the end of the
			// curve.
			int n = spline.countPoints() - 2;
			t = 1;
			spline.calculateSplinePosition(n, t, u, v);
			spline.calculateSpline1stDerivative(n, t, u1, v1);
			spline.calculateSpline2ndDerivative(n, t, u2, v2);
		}

		public virtual double getLowerBound()
		{
			double lower;

			lower = lB;
			return lower;
		}

		public virtual void getStart(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			double t;

			t = 0.0;
			spline.calculateSplinePosition(0, t, u, v);
			spline.calculateSpline1stDerivative(0, t, u1, v1);
			spline.calculateSpline2ndDerivative(0, t, u2, v2);
		}

		public virtual double getUpperBound()
		{
			double upper;

			upper = uB;
			return upper;
		}
		
		/// <summary>
		/// Upper comes before lower in the argument list.
		/// </summary>
		public virtual void setParameterBounds(double upper, double lower)
		{
			lB = lower;
			uB = upper;
			makeDirty();	// Force update of spline from constraint_reference.
		}

		public virtual VectorUV getDirection()
		{
			VectorUV diff;
			PointUV pt1;
			PointUV pt2;
			int i;

			i = spline.countPoints();
			pt1 = spline.getPoint(0);
			// The direction is the unnormalised vector from the first point to the last.
			pt2 = spline.getPoint(i-1);
			diff = new VectorUV(pt2.u - pt1.u, pt2.v - pt1.v);
			return diff;
		}

		public virtual PointUV getBasePoint()
		{
			PointUV basePt;

			basePt = spline.getCentroid();
			return basePt;
		}

		public virtual SplineUV getSpline()
		{
			SplineUV spline;

			spline = this.spline;
			return spline;
		}
		private SplineUV spline;
		private double lB;
		private double uB;
	}
}
