namespace com.renvonix
{
	/// <summary>
	/// The unit codes that imported (IGES) files carry.
	/// </summary>
	public sealed class ImportConstants
	{
		public const int IMPORT_UNIT_INCH = 1;
		public const int IMPORT_UNIT_MILLIMETER = 2;
		public const int IMPORT_UNIT_FOOT = 4;
		public const int IMPORT_UNIT_METER = 6;
		public const int IMPORT_UNIT_CENTIMETER = 10;

		private ImportConstants()
		{
		}
	}
}
