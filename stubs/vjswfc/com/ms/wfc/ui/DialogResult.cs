// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The result of a modal form or message box (System.Windows.Forms.DialogResult's values).</summary>
	public class DialogResult : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int OK = 1;

		public const int CANCEL = 2;

		public const int ABORT = 3;

		public const int IGNORE = 5;

		public const int YES = 6;

		public const int NO = 7;
	}
}
