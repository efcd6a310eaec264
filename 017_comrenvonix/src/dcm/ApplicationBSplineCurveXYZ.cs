/* ApplicationBSplineCurveXYZ */
using com.renvonix.geometry;
using IReferenceBSplineCurveXYZ = com.renvonix.constraint.IReferenceBSplineCurveXYZ;

namespace com.renvonix.dcm {

//
// ApplicationBSplineCurveXYZ sets up parametric curve evaluator function.
// This function is used by the constraint solver.
//
abstract public class
ApplicationBSplineCurveXYZ
	: ApplicationGeometryXYZ,
	  IReferenceBSplineCurveXYZ

{
	// for subclass implementations
	public abstract override void implementSetUpdateSpline(int dataMask);
	private double lowerBound;
	private double upperBound;
	private BSplineCurveXYZ curve;

	public
	ApplicationBSplineCurveXYZ( DimensionSystemAdapterXYZ context,
								BSplineCurveXYZ curve )
		: base(context, 9) {
		lowerBound = 0.0;
		upperBound = 1.0;
		setBSpline(curve);
	}
	// return the underlying bspline curve
	public virtual BSplineCurveXYZ
	getBSpline() {
		return curve;
	}
	public virtual void
	addDependentBSplineCurveXYZ( IBSplineCurve bSplineCurve ) {
		addDependent(bSplineCurve);
	}
	public virtual bool
	removeDependentBSplineCurveXYZ( IBSplineCurve bSplineCurve ) {
		return removeDependent(bSplineCurve);
	}

	// set up t, position u,v and derivatives, in, and out parameters
	// for wire
	public virtual bool
	evaluator(double t, double[]u,double[]v,double[]u1, double[]v1,
		double[]u2,double[]v2) {
		// The base evaluator always returns false and never writes to the output arrays.
		// Subclasses that evaluate a curve override it.
		return false;
	}
	public virtual double
	getLowerBound() {
		return lowerBound;
	}

	public virtual double
	getUpperBound() {
		return upperBound;
	}
	// Sets the defining object for the curve.
	public virtual void
	setBSpline( BSplineCurveXYZ curve ) {
		this.curve = curve;
	}
	public virtual void
	setParameterBounds(double upper, double lower) {
		lowerBound = lower;
		upperBound = upper;
	}
	public override void
	implementSplineChanged() {
		// The context's current definition replaces the held curve before dependents are updated,
		// so they never receive the previous definition.
		curve = getConstraintContext().enquireBSplineDefinition(this);
		updateDependents();
	}
	public override void
	implementTransform(TransformXYZ transform) {
		// The transform is applied to the held curve in place, and then every dependent is handed
		// that same curve.
		curve.applyTransform(transform);
		updateDependents();
	}
	public override void
	updateDependents()
	{
		// Only dependents that are IBSplineCurve receive the new definition. Any other dependent
		// type is skipped without notice.
		com.fenvovio.jgl.ForwardIterator iter =
			getDependents().start();
			
		while (iter.hasMoreElements()) {
			object element = iter.get();
			if (element is IBSplineCurve) {
				IBSplineCurve e = (IBSplineCurve)element;
				e.setDefinition(curve);
			}
			iter.advance();
		}
	}
}
}
