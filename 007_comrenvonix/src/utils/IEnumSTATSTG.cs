using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace com.renvonix.utils
{
	/// <summary>
	/// The ole32 IEnumSTATSTG interface: lists the elements (streams and storages) of an IStorage.
	/// </summary>
	[ComImport]
	[Guid("0000000d-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumSTATSTG
	{
		/// <summary>Returns 0 (S_OK) when celt elements were fetched, 1 (S_FALSE) when fewer.</summary>
		[PreserveSig]
		int Next(uint celt, [MarshalAs(UnmanagedType.LPArray), Out] System.Runtime.InteropServices.ComTypes.STATSTG[] rgelt, out uint pceltFetched);
	}
}
