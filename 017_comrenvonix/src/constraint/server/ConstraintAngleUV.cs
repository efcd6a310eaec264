/*
 * Abstract base for angle constraints between a pair of UV figures; each concrete subclass
 * supplies the angle as an AngleUV and an int angle status.
 */
namespace com.renvonix.constraint.server
{
	using PointXYZ              = com.renvonix.geometry.PointXYZ;
	using VectorXYZ             = com.renvonix.geometry.VectorXYZ;
	using AngleUV               = com.renvonix.geometry.AngleUV;
	using CircleXYZ             = com.renvonix.geometry.CircleXYZ;
	using LineXYZ               = com.renvonix.geometry.LineXYZ;
	using PlaneXYZ              = com.renvonix.geometry.PlaneXYZ;
	
	using ApplicationGeometryXYZ    = com.renvonix.dcm.ApplicationGeometryXYZ;
	using ApplicationGeometryUV     = com.renvonix.dcm.ApplicationGeometryUV;
	using ApplicationDimensionXYZ   = com.renvonix.dcm.ApplicationDimensionXYZ;
	
	using Sequence              = com.fenvovio.jgl.Sequence;

	/// <summary>Implementation provides commonly required methods for angle constraints </summary>
	public abstract class ConstraintAngleUV:ConstraintPairUV, IConstraintAngleUV
	{
        /// <summary>
        /// The meaning of the returned code is set by each subclass.
        /// </summary>
        public abstract int getAngleStatus();
        public abstract void setAngle(AngleUV angle);
        public abstract AngleUV getAngle();
	}
}
