// Stand-in for WFC (com.ms.wfc.ui), written for this project: the kinds of font that FontDescriptor.type names.
namespace com.ms.wfc.ui
{
	public class FontType
	{
		public const int DEVICE = 2;
		public const int TRUETYPE = 4;
	}
}
