// Part of the ole32 structured storage stand-in: the IEnumSTATSTG interface of its element lists (Next, the member
// callers use).
using System;
using System.Runtime.InteropServices;

namespace Ole32
{
	[ComImport]
	[Guid("0000000d-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumSTATSTG
	{
		[PreserveSig]
		int Next(uint celt, IntPtr rgelt, IntPtr pceltFetched);
	}
}
