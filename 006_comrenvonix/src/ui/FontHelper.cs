namespace com.renvonix.ui
{
	/// <summary>
	/// Font helpers of the text pages.
	/// </summary>
	public class FontHelper
	{
		/// <summary>
		/// The point sizes offered in font size lists: the sizes every outline font draws well,
		/// as the standard font dialog lists them.
		/// </summary>
		public static int[] getSafeFontSizes()
		{
			return new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
		}
	}
}
