// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 SECURITY_ATTRIBUTES structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class SECURITY_ATTRIBUTES
	{
		public int nLength;
		public int lpSecurityDescriptor;
		public bool bInheritHandle;

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class SECURITY_ATTRIBUTESHelper
		{
			public int nLength;
			public int lpSecurityDescriptor;
			public bool bInheritHandle;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			SECURITY_ATTRIBUTESHelper helper = new SECURITY_ATTRIBUTESHelper();
			helper.nLength = nLength;
			helper.lpSecurityDescriptor = lpSecurityDescriptor;
			helper.bInheritHandle = bInheritHandle;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			SECURITY_ATTRIBUTESHelper helper = (SECURITY_ATTRIBUTESHelper)urtStruct;
			nLength = helper.nLength;
			lpSecurityDescriptor = helper.lpSecurityDescriptor;
			bInheritHandle = helper.bInheritHandle;
		}
	}
}
