// Plain stand-in for the GDI+ utilities COM library (GDIPLUSUTILSLib), written for this project: the
// context interface through which the code measures glyphs and draws, scales, loads and frees images.
namespace GDIPLUSUTILSLib
{
	public interface IGPContext
	{
		void getGlyphInformation(string text, int hfont, ref System.Array glyphData);

		void bltGPImage(int graphicsHandle, int imageHandle, double m11, double m12, double m21, double m22, double dx, double dy);

		void rotateImage(int targetGraphicsHandle, int sourceImageHandle, int x, int y, double degrees);

		void loadImageFromMemory(ref sbyte imageBytes, int length, ref int width, ref int height, ref int imageHandle);

		void freeImage(int imageHandle);
	}
}
