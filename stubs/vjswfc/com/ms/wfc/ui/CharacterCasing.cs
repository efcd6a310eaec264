// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Case conversion of a text box (System.Windows.Forms.CharacterCasing's values).</summary>
	public class CharacterCasing : global::com.ms.wfc.core.Enum
	{
		public const int NORMAL = 0;

		public const int UPPER = 1;
	}
}
