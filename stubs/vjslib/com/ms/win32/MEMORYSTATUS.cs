// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 MEMORYSTATUS structure.
namespace com.ms.win32
{
	public class MEMORYSTATUS
	{
		public int dwLength;
		public int dwMemoryLoad;
		public int dwTotalPhys;
		public int dwAvailPhys;
		public int dwTotalPageFile;
		public int dwAvailPageFile;
		public int dwTotalVirtual;
		public int dwAvailVirtual;
	}
}
