// Stand-in for WFC (com.ms.wfc.ui), written for this project: a brush for filling; HOLLOW fills nothing.
namespace com.ms.wfc.ui
{
	public class Brush
	{
		public static readonly Brush HOLLOW = new Brush((Color)null);

		/// <summary>Fills nothing (the Win32 NULL_BRUSH, as HOLLOW).</summary>
		public static readonly Brush NULL = HOLLOW;

		/// <summary>The window background colour.</summary>
		public static readonly Brush WINDOW = new Brush(Color.WINDOW);

		private readonly Color color;

		public Brush(Color color)
		{
			this.color = color;
		}

		private readonly Image pattern;

		/// <summary>A brush that tiles the image.</summary>
		public Brush(Image pattern)
		{
			this.pattern = pattern;
		}

		public virtual Color getColor()
		{
			return color;
		}

		/// <summary>The fill, or null for a hollow brush.</summary>
		public virtual System.Drawing.Brush toSystem()
		{
			if (pattern != null)
			{
				return new System.Drawing.TextureBrush(pattern.toSystem());
			}
			return color == null ? null : new System.Drawing.SolidBrush(color.toSystem());
		}

		/// <summary>A brush holds no system resources here; nothing to free.</summary>
		public virtual void dispose()
		{
		}
	}
}
