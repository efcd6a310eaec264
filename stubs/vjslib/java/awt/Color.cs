// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.awt
{
	/// <summary>java.awt.Color: an sRGB color with alpha.</summary>
	public class Color
	{
		public static readonly Color black = new Color(0, 0, 0);

		private readonly int value;

		/// <summary>An opaque color from red, green and blue, each 0 to 255.</summary>
		public Color(int r, int g, int b)
		{
			value = (255 << 24) | ((r & 255) << 16) | ((g & 255) << 8) | (b & 255);
		}

		/// <summary>The color as ARGB, alpha in the high byte.</summary>
		public virtual int getRGB()
		{
			return value;
		}
	}
}
