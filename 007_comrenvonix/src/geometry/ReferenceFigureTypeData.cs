namespace com.renvonix.geometry
{
	/// <summary>
	/// The kinds of reference figure a primitive keeps in its reference figure data, used as keys.
	/// </summary>
	public sealed class ReferenceFigureTypeData
	{
		public static readonly ReferenceFigureTypeData INSTANCE = new ReferenceFigureTypeData();

		public readonly int PRIMARY_REF_FIGURE = 0;

		private ReferenceFigureTypeData()
		{
		}
	}
}
