namespace com.renvonix.system.modelRenderer
{
	/// <summary>
	/// Colors the model renderer takes from the system.
	/// </summary>
	public sealed class ColorFactory
	{
		/// <summary>
		/// The system's selection (highlight) color as an ARGB value.
		/// </summary>
		public static readonly int SYSTEM_SELECT_COLOR = System.Drawing.SystemColors.Highlight.ToArgb();

		private ColorFactory()
		{
		}
	}
}
