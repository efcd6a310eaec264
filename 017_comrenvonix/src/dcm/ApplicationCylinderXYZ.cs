/* ApplicationCylinderXYZ */
using com.renvonix.geometry;
using IReferenceCylinderXYZ = com.renvonix.constraint.IReferenceCylinderXYZ;

namespace com.renvonix.dcm {

/// <summary>
/// Wraps a cylinder for the solver. Center and axis come from the cylinder's axis line.
/// updateDependents is empty, so no dependents are told of changes.
/// </summary>
public class
ApplicationCylinderXYZ
: ApplicationGeometryXYZ,
  IReferenceCylinderXYZ
{
	CylinderXYZ cylinder;
	public ApplicationCylinderXYZ ( DimensionSystemAdapterXYZ context,
									CylinderXYZ cylinder )
		: base(context, 4) {
		this.cylinder = cylinder;
	}
	public virtual CylinderXYZ
	getCylinder() {
		return cylinder;
	}
	public virtual void
	setCylinder(CylinderXYZ inputCylinder) {
		cylinder = inputCylinder;
	}
	public override PointXYZ
	implementGetCylinderCenter() {
		return cylinder.axis.origin;
	}
	public override double
	implementGetCylinderRadius() {
		return cylinder.radius;
	}
	public override VectorXYZ
	implementGetCylinderAxis() {
		return cylinder.axis.direction;
	}
	public override void
	implementSetCylinderRadius(double radius) {
		// A radius change builds a new CylinderXYZ on the same axis instead of changing the old
		// one.
		cylinder = new CylinderXYZ(cylinder.axis,radius);
	}
	public override void
	implementTransform(TransformXYZ transform) {
		// Only the axis is transformed, and the radius is kept.
		cylinder = new CylinderXYZ(transform.transform(cylinder.axis),
								   cylinder.radius);
	}
	public override void
	updateDependents() {
	}
}
}
