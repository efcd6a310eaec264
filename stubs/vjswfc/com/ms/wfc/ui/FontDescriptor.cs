// Stand-in for WFC (com.ms.wfc.ui), written for this project: a font installed on the system, as
// Graphics.getFontDescriptors lists it.
namespace com.ms.wfc.ui
{
	public class FontDescriptor
	{
		public string fullName;

		public string name;

		/// <summary>One of the FontType values.</summary>
		public int type;

		public int characterSet;
	}
}
