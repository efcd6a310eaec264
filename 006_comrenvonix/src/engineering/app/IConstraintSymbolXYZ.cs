namespace com.renvonix.engineering.app
{
	/// <summary>
	/// The kinds of a 3D constraint symbol (ConstraintSymbol.getConstraintType() for an XYZ
	/// constraint): the IConstraintTypesXYZ flags that the constraint symbol consort and the 3D
	/// constraint plug-ins give each type. At-point, equal length and equal distance have no flag
	/// there and take bits of their own.
	/// </summary>
	public interface IConstraintSymbolXYZ
	{
		public const int CONCENTRIC = com.renvonix.constraint.IConstraintTypesXYZ.CONCENTRIC;
		public const int PARALLEL = com.renvonix.constraint.IConstraintTypesXYZ.PARALLEL;
		public const int PERPENDICULAR = com.renvonix.constraint.IConstraintTypesXYZ.PERPENDICULAR;
		public const int COINCIDENT = com.renvonix.constraint.IConstraintTypesXYZ.COINCIDENT;
		public const int TANGENT = com.renvonix.constraint.IConstraintTypesXYZ.TANGENT;
		public const int EQUAL_RADIUS = com.renvonix.constraint.IConstraintTypesXYZ.EQUAL_RADIUS;
		public const int EQUAL_CURVATURE = com.renvonix.constraint.IConstraintTypesXYZ.EQUAL_CURVATURE;
		public const int SYMMETRIC = com.renvonix.constraint.IConstraintTypesXYZ.SYMMETRIC;
		public const int FIXED = com.renvonix.constraint.IConstraintTypesXYZ.FIX;
		public const int FIXEDDIRECTION = com.renvonix.constraint.IConstraintTypesXYZ.FIX_DIRECTION;
		public const int COLLINEAR = com.renvonix.constraint.IConstraintTypesXYZ.COLLINEAR;
		public const int TANGENT_CONTINUOUS = com.renvonix.constraint.IConstraintTypesXYZ.TANGENT_CONTINUOUS;
		public const int ATPOINT = 1 << 23;
		public const int EQUAL_LENGTH = 1 << 27;
		public const int EQUAL_DISTANCE = 1 << 28;
	}
}
