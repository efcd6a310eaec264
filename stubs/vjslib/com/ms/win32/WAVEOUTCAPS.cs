// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 WAVEOUTCAPS structure (a wave output device's abilities).
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class WAVEOUTCAPS
	{
		public short wMid;
		public short wPid;
		public int vDriverVersion;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
		public string szPname;
		public int dwFormats;
		public short wChannels;
		public short wReserved1;
		public int dwSupport;

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class WAVEOUTCAPSHelper
		{
			public short wMid;
			public short wPid;
			public int vDriverVersion;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
			public string szPname;
			public int dwFormats;
			public short wChannels;
			public short wReserved1;
			public int dwSupport;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			WAVEOUTCAPSHelper helper = new WAVEOUTCAPSHelper();
			helper.wMid = wMid;
			helper.wPid = wPid;
			helper.vDriverVersion = vDriverVersion;
			helper.szPname = szPname;
			helper.dwFormats = dwFormats;
			helper.wChannels = wChannels;
			helper.wReserved1 = wReserved1;
			helper.dwSupport = dwSupport;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			WAVEOUTCAPSHelper helper = (WAVEOUTCAPSHelper)urtStruct;
			wMid = helper.wMid;
			wPid = helper.wPid;
			vDriverVersion = helper.vDriverVersion;
			szPname = helper.szPname;
			dwFormats = helper.dwFormats;
			wChannels = helper.wChannels;
			wReserved1 = helper.wReserved1;
			dwSupport = helper.dwSupport;
		}
	}
}
