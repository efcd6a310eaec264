// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 INITCOMMONCONTROLSEX structure (which common control classes to register).
namespace com.ms.win32
{
	public class INITCOMMONCONTROLSEX
	{
		public int dwSize = 8;

		public int dwICC;
	}
}
