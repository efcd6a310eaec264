namespace com.renvonix.engineering.app
{
	/// <summary>
	/// The renderer's preloaded textures of the constraint symbols, by number, as
	/// FrameAdapter.newPreloadedBillboardMesh takes them (DXUTILSLib.PreloadedTextureIDs). The
	/// sketch node and hot spot textures use the numbers below 64, so the symbols start there:
	/// the small images first, then the large ones, in the same order.
	/// </summary>
	public interface IImageDefinitions
	{
		public const int CONSTRAINT_symbol_HORIZONTAL_SMALL = 64;
		public const int CONSTRAINT_symbol_VERTICAL_SMALL = 65;
		public const int CONSTRAINT_symbol_CONCENTRIC_SMALL = 66;
		public const int CONSTRAINT_symbol_TANGENT_SMALL = 67;
		public const int CONSTRAINT_symbol_CORADIAL_SMALL = 68;
		public const int CONSTRAINT_symbol_PERPENDICULAR_SMALL = 69;
		public const int CONSTRAINT_symbol_COLLINEAR_SMALL = 70;
		public const int CONSTRAINT_symbol_PARALLEL_SMALL = 71;
		public const int CONSTRAINT_symbol_INTERSECTION_SMALL = 72;
		public const int CONSTRAINT_symbol_EQUAL_SMALL = 73;
		public const int CONSTRAINT_symbol_MIDPOINT_SMALL = 74;
		public const int CONSTRAINT_symbol_COINCIDENT_SMALL = 75;
		public const int CONSTRAINT_symbol_SYMMETRIC_SMALL = 76;
		public const int CONSTRAINT_symbol_FIXED_SMALL = 77;
		public const int CONSTRAINT_symbol_ASSOCIATION_SMALL = 78;
		public const int CONSTRAINT_symbol_AT_POINT_SMALL = 79;
		public const int CONSTRAINT_symbol_TANGENT_AT_POINT_SMALL = 80;
		public const int CONSTRAINT_symbol_FIXEDDIRECTION_SMALL = 81;
		public const int CONSTRAINT_symbol_HORIZONTAL_LARGE = 82;
		public const int CONSTRAINT_symbol_VERTICAL_LARGE = 83;
		public const int CONSTRAINT_symbol_CONCENTRIC_LARGE = 84;
		public const int CONSTRAINT_symbol_TANGENT_LARGE = 85;
		public const int CONSTRAINT_symbol_CORADIAL_LARGE = 86;
		public const int CONSTRAINT_symbol_PERPENDICULAR_LARGE = 87;
		public const int CONSTRAINT_symbol_COLLINEAR_LARGE = 88;
		public const int CONSTRAINT_symbol_PARALLEL_LARGE = 89;
		public const int CONSTRAINT_symbol_INTERSECTION_LARGE = 90;
		public const int CONSTRAINT_symbol_EQUAL_LARGE = 91;
		public const int CONSTRAINT_symbol_MIDPOINT_LARGE = 92;
		public const int CONSTRAINT_symbol_COINCIDENT_LARGE = 93;
		public const int CONSTRAINT_symbol_SYMMETRIC_LARGE = 94;
		public const int CONSTRAINT_symbol_FIXED_LARGE = 95;
		public const int CONSTRAINT_symbol_ASSOCIATION_LARGE = 96;
		public const int CONSTRAINT_symbol_AT_POINT_LARGE = 97;
		public const int CONSTRAINT_symbol_TANGENT_AT_POINT_LARGE = 98;
		public const int CONSTRAINT_symbol_FIXEDDIRECTION_LARGE = 99;
	}
}
