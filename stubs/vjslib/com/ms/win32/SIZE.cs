// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 SIZE structure.
namespace com.ms.win32
{
	public class SIZE
	{
		public int cx;

		public int cy;

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class SIZEHelper
		{
			public int cx;

			public int cy;
		}

		/// <summary>A new SIZE holding the helper's values.</summary>
		public static object toJavaStruct(object urtStruct)
		{
			SIZE result = new SIZE();
			result.copyToJavaStruct(urtStruct);
			return result;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			SIZEHelper helper = new SIZEHelper();
			helper.cx = cx;
			helper.cy = cy;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			SIZEHelper helper = (SIZEHelper)urtStruct;
			cx = helper.cx;
			cy = helper.cy;
		}
	}
}
