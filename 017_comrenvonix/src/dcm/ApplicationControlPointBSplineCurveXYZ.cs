/* ApplicationControlPointBSplineCurveXYZ */
using com.renvonix.geometry;
using IReferenceControlPointBSplineCurveXYZ = com.renvonix.constraint.IReferenceControlPointBSplineCurveXYZ;

namespace com.renvonix.dcm {

//
// ApplicationControlPointBSplineCurveXYZ sets up parametric curve evaluator function.
// This function is used by the constraint solver.
//
public class
ApplicationControlPointBSplineCurveXYZ
	: ApplicationBSplineCurveXYZ,
	  IReferenceControlPointBSplineCurveXYZ
{
	/// <summary>
	/// All evaluation, bounds and dependent handling come from ApplicationBSplineCurveXYZ
	/// unchanged.
	/// </summary>
	public
	ApplicationControlPointBSplineCurveXYZ(	DimensionSystemAdapterXYZ context,
											BSplineCurveXYZ curve )
		: base(context, curve) {
	}
	
	/**
	 * This is the CP implementation of the implementSetUpdateSpline()
	 * method.  This method does nothing in CP because the control
	 * polygon spline holds information about the control points
	 * for this curve.
	 */
	public override void
	implementSetUpdateSpline(int dataMask) {
	}
}
}
