/*
 * Abstract base for 3D radius constraints on a single figure, exposed through
 * IConstraintRadiusXYZ; subclasses apply the constraint to a figure, set and read the radius, and
 * check a figure.
 */
namespace com.renvonix.constraint.server
{
	using PointXYZ              = com.renvonix.geometry.PointXYZ;
	using VectorXYZ             = com.renvonix.geometry.VectorXYZ;
	using CircleXYZ             = com.renvonix.geometry.CircleXYZ;
	using LineXYZ               = com.renvonix.geometry.LineXYZ;
	using PlaneXYZ              = com.renvonix.geometry.PlaneXYZ;
	
	using ApplicationGeometryXYZ    = com.renvonix.dcm.ApplicationGeometryXYZ;
	using ApplicationGeometryUV     = com.renvonix.dcm.ApplicationGeometryUV;
	using ApplicationDimensionXYZ   = com.renvonix.dcm.ApplicationDimensionXYZ;
	
	using Sequence              = com.fenvovio.jgl.Sequence;

	/// <summary> Implementation provides commonly required methods for a circular constraint</summary>
	
	public abstract class ConstraintCircularXYZ:ConstraintXYZ, IConstraintRadiusXYZ
	{
        public abstract void constrain(IReferenceFigureXYZ figure);
        public abstract void setRadius(double radius);
        /// <summary>
        /// Returns an int result whose meaning each subclass defines.
        /// </summary>
        public abstract int check(IReferenceFigureXYZ p0);
        public abstract double getRadius();
	}
}
