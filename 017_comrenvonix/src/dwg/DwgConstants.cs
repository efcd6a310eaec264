namespace com.renvonix.dwg
{
	/// <summary>
	/// The DWG entity kinds that the converters are registered under and that NullConverter
	/// names; the numbers are this project's own, apart from the codes the converters write as
	/// numbers.
	/// </summary>
	public sealed class DwgConstants
	{
		public const int POINT = 201;
		public const int LINE3D = 202;
		public const int FACE3D = 203;
		public const int SOLID = 204;
		public const int TRACE = 205;
		public const int SHAPE = 206;
		public const int REGION = 207;
		public const int SOLID3D = 208;
		public const int ATTRIB = 209;
		public const int ATTRDEF = 210;
		public const int POLYLINE = 211;
		public const int RAY = 212;
		public const int XLINE = 213;
		public const int MTEXT = 214;
		public const int LEADER = 215;
		public const int TOLERANCE = 216;
		public const int MLINE = 217;
		public const int ORDINATE_DIMENSION = 218;

		private DwgConstants()
		{
		}
	}
}
