/*
 * Defines distance units for the delimiter set. It holds conversion factors to millimetres and a
 * shared table that maps each accepted unit label to a factor and an internal unit index. The
 * constructor always passes millimetres to the base class, then calls resetDelimiters with the
 * unit string it was asked for. The label table is built on the first call to getDelimiterEntries
 * and reused by every instance. getInternalUnitIndexForUnitOptionsTerm moves option indices below
 * 100 into the internal range that starts at 200.
 */
namespace com.renvonix.engineering
{
	using LString = com.renvonix.executive.locale.LString;
	
	public class DistanceDelimiterSet : DelimiterSet
	{
		/// <summary>
		/// Each constant is the number of millimetres in one unit. For example, MM_PER_FEET 304.8
		/// is 12 × 25.4, MM_PER_YARD 914.4 is 3 × 304.8, MM_PER_FURLONG 201168 is 220 × 914.4, and
		/// MM_PER_MILE 1609344 is 8 × 201168.
		/// </summary>
		public const double MM_PER_MIL = 0.0254;
		public const double MM_PER_INCH = 25.4;
		public const double MM_PER_FEET = 304.8;
		public const double MM_PER_YARD = 914.4;
		public const double MM_PER_FURLONG = 201168;
		public const double MM_PER_MILE = 1.609344E+06;
		public const double MM_PER_NAUTICAL_MILE = 1.852E+06;
		/// <summary>
		/// One millionth of a millimetre.
		/// </summary>
		public const double MM_PER_NONOMETER = 1E-06;
		public const double MM_PER_MICROMETER = 0.001;
		public const double MM_PER_CM = 10;
		public const double MM_PER_DECIMETER = 100;
		public const double MM_PER_METER = 1000;
		public const double MM_PER_DEKAMETER = 10000;
		public const double MM_PER_HECTOMETER = 100000;
		public const double MM_PER_KILOMETER = 1E+06;
		/// <summary>
		/// Equals 25.4 / 72 cut off after nine decimals.
		/// </summary>
		public const double MM_PER_POINT = 0.352777777;

		/// <summary>
		/// A single static instance that getDefaultSet returns for every DistanceDelimiterSet.
		/// </summary>
		public static readonly DistanceDelimiterSet DEFAULT_SET = new DistanceDelimiterSet(DelimiterSet.MILLIMETERS_STRING);
		/// <summary>
		/// Shared by all instances. The localized labels are read once, when getDelimiterEntries
		/// first builds the table.
		/// </summary>
		private static DelimiterSet.DelimiterEntry[] unitTable = null;
		public DistanceDelimiterSet(string defaultUnitString) : base(DelimiterSet.MILLIMETERS_STRING)
		{
			resetDelimiters(defaultUnitString);
		}
		
		public static int getInternalUnitIndexForUnitOptionsTerm(int index)
		{
			// Indices of 100 or more are returned unchanged if isValidDistanceUnits accepts them,
			// and as -1 otherwise. Smaller indices, negative ones included, are offset by 200. For
			// example, 3 becomes 203, which is the index of the inch labels, and -5 becomes 195.
			return index >= 100?(DelimiterSet.isValidDistanceUnits(index)?index:- 1):index + 200;
		}

		public override DelimiterSet copy()
		{
			// Carries over only the default unit string. Going through the constructor reruns
			// resetDelimiters on the new instance.
			return new DistanceDelimiterSet(getDefaultUnitString());
		}
		[global::com.ms.vjsharp.cor.JavaFlags(4)]
		public override DelimiterSet getDefaultSet()
		{
			return DEFAULT_SET;
		}
		[global::com.ms.vjsharp.cor.JavaFlags(4)]
		public override DelimiterSet.DelimiterEntry[] getDelimiterEntries()
		{
			// The table is built on the first call and never rebuilt.
			if (unitTable == null)
			{
				// Each unit has several labels that share one factor and one index. The first
				// label of a group is usually a base-class constant and the rest are localized
				// strings. Inches also accept the double-quote character, and feet the apostrophe.
				// Entries are not sorted by index: points, with index 206, come after nautical
				// miles at 215.
				unitTable = new DelimiterSet.DelimiterEntry[]
				{
					new DelimiterSet.DelimiterEntry(DelimiterSet.MILLIMETERS_STRING, 1.0, 200),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MILLIMETER"), 1.0, 200),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MILLIMETER_1"), 1.0, 200),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MM"), 1.0, 200),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MM_1"), 1.0, 200),
					new DelimiterSet.DelimiterEntry(DelimiterSet.CENTIMETERS_STRING, MM_PER_CM, 201),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_CENTIMETER"), MM_PER_CM, 201),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_CENTIMETER_1"), MM_PER_CM, 201),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_CM"), MM_PER_CM, 201),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_CM_1"), MM_PER_CM, 201),
					new DelimiterSet.DelimiterEntry(DelimiterSet.METERS_STRING, MM_PER_METER, 202),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_METERS"), MM_PER_METER, 202),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_METER"), MM_PER_METER, 202),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_METERS_2"), MM_PER_METER, 202),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_METERS_1"), MM_PER_METER, 202),
					new DelimiterSet.DelimiterEntry(DelimiterSet.STANDARD_INCHES_STRING, MM_PER_INCH, 203),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_INCHES"), MM_PER_INCH, 203),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_INCH"), MM_PER_INCH, 203),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_INCHES_1"), MM_PER_INCH, 203),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_INCHES_2"), MM_PER_INCH, 203),
					new DelimiterSet.DelimiterEntry("\"", MM_PER_INCH, 203),
					new DelimiterSet.DelimiterEntry(DelimiterSet.STANDARD_FEET_STRING, MM_PER_FEET, 204),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_FEET"), MM_PER_FEET, 204),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_FOOT"), MM_PER_FEET, 204),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_FT"), MM_PER_FEET, 204),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_FT_1"), MM_PER_FEET, 204),
					new DelimiterSet.DelimiterEntry("'", MM_PER_FEET, 204),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MILES"), MM_PER_MILE, 207),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MILE"), MM_PER_MILE, 207),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MILS"), MM_PER_MIL, 208),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MIL"), MM_PER_MIL, 208),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MICROMETER"), MM_PER_MICROMETER, 209),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MICROMETER_1"), MM_PER_MICROMETER, 209),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DECIMETERS"), MM_PER_DECIMETER, 210),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DECIMETER"), MM_PER_DECIMETER, 210),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DEKAMETERS"), MM_PER_DEKAMETER, 211),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DEKAMETER"), MM_PER_DEKAMETER, 211),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DEKAMETER_1"), MM_PER_DEKAMETER, 211),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DEKAMETER_2"), MM_PER_DEKAMETER, 211),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_HECTOMETER"), MM_PER_HECTOMETER, 212),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_HECTOMETER_1"), MM_PER_HECTOMETER, 212),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_HECTOMETER_2"), MM_PER_HECTOMETER, 212),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_HECTOMETERS_2"), MM_PER_HECTOMETER, 212),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_KILOMETERS"), MM_PER_KILOMETER, 213),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_KILOMETER"), MM_PER_KILOMETER, 213),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_KM"), MM_PER_KILOMETER, 213),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_KM_1"), MM_PER_KILOMETER, 213),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_NANOMETERS"), MM_PER_NONOMETER, 214),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_NANOMETER"), MM_PER_NONOMETER, 214),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_NAUTICAL_MILES"), MM_PER_NAUTICAL_MILE, 215),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_NAUTICAL_MILE"), MM_PER_NAUTICAL_MILE, 215),
					new DelimiterSet.DelimiterEntry(DelimiterSet.POINTS_UNIT_STRING, MM_PER_POINT, 206),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_YARDS"), MM_PER_YARD, 216),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_YARD"), MM_PER_YARD, 216),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_FURLONGS"), MM_PER_FURLONG, 217),
					new DelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_FURLONG"), MM_PER_FURLONG, 217)
				};
			}
			// The same array is returned on every call, so any change to its elements affects all
			// instances.
			return unitTable;
		}
	}
}
