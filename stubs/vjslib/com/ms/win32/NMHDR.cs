// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 NMHDR structure, the header of a
// WM_NOTIFY message.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class NMHDR
	{
		public int hwndFrom;

		public int idFrom;

		public int code;

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class NMHDRHelper
		{
			public int hwndFrom;

			public int idFrom;

			public int code;
		}

		/// <summary>A new NMHDR holding the helper's values.</summary>
		public static object toJavaStruct(object urtStruct)
		{
			NMHDR result = new NMHDR();
			result.copyToJavaStruct(urtStruct);
			return result;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			NMHDRHelper helper = new NMHDRHelper();
			helper.hwndFrom = hwndFrom;
			helper.idFrom = idFrom;
			helper.code = code;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			NMHDRHelper helper = (NMHDRHelper)urtStruct;
			hwndFrom = helper.hwndFrom;
			idFrom = helper.idFrom;
			code = helper.code;
		}
	}
}
