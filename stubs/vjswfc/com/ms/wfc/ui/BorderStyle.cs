// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A control's border (System.Windows.Forms.BorderStyle's values).</summary>
	public class BorderStyle : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int FIXED_SINGLE = 1;

		public const int FIXED_3D = 2;
	}
}
