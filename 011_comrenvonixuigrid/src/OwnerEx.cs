using com.ms.wfc.ui;
using com.ms.vjsharp.cor;


namespace com.renvonix.ui.grid
{
	/// <summary>
	/// Declares no members and is marked with JavaFlags only.
	/// </summary>
	[JavaFlags(32)]
	public class OwnerEx
	{
		/// <summary>
		/// The licensee of the named component, or "" when it has none. No licence record of the
		/// component ships with the program, so none is found.
		/// </summary>
		public static string getName(string component)
		{
			return "";
		}
	}
}
