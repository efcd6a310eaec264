/*
 * Assigns integer codes to code pages and to angular, linear and mass units, and pairs most unit
 * codes with a display string. Unit codes fall into ranges by kind: 0 and 1 for unknown and
 * unitless, 100-111 angular, 200-217 linear and 400-402 mass, so the range alone tells a unit's
 * kind. Most strings are read from DelimiterSet fields when the type initializes, while a few
 * short symbols are literals here. The nested DegreeGetter builds the degree sign from its
 * character code.
 */
namespace com.renvonix.engineering
{
	
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	
	/// <summary>
	/// Declares no methods, only constants, strings and one nested class.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IRenvonixUnitsConstants
	{
		
		// Indicates the japanese code page
		public const int JAPANESE_CODEPAGE = 932;
		
		// Indicates the simplified chinese code page
		public const int SIMPLIFIED_CHINESE_CODEPAGE = 936;
		
		// Indicates the traditional chinese code page
		public const int TRADITIONAL_CHINESE_CODEPAGE = 950;
		
		// Indicates the korean code page
		public const int KOREAN_CODEPAGE = 949;
		
		// Indicates the microsoft latin1 code page
		public const int MICROSOFT_LATIN1_CODEPAGE = 1252;
		
		// Indicates if the units are unknown
		public const int UNKNOWN = 0;
		
		// Indicates that the units are for unitless dimension such as a ratio
		public const int UNITLESS = 1;
		
		// Angular units constants (100-199)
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
		
		// Linear units constants (200-299)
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
		
		// Mass units constants (400-499)
		public const int KILOGRAMS = 400;
		
		public const int GRAMS = 401;
		
		public const int POUNDMASS = 402;
		
		public static readonly string UNITLESS_STRING;
		
		public static readonly string UNKNOWN_STRING;
		
		/// <summary>
		/// SQUARED, CUBED and BULLET are literal superscript two, superscript three and middle dot
		/// characters, not values read from DelimiterSet.
		/// </summary>
		public const string SQUARED = "²";
		
		public const string CUBED = "³";
		
		public const string BULLET = "·";
		
		/// <summary>
		/// Each of these strings takes its value from a DelimiterSet field once, when the type
		/// initializes, so changing a symbol means changing DelimiterSet.
		/// </summary>
		public static readonly string KILOGRAMS_STRING = DelimiterSet.KILOGRAMS_STRING;
		
		public static readonly string GRAMS_STRING = DelimiterSet.GRAMS_STRING;
		
		/// <summary>
		/// The source name breaks the pattern here: POUNDMASS_STRING reads DelimiterSet.LBM_STRING.
		/// </summary>
		public static readonly string POUNDMASS_STRING = DelimiterSet.LBM_STRING;
		
		public static readonly string RADIANS_STRING = DelimiterSet.RADIANS_STRING;
		
		/// <summary>
		/// DEGREES, MINUTES and SECONDS strings come from the STANDARD_ fields of DelimiterSet. The
		/// SPECIAL_ strings below are alternates, including one degree string each for simplified
		/// Chinese, Japanese, Korean, traditional Chinese and English.
		/// </summary>
		public static readonly string DEGREES_STRING = DelimiterSet.STANDARD_DEGREES_STRING;
		
		public static readonly string MINUTES_STRING = DelimiterSet.STANDARD_MINUTES_STRING;
		
		public static readonly string SECONDS_STRING = DelimiterSet.STANDARD_SECONDS_STRING;
		
		public static readonly string SPECIAL_DEGREES_STRING = DelimiterSet.SPECIAL_DEGREES_STRING;
		
		public static readonly string SPECIAL_SIMPLIFIED_CHINESE_DEGREES_STRING = DelimiterSet.SPECIAL_SIMPLIFIED_CHINESE_DEGREES_STRING;
		
		public static readonly string SPECIAL_JAPANESE_DEGREES_STRING = DelimiterSet.SPECIAL_JAPANESE_DEGREES_STRING;
		
		public static readonly string SPECIAL_KOREAN_DEGREES_STRING = DelimiterSet.SPECIAL_KOREAN_DEGREES_STRING;
		
		public static readonly string SPECIAL_TRADITIONAL_CHINESE_DEGREES_STRING = DelimiterSet.SPECIAL_TRADITIONAL_CHINESE_DEGREES_STRING;
		
		public static readonly string SPECIAL_ENGLISH_DEGREES_STRING = DelimiterSet.SPECIAL_ENGLISH_DEGREES_STRING;
		
		/// <summary>
		/// This minutes mark is the same apostrophe as SPECIAL_FEET_STRING, and the seconds mark is
		/// the same double quote as SPECIAL_INCHES_STRING. The text alone therefore can't tell an
		/// angle from a length, and the unit code has to be kept with it.
		/// </summary>
		public const string SPECIAL_MINUTES_STRING = "'";
		
		public const string SPECIAL_SECONDS_STRING = "\"";
		
		public static readonly string CIRCLES_STRING = DelimiterSet.CIRCLES_STRING;
		
		public static readonly string GRADES_STRING = DelimiterSet.GRADES_STRING;
		
		public static readonly string QUADRANTS_STRING = DelimiterSet.QUADRANTS_STRING;
		
		public static readonly string OCTANTS_STRING = DelimiterSet.OCTANTS_STRING;
		
		public static readonly string SEXTANTS_STRING = DelimiterSet.SEXTANTS_STRING;
		
		public static readonly string REVOLUTIONS_STRING = DelimiterSet.REVOLUTIONS_STRING;
		
		public static readonly string MILLIMETERS_STRING = DelimiterSet.MILLIMETERS_STRING;
		
		public static readonly string CENTIMETERS_STRING = DelimiterSet.CENTIMETERS_STRING;
		
		public static readonly string METERS_STRING = DelimiterSet.METERS_STRING;
		
		/// <summary>
		/// INCHES_STRING and FEET_STRING read the STANDARD_ fields, while the SPECIAL_ pair further
		/// down is the quote-mark alternative.
		/// </summary>
		public static readonly string INCHES_STRING = DelimiterSet.STANDARD_INCHES_STRING;
		
		public static readonly string FEET_STRING = DelimiterSet.STANDARD_FEET_STRING;
		
		/// <summary>
		/// POINTS_STRING reads DelimiterSet.POINTS_UNIT_STRING, whose name also breaks the pattern.
		/// </summary>
		public static readonly string POINTS_STRING = DelimiterSet.POINTS_UNIT_STRING;
		
		public const string SPECIAL_FEET_STRING = "'";
		
		public const string SPECIAL_INCHES_STRING = "\"";
		
		public static readonly string MILES_STRING = DelimiterSet.MILES_STRING;
		
		public static readonly string MILS_STRING = DelimiterSet.MILS_STRING;
		
		public static readonly string MICROMETERS_STRING = DelimiterSet.MICROMETERS_STRING;
		
		public static readonly string DECIMETERS_STRING = DelimiterSet.DECIMETERS_STRING;
		
		public static readonly string DEKAMETERS_STRING = DelimiterSet.DEKAMETERS_STRING;
		
		public static readonly string HECTOMETERS_STRING = DelimiterSet.HECTOMETERS_STRING;
		
		public static readonly string KILOMETERS_STRING = DelimiterSet.KILOMETERS_STRING;
		
		public static readonly string NANOMETERS_STRING = DelimiterSet.NANOMETERS_STRING;
		
		public static readonly string NAUTICALMILES_STRING = DelimiterSet.NAUTICALMILES_STRING;
		
		public static readonly string YARDS_STRING = DelimiterSet.YARDS_STRING;
		
		public static readonly string FURLONGS_STRING = DelimiterSet.FURLONGS_STRING;
		
		/// <summary>
		/// A nested helper whose static getDegree returns the degree sign as a one-character
		/// string.
		/// </summary>
		[JavaFlags(41)]
		public class DegreeGetter
		{
			public static string getDegree(int inputCodePage)
			{
				// 176 is the Unicode code point of the degree sign, so the cast on the next line
				// yields that character.
				int degInt = 176;
				
				char deg = (char) degInt;
				
				return com.ms.vjsharp.lang.StringImpl.valueOf(deg);
			}
			
			/// <summary>
			/// The class holds no state, so the constructor does nothing, and getDegree is static
			/// and needs no instance.
			/// </summary>
			public DegreeGetter()
			{
				{
				}
			}
			
			/// <summary>
			/// Returns a shallow copy, the object from base.MemberwiseClone. ObjectImpl.clone(this)
			/// runs first, and its result is not kept.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				object result = base.MemberwiseClone();
				
				return result;
			}
			
			/// <summary>
			/// The text comes from ObjectImpl.jloToString rather than from the default .NET type
			/// name.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
