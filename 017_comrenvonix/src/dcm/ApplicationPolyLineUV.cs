/*
 * Exposes a polyline to the dimension system as a parametric curve whose parameter counts
 * vertices: vertex k sits at t = k and segment j spans [j, j+1]. The implement* overrides report
 * the limits set in the constructor, treat the interior vertices as discontinuities, and return
 * positions and tangents computed by evaluator. Each segment is straight, so first derivatives are
 * the segment's unit direction and second derivatives are zero. Transforms are handed to the
 * polyline's own applyTransform.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.util;
using java.lang;
using com.renvonix.constraint;
using com.renvonix.geometry;

namespace com.renvonix.dcm
{
	[JavaInterfaces("2;com/renvonix/constraint/IReferencePolyLineUV;com/renvonix/dcm/IApplicationPolyLineUV;")]
	public class ApplicationPolyLineUV : ApplicationGeometryUV, IReferencePolyLineUV, IApplicationPolyLineUV
	{
		public ApplicationPolyLineUV(com.renvonix.dcm.DimensionSystemAdapterUV context, PolyLineUV polyline)
			:
			base(context, null, 4)
		{			
			this.polyline = polyline;
			lB = 0;
			// The last vertex index is the upper limit, so a polyline of 4 points gives the range
			// 0..3, one unit per segment.
			uB = polyline.countPoints() - 1;
		}

		[JavaFlags(4)]
		public override PointUV implementGetBasePoint()
		{
			PointUV basePt;
			basePt = polyline.getCentroid();
			return basePt;
		}

		[JavaFlags(4)]
		public override VectorUV implementGetLineDirection()
		{
			VectorUV line_direct;
			line_direct = this.getDirection();
			return line_direct;
		}

		[JavaFlags(4)]
		public override void implementGetParametricDisconData(int n, int side, double[] t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			// For vertex n, side 1 takes the segment that starts at n and any other value takes
			// the segment that ends at n. Both report the vertex position with t = n and differ
			// only in tangent: with points (0,0),(1,0),(1,1) and n = 1, side 1 gives (0,1) and the
			// other side gives (1,0).
			if (side == 1)
			{
				PointUV pt1 = polyline.getPoint(n);
				PointUV pt2 = polyline.getPoint(n + 1);
				VectorUV diff = new VectorUV(pt2.u - pt1.u, pt2.v - pt1.v);

				t[0] = n;
				u[0] = pt1.u;	v[0] = pt1.v;
				u1[0] = (pt2.u - pt1.u) / diff.getLength();	v1[0] = (pt2.v - pt1.v) / diff.getLength();
				u2[0] = 0.0; v2[0] = 0.0;
			}
			else
			{
				PointUV pt1 = polyline.getPoint(n-1);
				PointUV pt2 = polyline.getPoint(n);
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
			// Every interior vertex is a corner where the tangent may jump, so the count is the
			// number of points minus the two ends; 4 points give 2.
			n[0] = polyline.countPoints() - 2;
		}

		[JavaFlags(4)]
		public override void implementGetParametricPeriod(double[] period)
		{
			// An open polyline is not periodic, so its period is zero; a closed one repeats over
			// the whole parameter span, uB - lB.
			period[0] = polyline.isClosed() ? uB - lB : 0.0;
		}

		[JavaFlags(4)]
		public override void implementTransform(TransformUV transform)
		{
			polyline.applyTransform(transform);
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
				int i = polyline.countPoints();

				// Find the enclosing segment
				n = 0;
				// Scan segments in order and take the first whose span [j, j+1] holds t, allowing
				// 1e-9 of slack at either end, then make t local to that segment, 0 to 1. For 4
				// points and t = 2.5 this picks n = 2 with local t = 0.5. An exact t = 1 is
				// claimed by segment 0 at its far end. If nothing matches, n stays 0 and t is left
				// as given.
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

				PointUV pt1 = polyline.getPoint(n);
				PointUV pt2 = polyline.getPoint(n + 1);
				VectorUV diff = new VectorUV(pt2.u - pt1.u, pt2.v - pt1.v);

				// Position uses the raw segment vector scaled by local t, while the tangent below
				// is normalised to unit length.
				u[0] = pt1.u + t * diff.u;
				v[0] = pt1.v + t * diff.v;

				u1[0] = (pt2.u - pt1.u) / diff.getLength();	v1[0] = (pt2.v - pt1.v) / diff.getLength();
				u2[0] = 0.0; v2[0] = 0.0;
			}

			return success;
		}

		public virtual void getEnd(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			PointUV pt1;
			PointUV pt2;
			VectorUV diff;
			int n = polyline.countPoints();

			// Needs at least two points: the end is the last vertex, with the unit tangent of the
			// final segment.
			pt1 = polyline.getPoint(n-2);
			pt2 = polyline.getPoint(n-1);
			diff = new VectorUV(pt2.u - pt1.u, pt2.v - pt1.v);

			u[0] = pt2.u;
			v[0] = pt2.v;

			u1[0] = (pt2.u - pt1.u) / diff.getLength(); v1[0] = (pt2.v - pt1.v) / diff.getLength();
			u2[0] = 0.0; v2[0] = 0.0;
		}

		public virtual double getLowerBound()
		{
			double lower;

			lower = lB;
			return lower;
		}

		public virtual void getStart(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			PointUV pt1;
			PointUV pt2;
			VectorUV diff;
			pt1 = polyline.getPoint(0);
			pt2 = polyline.getPoint(1);
			diff = new VectorUV(pt2.u - pt1.u, pt2.v - pt1.v);

			u[0] = pt1.u;
			v[0] = pt1.v;

			u1[0] = (pt2.u - pt1.u) / diff.getLength(); v1[0] = (pt2.v - pt1.v) / diff.getLength();
			u2[0] = 0.0; v2[0] = 0.0;
		}

		public virtual double getUpperBound()
		{
			double upper;

			upper = uB;
			return upper;
		}
		
		/// <summary>
		/// Upper comes before lower in the argument list; evaluator then rejects any t outside the
		/// new range.
		/// </summary>
		public virtual void setParameterBounds(double upper, double lower)
		{
			lB = lower;
			uB = upper;
			makeDirty();	// Force update of polyline from constraint_reference.
		}

		public virtual VectorUV getDirection()
		{
			VectorUV diff;
			PointUV pt1;
			PointUV pt2;
			int i;

			// The direction is the unnormalised chord from the first vertex to the last, not the
			// direction of any one segment.
			i = polyline.countPoints();
			pt1 = polyline.getPoint(0);			
			pt2 = polyline.getPoint(i-1);
			diff = new VectorUV(pt2.u - pt1.u, pt2.v - pt1.v);
			return diff;
		}

		public virtual PointUV getBasePoint()
		{
			PointUV basePt;

			basePt = polyline.getCentroid();
			return basePt;
		}

		public virtual PolyLineUV getPolyLine()
		{
			PolyLineUV polyline;

			polyline = this.polyline;
			return polyline;
		}
		private PolyLineUV polyline;
		private double lB;
		private double uB;
	}
}
