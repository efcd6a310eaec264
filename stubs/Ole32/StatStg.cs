// Part of the ole32 structured storage stand-in: the STATSTG record that Stat and IEnumSTATSTG.Next write for callers,
// in ole32's layout.
using System;
using System.Runtime.InteropServices;

namespace Ole32
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct StatStg
	{
		public const int STGTY_STORAGE = 1;
		public const int STGTY_STREAM = 2;
		public const uint STATFLAG_NONAME = 1;

		public IntPtr pwcsName;
		public int type;
		public long cbSize;
		public long mtime;
		public long ctime;
		public long atime;
		public uint grfMode;
		public uint grfLocksSupported;
		public Guid clsid;
		public uint grfStateBits;
		public uint reserved;

		/// <summary>Writes the record of an element at pointer; its name is the caller's to free (CoTaskMemFree).</summary>
		public static void Write(IntPtr pointer, string name, int type, long size, uint grfMode, uint grfStatFlag)
		{
			StatStg stat = new StatStg();
			stat.pwcsName = grfStatFlag == STATFLAG_NONAME ? IntPtr.Zero : Marshal.StringToCoTaskMemUni(name);
			stat.type = type;
			stat.cbSize = size;
			stat.grfMode = grfMode;
			Marshal.StructureToPtr(stat, pointer, false);
		}

		public static void Write(IntPtr pointer, OpenMcdf.EntryInfo info, uint grfMode, uint grfStatFlag)
		{
			Write(pointer, info.Name, info.Type == OpenMcdf.EntryType.Storage ? STGTY_STORAGE : STGTY_STREAM, info.Length, grfMode, grfStatFlag);
		}
	}
}
