using System;
using System.Runtime.InteropServices;

namespace com.renvonix.utils
{
	/// <summary>
	/// The structured storage functions of ole32.
	/// </summary>
	public sealed class Ole32API
	{
		private Ole32API()
		{
		}

		[DllImport("ole32.dll", CharSet = CharSet.Unicode)]
		public static extern int StgOpenStorage(string pwcsName, IStorage pstgPriority, STGM grfMode, IntPtr snbExclude, uint reserved, ref IStorage ppstgOpen);

		[DllImport("ole32.dll", CharSet = CharSet.Unicode)]
		public static extern int StgCreateDocfile(string pwcsName, STGM grfMode, uint reserved, ref IStorage ppstgOpen);

		[DllImport("ole32.dll", CharSet = CharSet.Unicode)]
		public static extern int StgIsStorageFile(string pwcsName);

		[DllImport("ole32.dll", EntryPoint = "CoCreateInstance", PreserveSig = false)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		private static extern object CoCreateInstance(ref System.Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, CLSCTX dwClsContext, ref System.Guid riid);

		/// <summary>Creates an instance of the COM class clsid, asking it for the interface iid.</summary>
		public static object CoCreateInstance(System.Guid clsid, object outer, CLSCTX context, System.Guid iid)
		{
			return CoCreateInstance(ref clsid, outer, context, ref iid);
		}
	}
}
