/*
 * Maps unit names and integer unit indexes to conversion factors for angle, distance and mass. The
 * static half holds the index constants in three ranges (angles 100 to 111, distances 200 to 217,
 * masses 400 to 402). It resolves indexes and strings through the DEFAULT_SET of
 * DistanceDelimiterSet, AngleDelimiterSet and MassDelimiterSet, searched in that order. Each
 * instance keeps a hash map from lowercased unit string to Delimiter. resetDelimiters fills that
 * map by calling initializeSet, which takes the entries a subclass returns from
 * getDelimiterEntries and scales them by the factor its getDefaultSet gives the default unit. A
 * new instance has an empty map, so resetDelimiters must run before any lookup finds anything.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
		#region Summary
    /// 
    /// DelimiterSet provides a unit converter to/from internal or inter-app values.
    /// Its generic design lends to any subclasses which can then
    /// supply a default set of units and delimiters, etc.
    /// 
		#endregion

    public abstract partial class DelimiterSet
    {
        #region Variables
        /// <summary>
        /// Inclusive bounds of each kind's index range. isValidAngleUnits, isValidDistanceUnits and
        /// isValidMassUnits test the same numbers as literals, so moving a range means changing
        /// both places.
        /// </summary>
        public const int MIN_RENVONIX_ANGLE_UNIT_CONST = 100;
        public const int MAX_RENVONIX_ANGLE_UNIT_CONST = 111;
        public const int MIN_RENVONIX_LINEAR_UNIT_CONST = 200;
        public const int MAX_RENVONIX_LINEAR_UNIT_CONST = 217;
        public const int MIN_RENVONIX_MASS_UNIT_CONST = 400;
        public const int MAX_RENVONIX_MASS_UNIT_CONST = 402;

        public static readonly string KILOGRAMS_STRING = "KILOGRAMS";
        public static readonly string GRAMS_STRING = "GRAMS";
        public static readonly string LBM_STRING = "LBM";

        public static readonly string RADIANS_STRING = "RADIANS";
        public static readonly string STANDARD_DEGREES_STRING = "DEGREES";
        public static readonly string SPECIAL_DEGREES_STRING = "\u00b0";
        public static readonly string SPECIAL_TRADITIONAL_CHINESE_DEGREES_STRING = "\u5ea6";
        public static readonly string SPECIAL_JAPANESE_DEGREES_STRING = "\u822e";
        public static readonly string SPECIAL_SIMPLIFIED_CHINESE_DEGREES_STRING = "\u5ea6";
        public static readonly string SPECIAL_KOREAN_DEGREES_STRING = "\ub3c4";
        public static readonly string SPECIAL_ENGLISH_DEGREES_STRING = "\u00b0";

        public static readonly string STANDARD_MINUTES_STRING = "MINUTES";
		/// <summary>
		/// The minutes and feet symbols are the same apostrophe, and the seconds and inches symbols
		/// the same double quote, so the symbol alone does not tell the kind;
		/// getSecondaryUnitString and getTertiaryUnitString choose by unit index instead.
		/// </summary>
		public const String SPECIAL_MINUTES_STRING = "'";
        public static readonly string STANDARD_SECONDS_STRING = "SECONDS";
		public const String SPECIAL_SECONDS_STRING = "\"";

        public static readonly string CIRCLES_STRING = "CIRCLES";
        public static readonly string GRADES_STRING = "GRADES";
        public static readonly string OCTANTS_STRING = "OCTANTS";
        public static readonly string QUADRANTS_STRING = "QUADRANTS";
        public static readonly string REVOLUTIONS_STRING = "REVOLUTIONS";
        public static readonly string SEXTANTS_STRING = "SEXTANTS";

        public static readonly string MILLIMETERS_STRING = "MM";
        public static readonly string CENTIMETERS_STRING = "CM";
        public static readonly string METERS_STRING = "M";
        public static readonly string STANDARD_FEET_STRING = "FEET";
		public const String SPECIAL_FEET_STRING = "'";
        public static readonly string STANDARD_INCHES_STRING = "INCHES";
		public const String SPECIAL_INCHES_STRING = "\"";
        public static readonly string POINTS_UNIT_STRING = "PTS";
        public static readonly string INCHES_STRING_ABBREVIATED = "IN";
        public static readonly string MILES_STRING = "MI";
        public static readonly string MILS_STRING = "MIL";
        public static readonly string MICROMETERS_STRING = "MICROMETERS";
        public static readonly string DECIMETERS_STRING = "DECIMETERS";
        public static readonly string DEKAMETERS_STRING = "DEKAMETERS";
        public static readonly string HECTOMETERS_STRING = "HECTOMETERS";
        public static readonly string KILOMETERS_STRING = "KILOMETERS";
        public static readonly string NANOMETERS_STRING = "NANOMETERS";
        public static readonly string NAUTICALMILES_STRING = "NAUTICAL MILES";
        public static readonly string YARDS_STRING = "YARDS";
        public static readonly string FURLONGS_STRING = "FURLONGS";

        /// <summary>
        /// Mode values that getUnitMode returns: indexes 203 to 205 give ENGLISH_MODE, and every
        /// other index gives METRIC_MODE.
        /// </summary>
        public const int METRIC_MODE = 0;
        public const int ENGLISH_MODE = 1;

        /// <summary>
        /// Same value as the -1 that getInternalUnitIndex returns for an unknown string and that
        /// delimiters added without a unit index carry.
        /// </summary>
        public const int INVALID_UNITS = -1;

        /// <summary>
        /// Angle unit indexes, with DEGREES and SEXTANTS at the range ends 100 and 111.
        /// DEGREE_MINUTES and DEGREES_MINUTES_SECONDS are compound: getUnitString gives them the
        /// degrees string, and the secondary and tertiary methods give their further parts.
        /// </summary>
        public const int DEGREES = 100;
        public const int DEGREE_MINUTES = 101;
        public const int DEGREES_MINUTES_SECONDS = 102;
        public const int RADIANS = 103;

        public const int MINUTES = 104;
        public const int SECONDS = 105;
        public const int CIRCLES = 106;
        public const int GRADES = 107;
        public const int OCTANTS = 108;
        public const int QUADRANTS = 109;
        public const int REVOLUTIONS = 110;
        public const int SEXTANTS = 111;

        /// <summary>
        /// Distance indexes 200 to 217; FEET_AND_INCHES is compound, reported as feet with inches
        /// as its second part.
        /// </summary>
        public const int MILLIMETERS = 200;
        public const int CENTIMETERS = 201;
        public const int METERS = 202;
        public const int INCHES = 203;
        public const int FEET = 204;
        public const int FEET_AND_INCHES = 205;
        public const int POINTS = 206;
        public const int MILES = 207;
        public const int MILS = 208;

        public const int MICROMETERS = 209;
        public const int DECIMETERS = 210;
        public const int DEKAMETERS = 211;
        public const int HECTOMETERS = 212;
        public const int KILOMETERS = 213;
        public const int NANOMETERS = 214;
        public const int NAUTICALMILES = 215;
        public const int YARDS = 216;
        public const int FURLONGS = 217;

        /// <summary>
        /// Mass indexes 400 to 402, none of them compound.
        /// </summary>
        public const int KILOGRAMS = 400;
        public const int GRAMS = 401;
        public const int LBM = 402;

		/// <summary>
		/// Keyed by the lowercased unit string, while each Delimiter keeps the string as passed in;
		/// lowercasing the keys is what makes findDelimiter(string) case-insensitive.
		/// </summary>
		private com.fenvovio.jgl.HashMap delimiters;
		/// <summary>
		/// Unit that resetDelimiters registers with factor 1.0 and that findDelimiter(null) looks
		/// up; resetDelimiters keeps the old value when it is passed null or an empty string.
		/// </summary>
		private string defaultUnitString;
		/// <summary>
		/// Unit index of the default unit as found by resetDelimiters, or -1 when it was not found
		/// or resetDelimiters was passed null or an empty string.
		/// </summary>
		private int defaultIndex;

		private static readonly string[][] unitStrings = new string[][] { new string[] { STANDARD_MINUTES_STRING, "'" }, new string[] { STANDARD_SECONDS_STRING, "\"" } };
        #endregion

        #region methods
        public abstract DelimiterSet copy();

        //*********************************************************************************/
        [JavaFlags(4)]
		public DelimiterSet(string defaultUnitString)
        {
            // The map starts empty and defaultIndex at -1. Nothing is registered until
            // resetDelimiters runs, so before that both findDelimiter overloads return null and
            // the instance getConversionFactor overloads return 1.0.
            this.delimiters = new com.fenvovio.jgl.HashMap();
            this.defaultUnitString = "";
            this.defaultIndex = -1;
            this.defaultUnitString = defaultUnitString;
        }

        //***********************************************************************************
        public static double getConversionFactor(int fromUnitIndex, int toUnitIndex)
        {
            // Each factor converts its unit to the shared base unit, so a value in the from unit
            // times from/to gives the value in the to unit. With factors 25.4 and 1.0 the result
            // is 25.4, and 2 of the from unit become 50.8. An unknown index has factor -1.0, which
            // fails the positive test and makes the result -1.0.
            double fromFactor = DelimiterSet.getUnitConversionFactor(fromUnitIndex);
            double toFactor = DelimiterSet.getUnitConversionFactor(toUnitIndex);

            return ((fromFactor > 0.0 && toFactor > 0.0) ? fromFactor / toFactor : -1.0);
        }

            //***********************************************************************************
        public static int getInternalUnitIndexForUnitOptionsTerm(int index)
        {
            // Returns the index unchanged, so unit options terms and internal indexes share one
            // numbering.
            return (index);
        }

        //***********************************************************************************
        public static String getSecondaryUnitString(int internalUnitIndex)
        {
            // Second part of a compound unit: the minutes symbol for both degree compounds, the
            // inches symbol for feet and inches, and null for any single unit.
            switch(internalUnitIndex)
            {
                case DEGREE_MINUTES:
                case DEGREES_MINUTES_SECONDS:
                    return (SPECIAL_MINUTES_STRING);
                case FEET_AND_INCHES:
                    return (SPECIAL_INCHES_STRING);
            }
            return (null);
        }
		
        //***********************************************************************************
        public static String getTertiaryUnitString(int internalUnitIndex)
        {
            // Only DEGREES_MINUTES_SECONDS has a third part; every other index gives null.
            return (internalUnitIndex == DEGREES_MINUTES_SECONDS ? SPECIAL_SECONDS_STRING : null);
        }

        //***********************************************************************************
        /// <summary>
        /// The factor to the internal base unit (millimetres, radians or kilograms) from the
        /// default set of the unit's kind, or -1.0 for an unknown index. A compound unit (feet and
        /// inches, degrees and minutes) has the factor of its first part.
        /// </summary>
        public static double getUnitConversionFactor(int internalUnitIndex)
        {
            // The range checks pick which default set to search; an index in no range leaves set
            // null and the factor -1.0.
            DelimiterSet set = isValidDistanceUnits(internalUnitIndex) ? DistanceDelimiterSet.DEFAULT_SET
                : isValidAngleUnits(internalUnitIndex) ? AngleDelimiterSet.DEFAULT_SET
                : isValidMassUnits(internalUnitIndex) ? (DelimiterSet)MassDelimiterSet.DEFAULT_SET : null;
            Delimiter d = set == null ? null : set.findDelimiter(internalUnitIndex);
            // When no delimiter carries the index itself, the index's standard string is tried
            // instead. A non-null string comes only from an index inside one of the three ranges,
            // so set is non-null here. Example: FEET_AND_INCHES maps to the feet string, so it
            // gets the feet factor when no entry has index 205.
            if (d == null && getUnitString(internalUnitIndex) != null)
                d = set.findDelimiter(getUnitString(internalUnitIndex));
            return (d == null ? -1.0 : d.getConversionFactor());
        }

        //***********************************************************************************
        /// <summary>
        /// The standard unit string of an internal unit index, the one that getInternalUnitIndex
        /// reads back; a compound unit gives its first part, and an unknown index null.
        /// </summary>
        public static String getUnitString(int internalUnitIndex)
        {
            switch(internalUnitIndex)
            {
                case DEGREES:
                case DEGREE_MINUTES:
                case DEGREES_MINUTES_SECONDS:
                    return (STANDARD_DEGREES_STRING);
                case RADIANS: return (RADIANS_STRING);
                case MINUTES: return (STANDARD_MINUTES_STRING);
                case SECONDS: return (STANDARD_SECONDS_STRING);
                case CIRCLES: return (CIRCLES_STRING);
                case GRADES: return (GRADES_STRING);
                case OCTANTS: return (OCTANTS_STRING);
                case QUADRANTS: return (QUADRANTS_STRING);
                case REVOLUTIONS: return (REVOLUTIONS_STRING);
                case SEXTANTS: return (SEXTANTS_STRING);
                case MILLIMETERS: return (MILLIMETERS_STRING);
                case CENTIMETERS: return (CENTIMETERS_STRING);
                case METERS: return (METERS_STRING);
                case INCHES: return (STANDARD_INCHES_STRING);
                case FEET:
                case FEET_AND_INCHES:
                    return (STANDARD_FEET_STRING);
                case POINTS: return (POINTS_UNIT_STRING);
                case MILES: return (MILES_STRING);
                case MILS: return (MILS_STRING);
                case MICROMETERS: return (MICROMETERS_STRING);
                case DECIMETERS: return (DECIMETERS_STRING);
                case DEKAMETERS: return (DEKAMETERS_STRING);
                case HECTOMETERS: return (HECTOMETERS_STRING);
                case KILOMETERS: return (KILOMETERS_STRING);
                case NANOMETERS: return (NANOMETERS_STRING);
                case NAUTICALMILES: return (NAUTICALMILES_STRING);
                case YARDS: return (YARDS_STRING);
                case FURLONGS: return (FURLONGS_STRING);
                case KILOGRAMS: return (KILOGRAMS_STRING);
                case GRAMS: return (GRAMS_STRING);
                case LBM: return (LBM_STRING);
            }
            return (null);
        }

        //***********************************************************************************
        public static double getUnitConversionFactor(String unitString)
        {
            // Goes from string to index to factor. An unknown or empty string gives index -1,
            // which lies in no range, so the result is -1.0.
            return (DelimiterSet.getUnitConversionFactor(DelimiterSet.getInternalUnitIndex(unitString)));
        }

        //***********************************************************************************
        [JavaFlags(25)]
		public static int getInternalUnitIndex(String unitString)
        {
            Delimiter d;
            // Null and empty strings give -1 without a lookup; otherwise null would reach
            // findDelimiter(null) and be replaced by each set's default unit string.
            if (unitString == null || StringImpl.equals(unitString, ""))
                return (-1);

            // Distance is searched first, then angle, then mass, and the first hit wins, so a
            // string registered in two sets resolves to the earlier set's unit.
            d = DistanceDelimiterSet.DEFAULT_SET.findDelimiter(unitString);
            if (d == null)
                d = AngleDelimiterSet.DEFAULT_SET.findDelimiter(unitString);
            if (d == null)
                d = MassDelimiterSet.DEFAULT_SET.findDelimiter(unitString);

            return (d == null ? -1 : d.getUnitIndex());
        }

        //***********************************************************************************
        public static bool isValidAngleUnits(int index)
        {
            // Bounds are inclusive: 100 and 111 pass, 99 and 112 fail.
            return (index < 100 || index > 111 ? false : true);
        }

        //***********************************************************************************
        public static bool isValidDistanceUnits(int index)
        {
            // Inclusive 200 to 217, the same bounds as MIN_RENVONIX_LINEAR_UNIT_CONST and
            // MAX_RENVONIX_LINEAR_UNIT_CONST.
            return (index < 200 || index > 217 ? false : true);
        }

        //***********************************************************************************
        public static bool isValidMassUnits(int index)
        {
            // Inclusive 400 to 402; indexes between the distance and mass ranges belong to no
            // kind.
            return (index < 400 || index > 402 ? false : true);
        }

        //***********************************************************************************
        [JavaFlags(17)]
		public Delimiter findDelimiter(int internalUnitIndex)
        {
            // Linear scan in the map's iteration order, returning the first delimiter whose index
            // matches. The empty-string entry matches -1. The default entry added by
            // resetDelimiters carries the same index as the unit it names, so which of two
            // equal-index entries comes back depends on iteration order.
            java.util.Enumeration enumeration = this.delimiters.start();
            while (enumeration.hasMoreElements())
            {
                Pair pair = (Pair)enumeration.nextElement();
                Delimiter d = (Delimiter)pair.second;
                if (d.getUnitIndex() == internalUnitIndex)
                    return(d);
            }
            return(null);
        }

        //***********************************************************************************
        [JavaFlags(17)]
		public Delimiter findDelimiter(string unitString)
        {
            // A null string looks up the stored default unit string as it is, while any other
            // string is lowercased to match the keys addDelimiter writes; a missing key gives
            // null.
            return((Delimiter)this.delimiters.get(unitString == null ? defaultUnitString : StringImpl.toLowerCase(unitString)));
        }

        //***********************************************************************************
        [JavaFlags(17)]
		public double getConversionFactor(int internalUnitIndex)
        {
            Delimiter d = this.findDelimiter(internalUnitIndex);
            // An unknown unit falls back to 1.0, meaning no conversion, whereas the static
            // getUnitConversionFactor returns -1.0 for one.
            double conversionFactor = (null == d) ? 1.0 : d.getConversionFactor();
            return(conversionFactor);
        }

        //***********************************************************************************
        [JavaFlags(17)]
		public double getConversionFactor(string unitString)
        {
            // Same 1.0 fallback for strings; a null string resolves through the default unit
            // string.
            Delimiter d = this.findDelimiter(unitString);
            double conversionFactor = (null == d) ? 1.0 : d.getConversionFactor();
            return(conversionFactor);
        }

        //***********************************************************************************
        [JavaFlags(17)]
		public string getDefaultUnitString()
        {
            return(this.defaultUnitString);
        }

        //***********************************************************************************
        [JavaFlags(17)]
		public Sequence getDelimiters()
        {
            // Fills a new Array with the map's values in iteration order, including the
            // empty-string and default entries that resetDelimiters adds.
            Sequence result = new com.fenvovio.jgl.Array();
            HashMapIterator it = this.delimiters.begin();
            while(!it.atEnd())
            {
                result.add(it.value());
                it.advance();
            }
            return(result);
        }

        //***********************************************************************************
        [JavaFlags(17)]
		public void printDelimiters()
        {
            // Writes two lines per entry to standard output: the unit string, then its conversion
            // factor.
            HashMapIterator it = this.delimiters.begin();
            while(!it.atEnd())
	        {
java.lang.System.@out.println("unitString="+((Delimiter)it.value()).getUnitString());
java.lang.System.@out.println("conversion factor="+java.lang.Double.toString(((Delimiter)it.value()).getConversionFactor()));
                it.advance();
            }

        }

        //***********************************************************************************
        [JavaFlags(17)]
		public void resetDelimiters(String defaultUnitString)
        {
            // Order matters here. The map is cleared and the empty-string entry added, then
            // initializeSet adds the subclass entries. Only after that is the default unit looked
            // up in the filled map and registered again with factor 1.0.
            this.delimiters.clear();
            if (defaultUnitString != null && StringImpl.length(defaultUnitString) > 0)
                this.defaultUnitString = defaultUnitString;
            // Entry for the empty string with factor 1.0 and index -1, so an empty unit string
            // finds a delimiter that leaves values unchanged.
            addDelimiter("", 1.0, -1);
            initializeSet(this.defaultUnitString);
			// The index is looked up from the argument, not the stored field, so an empty argument
			// gives -1 even when a default is kept. It is looked up in this set, just filled: the
			// DEFAULT_SETs that getInternalUnitIndex searches are themselves built through here.
			Delimiter d = (defaultUnitString == null || StringImpl.equals(defaultUnitString, "")) ? null : findDelimiter(defaultUnitString);
			defaultIndex = (d == null ? -1 : d.getUnitIndex());
			// Registers the default unit under its own key with factor 1.0 and the index just
			// found, even when the argument was empty and the kept default is used.
			addDelimiter(this.defaultUnitString, 1.0, defaultIndex);
        }

        //***********************************************************************************
        [JavaFlags(20)]
		public void addDelimiter(String unitString, double conversionFactor, int unitIndex)
        {
            // The key is the lowercased string, while the Delimiter keeps the original spelling
            // for getUnitString.
            this.delimiters.add(StringImpl.toLowerCase(unitString), new Delimiter(unitString, conversionFactor, unitIndex));
        }
		
		//***********************************************************************************
        [JavaFlags(20)]
		public void addDelimiter(String unitString, double conversionFactor)
        {
            // Same as the three-argument form with index -1, so the entry is found by its string,
            // and by index only when -1 is searched.
            this.delimiters.add(StringImpl.toLowerCase(unitString), new Delimiter(unitString, conversionFactor, -1));
        }
																				
																		
        [JavaFlags(4)]
        public virtual DelimiterSet.DelimiterEntry[] getDelimiterEntries()
		{
            // The base set has no entries, so initializeSet adds nothing and the map holds only
            // the two entries resetDelimiters adds itself.
            return(new DelimiterSet.DelimiterEntry[0]);
        }

        //***********************************************************************************
        [JavaFlags(4)]
		public virtual DelimiterSet getDefaultSet()
        {	
            // With no default set, initializeSet divides by 1.0 and leaves the subclass factors as
            // given.
            return(null);
        }

        //***********************************************************************************
        [JavaFlags(4)]
		public virtual void initializeSet(String defaultUnitString)
        {
            // Rebases the subclass factors on the default unit: each entry's factor is divided by
            // the factor the default set gives the default unit. Example: with a default factor of
            // 25.4, an entry of 25.4 becomes 1.0 and an entry of 1.0 becomes about 0.03937. An
            // unknown default unit, or no default set, divides by 1.0.
            Delimiter d = (getDefaultSet()==null)?null:getDefaultSet().findDelimiter(defaultUnitString);
            double defaultConversionFactor = (d == null) ? 1.0 : d.getConversionFactor();
            DelimiterSet.DelimiterEntry[] entries = this.getDelimiterEntries();
            for (int i = 0; i < entries.Length; ++i)
                this.addDelimiter(entries[i].unitString, entries[i].conversionFactor / defaultConversionFactor, entries[i].unitIndex);
        }
																		
        //***********************************************************************************
        private static int getUnitMode(int unitIndex)
        {
            switch (unitIndex) {
                case 200:
                case 201:
                case 202:
                    return(0);
                case 203:
                case 204:
                case 205:
                    return(1);
                default:
                    return(0);
            }

        }
																		
        /// <summary>
        /// Immutable unit string, conversion factor and unit index that subclasses return from
        /// getDelimiterEntries for initializeSet to register.
        /// </summary>
        [JavaFlags(44)]
		public class DelimiterEntry
        {
			#region Variables
            [JavaFlags(18)]
			public readonly String unitString;
            [JavaFlags(18)]
			public readonly double conversionFactor;
            [JavaFlags(18)]
			public readonly int unitIndex;
			#endregion

			[JavaFlags(0)]
			public DelimiterEntry(String unitString, double conversionFactor, int unitIndex)
            {
                this.unitString = unitString;
                this.conversionFactor = conversionFactor;
                this.unitIndex = unitIndex;
            }
        }
        #endregion
    }
}
