namespace com.renvonix.dwg
{
	/// <summary>
	/// The DWG entity kinds that the converters are registered under and that NullConverter
	/// names: the library's entity type codes (IDWGConstants), but for the ordinate dimension,
	/// which the library reports as a dimension; its number is this project's own.
	/// </summary>
	public sealed class DwgConstants
	{
		public const int POINT = IDWGConstants.AD_ENT_POINT;
		public const int LINE3D = IDWGConstants.AD_ENT_LINE3D;
		public const int FACE3D = IDWGConstants.AD_ENT_FACE3D;
		public const int SOLID = IDWGConstants.AD_ENT_SOLID;
		public const int TRACE = IDWGConstants.AD_ENT_TRACE;
		public const int SHAPE = IDWGConstants.AD_ENT_SHAPE;
		public const int REGION = IDWGConstants.AD_ENT_REGION;
		public const int SOLID3D = IDWGConstants.AD_ENT_SOLID3D;
		public const int ATTRIB = IDWGConstants.AD_ENT_ATTRIB;
		public const int ATTRDEF = IDWGConstants.AD_ENT_ATTDEF;
		public const int POLYLINE = IDWGConstants.AD_ENT_POLYLINE;
		public const int RAY = IDWGConstants.AD_ENT_RAY;
		public const int XLINE = IDWGConstants.AD_ENT_XLINE;
		public const int MTEXT = IDWGConstants.AD_ENT_MTEXT;
		public const int LEADER = IDWGConstants.AD_ENT_LEADER;
		public const int TOLERANCE = IDWGConstants.AD_ENT_TOLERANCE;
		public const int MLINE = IDWGConstants.AD_ENT_MLINE;
		public const int ORDINATE_DIMENSION = 218;

		private DwgConstants()
		{
		}
	}
}
