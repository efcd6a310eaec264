// Stand-in for WFC (com.ms.wfc.ui), written for this project: how drawn pixels combine with the target's,
// as a Win32 ternary raster operation code.
namespace com.ms.wfc.ui
{
	public class RasterOp
	{
		/// <summary>The target is left as it is (DSTCOPY).</summary>
		public static readonly RasterOp TARGET = new RasterOp(0x00AA0029);

		/// <summary>The brush is drawn where the image has pixels (PATCOPY through the image's shape).</summary>
		public static readonly RasterOp BRUSH = new RasterOp(0x00F00021);

		/// <summary>The image is copied over the target (SRCCOPY).</summary>
		public static readonly RasterOp SOURCE = new RasterOp(0x00CC0020);

		private readonly int rop;

		private RasterOp(int rop)
		{
			this.rop = rop;
		}

		/// <summary>Both operations at once: their pixels ANDed (for BRUSH and SOURCE, MERGECOPY's 0xC0);
		/// Graphics draws such a combination as the plain image.</summary>
		public virtual RasterOp andWith(RasterOp other)
		{
			return new RasterOp(rop & other.rop);
		}
	}
}
