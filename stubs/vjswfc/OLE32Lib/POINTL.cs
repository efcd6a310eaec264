// Stand-in for the OLE32 interop library (OLE32Lib) that WFC's ole32 classes use, written for this project: the
// POINTL structure in its native layout.
namespace OLE32Lib
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class POINTL
	{
		public int x;

		public int y;
	}
}
