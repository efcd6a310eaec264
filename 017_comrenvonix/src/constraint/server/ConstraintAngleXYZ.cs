/*
 * Abstract base for 3D angle constraints between a pair of figures; subclasses supply the angle
 * value and the axis figure.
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
	public abstract class ConstraintAngleXYZ:ConstraintPairXYZ, IConstraintAngleXYZ
	{
        public abstract void setAngle(AngleUV angle);
        /// <summary>
        /// Redeclared abstract over the base members, so every concrete subclass must implement
        /// them.
        /// </summary>
        public abstract override void setAngleAxis(IReferenceFigureXYZ axis);
        public abstract override AngleUV getAngle();

        /// <summary>
        /// Empty override: help points passed to an angle constraint are ignored unless a subclass
        /// overrides this again.
        /// </summary>
        public override void setHelpPoints(IReferenceFigureXYZ figure, PointXYZ helper)
        {
        }
	}
}
