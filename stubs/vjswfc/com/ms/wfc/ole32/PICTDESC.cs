// Stand-in for WFC (com.ms.wfc.ole32), written for this project: the OLE description of a picture (its kind and
// handle), as OleCreatePictureIndirect takes it.
namespace com.ms.wfc.ole32
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class PICTDESC
	{
		public const int PICTYPE_BITMAP = 1;

		public int cbSizeofstruct = System.Runtime.InteropServices.Marshal.SizeOf(typeof(PICTDESC));

		public int picType;

		public int handle;

		public int extra1;
	}
}
