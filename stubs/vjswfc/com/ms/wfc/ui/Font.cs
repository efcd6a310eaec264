// Stand-in for WFC (com.ms.wfc.ui), written for this project: a font over System.Drawing.Font.
namespace com.ms.wfc.ui
{
	public class Font
	{
		public static readonly Font DEFAULT_GUI = new Font(System.Drawing.SystemFonts.DefaultFont);

		private readonly System.Drawing.Font value;

		private int handle;

		public Font(System.Drawing.Font value)
		{
			this.value = value;
		}

		/// <summary>The font of a handle from the stand-in's handle table (Windows.CreateFont).</summary>
		public Font(int handle) : this(((Font)global::com.ms.wfc.win32.Windows.fromHandle(handle)).value)
		{
			this.handle = handle;
		}

		public Font(string name, float size)
		{
			value = new System.Drawing.Font(name, size);
		}

		public virtual System.Drawing.Font toSystem()
		{
			return value;
		}

		/// <summary>The most pixels an em of text spans on a device here, the widest surface that cairo draws on: FreeType, under
		/// libgdiplus, realizes no em of about twice that, and the face then fails every later text of the program
		/// (GenericError). Windows measures and draws an outline font of any size.</summary>
		internal const float MaxEmPixels = 32767f;

		/// <summary>The pixels of the em at which libgdiplus realizes <paramref name="font"/> on <paramref name="g"/>: its size on
		/// the device times the transform's scale, and once more that scale where the transform magnifies.</summary>
		internal static float emPixels(System.Drawing.Graphics g, System.Drawing.Font font)
		{
			using (System.Drawing.Drawing2D.Matrix transform = g.Transform)
			{
				float[] m = transform.Elements;
				float scale = (float)System.Math.Sqrt(System.Math.Abs(m[0] * m[3] - m[1] * m[2]));
				return (font.Unit == System.Drawing.GraphicsUnit.Pixel ? font.Size : font.SizeInPoints * g.DpiY / 72f) * scale * System.Math.Max(1f, scale);
			}
		}

		/// <summary>The text's size as TextRenderer measures it; a font whose em passes MaxEmPixels on <paramref name="g"/> is
		/// measured at the size that brings it to MaxEmPixels, and the measure scaled back up, as an outline's measures scale.</summary>
		internal static System.Drawing.Size measureText(System.Drawing.Graphics g, string text, System.Drawing.Font font, System.Drawing.Size proposed, System.Windows.Forms.TextFormatFlags flags)
		{
			float k = emPixels(g, font) / MaxEmPixels;
			if (!(k > 1))
			{
				return System.Windows.Forms.TextRenderer.MeasureText(g, text, font, proposed, flags);
			}
			using (System.Drawing.Font fitting = new System.Drawing.Font(font.FontFamily, font.Size / k, font.Style, font.Unit))
			{
				System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(g, text, fitting, new System.Drawing.Size((int)(proposed.Width / k), (int)(proposed.Height / k)), flags);
				return new System.Drawing.Size((int)System.Math.Round(size.Width * k), (int)System.Math.Round(size.Height * k));
			}
		}

		public virtual string getName()
		{
			return value.Name;
		}

		public virtual float getSize()
		{
			return value.Size;
		}

		public virtual int getHandle() => getHandle(null);

		/// <summary>A handle of this font in the stand-in's handle table (com.ms.wfc.win32.Windows), for SelectObject.</summary>
		public virtual int getHandle(Graphics g)
		{
			if (handle == 0)
			{
				handle = global::com.ms.wfc.win32.Windows.register(this);
			}
			return handle;
		}

		public override bool Equals(object obj)
		{
			Font f = obj as Font;
			return f != null && f.value.Equals(value);
		}

		public override int GetHashCode()
		{
			return value.GetHashCode();
		}

		/// <summary>The system's fixed-pitch font.</summary>
		public static readonly Font SYSTEM_FIXED = new Font(new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f));

		/// <summary>A font of a size in <paramref name="units"/> (FontSize's values: POINTS, or PIXELS, else points), a Win32 weight (700 and more is bold) and the given italic, underline and strikeout; character set and pitch are left to the family.</summary>
		public Font(string name, float size, int units, int weight, bool italic, bool underline, bool strikeout, int charSet, int pitch)
		{
			System.Drawing.FontStyle style = (weight >= FontWeight.BOLD ? System.Drawing.FontStyle.Bold : 0) | (italic ? System.Drawing.FontStyle.Italic : 0) | (underline ? System.Drawing.FontStyle.Underline : 0) | (strikeout ? System.Drawing.FontStyle.Strikeout : 0);
			value = new System.Drawing.Font(name, size, style, units == FontSize.PIXELS ? System.Drawing.GraphicsUnit.Pixel : System.Drawing.GraphicsUnit.Point);
		}

		/// <summary>As the nine-argument form, with the default character set and pitch.</summary>
		public Font(string name, float size, int units, int weight, bool italic, bool underline, bool strikeout)
			: this(name, size, units, weight, italic, underline, strikeout, 1, 0)
		{
		}

		/// <summary>The size in the given units (FontSize.PIXELS or FontSize.POINTS), converted at 96 pixels an inch.</summary>
		public virtual float getSize(int units)
		{
			float points = value.SizeInPoints;
			return units == FontSize.PIXELS ? points * 96f / 72f : points;
		}

		/// <summary>Turning of the text in tenths of a degree (given to the ten-argument constructor, else 0).</summary>
		public virtual int getOrientation()
		{
			return orientation;
		}

		public virtual void dispose()
		{
			value.Dispose();
		}

		/// <summary>A font of a size in points with FontStyle's bits.</summary>
		public Font(string name, float size, int style)
		{
			value = new System.Drawing.Font(name, size, (System.Drawing.FontStyle)style);
		}

		public virtual FontMetrics getFontMetrics()
		{
			return new FontMetrics(value);
		}

		/// <summary>The same face at another size, in units (FontSize's values: PIXELS, else points).</summary>
		public Font(Font font, float size, int units)
		{
			value = new System.Drawing.Font(font.value.FontFamily, size, font.value.Style, units == FontSize.PIXELS ? System.Drawing.GraphicsUnit.Pixel : System.Drawing.GraphicsUnit.Point);
		}

		/// <summary>The same face and size with another Win32 weight (700 and more is bold), italic, underline and strikeout.</summary>
		public Font(Font font, int weight, bool italic, bool underline, bool strikeout)
		{
			System.Drawing.FontStyle style = (weight >= FontWeight.BOLD ? System.Drawing.FontStyle.Bold : 0) | (italic ? System.Drawing.FontStyle.Italic : 0) | (underline ? System.Drawing.FontStyle.Underline : 0) | (strikeout ? System.Drawing.FontStyle.Strikeout : 0);
			value = new System.Drawing.Font(font.value.FontFamily, font.value.Size, style, font.value.Unit);
		}

		public virtual bool getBold()
		{
			return value.Bold;
		}

		public virtual bool getItalic()
		{
			return value.Italic;
		}

		public virtual bool getUnderline()
		{
			return value.Underline;
		}

		public virtual bool getStrikeout()
		{
			return value.Strikeout;
		}

		/// <summary>The Win32 weight: BOLD or NORMAL.</summary>
		public virtual int getWeight()
		{
			return value.Bold ? FontWeight.BOLD : FontWeight.NORMAL;
		}

		/// <summary>The units of getSize(): FontSize.PIXELS or FontSize.POINTS.</summary>
		public virtual int getUnits()
		{
			return value.Unit == System.Drawing.GraphicsUnit.Pixel ? FontSize.PIXELS : FontSize.POINTS;
		}

		/// <summary>The family (FontFamily's values) that the font was made with, else the one of its face: ROMAN for the serif face, MODERN for the fixed-pitch one, SWISS for the sans serif one, else DONTCARE.</summary>
		public virtual int getFamily()
		{
			if (family >= 0)
			{
				return family;
			}
			string name = value.FontFamily.Name;
			if (name == System.Drawing.FontFamily.GenericSerif.Name)
			{
				return FontFamily.ROMAN;
			}
			if (name == System.Drawing.FontFamily.GenericMonospace.Name)
			{
				return FontFamily.MODERN;
			}
			return name == System.Drawing.FontFamily.GenericSansSerif.Name ? FontFamily.SWISS : FontFamily.DONTCARE;
		}

		private int family = -1;

		private int pitch = FontPitch.DEFAULT;

		private int orientation;

		/// <summary>The pitch (FontPitch's values) that the font was made with, else FIXED for the fixed-pitch face and DEFAULT for others.</summary>
		public virtual int getPitch()
		{
			if (pitch == FontPitch.DEFAULT && value.FontFamily.Name == System.Drawing.FontFamily.GenericMonospace.Name)
			{
				return FontPitch.FIXED;
			}
			return pitch;
		}

		private static System.Drawing.FontFamily faceOf(int family, int pitch)
		{
			if (family == FontFamily.MODERN || pitch == FontPitch.FIXED)
			{
				return System.Drawing.FontFamily.GenericMonospace;
			}
			return family == FontFamily.ROMAN ? System.Drawing.FontFamily.GenericSerif : System.Drawing.FontFamily.GenericSansSerif;
		}

		/// <summary>A font of the family's face (FontFamily's and FontPitch's values) in the given size, units, weight and style, turned by <paramref name="orientation"/> tenths of a degree.</summary>
		public Font(int family, int pitch, float size, int units, int weight, bool italic, bool underline, bool strikeout, int charSet, int orientation)
		{
			System.Drawing.FontStyle style = (weight >= FontWeight.BOLD ? System.Drawing.FontStyle.Bold : 0) | (italic ? System.Drawing.FontStyle.Italic : 0) | (underline ? System.Drawing.FontStyle.Underline : 0) | (strikeout ? System.Drawing.FontStyle.Strikeout : 0);
			value = new System.Drawing.Font(faceOf(family, pitch), size, style, units == FontSize.PIXELS ? System.Drawing.GraphicsUnit.Pixel : System.Drawing.GraphicsUnit.Point);
			this.family = family;
			this.pitch = pitch;
			this.orientation = orientation;
		}

		/// <summary>A font matching the metrics: their face when named, else the face of their family and pitch, at their height in pixels.</summary>
		public Font(FontMetrics metrics)
			: this(metrics.family, metrics.pitch, metrics.height, FontSize.PIXELS, FontWeight.NORMAL, false, false, false)
		{
			if (!string.IsNullOrEmpty(metrics.name))
			{
				value = new System.Drawing.Font(metrics.name, metrics.height, System.Drawing.GraphicsUnit.Pixel);
			}
		}

		public Font(int family, int pitch, float size, int units, int weight, bool italic, bool underline, bool strikeout)
			: this(family, pitch, size, units, weight, italic, underline, strikeout, 1, 0)
		{
		}

		/// <summary>The same face at another size in units, with another weight, italic, underline and strikeout.</summary>
		public Font(Font font, float size, int units, int weight, bool italic, bool underline, bool strikeout)
			: this(font.getName(), size, units, weight, italic, underline, strikeout)
		{
		}

		public virtual int getCharacterSet()
		{
			return value.GdiCharSet;
		}

		public virtual float getSizeInPoints()
		{
			return value.SizeInPoints;
		}

	}
}
