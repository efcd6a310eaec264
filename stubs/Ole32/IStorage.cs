// Part of the ole32 structured storage stand-in: the IStorage interface that its storages implement, in ole32's
// vtable order up to EnumElements (the members callers use); interface pointers are handed out as IntPtr slots.
using System;
using System.Runtime.InteropServices;

namespace Ole32
{
	[ComImport]
	[Guid("0000000b-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStorage
	{
		[PreserveSig]
		int CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, IntPtr ppstm);

		[PreserveSig]
		int OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, IntPtr ppstm);

		[PreserveSig]
		int CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, IntPtr ppstg);

		[PreserveSig]
		int OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, IntPtr ppstg);

		[PreserveSig]
		int CopyTo(uint ciidExclude, IntPtr rgiidExclude, IntPtr snbExclude, IntPtr pstgDest);

		[PreserveSig]
		int MoveElementTo([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr pstgDest, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName, uint grfFlags);

		[PreserveSig]
		int Commit(uint grfCommitFlags);

		[PreserveSig]
		int Revert();

		[PreserveSig]
		int EnumElements(uint reserved1, IntPtr reserved2, uint reserved3, IntPtr ppenum);
	}
}
