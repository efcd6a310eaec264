/*
 * Collects the integer codes, default values, profile key strings and localized labels used by the
 * dimension classes. Codes and key strings are const, so their values are compiled into the code
 * that uses them. Defaults that depend on the locale are static fields instead. On first use of
 * the type, the field initializers run in order, many of them calling Localizer.getFeatureString.
 * The static constructor then replaces the length defaults and the diametric default with metric
 * values when Localizer.useMetric() is true. DimensionBundle and DimensionOptions read these
 * defaults as their instances are built, so they see the replaced values.
 */
using System;

using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
public class DimensionConstants
{
 //TOLERANCE_TYPE_LIMIT == > Lower Value - Upper Value
 //TOLERANCE_TYPE_PLUSMINUS == > - Lower Value + Upper Value
 //TOLERANCE_TYPE_SYMMETRIC == > +-ToleranceUpperValue
 public const int    TOLERANCE_TYPE_NONE        = 0;
 /// <summary>
 /// Tolerance codes 0 to 8 are held as plain ints in DimensionStyle.toleranceType and
 /// DimensionOptions.toleranceType and read from profiles under TOLERANCE_TYPE_KEY. Renumbering one
 /// changes the meaning of values already stored.
 /// </summary>
 public const int    TOLERANCE_TYPE_PLUSMINUS   = 1;
 public const int    TOLERANCE_TYPE_LIMIT       = 2;
 public const int    TOLERANCE_TYPE_BASIC       = 3;
 public const int    TOLERANCE_TYPE_SYMMETRIC   = 4;
 public const int    TOLERANCE_TYPE_MAX         = 5;
 public const int    TOLERANCE_TYPE_MIN         = 6;
 public const int    TOLERANCE_TYPE_PLUSPLUS    = 7;
 public const int    TOLERANCE_TYPE_MINUSMINUS  = 8;

 //FOR USE IN APPLYING ALTERNATES:
 public const int    ALTERNATE_ABOVE_PRIMARY = 0;
 public const int    ALTERNATE_BELOW_PRIMARY = 1;
 public const int    ALTERNATE_RIGHT_TO_PRIMARY = 2;

 /// <summary>
 /// Annotation placement codes 0 to 3; the default below is HORIZONTAL (0).
 /// </summary>
 public const int    ANNOTATION_PLACEMENT_HORIZONTAL = 0;
 public const int    ANNOTATION_PLACEMENT_PARALLEL = 1;
 public const int    ANNOTATION_PLACEMENT_PARALLEL_ABOVE = 2;
 public const int    ANNOTATION_PLACEMENT_HORIZONTAL_ABOVE = 3;

 /// <summary>
 /// Diametric display codes; the default below is RADIAL (3), which the static constructor changes
 /// to LINEAR (2) in a metric locale.
 /// </summary>
 public const int    DIAMETRIC_DIMENSION_SMART = 0;
 public const int    DIAMETRIC_DIMENSION_CIRCULAR = 1;
 public const int    DIAMETRIC_DIMENSION_LINEAR = 2;
 public const int    DIAMETRIC_DIMENSION_RADIAL = 3;


 /// <summary>
 /// Localized once at type initialization, so the name follows the locale active when the class is
 /// first used. The appended " 1" numbers the first default style.
 /// </summary>
 public static readonly String DEFAULT_DEFAULT_DIMENSION_STYLE_NAME = Localizer.getFeatureString("Dimension", "DIMENSION_DEFAULT_DIMENSION_STYLE")+" 1";
 public const int    DEFAULT_DEFAULT_DIMENSION_STYLE_ID = 0;
 public const int    DEFAULT_ARROW_STYLE = 0;
 /// <summary>
 /// These are neither const nor readonly because the static constructor overwrites them. Any later
 /// assignment reaches only objects built afterwards; existing bundles and options keep the values
 /// they copied.
 /// </summary>
 public static double DEFAULT_ARROW_LENGTH = 0.08;
 public static double DEFAULT_ARROW_WIDTH = 0.03;

 public static double DEFAULT_DIMENSION_LINE_OVERSHOOT = 0.06;
 public static double DEFAULT_EXTENSION_GAP = 0.03;
 public static double DEFAULT_EXTENSION_OVERSHOOT = 0.04;
 public static double DEFAULT_SHOULDER_LENGTH = 0.06;
 public static double DEFAULT_TEXT_GAP = 0.03;

 /// <summary>
 /// int.Parse throws if either localized size or style string is not an integer. Thrown during type
 /// initialization, that surfaces as TypeInitializationException, and the whole class becomes
 /// unusable.
 /// </summary>
 public static readonly FontDescription DEFAULT_DIMENSION_TEXT_FONT= new FontDescription(Localizer.getFeatureString("Dimension", "DIMENSION_DEFAULT_FONT_FAMILY"),
                                                                                          int.Parse(Localizer.getFeatureString("Dimension", "DIMENSION_DEFAULT_FONT_SIZE")),
                                                                                          int.Parse(Localizer.getFeatureString("Dimension", "DIMENSION_DEFAULT_FONT_STYLE")));

 /// <summary>
 /// Tolerance defaults are const, so the metric override leaves them unchanged.
 /// </summary>
 public const double  DEFAULT_TOLERANCE_UPPER_VALUE = 0.005;
 public const double  DEFAULT_TOLERANCE_LOWER_VALUE = 0.002;
 public const double  DEFAULT_TOLERANCE_ANGLE_UPPER_VALUE = 0.0174527778;
 public const double  DEFAULT_TOLERANCE_ANGLE_LOWER_VALUE = 0.0174527778;
 public const int     DEFAULT_TOLERANCE_TYPE = TOLERANCE_TYPE_NONE;

 /// <summary>
 /// Dimension line placement codes; SMART (0) is the default.
 /// </summary>
 public const int   DIMENSION_LINE_PLACEMENT_SMART = 0;
 public const int   DIMENSION_LINE_PLACEMENT_INSIDE = 1;
 public const int   DIMENSION_LINE_PLACEMENT_OUTSIDE = 2;

 //PROPERTY KEYS
 public const String   DEFAULT_DIMENSION_STYLE_NAME = "Default Dimension Style Name";
 public const String   DEFAULT_DIMENSION_STYLE_ID = "Default Dimension Style Id";
 /// <summary>
 /// These texts are the keys DimensionOptions.initialize reads, passing a default with each.
 /// Editing one means a value stored under the old text is no longer read and the default takes its
 /// place.
 /// </summary>
 public const String   ARROW_LENGTH_KEY = "Arrow Length";
 public const String   ARROW_WIDTH_KEY = "Arrow Width";
 public const String   ARROW_STYLE_KEY = "Arrow Style";
 public const String ARROW_SECOND_LENGTH_KEY = "Arrow Second Length";
 public const String ARROW_SECOND_WIDTH_KEY = "Arrow Second Width";
 public const String ARROW_SECOND_STYLE_KEY = "Arrow Second Style";
 public const String   DIMENSION_ANNOTATION_PLACEMENT_KEY = "Dimension Annotation Placement";
 public const String   DIAMETRIC_DIMENSION_OPTION_KEY = "Diametric Dimension Option";
 public const String   DIMENSION_LINE_PLACEMENT_KEY = "Dimension Line Placement";
 public const String   DIMENSION_LINE_OVERSHOOT_KEY = "Dimension Line Overshoot";
 public const String   EXTENSION_GAP_KEY = "Extention Gap";
 public const String   EXTENSION_OVERSHOOT_KEY = "Extention Overshoot";
 public const String   SHOULDER_LENGTH_KEY = "Shoulder Length";
 public const String   SHOW_EQUATIONS_KEY = "Show Equations";
 public const String   TEXT_GAP_KEY = "Text Gap";
 public const String   DIMENSION_TEXT_FONT_KEY = "Dimension Text Font";
 public const String   TOLERANCE_LOWER_VALUE_KEY = "Tolerance Lower Value";
 public const String   TOLERANCE_LOWER_ANGLE_VALUE_KEY = "Tolerance Lower Angle Value";
 public const String   TOLERANCE_TYPE_KEY = "Tolerance Type";
 public const String   TOLERANCE_UPPER_VALUE_KEY = "Tolerance Upper Value";
 public const String   TOLERANCE_UPPER_ANGLE_VALUE_KEY = "Tolerance Upper Angle Value";
 public const String   TOLERANCE_FONT_KEY = "Tolerance Font";
 public const String   DIMENSION_SHOW_PARENTHESIS_KEY = "Dimension Show Parenthesis";

 /// <summary>
 /// Like every *_STRING field below, this is localized once at type initialization.
 /// </summary>
 public static readonly String DIAMETER_STRING =   com.renvonix.executive.locale.Localizer.getFeatureString("Dimension", "DIMENSION_PREFIX_DIAMETER_MODIFIER");
 public static readonly String RADIUS_STRING   =   com.renvonix.executive.locale.Localizer.getFeatureString("Dimension", "DIMENSION_PREFIX_RADIUS_MODIFIER");

 /// <summary>
 /// These start from the codes above, so a non-metric locale keeps HORIZONTAL, SMART and RADIAL.
 /// </summary>
 public static int DEFAULT_DIMENSION_ANNOTATION_PLACEMENT = ANNOTATION_PLACEMENT_HORIZONTAL;
 public static int DEFAULT_DIMENSION_LINE_PLACEMENT = DIMENSION_LINE_PLACEMENT_SMART;
 public static int DEFAULT_DIAMETRIC_DIMENSION = DIAMETRIC_DIMENSION_RADIAL;
 // Static constants for adjust alignment processing
 public const int ADJUST_ORDINATE_DIMENSION_ALIGNMENT_INITIAL = 0;
 public const int ADJUST_BASE_ORDINATE_DIMENSION_TEXTPOINT = 1;
 public const int ADJUST_ORDINATE_DIMENSION_ALIGNMENT_FINISHED = 2;

 //Position types for dimensions.
 public const int OUTSIDE_SLOT = 0;
 public const int OUTSIDE_TO_MIDDLE = 1;
 public const int MIDDLE_TO_OUTSIDE = 2;
 public const int CENTER_TO_CENTER = 3;
 public const int INSIDE_SLOT = 4;
 public const int INSIDE_TO_MIDDLE = 5;
 public const int MIDDLE_TO_INSIDE = 6;
 public const int OUTSIDE_TO_CENTER = 7;
 public const int CENTER_TO_OUTSIDE = 8;
 public const int OUTSIDE_TO_INSIDE = 9;
 public const int INSIDE_TO_OUTSIDE = 10;
 public const int CENTER_TO_INSIDE = 11;
 public const int INSIDE_TO_CENTER = 12;

 //Diametric metric dimension types
 public const int LINE_TO_CENTER = 0;
 public const int LINE_TO_OUTSIDE = 1;
 public const int LINE_TO_INSIDE = 2;

 //Radial metric dimension types
 public const int POINT_TO_CENTER = 0;
 public const int POINT_TO_INSIDE = 1;
 public const int POINT_TO_OUTSIDE = 2;

 public const int CIRCULAR_TO_CIRCULAR = 0;
 public const int LINEAR_TO_CIRCULAR = 1;
 public const int POINT_TO_CIRCULAR = 2;

 public static readonly String OUTSIDE_SLOT_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_OUTSIDE_TO_OUTSIDE");
 public static readonly String OUTSIDE_TO_MIDDLE_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_OUTSIDE_TO_MIDDLE");
 public static readonly String MIDDLE_TO_OUTSIDE_STRING = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_MIDDLE_TO_OUTSIDE");
 public static readonly String CENTER_TO_CENTER_STRING = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_CENTER_TO_CENTER");
 public static readonly String INSIDE_SLOT_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_INSIDE_TO_INSIDE");
 public static readonly String INSIDE_TO_MIDDLE_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_INSIDE_TO_MIDDLE");
 public static readonly String MIDDLE_TO_INSIDE_STRING = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_MIDDLE_TO_INSIDE");
 public static readonly String OUTSIDE_TO_CENTER_STRING = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_OUTSIDE_TO_CENTER");
 public static readonly String CENTER_TO_OUTSIDE_STRING = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_CENTER_TO_OUTSIDE");
 public static readonly String OUTSIDE_TO_INSIDE_STRING = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_OUTSIDE_TO_INSIDE");
 public static readonly String INSIDE_TO_OUTSIDE_STRING = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_INSIDE_TO_OUTSIDE");
 public static readonly String CENTER_TO_INSIDE_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_CENTER_TO_INSIDE");
 public static readonly String INSIDE_TO_CENTER_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_INSIDE_TO_CENTER");

 public static readonly String LINE_TO_CENTER_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_LINE_TO_CENTER");
 public static readonly String LINE_TO_OUTSIDE_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_LINE_TO_OUTSIDE");
 public static readonly String LINE_TO_INSIDE_STRING = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_LINE_TO_INSIDE");

 public static readonly String POINT_TO_CENTER_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_POINT_TO_CENTER");
 public static readonly String POINT_TO_INSIDE_STRING  = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_POINT_TO_INSIDE");
 public static readonly String POINT_TO_OUTSIDE_STRING = Localizer.getFeatureString("Dimension", "DIMENSION_STRING_POINT_TO_OUTSIDE");

 /// <summary>
 /// Applies the locale overrides when the class is first used.
 /// </summary>
 static DimensionConstants()
 {
 	// The static constructor body runs after every static field initializer, so the initializers
 	// cannot undo the assignments made here.
 	initializeLocaleSpecificOverrides();
 }

 private static void initializeLocaleSpecificOverrides()
 {
  bool useMetric=Localizer.useMetric();
  // Only the metric branch changes anything; otherwise the values from the field initializers
  // stay.
  if(useMetric)
  {
	// For example, DEFAULT_ARROW_LENGTH goes from 0.08 to 3.0, and a DimensionBundle built
	// afterwards by its no-argument constructor gets arrowheads 3.0 long.
	DEFAULT_ARROW_LENGTH = 3.0;
	DEFAULT_ARROW_WIDTH  = 1.0;

	DEFAULT_DIMENSION_LINE_OVERSHOOT = 3.0;
	DEFAULT_EXTENSION_GAP = 2.0;
	DEFAULT_EXTENSION_OVERSHOOT = 2.0;
	DEFAULT_SHOULDER_LENGTH = 3.0;
	DEFAULT_TEXT_GAP = 2.0;

	// The diametric default switches along with the lengths, from RADIAL (3) to LINEAR (2).
	DEFAULT_DIAMETRIC_DIMENSION = DIAMETRIC_DIMENSION_LINEAR;
  }
 }

 /// <summary>
 /// Reads the style's field directly; a null annotation or a null style throws
 /// NullReferenceException.
 /// </summary>
 public static int getToleranceType(DimensionAnnotation measurementAnnotation)
 {
  return measurementAnnotation.getDimensionStyle().toleranceType;
 }

 /// <summary>
 /// The class has only static members, so this shallow copy carries no state of its own.
 /// </summary>
 public virtual object MemberwiseClone()
 {
  com.ms.vjsharp.lang.ObjectImpl.clone(this);
  return base.MemberwiseClone();
 }

 public override String ToString()
 {
  return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
 }
}
}
