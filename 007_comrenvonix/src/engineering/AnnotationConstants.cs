/*
 * Holds the profile key strings and default values for annotation, BOM callout and datum drawing
 * options, which AnnotationOptions uses to build its defaults and read profiles. The four static
 * double defaults are set only by the static constructor, and only when Localizer.useMetric()
 * returns true; otherwise they keep the C# default of zero.
 */
using com.renvonix.executive.locale;
using com.renvonix.utils;
namespace com.renvonix.engineering
{
	public class AnnotationConstants
	{
		public const string ANNOTATION_ARROW_LENGTH_KEY = "Annotation Arrow Length";

		public const string ANNOTATION_ARROW_STYLE_KEY = "Annotation Arrow Style";

		public const string ANNOTATION_ARROW_WIDTH_KEY = "Aannotation Arrow Width";

		public const string ANNOTATION_FONT_DESCRIPTION_KEY = "Annotation Font";

		public const string ANNOTATION_BENT_LEADER_KEY = "Annotation Bent Leader";

		public const string BOM_FONT_DESCRIPTION_KEY = "Bom Callout Font";

		public const string BOM_SHAPE_KEY = "Bom Callout Shape";

		public const string BOM_SIZE_KEY = "Callout Diameter";

		public const string DATUM_ARROW_STYLE_KEY = "Datum Arrow Style";

		public const string DATUM_ARROW_WIDTH_KEY = "Datum Arrow Width";

		public const string DATUM_TARGET_POINT_SIZE_KEY = "Datum Target PointSize";

		public const string DATUM_TARGET_COLOR_KEY = "Datum Target Color";

		public const string DATUM_TARGET_DRAW_ARROWHEAD_KEY = "Datum Target Draw Arrowhead";

		public const string CALLOUT_TEXT_SIZE_KEY = "Callout Text Size";

		public const int DEFAULT_ANNOTATION_ARROW_STYLE = 13;

		public static double DEFAULT_ANNOTATION_ARROW_LENGTH;

		public static double DEFAULT_ANNOTATION_ARROW_WIDTH;

		public const bool DEFAULT_ANNOTATION_BENT_LEADER = true;

		public static readonly FontDescription DEFAULT_ANNOTATION_FONT = new FontDescription("Times Roman", 9.0);

		public const int DEFAULT_BOM_CALLOUT_SHAPE = 0;

		public static double DEFAULT_BOM_CALLOUT_SIZE;

		public static readonly FontDescription DEFAULT_BOM_CALLOUT_FONT = new FontDescription("Times Roman", 9.0);

		public const int DEFAULT_DATUM_ARROW_STYLE = 16;

		public static double DEFAULT_DATUM_ARROW_WIDTH;

		/// <summary>
		/// The datum arrow head is built from one width, with the width divided by this ratio as
		/// its second dimension; a metric width of 3.0 gives about 3.464.
		/// </summary>
		public const double DATUM_ARROW_LENGTH_RATIO = 0.866;

		public const double DEFAULT_TARGET_POINT_SIZE = 1.0;

		public const int DEFAULT_DATUM_TARGET_COLOR = -16777216;

		public const bool DEFAULT_DATUM_TARGET_DRAW_ARROWHEAD = true;

		/// <summary>
		/// Applies the locale overrides when the class is first used.
		/// </summary>
		static AnnotationConstants()
		{
			// Reading any static field that is not a const runs this first, so the metric defaults
			// are in place before AnnotationOptions reads them.
			initializeLocaleSpecificOverrides();
		}

		private static void initializeLocaleSpecificOverrides()
		{
			if (Localizer.useMetric())
			{
				DEFAULT_ANNOTATION_ARROW_LENGTH = 3.0;
				DEFAULT_ANNOTATION_ARROW_WIDTH = 1.0;
				DEFAULT_DATUM_ARROW_WIDTH = 3.0;
				DEFAULT_BOM_CALLOUT_SIZE = 10.0;
			}
		}
	}
}
