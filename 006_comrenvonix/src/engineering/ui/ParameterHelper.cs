namespace com.renvonix.engineering.ui
{
	/// <summary>
	/// Length and mass parameter types, after Parameter's own.
	/// </summary>
	public class ParameterHelper
	{
		public const int LENGTH_PARAMETER = 6;
		public const int MASS_PARAMETER = 7;
	}
}
