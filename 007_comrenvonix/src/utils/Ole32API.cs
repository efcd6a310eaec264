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

		[DllImport("ole32.dll", EntryPoint = "StgOpenStorage", CharSet = CharSet.Unicode)]
		private static extern int StgOpenStorageOle32(string pwcsName, IStorage pstgPriority, STGM grfMode, IntPtr snbExclude, uint reserved, ref IStorage ppstgOpen);

		[DllImport("ole32.dll", EntryPoint = "StgCreateDocfile", CharSet = CharSet.Unicode)]
		private static extern int StgCreateDocfileOle32(string pwcsName, STGM grfMode, uint reserved, ref IStorage ppstgOpen);

		[DllImport("ole32.dll", EntryPoint = "StgIsStorageFile", CharSet = CharSet.Unicode)]
		private static extern int StgIsStorageFileOle32(string pwcsName);

		// Where ole32 is absent (Mono), the structured storage functions are those of its stand-in (stubs/Ole32).
		public static int StgOpenStorage(string pwcsName, IStorage pstgPriority, STGM grfMode, IntPtr snbExclude, uint reserved, ref IStorage ppstgOpen)
		{
			try
			{
				return StgOpenStorageOle32(pwcsName, pstgPriority, grfMode, snbExclude, reserved, ref ppstgOpen);
			}
			catch (DllNotFoundException)
			{
				object storage;
				int result = Ole32.StructuredStorage.StgOpenStorage(pwcsName, (uint) grfMode, out storage);
				ppstgOpen = (IStorage) storage;
				return result;
			}
		}

		public static int StgCreateDocfile(string pwcsName, STGM grfMode, uint reserved, ref IStorage ppstgOpen)
		{
			try
			{
				return StgCreateDocfileOle32(pwcsName, grfMode, reserved, ref ppstgOpen);
			}
			catch (DllNotFoundException)
			{
				object storage;
				int result = Ole32.StructuredStorage.StgCreateDocfile(pwcsName, (uint) grfMode, out storage);
				ppstgOpen = (IStorage) storage;
				return result;
			}
		}

		public static int StgIsStorageFile(string pwcsName)
		{
			try
			{
				return StgIsStorageFileOle32(pwcsName);
			}
			catch (DllNotFoundException)
			{
				return Ole32.StructuredStorage.StgIsStorageFile(pwcsName);
			}
		}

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
