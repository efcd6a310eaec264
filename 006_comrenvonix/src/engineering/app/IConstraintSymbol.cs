namespace com.renvonix.engineering.app
{
	/// <summary>
	/// The kinds of a 2D constraint symbol (ConstraintSymbol.getConstraintType(), the bits the
	/// constraint symbol consort gives each constraint type), and the placement zones of a fixed
	/// symbol (ConstraintSymbol.getPlacementZone(), as IConstraintSymbolConstants numbers them).
	/// </summary>
	public interface IConstraintSymbol
	{
		public const int HORIZONTAL = 1;
		public const int VERTICAL = 2;
		public const int COLLINEAR = 4;
		public const int CORADIAL = 8;
		public const int COINCIDENT = 16;
		public const int CONCENTRIC = 32;
		public const int PERPENDICULAR = 64;
		public const int PARALLEL = 128;
		public const int TANGENT = 256;
		public const int EQUAL = 512;
		public const int MIDPOINT = 1024;
		public const int INTERSECTION = 2048;
		public const int SYMMETRIC = 4096;
		public const int FIXED = 8192;
		public const int RADIAL_PERPENDICULAR = 16384;
		public const int ASSOCIATION = 32768;

		public const int FIXED_POINT_1 = com.renvonix.engineering.IConstraintSymbolConstants.SYMBOL_AT_START;
		public const int FIXED_POINT_2 = com.renvonix.engineering.IConstraintSymbolConstants.SYMBOL_AT_END;
		public const int FIXED_CENTER_POINT = com.renvonix.engineering.IConstraintSymbolConstants.SYMBOL_AT_CENTER;
		public const int CURVE_START = com.renvonix.engineering.IConstraintSymbolConstants.SYMBOL_AT_MAJOR;
		public const int CURVE_END = com.renvonix.engineering.IConstraintSymbolConstants.SYMBOL_AT_MINOR;
	}
}
