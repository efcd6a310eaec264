// Plain stand-in for the GDI+ utilities COM library (GDIPLUSUTILSLib), written for this project. It is
// a renderer-side library: glyph information gives each character an advance of 0.6 em (2048 units an
// em) and no outline, and the image calls draw and load nothing, so text lays out without shapes.
namespace GDIPLUSUTILSLib
{
	public class GPContextClass : IGPContext
	{
		private const int UNITS_PER_EM = 2048;

		/// <summary>The flat stream TextFigureUV reads: the character count, then per character its advance and a contour count of 0.</summary>
		public virtual void getGlyphInformation(string text, int hfont, ref System.Array glyphData)
		{
			int[] data = new int[1 + 2 * text.Length];
			data[0] = text.Length;
			for (int i = 0; i < text.Length; i++)
			{
				data[1 + 2 * i] = UNITS_PER_EM * 6 / 10;
				data[2 + 2 * i] = 0;
			}
			glyphData = data;
		}

		public virtual void bltGPImage(int graphicsHandle, int imageHandle, double m11, double m12, double m21, double m22, double dx, double dy)
		{
		}

		public virtual void rotateImage(int targetGraphicsHandle, int sourceImageHandle, int x, int y, double degrees)
		{
		}

		public virtual void loadImageFromMemory(ref sbyte imageBytes, int length, ref int width, ref int height, ref int imageHandle)
		{
			width = 0;
			height = 0;
			imageHandle = 0;
		}

		public virtual void freeImage(int imageHandle)
		{
		}
	}
}
