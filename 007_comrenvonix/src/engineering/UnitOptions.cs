namespace com.renvonix.engineering{
	[System.Serializable]
	public class UnitOptions : OptionsStructure {
		public const int APPLY_CHANGES_TO_DOCUMENT = 0;
		public const int APPLY_CHANGES_TO_SYSTEM = 1;
		public const int APPLY_CHANGES_TO_DOCUMENT_AND_SYSTEM = 2;
		//*******
		// Profile String Names
		//*******
		public const System.String DEFAULT_UNITS = "Default Units";
		public const System.String ANGLE_INCREMENTS = "Angle Increments";
		private const System.String DISTANCE_INCREMENTS = "Distance Increments";
		public const System.String DISTANCE_INCREMENTS_V7 = "Distance Increment V7";
		public const System.String DISTANCE_FORMAT = "Distance Format";
		public const System.String ANGLE_FORMAT = "Angle Format";
		public const System.String VOLUME_FORMAT = "Volume Format";
		public const System.String MASS_FORMAT = "Mass Format";
		public const System.String DISTANCE_UNIT = "Distance Units";
		public const System.String ANGLE_UNIT = "Angle Units";
		public const System.String DISTANCE_PRECISION_KEY = "Distance Precision";
		public const System.String SEGMENT_FORMAT_KEY = "Segment Format";
		public const System.String ANGLE_PRECISION_KEY = "Angle Precision";
		public const System.String SHOW_DIMENSION_UNITS = "Show Dimension Units";
		public const System.String AUTO_EXPLODE_DISTANCE = "Auto Explode Distance";
		public const System.String TEXT_SIZE_KEY = "Text Size";
		public const System.String SHOW_LEADING_ZERO_KEY = "Show Leading Zero";
		public const System.String TRAILING_ZEROS_STATUS_KEY = "Trailing Zeros Status";
		public const System.String TEXT_SIZE_IN_POINTS_KEY = "Text Size In Points";
		public const System.String USE_ADAPTIVE_MESHING = "Use Adaptive Meshing";
		public const System.String SEGMENTS_PER_CIRCLE = "Segments Per Circle";
		public const System.String MASS_PROPERTIES_ACCURACY = "Mass Properties Accuracy";
		public const System.String MASS_UNIT = "Mass Units";
		public const System.String DENSITY = "Density";
		public const System.String DENSITY_MASS_UNIT = "Density Mass Units";
		public const System.String DENSITY_DISTANCE_UNIT = "Density Distance Units";
		public const System.String USE_DENSITY_MATERIAL = "Use Density Material";
		public const System.String DENSITY_MATERIAL_NAME = "Density Material Name";

		public const System.String DUAL_DISTANCE_FORMAT = "Dual Distance Format";
		public const System.String SHOW_DUAL_LEADING_ZERO_KEY = "Dual Show Leading Zero";
		public const System.String DUAL_TRAILING_ZEROS_STATUS_KEY = "Dual Trailing Zeros Status";
		public const System.String SHOW_DUAL_KEY = "Show Dual Dimensions";
		public const System.String DUAL_PLACEMENT_KEY = "Dual Placement";
		public const System.String DUAL_DISTANCE_UNIT_KEY = "Dual Distance Units";
		public const System.String DUAL_DISTANCE_PRECISION_KEY = "Dual Distance Precision";
		public const System.String DUAL_SEGMENT_FORMAT_KEY = "Dual Segment Format";
		public const System.String DUAL_ANGLE_UNIT_KEY = "Dual Angle Untis";
		public const System.String DUAL_ANGLE_PRECISION_KEY = "Dual Angle Precision";
		public const System.String DIAMETER_SYMBOL_KEY = "Diameter Symbol";
		public const System.String RADIUS_SYMBOL_KEY = "Radius Symbol";
		public const System.String THRU_SYMBOL_KEY = "THRU Symbol";
		public const System.String MIN_SYMBOL_KEY = "MIN Symbol";
		public const System.String MAX_SYMBOL_KEY = "MAX Symbol";
		public static readonly System.String RENVONIX_STARTUP_MODEL_UNITS;
		public static readonly System.String RENVONIX_STARTUP_DRAWING_UNITS;
		//trailing zeros status
		public const int SMART = 0;
		public const int SHOW = 1;
		public const int SUPPRESS = 2;
		//identify whether current output is shown in METRIC or ENGLISH MODE
		public const int METRIC_MODE = 0;
		public const int ENGLISH_MODE = 1;
		/// <summary>The output modes under the names of their units.</summary>
		public static class Unit
		{
			public const int MM = METRIC_MODE;
		}
		//possible distance units
		public const int MILLIMETERS = 0;
		public const int CENTIMETERS = 1;
		public const int METERS = 2;
		public const int INCHES = 3;
		public const int FEET = 4;
		public const int FEET_AND_INCHES = 5;
		//possible angle units
		public const int DEGREES = 0;
		public const int DEGREES_MINUTES = 1;
		public const int DEGREES_MINUTES_SECONDS = 2;
		public const int RADIANS = 3;
		//possible mass units
		public const int KILOGRAMS = 0;
		public const int GRAMS = 1;
		public const int LBM = 2;
		//defaults
		public const double DEFAULT_AUTO_EXPLODE_DISTANCE = 0.1;
		public const double ACCURACY_LOW = 0.1;
		public const double ACCURACY_MEDIUM = 0.01;
		public const double ACCURACY_HIGH = 0.001;
		public const double ACCURACY_VERYHIGH = 0.0001;
		public const bool DEFAULT_SHOW_DIMENSION_UNITS = false;
		public static readonly double DEFAULT_TEXT_SIZE;
		public static bool DEFAULT_SHOW_LEADING_ZERO;
		public const bool DEFAULT_TEXT_SIZE_IN_POINTS = false;
		public static int DEFAULT_TRAILING_ZEROS_STATUS;
		public const int DEFAULT_SEGMENTS_PER_CIRCLE = 24;
		public const bool DEFAULT_USE_ADAPTIVE_MESHING = false;
		public const double DEFAULT_DENSITY = 1;
		public const int DEFAULT_MASS_UNIT = 0;
		public const bool DEFAULT_USE_DENSITY_MATERIAL = false;
		/// <summary>
		/// These numbers are density unit codes stored in the profile as they are. They are not
		/// members of the MILLIMETERS..LBM range above.
		/// </summary>
		public const int DEFAULT_DENSITY_MASS_UNIT = 400;
		public const int DEFAULT_DENSITY_DISTANCE_UNIT = 201;
		public const double DEFAULT_MASS_PROPERTIES_ACCURACY = ACCURACY_MEDIUM;
		public const int DEFAULT_DISTANCE_PRECISION = 3;
		public const int DEFAULT_SEGMENT_FORMAT = 0;
		public const int DEFAULT_ANGLE_PRECISION = 2;
		/// <summary>
		/// One degree in radians, pi/180. Angle increments are kept in radians.
		/// </summary>
		public const double DEFAULT_ANGLE_INCREMENT = 0.017453292519943295;
		public const double DEFAULT_DISTANCE_INCREMENT = 0.1;
		public static readonly System.String DEFAULT_DIAMETER_SYMBOL;
		public static readonly System.String DEFAULT_RADIUS_SYMBOL;
		public static readonly System.String DEFAULT_THRU_SYMBOL;
		public static readonly System.String DEFAULT_MIN_SYMBOL;
		public static readonly System.String DEFAULT_MAX_SYMBOL;
		public const bool DEFAULT_SHOW_DUAL_DIMENIONS = false;
		public static bool DEFAULT_SHOW_DUAL_LEADING_ZERO;
		public static int DEFAULT_DUAL_TRAILING_ZEROS_STATUS;
		public const int DEFAULT_DUAL_PLACEMENT = 1;
		public const float MIN_FONT_SIZE_IN_POINTS = 4.0f;
		public const float MAX_FONT_SIZE_IN_POINTS = 80.0f;
		public const int MIN_PRECISION = 0;
		public const int MAX_PRECISION = 6;
		public const int MIN_DENOMINATOR = 2;
		public const int MAX_DENOMINATOR = 256;
		public static readonly double EPSILON;
		private MeasurementFactory currentDistanceFactory;
		private MeasurementFactory currentDualDistanceFactory;
		private MeasurementFactory currentVolumeFactory;
		private MeasurementFactory currentAngleFactory;
		private MeasurementFactory currentMassFactory;
		private double defaultAngleIncrement;
		private double defaultDistanceIncrement;
		private double defaultTextSize;
		private bool defaultTextSizeInPoints;
		private int currentUnitMode;
		private int currentMassUnits;
		private com.renvonix.engineering.DimensionStyle localWorkspaceDefaultDimStyle;
		private bool showEquations;
		public static int RENVONIX_STARTUP_DISPLAY_UNITS;
		private static System.String RENVONIX_STARTUP_DISPLAY_UNITS_STRING;
		public static int RENVONIX_STARTUP_ANGLE_UNITS;
		public static int RENVONIX_STARTUP_DUAL_ANGLE_UNITS;
		public static int RENVONIX_STARTUP_DUAL_DISPLAY_UNITS;
		private static System.String RENVONIX_STARTUP_DUAL_DISPLAY_UNITS_STRING;
		/// <summary>Adjust angle increment spinner values (from V7 RC2- to MS1 RC2+)</summary>
		/// <param name="inputProfile">Application profile to update</param>
		/// <returns>Nothing, since we are adjusting the current profile one way (prev version to current version <= MS1rc2).</returns>
		public static void  adjustAngleSpinnerIncrement(com.renvonix.utils.Profile inputProfile){
			if (inputProfile == null) {
			    return ;
			}
			try {
				System.String stepFileVersion = ((System.String) inputProfile.getValue("stepFileVersion"));
				// A missing or unparseable version throws here and the catch below leaves the
				// profile unchanged.
				com.renvonix.utils.ProductVersion stepFileVersionVal = new com.renvonix.utils.ProductVersion(stepFileVersion);
				// Only profiles written by major version 6 or below with minor below 100 are
				// touched. The stored value is read as a count of degrees and becomes radians,
				// since DEFAULT_ANGLE_INCREMENT is one degree in radians: 5 becomes about 0.0873.
				if (stepFileVersionVal.getMajorVersion() <= 6 && stepFileVersionVal.getMinorVersion() < 100) {
				    System.Object angleIncrement = inputProfile.getValue(ANGLE_INCREMENTS);
				    java.lang.Double angleIncrementDouble = null;
				    if (angleIncrement is java.lang.Double) {
				        angleIncrementDouble = ((java.lang.Double) angleIncrement);
				    }
				    else if (angleIncrement is System.String) {
				        // A string that is not a number throws; the catch below ends the upgrade
				        // without writing.
				        angleIncrementDouble = java.lang.Double.valueOf(((System.String) angleIncrement));
				    }
				    if (angleIncrementDouble == null) {
				        return ;
				    }
				    java.lang.Double newAngleIncrement = new java.lang.Double(com.renvonix.engineering.UnitOptions.DEFAULT_ANGLE_INCREMENT * angleIncrementDouble.doubleValue());
				    inputProfile.setValue(com.renvonix.engineering.UnitOptions.ANGLE_INCREMENTS, newAngleIncrement);
				}
			}
			catch (System.Exception) {
			}
		}

		/// <summary>General migration routine for opening pre 91 drawings and models</summary>
		/// <param name="inputProfile">Application profile to update</param>
		/// <returns>Nothing, since we are adjusting the current profile one way (prev version to current version <= 91).</returns>
		public static void  migrateToV91(com.renvonix.utils.Profile inputProfile){
			if (inputProfile == null) {
			    return ;
			}
			try {
				System.String stepFileVersion = ((System.String) inputProfile.getValue("stepFileVersion"));
				com.renvonix.utils.ProductVersion stepFileVersionVal = null;
				if (stepFileVersion != null) {
				    stepFileVersionVal = new com.renvonix.utils.ProductVersion(stepFileVersion);
				}
				if (stepFileVersionVal == null) {
				    return ;
				}
				// Only profiles saved before 9.1 are migrated: any major above 9, or 9 with minor
				// 1 or more, returns untouched. A missing version also returns.
				if (stepFileVersionVal.getMajorVersion() > 9) {
				    return ;
				}
				if (stepFileVersionVal.getMajorVersion() == 9 && stepFileVersionVal.getMinorVersion() >= 1) {
				    return ;
				}
				// Older profiles fall back to the default dimension style, whatever style they had
				// named.
				inputProfile.setValue("Default Dimension Style Id", 0);
				inputProfile.setValue("Default Dimension Style Name", com.renvonix.engineering.DimensionConstants.DEFAULT_DEFAULT_DIMENSION_STYLE_NAME);
				System.Object measurementFormatObj = inputProfile.getValue(com.renvonix.engineering.UnitOptions.DISTANCE_FORMAT);
				if (measurementFormatObj is MeasurementFormat) {
				    MeasurementFormat measurementFormat = ((MeasurementFormat) measurementFormatObj);
				    int priPrecision = measurementFormat.getPrimaryPrecision();
				    int priSegType = measurementFormat.getPrimarySegmentType();
				    bool priParens = measurementFormat.getShowParenthesis();
				    // element has been removed, but have to keep compatibility in prefs
				    inputProfile.setValue(com.renvonix.engineering.UnitOptions.DISTANCE_PRECISION_KEY, priPrecision);
				    inputProfile.setValue(com.renvonix.engineering.UnitOptions.SEGMENT_FORMAT_KEY, priSegType);
				    inputProfile.setValue("Dimension Show Parenthesis", priParens);
				}
				measurementFormatObj = inputProfile.getValue(com.renvonix.engineering.UnitOptions.ANGLE_FORMAT);
				if (measurementFormatObj is MeasurementFormat) {
				    MeasurementFormat measurementFormat = ((MeasurementFormat) measurementFormatObj);
				    int priPrecision = measurementFormat.getPrimaryPrecision();
				    inputProfile.setValue(com.renvonix.engineering.UnitOptions.ANGLE_PRECISION_KEY, priPrecision);
				}
				measurementFormatObj = inputProfile.getValue(com.renvonix.engineering.UnitOptions.DUAL_DISTANCE_FORMAT);
				if (measurementFormatObj is MeasurementFormat) {
				    MeasurementFormat measurementFormat = ((MeasurementFormat) measurementFormatObj);
				    int priPrecision = measurementFormat.getPrimaryPrecision();
				    int priSegType = measurementFormat.getPrimarySegmentType();
				    inputProfile.setValue(com.renvonix.engineering.UnitOptions.DUAL_DISTANCE_PRECISION_KEY, priPrecision);
				    inputProfile.setValue(com.renvonix.engineering.UnitOptions.DUAL_SEGMENT_FORMAT_KEY, priSegType);
				}
				System.Object trailingStatusObj = inputProfile.getValue(UnitOptions.TRAILING_ZEROS_STATUS_KEY);
				if (trailingStatusObj is java.lang.Integer) {
				    java.lang.Integer trailingStatusInt = ((java.lang.Integer) trailingStatusObj);
				    // The int status is replaced by a bool stored under the same key, so a value
				    // that is already a bool is skipped on a later run. SMART and SUPPRESS both
				    // become false.
				    bool retval = trailingStatusInt.intValue() == com.renvonix.engineering.UnitOptions.SHOW ? true : false;
				    inputProfile.setValue(UnitOptions.TRAILING_ZEROS_STATUS_KEY, retval);
				}
				trailingStatusObj = inputProfile.getValue(UnitOptions.DUAL_TRAILING_ZEROS_STATUS_KEY);
				if (trailingStatusObj is java.lang.Integer) {
				    java.lang.Integer trailingStatusInt = ((java.lang.Integer) trailingStatusObj);
				    bool retval = trailingStatusInt.intValue() == com.renvonix.engineering.UnitOptions.SHOW ? true : false;
				    inputProfile.setValue(UnitOptions.DUAL_TRAILING_ZEROS_STATUS_KEY, retval);
				}
			}
			catch (System.Exception) {
			}
		}

		/// <summary>Adjust spinner distance increments when doing a file open/import (from V7 RC2- to MS1 RC2+)</summary>
		/// <param name="inputProfile">Application profile to update</param>
		/// <returns>Nothing, since we are adjusting the current profile one way (prev version to current version <= MS1rc2).</returns>
		public static void  adjustDistanceSpinnerIncrement(com.renvonix.utils.Profile inputProfile){
			if (inputProfile == null) {
			    return ;
			}
			try {
				System.String stepFileVersion = ((System.String) inputProfile.getValue("stepFileVersion"));
				com.renvonix.utils.ProductVersion stepFileVersionVal = new com.renvonix.utils.ProductVersion(stepFileVersion);
				// Same version gate as adjustAngleSpinnerIncrement. The old increment was stored
				// in the display distance unit and is rewritten in the default model units under
				// the V7 key. The old key is left in place.
				if (stepFileVersionVal.getMajorVersion() <= 6 && stepFileVersionVal.getMinorVersion() < 100) {
				    System.Object distanceIncrement = inputProfile.getValue(DISTANCE_INCREMENTS);
				    java.lang.Double distanceIncrementDouble = null;
				    if (distanceIncrement is java.lang.Double) {
				        distanceIncrementDouble = ((java.lang.Double) distanceIncrement);
				    }
				    else if (distanceIncrement is System.String) {
				        distanceIncrementDouble = java.lang.Double.valueOf(((System.String) distanceIncrement));
				    }
				    if (distanceIncrementDouble == null) {
				        return ;
				    }
				    distanceIncrement = inputProfile.getValue(DISTANCE_UNIT);
				    java.lang.Integer distanceUnitInt = null;
				    if (distanceIncrement is java.lang.Integer) {
				        distanceUnitInt = ((java.lang.Integer) distanceIncrement);
				    }
				    else if (distanceIncrement is System.String) {
				        distanceUnitInt = java.lang.Integer.valueOf(((System.String) distanceIncrement));
				    }
				    if (distanceUnitInt == null) {
				        return ;
				    }
				    // The variable is reused for each profile read. Any value of the wrong type
				    // ends the upgrade without a write.
				    distanceIncrement = inputProfile.getValue(DEFAULT_UNITS);
				    System.String defaultUnits = null;
				    if (distanceIncrement is System.String) {
				        defaultUnits = ((System.String) distanceIncrement);
				    }
				    if (defaultUnits == null) {
				        return ;
				    }
				    double newDistanceIncrement = distanceIncrementDouble.doubleValue();
				    int currentLocalUnitIndex = DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(distanceUnitInt.intValue());
				    int defaultLocalUnitIndex = DelimiterSet.getInternalUnitIndex(defaultUnits);
				    // Factor from the display unit to the model unit, so an increment of 1 in feet
				    // becomes 12 when the model is in inches.
				    double conversionFactor = DelimiterSet.getConversionFactor(currentLocalUnitIndex, defaultLocalUnitIndex);
				    newDistanceIncrement *= conversionFactor;
				    java.lang.Double newDistanceIncrementDouble = new java.lang.Double(newDistanceIncrement);
				    inputProfile.setValue(DISTANCE_INCREMENTS_V7, newDistanceIncrementDouble);
				}
			}
			catch (System.Exception) {
			}
		}

		/// <summary>Get Angle Factory.</summary>
		/// <returns>MeasurementFactory for angle</returns>
		public virtual MeasurementFactory getCurrentAngleFactory(){
			return currentAngleFactory;
		}

		/// <summary>Get Angle Units.</summary>
		/// <returns>int representing current angle units</returns>
		public virtual int getCurrentAngleUnits(){
			// This and the other style-backed getters throw until initialize with a style has run,
			// because the style copy is only made there.
			return localWorkspaceDefaultDimStyle.getExternalAngleUnits(false);
		}

		/// <summary>Get Distance Factory.</summary>
		/// <returns>MeasurementFactory for distance</returns>
		public virtual MeasurementFactory getCurrentDistanceFactory(){
			return currentDistanceFactory;
		}

		/// <summary>Get Dual Distance Factory.</summary>
		/// <returns>MeasurementFactory for dual distance</returns>
		public virtual MeasurementFactory getCurrentDualDistanceFactory(){
			return currentDualDistanceFactory;
		}

		/// <summary>Get Volume Factory.</summary>
		/// <returns>MeasurementFactory for volume</returns>
		public virtual MeasurementFactory getCurrentVolumeFactory(){
			return currentVolumeFactory;
		}

		/// <summary>Get Mass Factory.</summary>
		/// <returns>MeasurementFactory for mass</returns>
		public virtual MeasurementFactory getCurrentMassFactory(){
			return currentMassFactory;
		}

		/// <summary>getCurrentUnitMode()</summary>
		/// <returns>int representing current output mode</returns>
		public virtual int getCurrentUnitMode(){
			return currentUnitMode;
		}

		/// <summary>Get Angle Increment Value</summary>
		/// <returns>The default angle used for formatting</returns>
		public virtual double getDefaultAngleIncrement(){
			return defaultAngleIncrement;
		}

		/// <summary>Get Distance Increment Value, this will be in the default model units</summary>
		/// <returns>The default distance used for formatting</returns>
		public virtual double getDefaultDistanceIncrement(){
			return defaultDistanceIncrement;
		}

		/// <summary>Get default Dual Dimension Placement.</summary>
		/// <returns>The default value used to determine where dual dimensions should be placed</returns>
		public virtual int getDefaultDualPlacement(){
			return localWorkspaceDefaultDimStyle.dualDimPosition;
		}

		/// <summary>Get Default Show Dimension Units Option</summary>
		/// <returns>Default show dimension units flag value</returns>
		public virtual bool getDefaultShowDimensionUnits(){
			return localWorkspaceDefaultDimStyle.showDimensionUnits;
		}

		/// <summary>Get Default Show Dual Dimensions Flag</summary>
		/// <returns>Whether or not dual dimensions should be shown by default.</returns>
		public virtual bool getDefaultShowDualDimensions(){
			return localWorkspaceDefaultDimStyle.showDualDimensions;
		}

		/// <summary>Get Default Show Leading Dual Zeros Option</summary>
		/// <returns>Default leading zero dual dimension value</returns>
		public virtual bool getDefaultShowDualLeadingZero(){
			return localWorkspaceDefaultDimStyle.showDualLeadingZero;
		}

		/// <summary>Get Default Show Leading Zeros Option</summary>
		/// <returns>Default leading zero value</returns>
		public virtual bool getDefaultShowLeadingZero(){
			return localWorkspaceDefaultDimStyle.showPrimaryLeadingZero;
		}

		/// <summary>Get current Text Size Option.</summary>
		/// <returns>Text size value</returns>
		public virtual double getDefaultTextSize(){
			return defaultTextSize;
		}

		/// <summary>Get current Text Size Interpretation Option.</summary>
		/// <returns>Boolean value that indicates whether font should be sized in points</returns>
		public virtual bool getDefaultTextSizeInPoints(){
			return defaultTextSizeInPoints;
		}

		/// <summary>Get Default Trailing Zeros Option</summary>
		/// <returns>Default Trailing Zeros value</returns>
		public virtual int getDefaultTrailingZerosStatus(){
			// This local SHOW is a bool that shadows the int constant, so the comparison tests the
			// flag for true. The result is always SHOW or SUPPRESS and never SMART.
			bool SHOW = true;
			return localWorkspaceDefaultDimStyle.showPrimaryDimTrailingZeros == SHOW ? com.renvonix.engineering.UnitOptions.SHOW : com.renvonix.engineering.UnitOptions.SUPPRESS;
		}

		/// <summary>Get Default Dual Trailing Zeros Option</summary>
		/// <returns>Default Dual Trailing Zeros value</returns>
		public virtual int getDefaultDualTrailingZerosStatus(){
			return localWorkspaceDefaultDimStyle.showDualDimTrailingZeros ? com.renvonix.engineering.UnitOptions.SHOW : com.renvonix.engineering.UnitOptions.SUPPRESS;
		}

		/// <summary>Get Fractional Denominator using Fractional Resolution index</summary>
		/// <param name="power">Fractional Resolution power index</param>
		/// <returns>The Fractioanl Denominator as a power of 2</returns>
		public static int getFromPowerofTwo(int power){
			// Inverse of getThePowerofTwo: power 3 gives 8. EPSILON lifts the double just past the
			// whole number so the int conversion does not truncate 7.9999 to 7. The result is
			// clamped to 2..256, so a power of 0 gives 2 and a power of 10 gives 256.
			int denom = com.ms.vjsharp.util.Utilities.doubleToInt(java.lang.Math.pow(2.0, power) + EPSILON);
			if (denom < MIN_DENOMINATOR) {
				denom = MIN_DENOMINATOR;
			}
			else if (denom > MAX_DENOMINATOR) {
				denom = MAX_DENOMINATOR;
			}
			return denom;
		}

		/// <summary>Get Show Dimension Option</summary>
		/// <returns>Boolean value that indicates whether dimension units should be shown or suppressed</returns>
		public virtual bool getShowDimensionUnits(){
			return localWorkspaceDefaultDimStyle.showDimensionUnits;
		}

		/// <summary>Get show equation value</summary>
		/// <returns>Returns the value with in showEquations</returns>
		public virtual bool getShowEquations(){
			return showEquations;
		}

		/// <summary>Get the Fractional Resolution Power</summary>
		/// <param name="denominator">The Fractional Denominator</param>
		/// <returns>The exponent of 2 of the integer</returns>
		public static int getThePowerofTwo(int denominator){
			if (denominator < MIN_DENOMINATOR) {
				denominator = MIN_DENOMINATOR;
			}
			else if (denominator > MAX_DENOMINATOR) {
				denominator = MAX_DENOMINATOR;
			}
			// Log base 2 of the clamped denominator, truncated toward zero: 8 gives 3 and 256
			// gives 8. The divisor is a hair below ln 2, so the quotient lands just above a whole
			// number and truncation cannot drop an exact power to the one below.
			return com.ms.vjsharp.util.Utilities.doubleToInt(java.lang.Math.log(denominator) / java.lang.Math.log(2.0 - EPSILON));
		}

		/// <summary> gets the unit string from the unitOptions integer definition</summary>
		/// <param name="units">unit option specifying an int primary value</param>
		/// <returns>String of the units</returns>
		public static System.String getUnitStringFromUnitInteger(int units){
			switch (units) {
				case MILLIMETERS:
					{
						return DelimiterSet.MILLIMETERS_STRING;
					}

				case CENTIMETERS:
					{
						return DelimiterSet.CENTIMETERS_STRING;
					}

				case METERS:
					{
						return DelimiterSet.METERS_STRING;
					}

				case INCHES:
					{
						return "\"";
					}

				case FEET:
				case FEET_AND_INCHES:
					{
						return "'";
					}

				default:
					{
						// Unknown codes fall back to the startup display unit string. On metric
						// locales that string is millimeters, otherwise it is the standard inch
						// symbol.
						return RENVONIX_STARTUP_DISPLAY_UNITS_STRING;
					}

			}
		}

		/// <summary>Check if Precision is within the Valid Range</summary>
		/// <param name="precision">The current precision value</param>
		/// <returns>The valid precision value</returns>
		public static int getValidPrecision(int precision){
			if (precision < MIN_PRECISION) {
				precision = MIN_PRECISION;
			}
			else if (precision > MAX_PRECISION) {
				precision = MAX_PRECISION;
			}
			return precision;
		}

		/// <summary>HOLE DIAMETER SYMBOL CONFIGURATION</summary>
		/// <returns>The diameter symbol chosen by the user</returns>
		public virtual System.String getDiameterSymbol(){
			return localWorkspaceDefaultDimStyle.diameterSymbol;
		}

		/// <summary>HOLE RADIUS SMBOL CONFIGURATION</summary>
		/// <returns>The radius symbol chosen from the user</returns>
		public virtual System.String getRadiusSymbol(){
			return localWorkspaceDefaultDimStyle.radiusSymbol;
		}

		/// <summary>HOLE THROUGH HOLE CONFIGURATION</summary>
		/// <returns>The THRU symbol chosen by the user</returns>
		public virtual System.String getTHRUSymbol(){
			return localWorkspaceDefaultDimStyle.thruSymbol;
		}

		/// <summary>HOLE MINIMUM RADIUS CONFIGURATION</summary>
		/// <returns>The MIN symbol that was chosen by the user</returns>
		public virtual System.String getMINSymbol(){
			return localWorkspaceDefaultDimStyle.minSymbol;
		}

		/// <summary>HOLE MAXIMUM RADIUS CONFIGURATION</summary>
		/// <returns>The MAX symbol chosen by the user</returns>
		public virtual System.String getMAXSymbol(){
			return localWorkspaceDefaultDimStyle.maxSymbol;
		}

		/// <summary>(not for the client/Widgets use)</summary>
		public override void  initialize(com.renvonix.utils.Profile profile){
			// This overload ignores the profile and does no setup. Callers must use the overload
			// that takes a DimensionStyle.
			java.lang.System.@out.println("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^");
			java.lang.System.@out.println("ERROR ...                                          .... ERROR");
			java.lang.System.@out.println("ERROR ... calling UnitOptions.initialize (Profile) .... ERROR");
			java.lang.System.@out.println("ERROR ...                                        ) .... ERROR");
			java.lang.System.@out.println("-------------------------------------------------------------");
		}

		/// <summary>Initializes Size/Unit Options</summary>
		/// <param name="profile">User profile containing size and unit option variables</param>
		public virtual void  initialize(com.renvonix.utils.Profile profile, com.renvonix.engineering.DimensionStyle defaultDimStyle){
			// Works on a private copy of the style, so the setters on this class never change the
			// caller's DimensionStyle.
			localWorkspaceDefaultDimStyle = new com.renvonix.engineering.DimensionStyle(defaultDimStyle.getId(), defaultDimStyle.getName());
			localWorkspaceDefaultDimStyle.setEqualTo(defaultDimStyle);
			System.Object model = null;
			System.String defaultUnits;
			System.Int32 defaultUnitIndex;
			model = profile.getValue(DEFAULT_UNITS);
			if (model is System.String) {
			    defaultUnits = model.ToString();
			}
			else {
			    // A non-string or missing Default Units falls back to the startup model units,
			    // inches.
			    defaultUnits = RENVONIX_STARTUP_MODEL_UNITS;
			}
			// Delimiters must be reset to the model units before setCurrentFormat picks a display
			// unit index, because that index is resolved against the current delimiter set.
			currentDistanceFactory.resetDelimiters(defaultUnits);
			currentVolumeFactory.resetDelimiters(defaultUnits);
			currentDualDistanceFactory.resetDelimiters(defaultUnits);
			int distanceUnits = localWorkspaceDefaultDimStyle.getExternalLengthUnits(false);
			int distanceLocalUnitIndex = DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(distanceUnits);
			currentDistanceFactory.setCurrentFormat(distanceLocalUnitIndex);
			currentVolumeFactory.setCurrentFormat(distanceLocalUnitIndex);
			int dualDistanceUnits = localWorkspaceDefaultDimStyle.getExternalLengthUnits(true);
			int dualDistanceLocalUnitIndex = DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(dualDistanceUnits);
			currentDualDistanceFactory.setCurrentFormat(dualDistanceLocalUnitIndex);
			defaultAngleIncrement = getWorkspacePropertyDoubleValue(profile, ANGLE_INCREMENTS, com.renvonix.engineering.UnitOptions.DEFAULT_ANGLE_INCREMENT);
			int defaultLocalUnitIndex = DelimiterSet.getInternalUnitIndex(defaultUnits);
			// The model-to-display factor turns the 0.1 display-unit default into model units:
			// with inch model units and millimeter display, 0.1 mm is about 0.0039 in. It is only
			// used when the profile has no V7 increment.
			double conversionFactor = DelimiterSet.getConversionFactor(defaultLocalUnitIndex, distanceLocalUnitIndex);
			double currentIncrement = UnitOptions.DEFAULT_DISTANCE_INCREMENT / conversionFactor;
			defaultDistanceIncrement = getWorkspacePropertyDoubleValue(profile, DISTANCE_INCREMENTS_V7, currentIncrement);
			currentMassUnits = getWorkspacePropertyIntValue(profile, MASS_UNIT, DEFAULT_MASS_UNIT);
			defaultTextSize = getWorkspacePropertyDoubleValue(profile, TEXT_SIZE_KEY, DEFAULT_TEXT_SIZE);
			defaultTextSizeInPoints = getWorkspacePropertyBooleanValue(profile, TEXT_SIZE_IN_POINTS_KEY, false);
			showEquations = getWorkspacePropertyBooleanValue(profile, "Show Equations", false);
			//Set current values in factories...
			model = profile.getValue(ANGLE_FORMAT);
			if (model is MeasurementFormat) {
			    // The stored format is copied so the factory never shares the profile's object.
			    // Delimiters are then reset and the unit index set again, because the copied
			    // format may hold another unit. The same order repeats for each format below.
			    currentAngleFactory.setCurrentFormat(((MeasurementFormat) model).exactCopy());
			    // Angle delimiters are always based on radians, whatever the model units.
			    currentAngleFactory.resetDelimiters(DelimiterSet.RADIANS_STRING);
			    int angleUnits = localWorkspaceDefaultDimStyle.getExternalAngleUnits(false);
			    int angleLocalUnitIndex = AngleDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(angleUnits);
			    currentAngleFactory.setCurrentFormat(angleLocalUnitIndex);
			}
			model = profile.getValue(DISTANCE_FORMAT);
			if (model is MeasurementFormat) {
			    currentDistanceFactory.setCurrentFormat(((MeasurementFormat) model).exactCopy());
			    currentDistanceFactory.resetDelimiters(defaultUnits);
			    currentDistanceFactory.setCurrentFormat(distanceLocalUnitIndex);
			}
			model = profile.getValue(VOLUME_FORMAT);
			if (model is MeasurementFormat) {
			    currentVolumeFactory.setCurrentFormat(((MeasurementFormat) model).exactCopy());
			    currentVolumeFactory.resetDelimiters(defaultUnits);
			    currentVolumeFactory.setCurrentFormat(distanceLocalUnitIndex);
			}
			model = profile.getValue(DUAL_DISTANCE_FORMAT);
			if (model is MeasurementFormat) {
			    currentDualDistanceFactory.setCurrentFormat(((MeasurementFormat) model).exactCopy());
			    currentDualDistanceFactory.resetDelimiters(defaultUnits);
			    currentDualDistanceFactory.setCurrentFormat(dualDistanceLocalUnitIndex);
			}
			model = profile.getValue(MASS_FORMAT);
			if (model is MeasurementFormat) {
			    currentMassFactory.setCurrentFormat(((MeasurementFormat) model).exactCopy());
			    // The mass base is always the default mass unit, kilograms. The display unit comes
			    // from the profile's Mass Units value.
			    currentMassFactory.resetDelimiters(MassDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(DEFAULT_MASS_UNIT));
			    defaultUnitIndex = MassDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(currentMassUnits);
			    currentMassFactory.setCurrentFormat(defaultUnitIndex);
			}
		}

		/// <summary>Maps the DelimiterSet distance symbol  to a distance unit option.</summary>
		public static int mapDistanceDelimiterSetToUnitOptions(System.String value){
			// Null and any unknown symbol both map to millimeters.
			if (value == null) {
				return com.renvonix.engineering.UnitOptions.MILLIMETERS;
			}
			else if ((value.Equals(DelimiterSet.MILLIMETERS_STRING))) {
				return com.renvonix.engineering.UnitOptions.MILLIMETERS;
			}
			else if ((value.Equals(DelimiterSet.CENTIMETERS_STRING))) {
				return com.renvonix.engineering.UnitOptions.CENTIMETERS;
			}
			else if ((value.Equals(DelimiterSet.METERS_STRING))) {
				return com.renvonix.engineering.UnitOptions.METERS;
			}
			else if ((value.Equals(DelimiterSet.STANDARD_INCHES_STRING)) || (value.Equals("\""))) {
				return com.renvonix.engineering.UnitOptions.INCHES;
			}
			else if ((value.Equals(DelimiterSet.STANDARD_FEET_STRING)) || (value.Equals("'"))) {
				return com.renvonix.engineering.UnitOptions.FEET;
			}
			else {
				return com.renvonix.engineering.UnitOptions.MILLIMETERS;
			}
		}

		/// <summary>Converts an imported unit code to a valid UnitOption integer</summary>
		/// <param name="unitCode">the unit code of any imported file</param>
		/// <returns>int the UnitOption mapping of unitCode, or INCHES if there wasn't a match</returns>
		public static int mapImportedUnitCodeToUnitOption(int unitCode){
			switch (unitCode) {
				case com.renvonix.ImportConstants.IMPORT_UNIT_INCH:
					{
						//1
						return com.renvonix.engineering.UnitOptions.INCHES;
					}

				case com.renvonix.ImportConstants.IMPORT_UNIT_MILLIMETER:
					{
						//2
						return com.renvonix.engineering.UnitOptions.MILLIMETERS;
					}

				case com.renvonix.ImportConstants.IMPORT_UNIT_FOOT:
					{
						//4
						return com.renvonix.engineering.UnitOptions.FEET;
					}

				case com.renvonix.ImportConstants.IMPORT_UNIT_METER:
					{
						//6
						return com.renvonix.engineering.UnitOptions.METERS;
					}

				case com.renvonix.ImportConstants.IMPORT_UNIT_CENTIMETER:
					{
						return com.renvonix.engineering.UnitOptions.CENTIMETERS;
					}

				default:
					{
						return com.renvonix.engineering.UnitOptions.INCHES;
					}

			}
		}

		/// <summary>Converts a local unit attribute (from UnitOption class) to a
		///  Unit code used in imported files</summary>
		/// <param name="localUnits">the local unit to map to a Unit code</param>
		/// <returns>int An integer representing Unit Code used in imported files</returns>
		public static int mapUnitOptionToImportedUnitCode(int localUnits){
			if (localUnits == INCHES) {
				return com.renvonix.ImportConstants.IMPORT_UNIT_INCH;
			}
			else if (localUnits == MILLIMETERS) {
				return com.renvonix.ImportConstants.IMPORT_UNIT_MILLIMETER;
			}
			else if (localUnits == FEET) {
				return com.renvonix.ImportConstants.IMPORT_UNIT_FOOT;
			}
			else if (localUnits == METERS) {
				return com.renvonix.ImportConstants.IMPORT_UNIT_METER;
			}
			else if (localUnits == CENTIMETERS) {
				return com.renvonix.ImportConstants.IMPORT_UNIT_CENTIMETER;
			}
			else {
				return com.renvonix.ImportConstants.IMPORT_UNIT_MILLIMETER;
			}
		}

		/// <summary>Set Distance Factory</summary>
		/// <param name="currentDistance">distance Factory passed in</param>
		public virtual void  setCurrentDistanceFactory(MeasurementFactory currentDistanceFactory){
			this.currentDistanceFactory = currentDistanceFactory;
		}

		/// <summary>Set Dual Distance Factory</summary>
		/// <param name="currentDistance">Dual Distance Factory passed in</param>
		public virtual void  setCurrentDualDistanceFactory(MeasurementFactory currentDualDistanceFactory){
			this.currentDualDistanceFactory = currentDualDistanceFactory;
		}

		/// <summary>Set Current UnitMode</summary>
		/// <param name="value">int representing outputMode in METRIC or ENGLISH MODE</param>
		public virtual void  setCurrentUnitMode(int currentUnitMode){
			this.currentUnitMode = currentUnitMode;
		}

		/// <summary>setPrototypeDefaults</summary>
		public static void  setPrototypeDefaults(com.renvonix.utils.Profile profile){
			setPrototypeDefaults(profile, null);
		}

		/// <summary>setPrototypeDefaults</summary>
		public static void  setPrototypeDefaults(com.renvonix.utils.Profile profile, System.String overrideModelUnits){
			// A null override means the startup model units, inches. The Default Units key is
			// written first so it always matches the formats built below.
			System.String modelUnits = (overrideModelUnits != null ? overrideModelUnits : RENVONIX_STARTUP_MODEL_UNITS);
			profile.setValue(DEFAULT_UNITS, modelUnits);
			int currentLocalIndex = DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(RENVONIX_STARTUP_DISPLAY_UNITS);
			int defaultLocalIndex = DelimiterSet.getInternalUnitIndex(modelUnits);
			double conversionFactor = DelimiterSet.getConversionFactor(defaultLocalIndex, currentLocalIndex);
			// Same derivation as in initialize: the display-unit increment of 0.1 is divided into
			// model units.
			double newDistanceIncrement = UnitOptions.DEFAULT_DISTANCE_INCREMENT / conversionFactor;
			profile.setValue(DISTANCE_INCREMENTS_V7, newDistanceIncrement);
			MeasurementFactory tempMeasurementFactory = new MeasurementFactory(new DistanceDelimiterSet(modelUnits));
			tempMeasurementFactory.setCurrentFormat(DelimiterSet.getInternalUnitIndex(RENVONIX_STARTUP_DISPLAY_UNITS_STRING), DEFAULT_SEGMENT_FORMAT, DEFAULT_DISTANCE_PRECISION, DEFAULT_TRAILING_ZEROS_STATUS, DEFAULT_SHOW_LEADING_ZERO);
			profile.setValue(DISTANCE_FORMAT, tempMeasurementFactory.newFormat());
			tempMeasurementFactory = new MeasurementFactory(new VolumeDelimiterSet(modelUnits));
			tempMeasurementFactory.setCurrentFormat(DelimiterSet.getInternalUnitIndex(RENVONIX_STARTUP_DISPLAY_UNITS_STRING), DEFAULT_SEGMENT_FORMAT, DEFAULT_DISTANCE_PRECISION, DEFAULT_TRAILING_ZEROS_STATUS, DEFAULT_SHOW_LEADING_ZERO);
			profile.setValue(VOLUME_FORMAT, tempMeasurementFactory.newFormat());
			tempMeasurementFactory = new MeasurementFactory(new DistanceDelimiterSet(modelUnits));
			tempMeasurementFactory.setCurrentFormat(DelimiterSet.getInternalUnitIndex(RENVONIX_STARTUP_DUAL_DISPLAY_UNITS_STRING), DEFAULT_SEGMENT_FORMAT, DEFAULT_DISTANCE_PRECISION, DEFAULT_DUAL_TRAILING_ZEROS_STATUS, DEFAULT_SHOW_DUAL_LEADING_ZERO);
			profile.setValue(DUAL_DISTANCE_FORMAT, tempMeasurementFactory.newFormat());
			profile.setValue(ANGLE_INCREMENTS, DEFAULT_ANGLE_INCREMENT);
			// Angle formats are always built on a radians base and shown in degrees by default.
			tempMeasurementFactory = new MeasurementFactory(new AngleDelimiterSet(DelimiterSet.RADIANS_STRING));
			tempMeasurementFactory.setCurrentFormat(DelimiterSet.getInternalUnitIndex(DelimiterSet.STANDARD_DEGREES_STRING));
			tempMeasurementFactory.setCurrentTrailingZerosStatus(DEFAULT_TRAILING_ZEROS_STATUS);
			MeasurementFormat tempMeasurementFormat = tempMeasurementFactory.newFormat();
			profile.setValue(ANGLE_FORMAT, tempMeasurementFormat);
			profile.setValue(MASS_UNIT, DEFAULT_MASS_UNIT);
			profile.setValue(DENSITY, DEFAULT_DENSITY);
			profile.setValue(MASS_PROPERTIES_ACCURACY, DEFAULT_MASS_PROPERTIES_ACCURACY);
			profile.setValue(DENSITY_MASS_UNIT, DEFAULT_DENSITY_MASS_UNIT);
			profile.setValue(DENSITY_DISTANCE_UNIT, DEFAULT_DENSITY_DISTANCE_UNIT);
			profile.setValue(USE_DENSITY_MATERIAL, DEFAULT_USE_DENSITY_MATERIAL);
			profile.setValue(AUTO_EXPLODE_DISTANCE, DEFAULT_AUTO_EXPLODE_DISTANCE);
			profile.setValue(TEXT_SIZE_KEY, DEFAULT_TEXT_SIZE);
			profile.setValue(TEXT_SIZE_IN_POINTS_KEY, DEFAULT_TEXT_SIZE_IN_POINTS);
			profile.setValue(USE_ADAPTIVE_MESHING, DEFAULT_USE_ADAPTIVE_MESHING);
			// Boxed because the profile stores object values; the other calls pass primitives
			// straight through.
			profile.setValue(SEGMENTS_PER_CIRCLE, new java.lang.Integer(DEFAULT_SEGMENTS_PER_CIRCLE));
		}

		/// <summary>Set show default dimension units option</summary>
		/// <param name="value">Boolean value that determines if dimension units should be shown</param>
		public virtual void  setDefaultShowDimensionUnits(bool defaultShowDimensionUnits){
			localWorkspaceDefaultDimStyle.showDimensionUnits = defaultShowDimensionUnits;
		}

		/// <summary>Set default dual trailing zeros option</summary>
		/// <param name="value">Boolean value that determines if dual trailing zeros should be shown</param>
		public virtual void  setDefaultDualTrailingZerosStatus(int defaultDualTrailingZerosStatus){
			// Only SHOW gives true. SMART and SUPPRESS both store false, so SMART reads back as
			// SUPPRESS.
			localWorkspaceDefaultDimStyle.showDualDimTrailingZeros = (defaultDualTrailingZerosStatus == com.renvonix.engineering.UnitOptions.SHOW ? true : false);
		}

		/// <summary>Set default trailing zeros option</summary>
		/// <param name="value">Boolean value that determines if trailing zeros should be shown</param>
		public virtual void  setDefaultTrailingZerosStatus(int defaultTrailingZerosStatus){
			// The same rule holds for the primary status: SMART and SUPPRESS are saved as false.
			localWorkspaceDefaultDimStyle.showPrimaryDimTrailingZeros = (defaultTrailingZerosStatus == com.renvonix.engineering.UnitOptions.SHOW ? true : false);
		}

		/// <summary>Set Volume Factory</summary>
		/// <param name="volumeFactory">Measurement Factory for volume</param>
		public virtual void  setCurrentVolumeFactory(MeasurementFactory currentVolumeFactory){
			this.currentVolumeFactory = currentVolumeFactory;
		}

		/// <summary>Set Angle Factory.</summary>
		/// <param name="currentAngle">currentAngle passed in</param>
		public virtual void  setCurrentAngleFactory(MeasurementFactory currentAngleFactory){
			this.currentAngleFactory = currentAngleFactory;
		}

		/// <summary>Set Mass Factory</summary>
		/// <param name="volumeFactory">Measurement Factory for mass</param>
		public virtual void  setCurrentMassFactory(MeasurementFactory currentMassFactory){
			this.currentMassFactory = currentMassFactory;
		}

		/// <summary>Set default Angle Increment.</summary>
		/// <param name="value">The new angle increment</param>
		public virtual void  setDefaultAngleIncrement(double defaultAngleIncrement){
			this.defaultAngleIncrement = defaultAngleIncrement;
		}

		/// <summary>Set Default Distance Increment, this is stored with reference to the default model units</summary>
		/// <param name="value">The distance increment</param>
		public virtual void  setDefaultDistanceIncrement(double defaultDistanceIncrement){
			this.defaultDistanceIncrement = defaultDistanceIncrement;
		}

		/// <summary>Set show leading zeros option</summary>
		/// <param name="value">int value that determines if dual leading zeros should be shown</param>
		public virtual void  setDefaultShowDualLeadingZero(bool defaultShowDualLeadingZero){
			localWorkspaceDefaultDimStyle.showDualLeadingZero = defaultShowDualLeadingZero;
		}

		/// <summary>Set show leading zeros option</summary>
		/// <param name="value">int value that determines if leading zeros should be shown</param>
		public virtual void  setDefaultShowLeadingZero(bool defaultShowLeadingZero){
			localWorkspaceDefaultDimStyle.showPrimaryLeadingZero = defaultShowLeadingZero;
		}

		/// <summary>Set show dual dimension flag</summary>
		/// <param name="value">Boolean value that determines if dual dimensions should be shown</param>
		public virtual void  setDefaultShowDualDimensions(bool defaultShowDualDimensions){
			localWorkspaceDefaultDimStyle.showDualDimensions = defaultShowDualDimensions;
		}

		/// <summary>Set where duals should go</summary>
		/// <param name="defaultDualPlacement">Dual Placement Flag</param>
		public virtual void  setDefaultDualPlacement(int defaultDualPlacement){
			localWorkspaceDefaultDimStyle.dualDimPosition = defaultDualPlacement;
		}

		/// <summary>Set default angle units</summary>
		public virtual void  setCurrentAngleUnits(int currentAngleUnits){
			localWorkspaceDefaultDimStyle.setAngleUnits(currentAngleUnits, false);
		}

		/// <summary>Set the new default diameter symbol for DimensionHoles</summary>
		/// <param name="diameterSymbol">The new symbol for holes</param>
		public virtual void  setDiameterSymbol(System.String diameterSymbol){
			localWorkspaceDefaultDimStyle.diameterSymbol = diameterSymbol;
		}

		/// <summary>Set the new default radius symbol for DimensionHoles</summary>
		/// <param name="radiusSymbol">The new symbol for radial holes</param>
		public virtual void  setRadiusSymbol(System.String radiusSymbol){
			localWorkspaceDefaultDimStyle.radiusSymbol = radiusSymbol;
		}

		/// <summary>Set the new default THRU symbol for DimensionHoles</summary>
		/// <param name="thruSymbol">The new symbol so all holes should route thru</param>
		public virtual void  setTHRUSymbol(System.String thruSymbol){
			localWorkspaceDefaultDimStyle.thruSymbol = thruSymbol;
		}

		/// <summary>Set the new default MIN symbol for DimensionHoles</summary>
		/// <param name="minSymbol">The new symbol for minimum hole radius</param>
		public virtual void  setMINSymbol(System.String minSymbol){
			localWorkspaceDefaultDimStyle.minSymbol = minSymbol;
		}

		/// <summary>Set the new default MAX symbol for DimensionHoles</summary>
		/// <param name="maxSymbol">The new symbol for maximum hole radius</param>
		public virtual void  setMAXSymbol(System.String maxSymbol){
			localWorkspaceDefaultDimStyle.maxSymbol = maxSymbol;
		}

		private static void  initializeLocaleSpecificOverrides(){
			// Only the metric branch changes anything. Other locales keep the inch display units
			// and shown trailing zeros set in the static constructor.
			bool metric = com.renvonix.executive.locale.Localizer.useMetric();
			if (metric) {
				RENVONIX_STARTUP_DISPLAY_UNITS = com.renvonix.engineering.UnitOptions.MILLIMETERS;
				RENVONIX_STARTUP_DISPLAY_UNITS_STRING = DelimiterSet.MILLIMETERS_STRING;
				// On metric locales primary and dual swap: primary becomes millimeters and dual
				// becomes inches.
				RENVONIX_STARTUP_DUAL_DISPLAY_UNITS = com.renvonix.engineering.UnitOptions.INCHES;
				RENVONIX_STARTUP_DUAL_DISPLAY_UNITS_STRING = "\"";
				DEFAULT_TRAILING_ZEROS_STATUS = com.renvonix.engineering.UnitOptions.SUPPRESS;
				DEFAULT_SHOW_LEADING_ZERO = true;
				DEFAULT_DUAL_TRAILING_ZEROS_STATUS = com.renvonix.engineering.UnitOptions.SUPPRESS;
				DEFAULT_SHOW_DUAL_LEADING_ZERO = true;
			}
		}

		public UnitOptions()
			: base() {
			// Each factory starts with null delimiters and stays that way until initialize resets
			// them to the model units.
			currentDistanceFactory = new MeasurementFactory(new DistanceDelimiterSet(null));
			currentDualDistanceFactory = new MeasurementFactory(new DistanceDelimiterSet(null));
			currentVolumeFactory = new MeasurementFactory(new DistanceDelimiterSet(null));
			currentAngleFactory = new MeasurementFactory(new AngleDelimiterSet(null));
			currentMassFactory = new MeasurementFactory(new MassDelimiterSet(null));
			defaultAngleIncrement = DEFAULT_ANGLE_INCREMENT;
			defaultDistanceIncrement = DEFAULT_DISTANCE_INCREMENT;
			defaultTextSize = DEFAULT_TEXT_SIZE;
			defaultTextSizeInPoints = DEFAULT_TEXT_SIZE_IN_POINTS;
			currentUnitMode = 0;
			currentMassUnits = 0;
		}
		static UnitOptions() {
			RENVONIX_STARTUP_MODEL_UNITS = DelimiterSet.STANDARD_INCHES_STRING;
			RENVONIX_STARTUP_DRAWING_UNITS = DelimiterSet.MILLIMETERS_STRING;
			RENVONIX_STARTUP_DISPLAY_UNITS = com.renvonix.engineering.UnitOptions.INCHES;
			RENVONIX_STARTUP_DISPLAY_UNITS_STRING = DelimiterSet.STANDARD_INCHES_STRING;
			RENVONIX_STARTUP_ANGLE_UNITS = com.renvonix.engineering.UnitOptions.DEGREES;
			RENVONIX_STARTUP_DUAL_ANGLE_UNITS = com.renvonix.engineering.UnitOptions.DEGREES;
			RENVONIX_STARTUP_DUAL_DISPLAY_UNITS = com.renvonix.engineering.UnitOptions.MILLIMETERS;
			RENVONIX_STARTUP_DUAL_DISPLAY_UNITS_STRING = DelimiterSet.MILLIMETERS_STRING;
			// The text size default is the default font size, as a workspace without a text size
			// reads it; setPrototypeDefaults writes it into the profile.
			DEFAULT_TEXT_SIZE = com.renvonix.utils.TextConstants.DEFAULT_TEXT_FONTSIZE;
			DEFAULT_SHOW_LEADING_ZERO = false;
			DEFAULT_TRAILING_ZEROS_STATUS = com.renvonix.engineering.UnitOptions.SHOW;
			DEFAULT_DIAMETER_SYMBOL = "?";
			DEFAULT_RADIUS_SYMBOL = "R";
			DEFAULT_THRU_SYMBOL = "THRU";
			DEFAULT_MIN_SYMBOL = "MIN";
			DEFAULT_MAX_SYMBOL = "MAX";
			DEFAULT_SHOW_DUAL_LEADING_ZERO = false;
			DEFAULT_DUAL_TRAILING_ZEROS_STATUS = com.renvonix.engineering.UnitOptions.SHOW;
			// A tiny nudge used by the power-of-two helpers to guard against floating-point
			// truncation.
			EPSILON = 0.0000000001;
			// Runs last so the metric overrides replace the defaults set above. Moving it earlier
			// would let the inch defaults win on metric locales.
			initializeLocaleSpecificOverrides();
		}
	}
}
