// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A check box or radio button drawn normally or as a button (System.Windows.Forms.Appearance's values).</summary>
	public class Appearance : global::com.ms.wfc.core.Enum
	{
		public const int NORMAL = 0;

		public const int BUTTON = 1;
	}
}
