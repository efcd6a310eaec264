/*
 * Holds a 2D B-spline curve as solver geometry with a parameter range that starts at 0 to 1.
 * Scaling is passed back to the owner as a B-spline geometry change, and transforms are applied to
 * the curve itself. evaluator() gives no points.
 */
using com.renvonix.constraint.server;

namespace com.renvonix.dcm
{
	public class ApplicationBSplineCurveUV:ApplicationGeometryUV
	{
		private double lowerBound;
		private double upperBound;
		private com.renvonix.geometry.BSplineCurveUV curve;
		
		public ApplicationBSplineCurveUV(DimensionSystemAdapterUV context, com.renvonix.constraint.server.ReferenceBSplineCurveUV refCurve, com.renvonix.geometry.BSplineCurveUV curve):base(context, refCurve, 5)
		{
			lowerBound = 0.0;
			upperBound = 1.0;
			
			setBSpline(curve);
		}
		
		/// <returns> BSplineCurveUV </returns>
		public virtual com.renvonix.geometry.BSplineCurveUV getBSpline()
		{
			return curve;
		}
		
		public override void  applyScale(com.renvonix.geometry.ScaleFactor scaleFactor)
		{
			base.applyScale(scaleFactor);
			// After the base class scales, the curve is pushed to the owner through
			// modifyBSplineGeometry for this figure's reference curve.
			getOwner().modifyBSplineGeometry((com.renvonix.constraint.server.ReferenceBSplineCurveUV) getReferenceFigure(), curve);
		}
		
		/// <returns> boolean
		/// 
		/// </returns>
		public override bool evaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			// Always reports failure and writes nothing to the output arrays.
			return false;
		}
		
		public virtual double getLowerBound()
		{
			return lowerBound;
		}
		
		public virtual double getUpperBound()
		{
			return upperBound;
		}
		
		public virtual void  setBSpline(com.renvonix.geometry.BSplineCurveUV curve)
		{
			this.curve = curve;
		}
		
		/// <summary>
		/// The upper bound comes first in the argument list.
		/// </summary>
		public virtual void  setParameterBounds(double upper, double lower)
		{
			lowerBound = lower;
			upperBound = upper;
			makeDirty();
		}
		
		/// <summary> Updated the geometry with the given transform.
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  implementTransform(com.renvonix.geometry.TransformUV transform)
		{
			// The curve is changed in place; the field keeps the same curve object.
			curve.applyTransform(transform);
		}
	}
}
