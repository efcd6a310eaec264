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
		private static extern object CoCreateInstance(ref Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, CLSCTX dwClsContext, ref Guid riid);

		/// <summary>Creates an instance of the COM class clsid, asking it for the interface iid.</summary>
		public static object CoCreateInstance(Guid clsid, object outer, CLSCTX context, Guid iid)
		{
			return CoCreateInstance(ref clsid, outer, context, ref iid);
		}
	}
}
