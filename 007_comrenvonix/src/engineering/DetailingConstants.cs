/*
 * Holds the profile key names and default values for detailing settings such as center marks,
 * center lines, hatching, and detail and section views. Most defaults are constants. The hatch
 * pattern, third-angle projection flag, section view style and both center-line distances are
 * static fields instead: the static constructor fills them, or overrides them for a metric locale,
 * so their values depend on the locale at first use.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.win32;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
		#region Summary
    /// <summary>
    /// DetailingConstants provides the settings for a drawings engine generated
    /// detail view or import preference.
    /// </summary>
		#endregion

    public class DetailingConstants 
	{
        #region Variables
        /// <summary>
        /// Profile keys: DetailingOptions.setPrototypeDefaults writes values under them and
        /// initialize reads them back, so renaming one changes which stored value is found.
        /// </summary>
        public const String CENTER_MARKS_STYLE_KEY = "Center Marks Style";
		public const String CENTER_MARKS_SIZE_KEY = "Center Marks Size";
		public const String CENTER_LINES_EXTENSION_KEY = "Center Lines Extension";
		public const String CENTER_LINES_GAP_KEY = "Center Lines Gap";
		public const String AUTO_CREATE_BEND_CENTERS_KEY = "Show Bend Centers";
		public const String AUTO_CREATE_CENTER_LINES_KEY = "Show Center Lines";
		public const String AUTO_CREATE_CENTER_MARKS_KEY = "Show Center Marks";
		public const String AUTO_PROJECT_DESIGN_DIMENSIONS_KEY = "Auto Project Design Dimensions";
		public const String AUTO_CREATE_COSMETIC_THREADS_KEY = "Auto Create Cosmetic Threads";
		public const String AUTO_CREATE_HOLE_CALLOUTS_KEY = "Auto Create Hole Callouts";
		public const String AUTO_CREATE_EXTERNAL_THREAD_CALLOUTS_KEY = "Auto Create External Thread Callouts";
		public const String USE_THIRD_ANGLE_PROJECTIONS_KEY = "Use Third Angle Projections";
		public const String THREE_QUARTER_CIRCLE_VIEW_KEY = "Use Three Quarter Circle View";
		public const String HATCH_PATTERN_NAME_KEY = "Hatch Pattern Name";
		public const String HATCH_PATTERN_KEY = "Hatch Pattern";
		public const String HATCHING_SCALE_KEY = "Hatching Scale";
		public const String HATCHING_ANGLE_KEY = "Hatching Angle";
		public const String HATCHING_WEIGHT_KEY = "Hatching Line Weight";
		public const String HATCHING_COLOR_KEY = "Hatching Color";
		public const String HATCHING_START_OFFSET_KEY = "Hatching Start Offset";
		public const String HATCH_AUTO_OFFSET_ANGLE_KEY = "Offset Hatching Angles";
		public const String HATCHING_ANGLE_OFFSET_KEY = "Hatching Angle Offset";
		public const String DETAIL_VIEW_LAYER_ID_KEY = "Detail View Layer ID";
		public const String DETAIL_VIEW_ARROW_STYLE_KEY = "Detail View Arrow Style";
		public const String DETAIL_VIEW_FONT_KEY = "Detail View Font";
		public const String DETAIL_VIEW_NAME_KEY = "Detail View Name";
		public const String SECTION_VIEW_STYLE_KEY = "Section View Style";
		public const String SECTION_VIEW_FONT_KEY = "Section View Font";
		public const String SECTION_VIEW_NAME_KEY = "Section View Name";

        public const int DEFAULT_CENTER_MARKS_STYLE = 2;
        public const double DEFAULT_CENTER_MARKS_SIZE = 1.0;
        /// <summary>
        /// Fields that are not constants keep the value they are declared with (the language
        /// default, 0, false or null, where none is given) unless the metric branch below assigns them.
        /// </summary>
        public static double DEFAULT_CENTER_LINES_EXTENSION;
        public static double DEFAULT_CENTER_LINES_GAP;
		public const bool DEFAULT_AUTO_CREATE_BEND_CENTERS = false;
		public const bool DEFAULT_AUTO_CREATE_CENTER_LINES = false;
		public const bool DEFAULT_AUTO_CREATE_CENTER_MARKS = false;
		public const bool DEFAULT_AUTO_CREATE_COSMETIC_THREADS = false;
		public const bool DEFAULT_AUTO_PROJECT_DESIGN_DIMENSIONS = false;
		public const bool DEFAULT_AUTO_CREATE_HOLE_CALLOUTS = false;
		public const bool DEFAULT_AUTO_CREATE_EXTERNAL_THREAD_CALLOUTS = false;
		/// <summary>
		/// Stays true unless the locale uses metric, in which case the static constructor sets it
		/// to false.
		/// </summary>
		public static bool DEFAULT_USE_THIRD_ANGLE_PROJECTIONS = true;
		/// <summary>
		/// Set by the static constructor, not at declaration.
		/// </summary>
		public static com.renvonix.geometry.HatchPattern DEFAULT_HATCH_PATTERN;
		public const double DEFAULT_HATCHING_SCALE = 1.0;
		public const double DEFAULT_HATCHING_ANGLE = 0.0;
        public const int DEFAULT_HATCHING_WEIGHT = 1;
		public const int DEFAULT_HATCHING_COLOR = -16777216;
		public const bool DEFAULT_AUTO_OFFSET_HATCH_ANGLE = false;
        public const double DEFAULT_HATCHING_ANGLE_OFFSET = 30.0;
        public const double DEFAULT_HATCHING_START_OFFSET = 0.0;
        public const double DEFAULT_CALLOUT_TEXT_SIZE = 9.0;
        public const double DEFAULT_CALLOUT_DIAMETER = 9.525;
        /// <summary>
        /// Shared instance: DetailingOptions assigns this reference in its constructor and makes a
        /// new FontDescription only when cloning.
        /// </summary>
        public static readonly com.renvonix.utils.FontDescription DEFAULT_DETAIL_VIEW_FONT = new com.renvonix.utils.FontDescription("Times Roman", 9.0);
		public const int DEFAULT_DETAIL_VIEW_LAYER_ID = 4;
		public const String DEFAULT_DETAIL_VIEW_NAME = "Detail {0}";
        public static readonly com.renvonix.utils.FontDescription DEFAULT_SECTION_VIEW_FONT = new com.renvonix.utils.FontDescription("Times Roman", 9.0);
        /// <summary>
        /// Reads 0 unless the locale uses metric.
        /// </summary>
        public static int DEFAULT_SECTION_VIEW_STYLE;
		public const String DEFAULT_SECTION_VIEW_NAME = "Section {0}-{0}";
		#endregion
				
		#region Locale specific settings
		
		/// <summary>
		/// Applies the locale overrides when the class is first used.
		/// </summary>
		static DetailingConstants()
		{
			// C# runs a static constructor before the first read of a static field or the first
			// instance. Const fields are compiled into the code that reads them, so reading only
			// constants does not trigger these overrides.
			initializeLocaleSpecificOverrides();
		}

		private static void initializeLocaleSpecificOverrides()
        {
            // This creates a pattern manager just to read the default pattern from it, which is
            // the locale's own.
            DEFAULT_HATCH_PATTERN = new HatchPatternManager().getDefaultPattern();
            // Overrides apply only when the locale uses metric. Otherwise the fields keep the
            // values they were declared with.
            bool isMetric = com.renvonix.executive.locale.Localizer.useMetric();
            if (isMetric)
            {
				// Example: in a metric locale DEFAULT_CENTER_LINES_EXTENSION reads 1.59 and
				// DEFAULT_CENTER_LINES_GAP 0.5. Otherwise both read 0.0,
				// DEFAULT_SECTION_VIEW_STYLE reads 0 and DEFAULT_USE_THIRD_ANGLE_PROJECTIONS stays
				// true.
				DEFAULT_USE_THIRD_ANGLE_PROJECTIONS = false;
				DEFAULT_SECTION_VIEW_STYLE = 2;

				DEFAULT_CENTER_LINES_EXTENSION = 1.59;
                DEFAULT_CENTER_LINES_GAP = 0.5;
            }
        }

		#endregion
    }
}
