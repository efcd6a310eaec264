// Stand-in for the J# runtime (com.ms.win32), written for this project: the Win32 RECT structure.
namespace com.ms.win32
{
	public class RECT
	{
		public int left;

		public int top;

		public int right;

		public int bottom;

		public RECT()
		{
		}

		public RECT(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		/// <summary>The blittable copy that J#'s platform-invoke wrappers pass to native code.</summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public class RECTHelper
		{
			public int left;

			public int top;

			public int right;

			public int bottom;
		}

		/// <summary>A new RECT holding the helper's values.</summary>
		public static object toJavaStruct(object urtStruct)
		{
			RECT result = new RECT();
			result.copyToJavaStruct(urtStruct);
			return result;
		}

		/// <summary>A helper holding this structure's values, for a platform-invoke call.</summary>
		public object getUrtStruct()
		{
			RECTHelper helper = new RECTHelper();
			helper.left = left;
			helper.top = top;
			helper.right = right;
			helper.bottom = bottom;
			return helper;
		}

		/// <summary>Takes back the values that a platform-invoke call left in the helper.</summary>
		public void copyToJavaStruct(object urtStruct)
		{
			RECTHelper helper = (RECTHelper)urtStruct;
			left = helper.left;
			top = helper.top;
			right = helper.right;
			bottom = helper.bottom;
		}
	}
}
