// Stand-in for WFC (com.ms.wfc.ui), written for this project: a colour over System.Drawing.Color.
// Its int form is the Win32 COLORREF (0x00BBGGRR), as WFC's.
namespace com.ms.wfc.ui
{
	public class Color
	{
		public static readonly Color ACTIVECAPTION = new Color(System.Drawing.SystemColors.ActiveCaption);
		public static readonly Color ACTIVECAPTIONTEXT = new Color(System.Drawing.SystemColors.ActiveCaptionText);
		public static readonly Color CONTROL = new Color(System.Drawing.SystemColors.Control);
		public static readonly Color CONTROLDARK = new Color(System.Drawing.SystemColors.ControlDark);
		public static readonly Color CONTROLDARKDARK = new Color(System.Drawing.SystemColors.ControlDarkDark);
		public static readonly Color CONTROLLIGHT = new Color(System.Drawing.SystemColors.ControlLight);
		public static readonly Color CONTROLLIGHTLIGHT = new Color(System.Drawing.SystemColors.ControlLightLight);
		public static readonly Color CONTROLTEXT = new Color(System.Drawing.SystemColors.ControlText);
		public static readonly Color GRAYTEXT = new Color(System.Drawing.SystemColors.GrayText);
		public static readonly Color HIGHLIGHT = new Color(System.Drawing.SystemColors.Highlight);
		public static readonly Color HIGHLIGHTTEXT = new Color(System.Drawing.SystemColors.HighlightText);
		public static readonly Color INFOTEXT = new Color(System.Drawing.SystemColors.InfoText);
		public static readonly Color SCROLLBAR = new Color(System.Drawing.SystemColors.ScrollBar);
		public static readonly Color WINDOW = new Color(System.Drawing.SystemColors.Window);
		public static readonly Color WINDOWTEXT = new Color(System.Drawing.SystemColors.WindowText);
		public static readonly Color BLACK = new Color(System.Drawing.Color.Black);
		public static readonly Color BLUE = new Color(System.Drawing.Color.Blue);
		public static readonly Color DARKGRAY = new Color(System.Drawing.Color.DarkGray);
		public static readonly Color GRAY = new Color(System.Drawing.Color.Gray);
		public static readonly Color GREEN = new Color(System.Drawing.Color.Green);
		public static readonly Color LIGHTGRAY = new Color(System.Drawing.Color.LightGray);
		public static readonly Color RED = new Color(System.Drawing.Color.Red);
		public static readonly Color WHITE = new Color(System.Drawing.Color.White);
		public static readonly Color YELLOW = new Color(System.Drawing.Color.Yellow);
		public static readonly Color AQUA = new Color(System.Drawing.Color.Aqua);
		public static readonly Color CYAN = new Color(System.Drawing.Color.Cyan);
		public static readonly Color LIME = new Color(System.Drawing.Color.Lime);
		public static readonly Color MAGENTA = new Color(System.Drawing.Color.Magenta);
		public static readonly Color PURPLE = new Color(System.Drawing.Color.Purple);
		public static readonly Color WHITESMOKE = new Color(System.Drawing.Color.WhiteSmoke);
		public static readonly Color TRANSPARENT = new Color(System.Drawing.Color.Transparent);

		private readonly System.Drawing.Color value;

		public Color(System.Drawing.Color value)
		{
			this.value = value;
		}

		/// <summary>From a COLORREF, 0x00BBGGRR.</summary>
		public Color(int rgb)
		{
			value = System.Drawing.Color.FromArgb(rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
		}

		public Color(int red, int green, int blue)
		{
			value = System.Drawing.Color.FromArgb(red, green, blue);
		}

		public virtual System.Drawing.Color toSystem()
		{
			return value;
		}

		/// <summary>The COLORREF, 0x00BBGGRR.</summary>
		public virtual int getRGB()
		{
			return value.R | (value.G << 8) | (value.B << 16);
		}

		/// <summary>The color's int value, the COLORREF that getRGB gives.</summary>
		public virtual int getValue()
		{
			return getRGB();
		}

		public virtual int getRed()
		{
			return value.R;
		}

		public virtual int getGreen()
		{
			return value.G;
		}

		public virtual int getBlue()
		{
			return value.B;
		}

		/// <summary>Hue in degrees, 0 to 360.</summary>
		public virtual float getHue()
		{
			return value.GetHue();
		}

		public virtual float getSaturation()
		{
			return value.GetSaturation();
		}

		public virtual float getBrightness()
		{
			return value.GetBrightness();
		}

		/// <summary>The colour of the given hue (degrees), saturation and brightness, the inverse of getHue, getSaturation and getBrightness.</summary>
		public static Color fromHSB(float hue, float saturation, float brightness)
		{
			double c = (1 - System.Math.Abs(2 * brightness - 1)) * saturation;
			double h = (hue % 360) / 60.0;
			double x = c * (1 - System.Math.Abs(h % 2 - 1));
			double r = 0, g = 0, b = 0;
			if (h < 1) { r = c; g = x; }
			else if (h < 2) { r = x; g = c; }
			else if (h < 3) { g = c; b = x; }
			else if (h < 4) { g = x; b = c; }
			else if (h < 5) { r = x; b = c; }
			else { r = c; b = x; }
			double m = brightness - c / 2;
			return new Color(toByte(r + m), toByte(g + m), toByte(b + m));
		}

		private static int toByte(double v)
		{
			return System.Math.Max(0, System.Math.Min(255, (int)System.Math.Round(v * 255)));
		}

		public override bool Equals(object obj)
		{
			Color c = obj as Color;
			return c != null && c.value.ToArgb() == value.ToArgb();
		}

		public override int GetHashCode()
		{
			return value.ToArgb();
		}

		public override string ToString()
		{
			return value.IsNamedColor ? value.Name : "0x" + getRGB().ToString("X6");
		}

		/// <summary>The designer's editor of a colour value: its name or its COLORREF in hex.</summary>
		public class Editor
		{
			public virtual string getTextFromValue(object value)
			{
				return value == null ? "" : value.ToString();
			}

			public virtual object getValueFromText(string text)
			{
				System.Drawing.Color named = System.Drawing.Color.FromName(text);
				if (named.IsKnownColor)
				{
					return new Color(named);
				}
				string hex = text.StartsWith("0x") ? text.Substring(2) : text;
				return new Color(System.Convert.ToInt32(hex, 16));
			}
		}

		public static Color get_Blue() => BLUE;

		public static Color get_Black() => BLACK;
	}
}
