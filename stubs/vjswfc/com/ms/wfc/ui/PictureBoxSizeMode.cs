// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>How a PictureBox shows its image (System.Windows.Forms.PictureBoxSizeMode's values).</summary>
	public class PictureBoxSizeMode : global::com.ms.wfc.core.Enum
	{
		public const int NORMAL = 0;

		public const int STRETCHIMAGE = 1;

		public const int AUTOSIZE = 2;

		public const int CENTERIMAGE = 3;
	}
}
