/*
 * Keeps five drawing table settings (font description, font color, border width, horizontal and
 * vertical alignment) as public fields and moves them between this object and a Profile. The
 * constructor and setPrototypeDefaults both start from the values in DrawingTableConstants.
 * migrateToV12 fills in only the keys an older profile lacks, and initialize reads all five keys
 * back into the fields. Keys and defaults all come from DrawingTableConstants, so the methods that
 * write the profile and the one that reads it use the same names.
 */
using com.renvonix.utils;

namespace com.renvonix.engineering {

	/**
	 * Drawing Table Options store the current value of every drawing table's option setting.
	 */
	public class DrawingTableOptions : OptionsStructure {

		public DrawingTableOptions() {
		
			// This field is set to the single static default FontDescription object, so every new
			// instance refers to that same object until initialize assigns another.
			drawingTableFontDesc = DrawingTableConstants.DEFAULT_DRAWING_TABLE_FONT_DESC;
			drawingTableFontColor = DrawingTableConstants.DEFAULT_DRAWING_TABLE_FONT_COLOR;
			drawingTableBorder = DrawingTableConstants.DEFAULT_DRAWING_TABLE_BORDER;
			drawingTableHorzAlignment = DrawingTableConstants.DEFAULT_DRAWING_TABLE_HORZ_ALIGNMENT;
			drawingTableVertAlignment = DrawingTableConstants.DEFAULT_DRAWING_TABLE_VERT_ALIGNMENT;
		}

		/**
		 * Sets the defaults for this option set into the prefrences set
		 */
		public static void setPrototypeDefaults(Profile profile) {

			// Writes the same five key and default pairs that migrateToV12 and initialize rely on.
			profile.setValue(DrawingTableConstants.DRAWING_TABLE_FONT_DESC_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_FONT_DESC);
			profile.setValue(DrawingTableConstants.DRAWING_TABLE_FONT_COLOR_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_FONT_COLOR);
			profile.setValue(DrawingTableConstants.DRAWING_TABLE_BORDER_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_BORDER);
			profile.setValue(DrawingTableConstants.DRAWING_TABLE_HORZ_ALIGNMENT_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_HORZ_ALIGNMENT);
			profile.setValue(DrawingTableConstants.DRAWING_TABLE_VERT_ALIGNMENT_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_VERT_ALIGNMENT);
		}

		/**
		 * Migrate from a profile of the previous version into the current version.
		 */
		public static void migrateToV12(Profile profile) {

			// Each key is checked with getValue and written only when that returns null, so values
			// already present in an older profile are kept and only missing ones get the default.
			object contents;
			contents = profile.getValue(DrawingTableConstants.DRAWING_TABLE_FONT_DESC_KEY);
			if (contents == null) {
				profile.setValue(DrawingTableConstants.DRAWING_TABLE_FONT_DESC_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_FONT_DESC);
			}

			contents = profile.getValue(DrawingTableConstants.DRAWING_TABLE_FONT_COLOR_KEY);
			if (contents == null) {
				profile.setValue(DrawingTableConstants.DRAWING_TABLE_FONT_COLOR_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_FONT_COLOR);
			}

			contents = profile.getValue(DrawingTableConstants.DRAWING_TABLE_BORDER_KEY);
			if (contents == null) {
				profile.setValue(DrawingTableConstants.DRAWING_TABLE_BORDER_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_BORDER);
			}

			contents = profile.getValue(DrawingTableConstants.DRAWING_TABLE_HORZ_ALIGNMENT_KEY);
			if (contents == null) {
				profile.setValue(DrawingTableConstants.DRAWING_TABLE_HORZ_ALIGNMENT_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_HORZ_ALIGNMENT);
			}

			contents = profile.getValue(DrawingTableConstants.DRAWING_TABLE_VERT_ALIGNMENT_KEY);
			if (contents == null) {
				profile.setValue(DrawingTableConstants.DRAWING_TABLE_VERT_ALIGNMENT_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_VERT_ALIGNMENT);
			}
		}

		/**
		 * Reads the fields from the profile keys that setPrototypeDefaults writes.
		 */
		public override void initialize(Profile properties) {
			// Each call pairs a key with its DrawingTableConstants default, the same pairs
			// setPrototypeDefaults writes, and each of the five fields is assigned by this method.
			drawingTableFontDesc = getWorkspacePropertyFontDescriptionValue(properties, DrawingTableConstants.DRAWING_TABLE_FONT_DESC_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_FONT_DESC);
			drawingTableFontColor = getWorkspacePropertyIntValue(properties, DrawingTableConstants.DRAWING_TABLE_FONT_COLOR_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_FONT_COLOR);
			drawingTableBorder = getWorkspacePropertyIntValue(properties, DrawingTableConstants.DRAWING_TABLE_BORDER_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_BORDER);
			drawingTableHorzAlignment = getWorkspacePropertyIntValue(properties, DrawingTableConstants.DRAWING_TABLE_HORZ_ALIGNMENT_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_HORZ_ALIGNMENT);
			drawingTableVertAlignment = getWorkspacePropertyIntValue(properties, DrawingTableConstants.DRAWING_TABLE_VERT_ALIGNMENT_KEY, DrawingTableConstants.DEFAULT_DRAWING_TABLE_VERT_ALIGNMENT);
		}

		public override object MemberwiseClone() {
			DrawingTableOptions dto = new DrawingTableOptions();
		
			// Fields are copied one by one into a fresh instance; the font description is a
			// reference, so the copy and the source share the same FontDescription object.
			dto.drawingTableFontDesc = drawingTableFontDesc;
			dto.drawingTableFontColor = drawingTableFontColor;
			dto.drawingTableBorder = drawingTableBorder;
			dto.drawingTableHorzAlignment = drawingTableHorzAlignment;
			dto.drawingTableVertAlignment = drawingTableVertAlignment;
		
			return dto;
		}

		/// <summary>
		/// These fields are public and have no checks; border and alignment are plain integers
		/// whose defaults from DrawingTableConstants are 3, 2 and 32.
		/// </summary>
		public FontDescription drawingTableFontDesc;
		public int drawingTableFontColor;
		public int drawingTableBorder;
		public int drawingTableHorzAlignment;
		public int drawingTableVertAlignment;
	}
}
