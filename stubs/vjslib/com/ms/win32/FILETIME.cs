// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 FILETIME structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class FILETIME
	{
		public int dwLowDateTime;
		public int dwHighDateTime;

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class FILETIMEHelper
		{
			public int dwLowDateTime;
			public int dwHighDateTime;
		}

		/// <summary>A new FILETIME holding the helper's values.</summary>
		public static object toJavaStruct(object urtStruct)
		{
			FILETIME fileTime = new FILETIME();
			fileTime.copyToJavaStruct(urtStruct);
			return fileTime;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			FILETIMEHelper helper = new FILETIMEHelper();
			helper.dwLowDateTime = dwLowDateTime;
			helper.dwHighDateTime = dwHighDateTime;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			FILETIMEHelper helper = (FILETIMEHelper)urtStruct;
			dwLowDateTime = helper.dwLowDateTime;
			dwHighDateTime = helper.dwHighDateTime;
		}
	}
}
