using com.renvonix.utils;

namespace com.renvonix.engineering {

	/**
	 * A drawing table's attributes.
	 */
	public class DrawingTableConstants {

		/// <summary>
		/// These strings are the profile keys; changing one makes existing profiles look as if the
		/// value is missing, and migration then resets it to the default.
		/// </summary>
		public const string DRAWING_TABLE_FONT_DESC_KEY = "Drawing Table Font Description";
		public const string DRAWING_TABLE_FONT_COLOR_KEY = "Drawing Table Font Color";
		public const string DRAWING_TABLE_BORDER_KEY = "Drawing Table Border";
		public const string DRAWING_TABLE_HORZ_ALIGNMENT_KEY = "Drawing Table Horizontal Alignment";
		public const string DRAWING_TABLE_VERT_ALIGNMENT_KEY = "Drawing Table Vertical Alignment";

		/** the default font for drawing tables */
		public static readonly FontDescription DEFAULT_DRAWING_TABLE_FONT_DESC = new FontDescription();
		/** the default font color for drawing tables */
		public static readonly int DEFAULT_DRAWING_TABLE_FONT_COLOR = java.awt.Color.black.getRGB();
		/** the default border width for drawing tables */
		public const int DEFAULT_DRAWING_TABLE_BORDER = 3;
		/** the default horizontal alignment for drawing table's label text */
		public const int DEFAULT_DRAWING_TABLE_HORZ_ALIGNMENT = 2;
		/** the default vertical alignment for drawing table's label text */
		public const int DEFAULT_DRAWING_TABLE_VERT_ALIGNMENT = 32;

		public new virtual object MemberwiseClone() {
			return base.MemberwiseClone();
		}

		public override string ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
