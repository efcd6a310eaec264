/* ApplicationCircleXYZ */
using com.renvonix.geometry;
using IReferenceCircleXYZ = com.renvonix.constraint.IReferenceCircleXYZ;

namespace com.renvonix.dcm {

/// <summary>
/// Wraps a 3D circle. Radius holders and plane holders share the base class's dependent collection
/// and are told of changes through updateDependents.
/// </summary>
public class
ApplicationCircleXYZ
: ApplicationGeometryXYZ,
  IReferenceCircleXYZ
{
	CircleXYZ	circle;

	/// <summary>
	/// This constructor stores the given circle as is, with no notification or dirty marking. The
	/// other constructor builds a new circle through setCircle.
	/// </summary>
	public
	ApplicationCircleXYZ( DimensionSystemAdapterXYZ context,
						 CircleXYZ circle )
		: base(context, 2) {
		this.circle = circle;
	}
	public
	ApplicationCircleXYZ( DimensionSystemAdapterXYZ context,
						CircularFigureXYZ circular )
		: base(context, 2) {
		setCircle(circular);
	}
	public virtual void
	addDependentPlaneHolder(IPlaneHolderXYZ planeHolder) {
		addDependent(planeHolder);
	}
	public virtual void
	addDependentRadiusHolder(IDoubleValueHolder radiusHolder) {
		addDependent(radiusHolder);
	}
	public virtual CircleXYZ
	getCircle() {
		return circle;
	}
	public virtual VectorXYZ
	getCircleAxis() {
		return implementGetCircleAxis();
	}
	public virtual PointXYZ
	getCircleCenter() {
		return implementGetCircleCenter();
	}
	public virtual void
	removeDependentPlaneHolder(IPlaneHolderXYZ planeHolder) {
		base.removeDependent(planeHolder);
	}
	public virtual void
	removeDependentRadiusHolder(IDoubleValueHolder radiusHolder) {
		base.removeDependent(radiusHolder);
	}
	public virtual void
	setCircle(CircularFigureXYZ circular) {
		// The circle is built from the base plane and radius, and its center is set separately
		// afterwards.
		circle = new CircleXYZ(circular.getBasePlane(),
			circular.getRadius());
		circle.setCenter(circular.getCenter());
		updateDependents();
		makeDirty();
	}
	public override PointXYZ
	implementGetCircleCenter() {
		return circle.getCenter();
	}
	public override double
	implementGetCircleRadius() {
		return circle.getRadius();
	}
	public override VectorXYZ
	implementGetCircleAxis() {
		return circle.getNormal();
	}
	public override void
	implementSetCircleRadius(double radius) {
		circle.setRadius(radius);
		updateDependents();
		makeDirty();
	}
	public override void
	implementTransform(TransformXYZ transform) {
		// The circle is changed in place, then dependents get the new radius and plane and the
		// object is marked dirty.
		circle.applyTransform(transform);
		updateDependents();
		makeDirty();
	}
	public override void
	updateDependents() {
		// The type of each dependent is tested in turn. An object that is both an
		// IDoubleValueHolder and an IPlaneHolderXYZ gets only the radius. Any other element is
		// skipped.
		java.util.Enumeration e = getDependents().elements();
		while (e.hasMoreElements()) {
			object element = e.nextElement();
			if (element is IDoubleValueHolder) { 
				((IDoubleValueHolder)element).setValue(circle.getRadius());
			}
			else if (element is IPlaneHolderXYZ) {
				((IPlaneHolderXYZ)element).setPlane(circle.getBasePlane());
			}
		}
	}
}
}
