/* ApplicationCircleUV */
using com.renvonix.geometry;
using com.renvonix.constraint.server;

namespace com.renvonix.dcm {

/// <summary>
/// Wraps a 2D circle for the constraint solver. The evaluator maps the parameter t, limited to
/// [lowerBound, upperBound], onto one full turn starting at the circle's start point. Each time the
/// radius changes it is pushed to the IDoubleValueHolder dependents.
/// </summary>
public class
ApplicationCircleUV
: ApplicationGeometryUV,
  IApplicationCircleUV
{
	double		lowerBound;
	double		upperBound;
	CircleUV	circle;
	/// <summary>
	/// Created on the first addDependentValue call and null until then, so removeDependentValue,
	/// getDependentValues and updateDependents each check for null first.
	/// </summary>
	com.fenvovio.jgl.OrderedSet	dependents;

	/// <summary>
	/// The bounds default to 0..1 before setCircle runs. setCircle's updateDependents finds no
	/// dependents yet, so it only builds the circle and marks the object dirty.
	/// </summary>
	public
	ApplicationCircleUV( DimensionSystemAdapterUV context, ReferenceCircleUV refCircle,
						CircularFigureUV circular )
		: base(context, refCircle, 2) {
		lowerBound = 0.0;
		upperBound = 1.0;
		setCircle(circular);
	}
	public virtual CircleUV
	getCircle() {
		return circle;
	}
	public virtual PointUV
	getCenter() { return circle.getCenter(); }

	public virtual double
	getRadius() { return circle.getRadius(); }

	// dependent will have its setValue() method called with
	// the circle's radius if the radius changes.
	public virtual void
	addDependentValue(IDoubleValueHolder dependent) {
		if (dependents == null) {
			dependents = new com.fenvovio.jgl.OrderedSet();
		}
		dependents.put(dependent);
	}
	public virtual bool
	removeDependentValue(IDoubleValueHolder dependent) {
		if (dependents == null) {
			return false;
		}
		// remove returns how many entries were taken out, so a dependent that was never added
		// gives false.
		return dependents.remove(dependent) > 0;
	}
	public override bool
	evaluator(double t, double[]u,double[]v,double[]u1, double[]v1,
			double[]u2,double[]v2) {
		double		radius;
		PointUV		origin;
		PointUV		center;
		PointUV		delta;
		double		theta;
		double		thetaT;
		double		cos_thetaT;
		double		sin_thetaT;

		radius = circle.getRadius();
		// A t outside the bounds returns false and leaves every output array untouched.
		if (t < lowerBound || t > upperBound) {
			return false;
		}
		origin = this.circle.getStart();
		center = this.circle.getCenter();
		delta = origin.subtract(center);

		// The angle grows by 2π over the width of the bounds and is not offset by lowerBound. With
		// bounds 0..1, t = 0.25 gives thetaT = π/2. Equal bounds make theta infinite, so the
		// outputs are not finite.
		theta = ((6.283185307179586) / (upperBound - lowerBound));

		thetaT = theta * t;

		cos_thetaT = java.lang.Math.cos(thetaT);
		sin_thetaT = java.lang.Math.sin(thetaT);

		// The offset from the center to the start point is rotated by thetaT and moved back to the
		// center. Example: center (0,0), start (1,0), thetaT = π/2 gives (0,1).
		u[0] = ((delta.u * cos_thetaT) - (delta.v * sin_thetaT)) +
			center.u;
		v[0] = ((delta.v * cos_thetaT) + (delta.u * sin_thetaT)) +
			center.v;

		// Derivative of the rotated offset with respect to t; theta is the chain-rule factor from
		// angle to t.
		u1[0] = -theta * ((delta.u * sin_thetaT) + (delta.v * cos_thetaT));
		v1[0] = -theta * ((delta.v * sin_thetaT) - (delta.u * cos_thetaT));

		// The second derivative is -theta² times the rotated offset, without the center.
		u2[0] = -theta * theta * ((delta.u * cos_thetaT)
			- (delta.v * sin_thetaT));
		v2[0] = -theta * theta * ((delta.v * cos_thetaT)
			+ (delta.u * sin_thetaT));

	
		return true;
	}
	public virtual com.fenvovio.jgl.Sequence
	getDependentValues() {
		// Returns a new Array copy, which is empty when no dependent was ever added.
		com.fenvovio.jgl.Sequence seq = new com.fenvovio.jgl.Array();
		if (dependents != null) {
			com.fenvovio.jgl.algorithms.Copying.copy(dependents, seq);
		}
		return seq;
	}
	public virtual void
	getEnd(double[]u,double[]v,double[]u1, double[]v1,
			double[]u2,double[]v2) {
		double	theta,radius;

		// The angle is 2π·upperBound, measured from the +u axis around the center rather than from
		// the start point. With upperBound 1 the point is (center.u + r, center.v).
		theta = upperBound;

		theta *= 3.141592653589793;
		theta *= 2;

		radius = circle.getRadius();

		u[0] = radius * java.lang.Math.cos(theta);
		v[0] = radius * java.lang.Math.sin(theta);

		u[0] += circle.getCenter().u;
		v[0] += circle.getCenter().v;

		//First derivatives.
		u1[0] = -theta * radius * java.lang.Math.sin(theta);
		v1[0] = theta * radius * java.lang.Math.cos(theta);

		//Second derivatives.
		u2[0] = -theta * theta * radius * java.lang.Math.cos(theta);
		v2[0] = -theta * theta * radius * java.lang.Math.sin(theta);
	}
	public virtual double
	getLowerBound() {
		return lowerBound;
	}
	public virtual void
	getStart(double[]u,double[]v,double[]u1, double[]v1,
			double[]u2,double[]v2) {
		double	theta,radius;

		// The angle is 2π·lowerBound from the +u axis, so the default lowerBound of 0 gives
		// (center.u + r, center.v).
		theta = lowerBound;

		theta *= 3.141592653589793;
		theta *= 2;

		radius = circle.getRadius();

		u[0] = radius * java.lang.Math.cos(theta);
		v[0] = radius * java.lang.Math.sin(theta);

		u[0] += circle.getCenter().u;
		v[0] += circle.getCenter().v;

		//First derivatives.
		u1[0] = -theta * radius * java.lang.Math.sin(theta);
		v1[0] = theta * radius * java.lang.Math.cos(theta);

		//Second derivatives.
		u2[0] = -theta * theta * radius * java.lang.Math.cos(theta);
		v2[0] = -theta * theta * radius * java.lang.Math.sin(theta);
	}
	public virtual double
	getUpperBound() {
		return upperBound;
	}
	public virtual void
	setCircle(CircularFigureUV circular) {
		// Builds a new CircleUV from the figure's center and radius instead of keeping the figure
		// itself. It then pushes the radius to dependents and marks the object dirty.
		this.circle = new CircleUV(circular.getCenter(),circular.getRadius());
		updateDependents();
		this.makeDirty();
	}
	public virtual void
	setParameterBounds(double upper, double lower) {
		// The upper bound is the first argument.
		lowerBound = lower;
		upperBound = upper;
		makeDirty();
	}
	public override PointUV
	implementGetCircleCenter() {
		return circle.getCenter();
	}
	public override double
	implementGetCircleRadius() {
		return circle.getRadius();
	}
	public override void
	implementSetCircleRadius(double radius) {
		circle.setRadius(radius);
		updateDependents();
	}
	public override void
	implementTransform(TransformUV transform) {
		circle.applyTransform(transform);
		updateDependents();
	}
	/// <summary>
	/// Sets each dependent to the current radius. It does nothing while dependents is still null.
	/// </summary>
	private void
	updateDependents() {
		java.util.Enumeration e = null;
		
		if (dependents != null) {
			e = dependents.elements();
			while (e.hasMoreElements()) {
				((IDoubleValueHolder)e.nextElement()).
					setValue(circle.getRadius());
			}
		}
	}
}
}
