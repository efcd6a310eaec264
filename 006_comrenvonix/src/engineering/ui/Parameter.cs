namespace com.renvonix.engineering.ui
{
	/// <summary>
	/// Parameter types beyond IParametricsConstants' TYPE_ values whose text EquationDecorator
	/// passes through unchanged.
	/// </summary>
	public class Parameter
	{
		public const int STRING_PARAMETER = 4;
		public const int FORMLOCKED_PARAMETER = 5;
	}
}
