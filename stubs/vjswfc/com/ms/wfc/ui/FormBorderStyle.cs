// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A form's border (System.Windows.Forms.FormBorderStyle's values).</summary>
	public class FormBorderStyle : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int FIXED_SINGLE = 1;

		public const int FIXED_3D = 2;

		public const int FIXED_DIALOG = 3;

		public const int SIZABLE = 4;

		public const int FIXED_TOOLWINDOW = 5;

		public const int SIZABLE_TOOLWINDOW = 6;
	}
}
