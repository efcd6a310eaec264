// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 OVERLAPPED structure.
namespace com.ms.win32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class OVERLAPPED
	{
		public int Internal;
		public int InternalHigh;
		public int Offset;
		public int OffsetHigh;
		public int hEvent;

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class OVERLAPPEDHelper
		{
			public int Internal;
			public int InternalHigh;
			public int Offset;
			public int OffsetHigh;
			public int hEvent;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			OVERLAPPEDHelper helper = new OVERLAPPEDHelper();
			helper.Internal = Internal;
			helper.InternalHigh = InternalHigh;
			helper.Offset = Offset;
			helper.OffsetHigh = OffsetHigh;
			helper.hEvent = hEvent;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			OVERLAPPEDHelper helper = (OVERLAPPEDHelper)urtStruct;
			Internal = helper.Internal;
			InternalHigh = helper.InternalHigh;
			Offset = helper.Offset;
			OffsetHigh = helper.OffsetHigh;
			hEvent = helper.hEvent;
		}
	}
}
