/* ApplicationCircularArcUV */
using com.renvonix.geometry;
using IReferenceCircularArcUV = com.renvonix.constraint.IReferenceCircularArcUV;

namespace com.renvonix.dcm {

/// <summary>
/// Wraps a 2D circular arc. The parameter t in [lB, uB] is mapped linearly onto the arc's included
/// angle, starting at the arc's start point.
/// </summary>
public class
ApplicationCircularArcUV
: ApplicationGeometryUV,
  IReferenceCircularArcUV, IApplicationCircularArcUV
{
	CircularArcUV	arc;
	/// <summary>
	/// Lower and upper parameter bounds, 0 and 1 by default.
	/// </summary>
	double			lB;
	double			uB;

	public
	ApplicationCircularArcUV( DimensionSystemAdapterUV context,
				CircularArcUV arc )
		: base(context, null, 2) {
		this.arc = arc;
		lB = 0.0;
		uB = 1.0;
	}
	public virtual CircularArcUV
	getCircularArc() {
		return arc;
	}
	public override bool
	evaluator(double t, double[]u,double[]v,double[]u1, double[]v1,
			double[]u2,double[]v2) {
	double		theta;
	double		radius;
	double		thetaT;
	double		cos_thetaT;
	double		sin_thetaT;
	double		aT;
	PointUV		origin;
	PointUV		center;
	PointUV		delta;

	theta	= arc.getIncludedAngle().getRadians();
	radius	= this.arc.getRadius();

	// Rejects a t outside the bounds or an included angle under 1e-9 radians. It prints a message
	// and returns false, leaving the outputs untouched.
	if (t < lB || t > uB || java.lang.Math.abs(theta) < 1.0e-9) {
		java.lang.System.@out.println(
			"ApplicationCircleUV.evaluator() has no value.");
		return false;
	}

	origin = arc.getStart();
	center = this.arc.getCenter();
	delta = origin.subtract(center);

	// thetaT is radians per unit of t and aT is the angle reached at t. Example: included angle
	// π/2, bounds 0..1, t = 0.5 gives aT = π/4. With center (0,0) and start (1,0), the point is
	// (0.7071, 0.7071).
	thetaT	= theta / (uB - lB);
	aT	= thetaT * (t - lB);

	cos_thetaT = java.lang.Math.cos(aT);
	sin_thetaT = java.lang.Math.sin(aT);

	// The position is the start offset rotated by aT about the center, so t = lB always gives the
	// arc start.
	u[0] = ((delta.u * cos_thetaT) - (delta.v * sin_thetaT)) +
		center.u;
	v[0] = ((delta.v * cos_thetaT) + (delta.u * sin_thetaT)) +
		center.v;

	// First derivative with respect to t, scaled by thetaT through the chain rule.
	u1[0] = -thetaT * ((delta.u * sin_thetaT) + (delta.v * cos_thetaT));
	v1[0] = -thetaT * ((delta.v * sin_thetaT) - (delta.u * cos_thetaT));

	// The second derivative is -thetaT² times the rotated offset.
	u2[0] = -thetaT * thetaT * ((delta.u * cos_thetaT) - 
		(delta.v * sin_thetaT));
	v2[0] = -thetaT * thetaT * ((delta.v * cos_thetaT) +
		(delta.u * sin_thetaT));

	return true;
	}
	public virtual void
	getEnd(double[]u,double[]v,double[]u1, double[]v1,
			double[]u2,double[]v2) {
	double		theta;
	double		radius;
	double		thetaT;
	double		aT;
	double		angle;
	double		cos_thetaT;
	double		sin_thetaT;
	PointUV		origin;
	PointUV		center;
	PointUV		delta;

	theta	= arc.getIncludedAngle().getRadians();
	radius	= this.arc.getRadius();

	origin = arc.getStart();
	center = this.arc.getCenter();
	delta = origin.subtract(center);

	// Same formula as evaluator at t = uB, so the angle equals the included angle and the result
	// is the arc's end point. It has no bounds or zero-angle check.
	aT = uB;
	thetaT	= theta / (uB - lB);
	angle = thetaT * (aT - lB);

	cos_thetaT = java.lang.Math.cos(angle);
	sin_thetaT = java.lang.Math.sin(angle);

	u[0] = ((delta.u * cos_thetaT) - (delta.v * sin_thetaT)) +
		center.u;
	v[0] = ((delta.v * cos_thetaT) + (delta.u * sin_thetaT)) +
		center.v;

	u1[0] = -thetaT *
		((delta.u * sin_thetaT) + (delta.v * cos_thetaT));
	v1[0] = -thetaT *
		((delta.v * sin_thetaT) - (delta.u * cos_thetaT));

	u2[0] = -thetaT * thetaT * ((delta.u * cos_thetaT) -
		(delta.v * sin_thetaT));
	v2[0] = -thetaT * thetaT * ((delta.v * cos_thetaT) +
		(delta.u * sin_thetaT));
	}
	public virtual double
	getLowerBound() {
		return lB;
	}
	public virtual void
	getStart(double[]u,double[]v,double[]u1, double[]v1,
			double[]u2,double[]v2) {
	double		theta;
	double		radius;
	double		thetaT;
	double		aT;
	double		angle;
	double		cos_thetaT;
	double		sin_thetaT;
	PointUV		origin;
	PointUV		center;
	PointUV		delta;

	theta	= arc.getIncludedAngle().getRadians();
	radius	= this.arc.getRadius();

	origin = arc.getStart();
	center = this.arc.getCenter();
	delta = origin.subtract(center);

	// At t = lB the angle is 0, so the position is the arc's start point and the derivatives are
	// thetaT times the start offset turned a quarter turn.
	aT = lB;
	thetaT	= theta / (uB - lB);
	angle = thetaT * (aT - lB);

	cos_thetaT = java.lang.Math.cos(angle);
	sin_thetaT = java.lang.Math.sin(angle);

	u[0] = ((delta.u * cos_thetaT) - (delta.v * sin_thetaT)) +
		center.u;
	v[0] = ((delta.v * cos_thetaT) + (delta.u * sin_thetaT)) +
		center.v;

	u1[0] = -thetaT * ((delta.u * sin_thetaT) + (delta.v * cos_thetaT));
	v1[0] = -thetaT * ((delta.v * sin_thetaT) - (delta.u * cos_thetaT));

	u2[0] = -thetaT * thetaT * ((delta.u * cos_thetaT) - (delta.v * sin_thetaT));
	v2[0] = -thetaT * thetaT * ((delta.v * cos_thetaT) + (delta.u * sin_thetaT));
	}
	public virtual double
	getUpperBound() {
		return uB;
	}
	public virtual void
	setParameterBounds(double upper, double lower) {
		// The upper bound is the first argument, and the object is not marked dirty here.
		lB = lower;
		uB = upper;
	}
	public override void
	implementTransform(TransformUV transform) {
		// The arc is transformed in place, and nothing else is notified.
		arc.applyTransform(transform);
	}
}
}
