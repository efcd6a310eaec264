/* ApplicationConeXYZ */
using com.renvonix.geometry;
using IReferenceConeXYZ = com.renvonix.constraint.IReferenceConeXYZ;

namespace com.renvonix.dcm {

/// <summary>
/// Wraps a cone for the solver. updateDependents is empty, so changes reach no dependents.
/// </summary>
public class
ApplicationConeXYZ
: ApplicationGeometryXYZ,
  IReferenceConeXYZ
{
	ConeXYZ cone;

	public ApplicationConeXYZ(	DimensionSystemAdapterXYZ context,
								ConeXYZ cone )
		: base(context, 12) {
		this.cone = cone;
	}
	public virtual ConeXYZ
	getCone() {
		return cone;
	}
	public override ConeXYZ
	implementGetConeData() {
		return cone;
	}
	public override void
	implementTransform(TransformXYZ transform) {
		// The transform returns a new cone, which replaces the stored one.
		cone = transform.transform(cone);
	}
	public override void
	updateDependents() {
	}
}
}
