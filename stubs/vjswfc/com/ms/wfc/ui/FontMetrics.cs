// Stand-in for WFC (com.ms.wfc.ui), written for this project: the measures of a font in pixels, as
// Win32's TEXTMETRIC gives them.
namespace com.ms.wfc.ui
{
	public class FontMetrics
	{
		public int height;
		public int ascent;
		public int descent;
		public int internalLeading;
		public int externalLeading;
		public int averageWidth;
		public int maxWidth;
		public string name;
		public int family;

		/// <summary>FontPitch's value; DEFAULT (0) when not told.</summary>
		public int pitch;

		/// <summary>Measures <paramref name="font"/> on the screen.</summary>
		public FontMetrics(System.Drawing.Font font)
		{
			System.Drawing.FontFamily f = font.FontFamily;
			System.Drawing.FontStyle style = font.Style;
			float emHeight = f.GetEmHeight(style);
			float pixelsPerEm = font.SizeInPoints * 96f / 72f;
			ascent = (int)System.Math.Ceiling(f.GetCellAscent(style) * pixelsPerEm / emHeight);
			descent = (int)System.Math.Ceiling(f.GetCellDescent(style) * pixelsPerEm / emHeight);
			height = ascent + descent;
			internalLeading = System.Math.Max(0, height - (int)System.Math.Round(pixelsPerEm));
			externalLeading = System.Math.Max(0, (int)System.Math.Round(f.GetLineSpacing(style) * pixelsPerEm / emHeight) - height);
			name = f.Name;
			using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(1, 1))
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
			{
				const string sample = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
				System.Drawing.Size all = Font.measureText(g, sample, font, System.Drawing.Size.Empty, System.Windows.Forms.TextFormatFlags.NoPadding);
				averageWidth = (all.Width + sample.Length / 2) / sample.Length;
				maxWidth = Font.measureText(g, "W", font, System.Drawing.Size.Empty, System.Windows.Forms.TextFormatFlags.NoPadding).Width;
			}
		}
	}
}
