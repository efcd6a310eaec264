// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 SHFILEINFO structure.
namespace com.ms.win32
{
	public class SHFILEINFO
	{
		public int hIcon;

		public int iIcon;

		public int dwAttributes;

		public string szDisplayName;

		public string szTypeName;
	}
}
