// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 SYSTEM_INFO structure.
namespace com.ms.win32
{
	public class SYSTEM_INFO
	{
		public short wProcessorArchitecture;
		public short wReserved;
		public int dwPageSize;
		public int lpMinimumApplicationAddress;
		public int lpMaximumApplicationAddress;
		public int dwActiveProcessorMask;
		public int dwNumberOfProcessors;
		public int dwProcessorType;
		public int dwAllocationGranularity;
		public short wProcessorLevel;
		public short wProcessorRevision;
	}
}
