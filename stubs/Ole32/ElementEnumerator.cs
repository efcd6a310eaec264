// Part of the ole32 structured storage stand-in: the list of a storage's elements (IEnumSTATSTG), taken when the
// caller asks for it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ole32
{
	[ComVisible(true)]
	public class ElementEnumerator : IEnumSTATSTG
	{
		private readonly List<OpenMcdf.EntryInfo> elements;
		private int next;

		internal ElementEnumerator(IEnumerable<OpenMcdf.EntryInfo> elements)
		{
			this.elements = new List<OpenMcdf.EntryInfo>(elements);
		}

		/// <summary>Writes the next celt records at rgelt; S_OK when all celt were there, S_FALSE when fewer.</summary>
		public int Next(uint celt, IntPtr rgelt, IntPtr pceltFetched)
		{
			uint fetched = 0;
			for (; fetched < celt && next < elements.Count; fetched++, next++)
			{
				StatStg.Write(rgelt + (int) fetched * Marshal.SizeOf(typeof(StatStg)), elements[next], 0, 0);
			}
			if (pceltFetched != IntPtr.Zero)
			{
				Marshal.WriteInt32(pceltFetched, (int) fetched);
			}
			return fetched == celt ? StructuredStorage.S_OK : StructuredStorage.S_FALSE;
		}
	}
}
