/*
 * Describes how a piece of text is drawn: a font description, a rotation angle and a format word.
 * The low four bits of the format (HORIZONTAL_MASK) hold the horizontal alignment and bits 4 to 7
 * (VERTICAL_MASK) the vertical one, so TOP_RIGHT is 16 + 1 = 17. The constructors default to
 * MIDDLE with a zero angle. The copy constructor makes a new FontDescription, whereas
 * MemberwiseClone, which ICloneable.Clone calls, passes the current font and angle on as they are.
 */
using System;
namespace com.renvonix.utils
{
	using com.renvonix.geometry;
    [Serializable]
	public partial class TextBundle:System.ICloneable
	{
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		public const int LEFT = 0;
		public const int RIGHT = 1;
		public const int CENTER = 2;
		public const int TOP = 16;
		public const int MIDDLE = 32;
		public const int BOTTOM = 64;
		public const int HORIZONTAL_MASK = 15;
		public const int VERTICAL_MASK = 240;
		public const int TOP_LEFT = TOP + LEFT;
		public const int TOP_CENTER = TOP + CENTER;
		public const int TOP_RIGHT = TOP + RIGHT;
		public const int MIDDLE_LEFT = MIDDLE + LEFT;
		public const int MIDDLE_CENTER = MIDDLE + CENTER;
		public const int MIDDLE_RIGHT = MIDDLE + RIGHT;
		public const int BOTTOM_LEFT = BOTTOM + LEFT;
		public const int BOTTOM_CENTER = BOTTOM + CENTER;
		public const int BOTTOM_RIGHT = BOTTOM + RIGHT;
		
		private AngleUV angle;
		private FontDescription font;
		private int format;
		/// <summary>
		/// MIDDLE has no horizontal bits, so the default format reads back as LEFT and equals
		/// MIDDLE_LEFT.
		/// </summary>
		public TextBundle():this(new FontDescription())
		{
		}
		public TextBundle(FontDescription font):this(font, TextBundle.MIDDLE, AngleUV.ZERO)
		{
		}
		public TextBundle(FontDescription font, int format):this(font, format, AngleUV.ZERO)
		{
		}
		public TextBundle(FontDescription font, int format, AngleUV rotationAngle)
		{
			this.font = font;
			this.format = format;
			angle = rotationAngle;
		}
		public TextBundle(TextBundle that):this(new FontDescription(that.font), that.format, that.angle)
		{
		}
		public virtual System.Object MemberwiseClone()
		{
			return new TextBundle(font, format, angle);
		}
		/// <summary>
		/// Accepts any TextBundle, including subclasses, and compares the font, the angle and the
		/// whole format word.
		/// </summary>
		public override bool Equals(System.Object that)
		{
			bool result;
            if (typeof(TextBundle).IsInstanceOfType(that))
            {
                TextBundle thatTB = (TextBundle)that;
				result = (font.Equals(thatTB.font) && angle.Equals(thatTB.angle) && format == thatTB.getFormat())?true:false;
			}
			else
			{
				result = false;
			}
			
			return result;
		}
		public virtual AngleUV getAngle()
		{
			return angle;
		}
		public virtual FontDescription getFont()
		{
			return font;
		}
		public virtual int getFormat()
		{
			return format;
		}
		public virtual int getHorizontalFormat()
		{
			// For MIDDLE_CENTER (34), this gives 34 & 15 = 2 (CENTER), and getVerticalFormat gives
			// 34 & 240 = 32 (MIDDLE).
			return format & HORIZONTAL_MASK;
		}
		public virtual int getVerticalFormat()
		{
			return format & VERTICAL_MASK;
		}
		/// <summary>
		/// Clears the vertical bits and then sets all four horizontal bits, so the low byte always
		/// ends up as 15. Bits above the masks are kept. setVerticalFormat does the mirror
		/// operation and leaves 240.
		/// </summary>
		public virtual void setHorizontalFormat()
		{
			if ((format & VERTICAL_MASK) != 0)
			{
				format &= ~VERTICAL_MASK;
			}
			format |= HORIZONTAL_MASK;
		}
		public virtual void setVerticalFormat()
		{
			if ((format & HORIZONTAL_MASK) != 0)
			{
				format &= ~HORIZONTAL_MASK;
			}
			format |= VERTICAL_MASK;
		}
		public virtual void  setFormat(int format)
		{
			this.format = format;
		}
		/// <summary>
		/// Clears only the RIGHT and CENTER bits and then ORs in the target, which is not masked.
		/// For example, TOP_RIGHT (17) with CENTER goes 17 to 16 to 18 (TOP_CENTER).
		/// </summary>
		public virtual void setHorizontalAlignment(int targetHorizontalAlignment)
		{
			if ((format & TextBundle.RIGHT) != 0)
			{
				format ^= TextBundle.RIGHT;
			}
			
			if ((format & TextBundle.CENTER) != 0)
			{
				format ^= TextBundle.CENTER;
			}
			
			format |= targetHorizontalAlignment;
		}
		public virtual int getHorizontalAlignment()
		{
			int result;
			// RIGHT is tested before CENTER, so a format with both bits set (3) reports RIGHT.
			if ((format & TextBundle.RIGHT) > 0)
			{
				result = TextBundle.RIGHT;
			}
			else if ((format & TextBundle.CENTER) > 0)
			{
				result = TextBundle.CENTER;
			}
			else
			{
				result = TextBundle.LEFT;
			}
			
			return result;
		}
		public virtual void setAngle(AngleUV angle)
		{
			this.angle = angle;
		}
		public virtual void  setFont(FontDescription font)
		{
			this.font = font;
		}
	}
}
