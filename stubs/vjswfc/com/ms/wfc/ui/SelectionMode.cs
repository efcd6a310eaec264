// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>How many items a list selects (System.Windows.Forms.SelectionMode's values).</summary>
	public class SelectionMode : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int ONE = 1;

		public const int MULTISIMPLE = 2;

		public const int MULTIEXTENDED = 3;

		public const int MULTI_EXTENDED = MULTIEXTENDED;
	}
}
