// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 WAVEHDR structure (a wave audio buffer header).
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class WAVEHDR
	{
		public int lpData;
		public int dwBufferLength;
		public int dwBytesRecorded;
		public int dwUser;
		public int dwFlags;
		public int dwLoops;
		public int lpNext;
		public int reserved;

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class WAVEHDRHelper
		{
			public int lpData;
			public int dwBufferLength;
			public int dwBytesRecorded;
			public int dwUser;
			public int dwFlags;
			public int dwLoops;
			public int lpNext;
			public int reserved;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			WAVEHDRHelper helper = new WAVEHDRHelper();
			helper.lpData = lpData;
			helper.dwBufferLength = dwBufferLength;
			helper.dwBytesRecorded = dwBytesRecorded;
			helper.dwUser = dwUser;
			helper.dwFlags = dwFlags;
			helper.dwLoops = dwLoops;
			helper.lpNext = lpNext;
			helper.reserved = reserved;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			WAVEHDRHelper helper = (WAVEHDRHelper)urtStruct;
			lpData = helper.lpData;
			dwBufferLength = helper.dwBufferLength;
			dwBytesRecorded = helper.dwBytesRecorded;
			dwUser = helper.dwUser;
			dwFlags = helper.dwFlags;
			dwLoops = helper.dwLoops;
			lpNext = helper.lpNext;
			reserved = helper.reserved;
		}
	}
}
