// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 OSVERSIONINFO structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class OSVERSIONINFO
	{
		public int dwOSVersionInfoSize;
		public int dwMajorVersion;
		public int dwMinorVersion;
		public int dwBuildNumber;
		public int dwPlatformId;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
		public string szCSDVersion;

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class OSVERSIONINFOHelper
		{
			public int dwOSVersionInfoSize;
			public int dwMajorVersion;
			public int dwMinorVersion;
			public int dwBuildNumber;
			public int dwPlatformId;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
			public string szCSDVersion;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			OSVERSIONINFOHelper helper = new OSVERSIONINFOHelper();
			helper.dwOSVersionInfoSize = dwOSVersionInfoSize;
			helper.dwMajorVersion = dwMajorVersion;
			helper.dwMinorVersion = dwMinorVersion;
			helper.dwBuildNumber = dwBuildNumber;
			helper.dwPlatformId = dwPlatformId;
			helper.szCSDVersion = szCSDVersion;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			OSVERSIONINFOHelper helper = (OSVERSIONINFOHelper)urtStruct;
			dwOSVersionInfoSize = helper.dwOSVersionInfoSize;
			dwMajorVersion = helper.dwMajorVersion;
			dwMinorVersion = helper.dwMinorVersion;
			dwBuildNumber = helper.dwBuildNumber;
			dwPlatformId = helper.dwPlatformId;
			szCSDVersion = helper.szCSDVersion;
		}
	}
}
