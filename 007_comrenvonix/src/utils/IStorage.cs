using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace com.renvonix.utils
{
	/// <summary>
	/// The ole32 IStorage interface of a structured storage (compound) file, in its vtable order.
	/// </summary>
	[ComImport]
	[Guid("0000000b-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStorage
	{
		[PreserveSig]
		int CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, [In, Out] ref IStream ppstm);

		[PreserveSig]
		int OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, [In, Out] ref IStream ppstm);

		[PreserveSig]
		int CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, [In, Out] ref IStorage ppstg);

		[PreserveSig]
		int OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, [In, Out] ref IStorage ppstg);

		[PreserveSig]
		int CopyTo(uint ciidExclude, IntPtr rgiidExclude, IntPtr snbExclude, IStorage pstgDest);

		[PreserveSig]
		int MoveElementTo([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgDest, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName, uint grfFlags);

		[PreserveSig]
		int Commit(uint grfCommitFlags);

		[PreserveSig]
		int Revert();

		[PreserveSig]
		int EnumElements(uint reserved1, IntPtr reserved2, uint reserved3, out IEnumSTATSTG ppenum);
	}
}
