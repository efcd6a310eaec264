/*
 * Wraps a RectangleUV for the dimension system with a parameter range set to 0..1 by the
 * constructor and changeable through setParameterBounds. The base point is the rectangle's
 * centroid, transforms are handed to the rectangle's applyTransform, and evaluator returns whether
 * t lies within lB..uB.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.util;
using java.lang;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.constraint.server;

namespace com.renvonix.dcm
{
	[JavaInterfaces("2;com/renvonix/constraint/IReferenceRectangleUV;com/renvonix/dcm/IApplicationRectangleUV;")]
	public class ApplicationRectangleUV : ApplicationGeometryUV, IReferenceRectangleUV, IApplicationRectangleUV
	{
		public ApplicationRectangleUV(com.renvonix.dcm.DimensionSystemAdapterUV context, RectangleUV rectangle)
			:
			base(context, null, 4)
		{			
			this.rectangle = rectangle;
			lB = 0;
			uB = 1;
		}

		public override bool evaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			bool success;

			// Values below lB or above uB print a message and return false; the bounds are
			// inclusive, so t = 0 and t = 1 succeed with the default range.
			if ((t < lB) || (t > uB))
			{
				java.lang.System.@out.println("ApplicationLineUV.evaluator() has no value.");
				success = false;
			}
			else
			{
				success = true;
			}

			return success;

		}

		public virtual void getEnd(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
		}

		public virtual double getLowerBound()
		{
			double lower;

			lower = lB;
			return lower;
		}

		[JavaFlags(4)]
		public override void implementGetParametricDirection(double[] u, double[] v)
		{
			java.lang.System.@out.println("Todo: implementGetParametricDirection().");
			u[0] = 1.0;
			v[0] = 0.0;
		}

		[JavaFlags(4)]
		public override void implementGetParametricLimits(double[] upper, double[] lower)
		{
			upper[0] = uB;
			lower[0] = lB;
		}

		[JavaFlags(4)]
		public override void implementGetParametricPeriod(double[] period)
		{
			// The period is the whole parameter span, 1 with the default bounds.
			period[0] = uB - lB;
		}
		
		public virtual void getStart(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			u2[0] = 0.0;
			v2[0] = 0.0;
		}

		public virtual double getUpperBound()
		{
			double upper;

			upper = uB;
			return upper;
		}

		/// <summary>
		/// Upper comes before lower in the argument list; the new range also changes the period
		/// reported by implementGetParametricPeriod.
		/// </summary>
		public virtual void setParameterBounds(double upper, double lower)
		{
			lB = lower;
			uB = upper;
			makeDirty();	// Force update of rectangle from constraint_reference.
		}

		public virtual PointUV getBasePoint()
		{
			PointUV basePt;

			// getBasePoint and implementGetBasePoint both return the rectangle's centroid.
			basePt = rectangle.getCentroid();
			return basePt;
		}

		public virtual RectangleUV getRectangle()
		{
			RectangleUV rectangle;

			rectangle = this.rectangle;
			return rectangle;
		}

		[JavaFlags(4)]
		public override PointUV implementGetBasePoint()
		{
			PointUV basePt;

			basePt = rectangle.getCentroid();
			return basePt;
		}

		[JavaFlags(4)]
		public override void implementTransform(TransformUV transform)
		{
			rectangle.applyTransform(transform);
		}

	private RectangleUV rectangle;
	private double lB;
	private double uB;
	}
}
