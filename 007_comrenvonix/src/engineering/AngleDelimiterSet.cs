/*
 * Describes angle units for a delimiter set: which strings name a unit, how many radians one of
 * that unit holds, and which internal unit code it maps to. The entry table is built on the first
 * getDelimiterEntries call from fixed symbols and localized names, then shared by every instance.
 * Instances differ only by their default unit string, which copy carries over, and DEFAULT_SET
 * uses radians. getInternalUnitIndexForUnitOptionsTerm maps unit option numbers into the 100-based
 * code range used by the table.
 */
using com.renvonix.executive.locale;

namespace com.renvonix.engineering
{
	public class AngleDelimiterSet : DelimiterSet
	{
		/// <summary>
		/// Each unit has a short-named and a long-named constant with equal values; a minute is one
		/// sixtieth of a degree, π/10800 radians, and a second is one sixtieth of that.
		/// </summary>
		public const double RAD_PER_MIN = 0.0002908882086657216;
		public const double RADIANS_PER_MIN = 0.0002908882086657216;
		public const double RAD_PER_SEC = 4.84813681109536E-06;
		public const double RADIANS_PER_SEC = 4.84813681109536E-06;
		public const double RADIAN_PER_DEG = 0.017453292519943295;
		public const double RADIANS_PER_DEGREE = 0.017453292519943295;
		public const double RADIANS_PER_CIRCLE = 6.283185307179586;
		/// <summary>
		/// A grad is π/200 radians, so 100 grads give 1.5707963..., one quadrant; an octant is π/4
		/// and a sextant π/3.
		/// </summary>
		public const double RADIANS_PER_GRAD = 0.015707963267948967;
		public const double RADIANS_PER_OCTANT = 0.7853981633974483;
		public const double RADIANS_PER_QUADRANT = 1.5707963267948966;
		public const double RADIANS_PER_REVOLUTION = 6.283185307179586;
		public const double RADIANS_PER_SEXTANT = 1.0471975511965976;
		public static readonly AngleDelimiterSet DEFAULT_SET = new AngleDelimiterSet(DelimiterSet.RADIANS_STRING);
		/// <summary>
		/// Null until the first call to getDelimiterEntries; after that one array serves all
		/// instances.
		/// </summary>
		private static DelimiterSet.DelimiterEntry[] unitTable;

		/// <summary>
		/// The base always starts from the radians string, and the caller's default is applied
		/// afterwards through resetDelimiters.
		/// </summary>
		public AngleDelimiterSet(string defaultUnitString) 
			: base(DelimiterSet.RADIANS_STRING)
		{
			this.resetDelimiters(defaultUnitString);
		}

		/// <summary>
		/// Only the default unit string goes to the new set; the entry table is static and needs no
		/// copying.
		/// </summary>
		public override DelimiterSet copy()
		{
			return new AngleDelimiterSet(this.getDefaultUnitString());
		}

		public static int getInternalUnitIndexForUnitOptionsTerm(int index)
		{
			// Terms below 100 are shifted into the code range, so 0 gives 100 (degrees in the
			// table) and 3 gives 103 (radians). Terms of 100 or more are kept only if
			// isValidAngleUnits accepts them; otherwise -1 is returned. A negative term is not
			// checked, so -1 gives 99.
			int internalIndex = (index >= 100) 
				? (DelimiterSet.isValidAngleUnits(index) 
					? index
					: -1) 
				: index + 100;
			return internalIndex;
		}

		public override DelimiterSet getDefaultSet()
		{
			return AngleDelimiterSet.DEFAULT_SET;
		}

		public override DelimiterSet.DelimiterEntry[] getDelimiterEntries()
		{
			// Localized names are read only while the table is built, so the strings returned on
			// the first call are the ones kept.
			if (AngleDelimiterSet.unitTable == null)
			{
				// Each entry holds a unit string, the radians in one of that unit, and a code: 103
				// radians, 100 degrees, 104 minutes, 105 seconds, 106 circles, 107 grades, 108
				// octants, 109 quadrants, 110 revolutions and turns, 111 sextants. Several
				// spellings share one factor and code.
				AngleDelimiterSet.DelimiterEntry[] temp = new AngleDelimiterSet.DelimiterEntry[44];
				temp[0] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.RADIANS_STRING, 1d, 103);
				temp[1] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_RADIANS"), 1d, 103);
				temp[2] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_RADIAN"), 1d, 103);
				temp[3] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_RADS"), 1d, 103);
				temp[4] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_RAD"), 1d, 103);
				temp[5] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_RAD_1"), 1d, 103);
				// The degree entries take the standard symbol and several locale-specific degree
				// strings from the base class, all with factor π/180.
				temp[6] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.STANDARD_DEGREES_STRING, 0.017453292519943295, 100);
				temp[7] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DEGREES"), 0.017453292519943295, 100);
				temp[8] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DEGREE"), 0.017453292519943295, 100);
				temp[9] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DEGREES_1"), 0.017453292519943295, 100);
				temp[10] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DEGREE_1"), 0.017453292519943295, 100);
				temp[11] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_DEG_1"), 0.017453292519943295, 100);
				temp[12] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.SPECIAL_DEGREES_STRING, 0.017453292519943295, 100);
				temp[13] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.SPECIAL_TRADITIONAL_CHINESE_DEGREES_STRING, 0.017453292519943295, 100);
				temp[14] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.SPECIAL_JAPANESE_DEGREES_STRING, 0.017453292519943295, 100);
				temp[15] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.SPECIAL_SIMPLIFIED_CHINESE_DEGREES_STRING, 0.017453292519943295, 100);
				temp[16] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.SPECIAL_KOREAN_DEGREES_STRING, 0.017453292519943295, 100);
				temp[17] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.SPECIAL_ENGLISH_DEGREES_STRING, 0.017453292519943295, 100);
				temp[18] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.STANDARD_MINUTES_STRING, 0.0002908882086657216, 104);
				temp[19] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MINUTES"), 0.0002908882086657216, 104);
				temp[20] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MINUTE"), 0.0002908882086657216, 104);
				temp[21] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MIN"), 0.0002908882086657216, 104);
				temp[22] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_MIN_1"), 0.0002908882086657216, 104);
				// A single quote marks minutes; with this factor, 30 minutes is 30 × 0.0002908882
				// ≈ 0.0087266 radians, half a degree.
				temp[23] = new AngleDelimiterSet.DelimiterEntry("'", 0.0002908882086657216, 104);
				temp[24] = new AngleDelimiterSet.DelimiterEntry(DelimiterSet.STANDARD_SECONDS_STRING, 4.84813681109536E-06, 105);
				temp[25] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_SECONDS"), 4.84813681109536E-06, 105);
				temp[26] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_SECOND"), 4.84813681109536E-06, 105);
				temp[27] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_SEC"), 4.84813681109536E-06, 105);
				temp[28] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_SEC_1"), 4.84813681109536E-06, 105);
				// A double quote marks seconds, at one sixtieth of a minute.
				temp[29] = new AngleDelimiterSet.DelimiterEntry("\"", 4.84813681109536E-06, 105);
				temp[30] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_CIRCLES"), 6.283185307179586, 106);
				temp[31] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_CIRCLE"), 6.283185307179586, 106);
				temp[32] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_GRADES"), RADIANS_PER_GRAD, 107);
				temp[33] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_GRADE"), RADIANS_PER_GRAD, 107);
				temp[34] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_OCTANTS"), RADIANS_PER_OCTANT, 108);
				temp[35] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_OCTANT"), RADIANS_PER_OCTANT, 108);
				temp[36] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_QUADRANTS"), RADIANS_PER_QUADRANT, 109);
				temp[37] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_QUADRANT"), RADIANS_PER_QUADRANT, 109);
				temp[38] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_REVOLUTION"), 6.283185307179586, 110);
				temp[39] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_REVOLUTION_1"), 6.283185307179586, 110);
				temp[40] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_TURNS"), 6.283185307179586, 110);
				temp[41] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_TURN"), 6.283185307179586, 110);
				temp[42] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_SEXTANTS"), RADIANS_PER_SEXTANT, 111);
				temp[43] = new AngleDelimiterSet.DelimiterEntry(LString.getLocalizedString("DOM_SEXTANT"), RADIANS_PER_SEXTANT, 111);
				// The shared field is assigned only after all 44 slots are filled.
				unitTable = temp;
			}
			return AngleDelimiterSet.unitTable;
		}
	}
}
