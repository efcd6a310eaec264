/*
 * Reads a coordinate frame out of a TransformXYZ. The origin comes from entries m30 to m32, and
 * each axis direction comes from one row (m0x for X, m1x for Y, m2x for Z), all anchored at that
 * origin.
 */
namespace com.renvonix.geometry
{
	public class CoordinateSystemXYZ {
		private TransformXYZ transform;

		public CoordinateSystemXYZ(TransformXYZ transform) {
			this.transform = transform;
		}

		public virtual PointXYZ getOrigin() {
			return new PointXYZ(transform.m30, transform.m31, transform.m32);
		}

		public virtual AxisXYZ getXAxis() {
			return new AxisXYZ(getOrigin(), new VectorXYZ(transform.m00, transform.m01, transform.m02));
		}

		public virtual AxisXYZ getYAxis() {
			return new AxisXYZ(getOrigin(), new VectorXYZ(transform.m10, transform.m11, transform.m12));
		}

		public virtual AxisXYZ getZAxis() {
			return new AxisXYZ(getOrigin(), new VectorXYZ(transform.m20, transform.m21, transform.m22));
		}

		public virtual PlaneXYZ getXYPlane() {
			// Passes the origin, then the Z direction, then the X direction to PlaneXYZ.
			return new PlaneXYZ(getOrigin(), getZAxis().direction, getXAxis().direction);
		}

		public virtual TransformXYZ getTransform() {
			return this.transform;
		}

		public virtual void setTransform(TransformXYZ transform) {
			this.transform = transform;
		}

		public override string ToString() {
			// Starts with ObjectImpl.jloToString's text for this object, then adds one line each
			// for the origin and the three axes.
			string description = com.ms.vjsharp.lang.ObjectImpl.jloToString(this) + "\n";
			description += "Origin = " + getOrigin() + "\n";
			description += "X-axis = " + getXAxis() + "\n";
			description += "Y-axis = " + getYAxis() + "\n";
			description += "Z-axis = " + getZAxis() + "\n";

			return description;
		}
	}
}
