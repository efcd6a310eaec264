// Part of the ole32 structured storage stand-in: the IStream interface that its streams implement, in ole32's vtable
// order; buffers and results are pointers, as ole32 takes them.
using System;
using System.Runtime.InteropServices;

namespace Ole32
{
	[ComImport]
	[Guid("0000000c-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IStream
	{
		[PreserveSig]
		int Read(IntPtr pv, uint cb, IntPtr pcbRead);

		[PreserveSig]
		int Write(IntPtr pv, uint cb, IntPtr pcbWritten);

		[PreserveSig]
		int Seek(long dlibMove, uint dwOrigin, IntPtr plibNewPosition);

		[PreserveSig]
		int SetSize(long libNewSize);

		[PreserveSig]
		int CopyTo(IntPtr pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten);

		[PreserveSig]
		int Commit(uint grfCommitFlags);

		[PreserveSig]
		int Revert();

		[PreserveSig]
		int LockRegion(long libOffset, long cb, uint dwLockType);

		[PreserveSig]
		int UnlockRegion(long libOffset, long cb, uint dwLockType);

		[PreserveSig]
		int Stat(IntPtr pstatstg, uint grfStatFlag);
	}
}
