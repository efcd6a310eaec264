namespace com.renvonix.constraint.server
{
	using PointUV               = com.renvonix.geometry.PointUV;
	using VectorUV              = com.renvonix.geometry.VectorUV;
	using AngleUV               = com.renvonix.geometry.AngleUV;
	using CircleUV              = com.renvonix.geometry.CircleUV;
	using LineUV                = com.renvonix.geometry.LineUV;
	
	using ApplicationGeometryUV     = com.renvonix.dcm.ApplicationGeometryUV;
	using ApplicationDimensionXYZ   = com.renvonix.dcm.ApplicationDimensionXYZ;
	
	using Sequence              = com.fenvovio.jgl.Sequence;

	/// <summary> Implementation to provide the abstract features of a Collinear Constraint
	/// </summary>
	public abstract class ConstraintCollinearUV:ConstraintPairUV, IConstraintCollinearUV
	{
	}
}
