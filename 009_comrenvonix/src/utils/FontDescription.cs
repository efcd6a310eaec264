using System;
using System.Drawing;
using com.ms.com;
using com.ms.wfc.ui;
using com.ms.vjsharp;
namespace com.renvonix.utils
{
	/// <summary>
	/// Serializable font description whose size is always kept in pixels, so equal fonts compare
	/// equal regardless of the units they were given in.
	/// </summary>
	[Serializable]
	public class FontDescription 
	{
		public static readonly FontDescription RENVONIX_SYMBOLS = new FontDescription(TextConstants.RENVONIX_SYMBOLS_FONT_NAME, 12f, 2, 400, false, false, false, com.ms.wfc.ui.CharacterSet.SYMBOL, 0);
		public static readonly FontDescription DEFAULT_GUI = new FontDescription(com.ms.wfc.ui.Font.DEFAULT_GUI);
		public static readonly FontDescription DEFAULT_UNICODE = new FontDescription("Arial Unicode MS", 12f, 2, 400, false, false, false, 1, 0);
		public const int ORIENTATION_NORMAL = 1;
		
		/// <summary> The font is mirrored from the bottom up.
		/// </summary>
		
		public const int ORIENTATION_MIRRORED = 2;

		/// <summary> GDI font weights: regular (400) and bold (700).
		/// </summary>
		public const int WEIGHT_REGULAR = 400;
		public const int WEIGHT_BOLD = 700;
		
		private const long serialVersionUID = -4448313177969433612L;
		/// <summary>
		/// Font names are cut at the first NUL character so padded names compare and hash like the
		/// plain name.
		/// </summary>
		private const System.String INVALID_STRING = "\0";
		
		private const int GRAPHICSUNIT_PIXEL = 2;
		private const int GRAPHICSUNIT_POINT = 8;
		
		private System.String fontName;
		private float size;
		private int units;
		private int weight;
		private bool italic;
		private bool underline;
		private bool strikeOut;
		private int charSet;
		private int orientation;
		
		/// <summary> this is lazily realized upon request.
		/// </summary>
		
		[NonSerialized]
		private float sizeInPoints;
		
		/// <summary>  Creates an Arial font with the default size of 12 (GDI uses device units),
		/// normal weight, no changes, normal orientaton
		/// </summary>
		
		public FontDescription()
			: this("Arial", 12f, 2, 400, false, false, false, 1, 0)
		{
		}
		
		/// <summary>  Creates an Arial font with the specified size factor relative to
		/// the default size of 12 (GDI uses device units), normal weight, no changes, and normal
		/// orientaton
		/// </summary>
		
		public FontDescription(float sizeFactor)
			: this("Arial", 12f * sizeFactor, 2, 400, false, false, false, 1, 0)
		{
		}
		
		/// <summary>  Creates a regular font of the given name and size in points.
		/// </summary>
		
		public FontDescription(System.String fontName, double sizeInPoints)
			: this(fontName, (float) sizeInPoints, GRAPHICSUNIT_POINT, WEIGHT_REGULAR, false, false, false, 1, 0)
		{
		}
		
		/// <summary>  Creates a font of the given name and size in points; the style bits are
		/// bold 1, italic 2, underline 4 and strikeout 8.
		/// </summary>
		
		public FontDescription(System.String fontName, int sizeInPoints, int style)
			: this(fontName, sizeInPoints, GRAPHICSUNIT_POINT, (style & 1) != 0 ? WEIGHT_BOLD : WEIGHT_REGULAR, (style & 2) != 0, (style & 4) != 0, (style & 8) != 0, 1, 0)
		{
		}
		
		/// <summary>  Creates a FontDescription via a copy constructor.
		/// </summary>
		
		public FontDescription(com.ms.wfc.ui.Font font)
			: this(font.getName(), font.getSize(2), 2, font.getWeight(), font.getItalic(), font.getUnderline(), font.getStrikeout(), font.getCharacterSet(), font.getOrientation())
		{
			
		}
		
		/// <summary>  Creates a FontDescription via a copy constructor.
		/// </summary>
		
		public FontDescription(com.renvonix.utils.FontDescription source)
			: this(source.fontName, source.size, source.units, source.weight, source.italic, source.underline, source.strikeOut, source.charSet, source.orientation)
		{
		}
		
		/// <summary> Creates a fully-specified FontDescription. 
		/// 
		/// Because Java strings are backed by arrays, strings that are meant to be a certain length
		/// may not be so if they are filled with extra nil (0) characters set by string
		/// getName(). By way of example,
		/// if the original string is "Arial", it won't be 
		/// "Arial\0", ("\0" is a nil character) it will be "Arial\0\0\0\0\0\0\0\0\0".  Therefore, the string is truncated 
		/// at the constructor, otherwise hashes will be different between two identical
		/// strings ("Arial" vs."Arial\0\0\0\0\0\0\0\0\0").
		/// </summary>
		public FontDescription(System.String fontName, float size, int units, int weight, bool italic, bool underline, bool strikeOut, int charSet, int orientation)
		{
			// Throws on a null font name, since IndexOf is called on it.
			System.String validFontName = getValidFontName(fontName);
			
			this.fontName = validFontName;
			this.size = size;
			this.units = units;
			this.weight = weight;
			this.italic = italic;
			this.underline = underline;
			this.strikeOut = strikeOut;
			this.charSet = charSet;
			this.orientation = orientation;
			
			// Any non-pixel size is realized once to convert it; for example 12 in points becomes
			// the pixel size the realized font reports, and the point size is cached as a
			// by-product.
			if (units != GRAPHICSUNIT_PIXEL)
			{
				// normalize to pixels, this is not entirely accurate, but is the best
				com.ms.wfc.ui.Font tempFont = getFont();
				sizeInPoints = tempFont.getSize(GRAPHICSUNIT_POINT);
				this.size = tempFont.getSize(GRAPHICSUNIT_PIXEL);
				this.units = GRAPHICSUNIT_PIXEL;
				
				// The temporary font is disposed right away so no GDI handle outlives the
				// conversion.
				tempFont.dispose();
			}
		}
		
		/// <summary>  Checks for equality by comparing the members of both classes.
		/// </summary>
		
		public override bool Equals(System.Object obj)
		{
			bool retVal;
			
			if (!(obj is FontDescription))
			{
				retVal = false;
			}
			else
			{
				FontDescription rhs = (FontDescription) obj;
				
				// Units are left out because the constructor and setSizeInPoints store pixels; a
				// raw setUnits call can break that rule. GetHashCode is not overridden, so equal
				// descriptions need not hash alike.
				retVal = System.String.CompareOrdinal(fontName, rhs.fontName) == 0 && size == rhs.size && weight == rhs.weight && italic == rhs.italic && underline == rhs.underline && strikeOut == rhs.strikeOut && charSet == rhs.charSet && orientation == rhs.orientation;
			}
			
			return retVal;
		}
		
		/// <summary>  Returns a deep copy of this object.
		/// </summary>
		
		public virtual com.renvonix.utils.FontDescription copy()
		{
			// Starts from the default Arial description and then overwrites every field, so the
			// copy does not rely on the defaults.
			FontDescription description = new FontDescription();
			
			description.setFontName(getFontName());
			// setSize clears the cached point size, so the copy realizes it again on demand.
			description.setSize(getSize());
			description.setUnits(getUnits());
			description.setWeight(getWeight());
			description.setItalic(getItalic());
			description.setUnderline(getUnderline());
			description.setStrikeOut(getStrikeOut());
			description.setCharacterSet(getCharacterSet());
			description.setOrientation(getOrientation());
			
			return description;
		}
		
		/// <summary>  Gets the character set -- possibly used for multi-byte character sets..
		/// </summary>
		public virtual int getCharacterSet()
		{
			return charSet;
		}
		
		public virtual com.ms.wfc.ui.Font getFont()
		{
			return getFont(1.0);
		}
		
		/// <summary>  Gets a valid WFC font given the current font description.
		/// 
		/// Note that the values of members returned are inherent to the platform.  In other  other 
		/// words, a weight of 400 for Arial on a Win95 platform may give different results than if
		/// an Arial at weight 400 was set on WinNT.
		/// </summary>
		
		public virtual com.ms.wfc.ui.Font getFont(double scale)
		{
			// Scale multiplies the stored size only; weight and other attributes are passed
			// through unchanged.
			return new com.ms.wfc.ui.Font(fontName, (float) (size * scale), units, weight, italic, underline, strikeOut, charSet, orientation);
		}
		
		/// <summary>  Gets font family name like "Arial" or "Verdana" .
		/// </summary>
		
		public virtual System.String getFontName()
		{
			return fontName;
		}
		
		/// <summary>  Gets a true/false value for the options of italics.
		/// </summary>
		public virtual bool getItalic()
		{
			return italic;
		}
		
		/// <summary>  Gets the font orientation as it will be realized.
		/// </summary>
		public virtual int getOrientation()
		{
			return orientation;
		}
		
		/// <summary>  Gets the size in terms of units.
		/// </summary>
		public virtual float getSize()
		{
			return size;
		}
		
		/// <summary>  Gets the realized size of the font in points.
		/// </summary>
		
		public virtual float getSizeInPoints()
		{
			/* because this forces realization, lazily implement this since
			* it is only sometimes used.
			* 
			* This was interesting to implement, since the only way to get point size
			* is through realization.   In this method we get the realized font (which takes time)
			* only once, and then cache it.  
			*/
			
			if (sizeInPoints == 0.0f)
			{
				com.ms.wfc.ui.Font font = getFont();
				sizeInPoints = font.getSize(GRAPHICSUNIT_POINT);
				font.dispose();
			}
			
			return sizeInPoints;
		}
		
		/// <summary>  Gets the units used in size and weight.
		/// </summary>
		
		public virtual int getUnits()
		{
			return units;
		}
		
		/// <summary>  Gets weight of font in terms of units like 800 for "Arial" and 0 for
		/// default weight.
		/// </summary>
		
		public virtual int getWeight()
		{
			return weight;
		}
		
		/// <summary>  Gets a true/false value for the option of underline.
		/// </summary>
		
		public virtual bool getUnderline()
		{
			return underline;
		}
		
		/// <summary>  Gets a true/false value for the option of strike out.
		/// </summary>
		
		public virtual bool getStrikeOut()
		{
			return strikeOut;
		}
		
		/// <summary>  Sets the character set for Asian languages like Pan-European.
		/// </summary>
		
		public virtual int setCharacterSet(int charSet)
		{
			this.charSet = charSet;
			
			return charSet;
		}
		
		/// <summary>  Gets the metrics of the font as will be realized.
		/// </summary>
		
		public virtual com.ms.wfc.ui.FontMetrics getRealizedMetrics()
		{
			com.ms.wfc.ui.Font font = getFont();
			
			com.ms.wfc.ui.FontMetrics metrics = font.getFontMetrics();
			
			// The metrics are taken before the font is disposed, so they stay usable after the
			// handle is released.
			font.dispose();
			
			return metrics;
		}
		
		/// <summary>  Gets font family name like "Arial" or "Verdana" .
		/// 
		/// Because Java strings are backed by arrays, strings that are meant to be a certain length
		/// may not be so if they are filled with extra nil (0) characters set by string
		/// getName(). By way of example,
		/// if the original string is "Arial", it won't be 
		/// "Arial\0", ("\0" is a nil character) it will be "Arial\0\0\0\0\0\0\0\0\0".  Therefore, the string is truncated 
		/// at the zeroth character, otherwise hashes will be different between two identical
		/// strings.
		/// </summary>
		
		public virtual void setFontName(System.String fontName)
		{
			System.String validFontName = getValidFontName(fontName);
			
			this.fontName = validFontName;
		}
		
		/// <summary>  Sets a true/false value for the option of italics.
		/// </summary>
		
		public virtual void  setItalic(bool italic)
		{
			this.italic = italic;
		}
		
		/// <summary>  Sets the font orientation as it will be realized.
		/// </summary>
		
		public virtual void  setOrientation(int orientation)
		{
			this.orientation = orientation;
		}
		
		/// <summary>  Sets the size in terms of units.
		/// </summary>
		
		public virtual void  setSize(float size)
		{
			// The cached point size no longer matches once the size changes, so it is cleared.
			this.size = size;
			
			// reset lazy size
			this.sizeInPoints = 0.0f;
		}
		
		/// <summary>  Sets the realized size of the font in points.
		/// </summary>
		
		public virtual void  setSizeInPoints(float sizeInPoints)
		{
			/* the only way to set point size is through realization,
			* so the pixel size is taken from the realized font and the
			* point size is cached.
			*/
			
			// only set if non-zero
			if (sizeInPoints != 0.0f)
			{
				// Points are converted by realizing a temporary point-sized font, then size and
				// units are switched back to pixels.
				this.units = GRAPHICSUNIT_POINT;
				this.size = sizeInPoints;
				
				com.ms.wfc.ui.Font font = getFont();
				
				this.size = font.getSize(GRAPHICSUNIT_PIXEL);
				this.units = GRAPHICSUNIT_PIXEL;
				
				font.dispose();
				
				this.sizeInPoints = sizeInPoints;
			}
		}
		
		/// <summary>  Sets the units used in size and weight.
		/// </summary>
		public virtual void  setUnits(int units)
		{
			// Changes units without converting size, so the stored size is then read in the new
			// units.
			this.units = units;
		}
		
		/// <summary>  Sets weight of font in terms of units like 800 for "Arial" and 0 for
		/// default weight.
		/// </summary>
		
		public virtual void  setWeight(int weight)
		{
			this.weight = weight;
		}
		
		/// <summary>  Sets a true/false value for the option of underline.
		/// </summary>
		
		public virtual void  setUnderline(bool underline)
		{
			this.underline = underline;
		}
		
		/// <summary>  Sets a true/false value for the option of strike out.
		/// </summary>
		
		public virtual void  setStrikeOut(bool strikeOut)
		{
			this.strikeOut = strikeOut;
		}
		
		private System.String getValidFontName(System.String fontName)
		{
			int index = fontName.IndexOf(INVALID_STRING, System.StringComparison.Ordinal);
			return (index != - 1)?fontName.Substring(0, index):fontName;
		}
	}
}
