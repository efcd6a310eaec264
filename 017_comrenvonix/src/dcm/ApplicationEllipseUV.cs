using System;
using vjcor=com.ms.vjsharp.cor;

namespace com.renvonix.dcm
{
	/// <summary>
	/// A 2D ellipse geometry whose parameter runs over [lowerBound, upperBound], with [0, 1] as the
	/// default.
	/// </summary>
	public class ApplicationEllipseUV : ApplicationGeometryUV
	{
		private double lowerBound;
		private double upperBound;
		private renvonix.geometry.EllipseUV ellipse;

		// constructor
		public ApplicationEllipseUV(DimensionSystemAdapterUV context, renvonix.constraint.server.ReferenceEllipseUV refEllipse,
									renvonix.geometry.EllipticalFigureUV elliptical) : base(context, refEllipse, 3)
		{
			lowerBound = 0;
			upperBound = 1;
			setEllipse(elliptical);
		} // constructor

		public virtual renvonix.geometry.EllipseUV getEllipse()
		{
			return ellipse;
		} // getEllipse

		/// <summary>
		/// Maps t linearly onto one full turn: angle = 2π·t/(upper−lower). The result is the point
		/// (a·cos, b·sin) turned by the major axis angle, plus the center, together with its first
		/// and second derivatives with respect to t, each scaled by x and x² respectively. For
		/// example, with bounds [0, 1], t = 0.25 and the major axis along u, the angle is π/2 and
		/// u = center.u. Outside the bounds the method returns false
		/// and writes nothing. The angle is measured from t, not from t−lower.
		/// </summary>
		public override bool evaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2)
		{
			double x;
			double y;
			double cosine;
			double sine;

			double majorRadius = ellipse.getMajorRadius();
			double minorRadius = ellipse.getMinorRadius();
			double axisCosine = ellipse.getMajorAxisAngle().getCosine();
			double axisSine = ellipse.getMajorAxisAngle().getSine();
			renvonix.geometry.PointUV center;

			if (t < lowerBound || t > upperBound)
			{
				// The text names the circle class, but this message comes from the ellipse
				// evaluator.
				java.lang.System.@out.println("ApplicationCircleUV.evaluator() has no value.");
				return false;
			}

			// Ellipse center
			center = ellipse.getCenter();
			// t range normalizing
			x = 2.0 * System.Math.PI / (upperBound - lowerBound);

			// Ellipse evaluation
			y = x * t;

			cosine = System.Math.Cos(y);
			sine = System.Math.Sin(y);

			// new u, v for given t
			u[0] = axisCosine * majorRadius * cosine - axisSine * minorRadius * sine + center.u;
			v[0] = axisSine * majorRadius * cosine + axisCosine * minorRadius * sine + center.v;
			// tangent
			u1[0] = -x * (axisCosine * majorRadius * sine + axisSine * minorRadius * cosine);
			v1[0] = x * (axisCosine * minorRadius * cosine - axisSine * majorRadius * sine);
			// second tangent
			u2[0] = -x * x * (axisCosine * majorRadius * cosine - axisSine * minorRadius * sine);
			v2[0] = -x * x * (axisSine * majorRadius * cosine + axisCosine * minorRadius * sine);

			return true;
		} // evaluator

		public virtual double getLowerBound()
		{
			return lowerBound;
		} // getLowerBound

		public virtual double getUpperBound()
		{
			return upperBound;
		} // getUpperBound

		public virtual void setEllipse(renvonix.geometry.EllipticalFigureUV elliptical)
		{
			ellipse = new renvonix.geometry.EllipseUV(elliptical.getCenter(),
													elliptical.getMajorRadiusPoint(), elliptical.getMinorRadiusPoint());
		} // setEllipse

		/// <summary>
		/// The argument order is upper, then lower. makeDirty is called so that dependents see the
		/// new range.
		/// </summary>
		public virtual void setParameterBounds(double upper, double lower)
		{
			lowerBound = lower;
			upperBound = upper;
			makeDirty();
		} // setParameterBounds

		// implement abstract methods
		[vjcor.JavaFlags(4)]
		public override renvonix.geometry.PointUV implementGetEllipseCenter()
		{
			// The center here comes from getCentroid, while evaluator uses getCenter.
			return ellipse.getCentroid();
		} // implementGetEllipseCenter

		[vjcor.JavaFlags(4)]
		public override double implementGetEllipseMajorRadius()
		{
			return ellipse.getMajorRadius();
		} // implementGetEllipseMajorRadius

		[vjcor.JavaFlags(4)]
		public override double implementGetEllipseMinorRadius()
		{
			return ellipse.getMinorRadius();
		} // implementGetEllipseMinorRadius

		[vjcor.JavaFlags(4)]
		public override void implementSetEllipseMajorRadius(double radius)
		{
			ellipse.setEllipticalFigureMajorRadius(radius);
		} // implementSetEllipseMajorRadius

		[vjcor.JavaFlags(4)]
		public override void implementSetEllipseMinorRadius(double radius)
		{
			ellipse.setEllipticalFigureMinorRadius(radius);
		} // implementSetEllipseMinorRadius

		[vjcor.JavaFlags(4)]
		public override renvonix.geometry.AngleUV implementGetEllipseMajorAxisAngle()
		{
			return ellipse.getMajorAxisAngle();
		} // implementGetEllipseMajorAxisAngle

		[vjcor.JavaFlags(4)]
		public override void implementTransform(renvonix.geometry.TransformUV transform)
		{
			ellipse.applyTransform(transform);
		} // implementTransform
	}
} // com::renvonix::dcm
