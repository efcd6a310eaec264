// Stand-in for WFC (com.ms.wfc.win32), written for this project: the GetDeviceCaps indexes that the code asks for.
namespace com.ms.wfc.win32
{
	public class GraphicsCaps
	{
		public const int HORZSIZE = 4;
		public const int VERTSIZE = 6;
		public const int HORZRES = 8;
		public const int VERTRES = 10;
	}
}
