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

	/// <summary> Implementation to provide the abstract features of a Collinear
	/// pair of constraints
	/// </summary>
	public abstract class ConstraintCollinearXYZ:ConstraintPairXYZ, IConstraintCollinearXYZ
	{
	}
}
