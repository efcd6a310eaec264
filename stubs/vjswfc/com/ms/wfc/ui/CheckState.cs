// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The state of a check box (System.Windows.Forms.CheckState's values).</summary>
	public class CheckState : global::com.ms.wfc.core.Enum
	{
		public const int UNCHECKED = 0;

		public const int CHECKED = 1;

		public const int INDETERMINATE = 2;

		public static bool valid(int value)
		{
			return value >= UNCHECKED && value <= INDETERMINATE;
		}
	}
}
