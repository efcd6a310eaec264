/*
 * Holds one named set of dimension display settings (arrow heads, line spacing, text font and
 * placement, symbols, primary and dual unit formats, and tolerances) and moves it between objects
 * and a name/value Profile. Each setting is tied to one bit of a long mask, with values from 2 up
 * to 2^43. setDifferentDimPropBits builds such a mask from the fields that differ between two
 * styles, and isEqualTo skips the fields whose bits are set. newDimStyleFromModifications copies
 * the set-bit fields of an override style onto a copy of this one, and setPrefixedProperties
 * writes the set-bit fields as prefixed Profile keys. initialize reads the same keys back without
 * a prefix and falls back to defaults, while setPrototypeDefaults seeds those unprefixed keys.
 */
using System;
using com.renvonix.utils;

namespace com.renvonix.engineering
{
	/// <summary><p><code>DimensionStyle</code> represents a named Dimension Style: arrow heads, line spacing,
	/// text font and placement, symbols, primary and dual units, and tolerances.</p>
	/// </summary>
	public class DimensionStyle : OptionsStructure
	{
		/// <summary>
		/// The older names of the annotation and dimension line placements.
		/// </summary>
		public const int ANNOTATE_HORIZONTAL = DimensionConstants.ANNOTATION_PLACEMENT_HORIZONTAL;
		/// <summary>
		/// ANNOTATE_CENTERED has the same value as the parallel placement, so annotationPlacement
		/// compares equal whichever of the two names a caller uses.
		/// </summary>
		public const int ANNOTATE_CENTERED = DimensionConstants.ANNOTATION_PLACEMENT_PARALLEL;
		/// <summary>
		/// These two dimension line aliases resolve to the inside and outside placements, which are
		/// the values dimLinePlacement holds.
		/// </summary>
		public const int VERTICAL_LINES_AT_TOP = DimensionConstants.DIMENSION_LINE_PLACEMENT_INSIDE;
		public const int HORIZONTAL_LINES_AT_BOTTOM = DimensionConstants.DIMENSION_LINE_PLACEMENT_OUTSIDE;

		/// <summary>
		/// A reference Integer, so it can be null; newDimStyleFromModifications creates its local
		/// style with a null id. setEqualTo, isEqualTo and setDifferentDimPropBits all leave id
		/// out, but setPrefixedProperties writes it with no mask test.
		/// </summary>
		private java.lang.Integer id;
		/// <summary>
		/// Like id, the name is not copied by setEqualTo and not compared by isEqualTo, so two
		/// styles with different names can still compare equal.
		/// </summary>
		private System.String name;
		//====== Arrow Heads and Dimension Line Spacing ===========
		public ArrowHead firstArrowHead=new ArrowHead(DimensionConstants.DEFAULT_ARROW_LENGTH, DimensionConstants.DEFAULT_ARROW_WIDTH,0);
		/// <summary>
		/// Each style owns its own two ArrowHead objects. setEqualTo and
		/// newDimStyleFromModifications replace them with new instances, and initialize changes
		/// them in place through their setters.
		/// </summary>
		public ArrowHead secondArrowHead=new ArrowHead(DimensionConstants.DEFAULT_ARROW_LENGTH, DimensionConstants.DEFAULT_ARROW_WIDTH,0);
		/// <summary>
		/// Covered by mask bit 32 in every masked method here.
		/// </summary>
		public int dimLinePlacement=DimensionConstants.DEFAULT_DIMENSION_LINE_PLACEMENT;
		//======== Circular Dimension Options ====================
		public int diametricDimensionOption=DimensionConstants.DEFAULT_DIAMETRIC_DIMENSION;
		//===== Line Spacing ======================================
		public double dimLineOvershoot=DimensionConstants.DEFAULT_DIMENSION_LINE_OVERSHOOT;
		/// <summary>
		/// The five spacing doubles, dimLineOvershoot through textGap, use mask bits 128, 256, 512,
		/// 1024 and 2048 in declaration order. equalSpacingControl compares them through
		/// equalsDoubleValues, while isEqualTo and setDifferentDimPropBits use exact inequality.
		/// </summary>
		public double extensionGap=DimensionConstants.DEFAULT_EXTENSION_GAP;
		public double extensionOvershoot=DimensionConstants.DEFAULT_EXTENSION_OVERSHOOT;
		public double shoulderLength=DimensionConstants.DEFAULT_SHOULDER_LENGTH;
		public double textGap=DimensionConstants.DEFAULT_TEXT_GAP;
		//=========== Text Placement and Font ======================
		public int annotationPlacement=DimensionConstants.DEFAULT_DIMENSION_ANNOTATION_PLACEMENT;
		/// <summary>
		/// This starts as a reference to the shared default font object, and toleranceFont starts
		/// with that same reference. setEqualTo and newDimStyleFromModifications replace
		/// dimTextFont with a FontDescription built from the source, so after a copy the two styles
		/// no longer share it.
		/// </summary>
		public FontDescription dimTextFont=DimensionConstants.DEFAULT_DIMENSION_TEXT_FONT;
		/// <summary>
		/// The five symbol strings use mask bits 16384 through 262144 in declaration order
		/// (diameter, radius, thru, min, max). The comparison methods compare them with
		/// CompareOrdinal, which is case- and culture-sensitive.
		/// </summary>
		public System.String diameterSymbol=UnitOptions.DEFAULT_DIAMETER_SYMBOL;
		public System.String radiusSymbol=UnitOptions.DEFAULT_RADIUS_SYMBOL;
		public System.String thruSymbol=UnitOptions.DEFAULT_THRU_SYMBOL;
		public System.String minSymbol=UnitOptions.DEFAULT_MIN_SYMBOL;
		public System.String maxSymbol=UnitOptions.DEFAULT_MAX_SYMBOL;
		/// <summary>
		/// The unit, precision and format fields from here on have no initializer. They stay at
		/// zero, or false for the Boolean ones, until initialize, setEqualTo or a setter assigns
		/// them.
		/// </summary>
		public int lengthPrecision;
		/// <summary>
		/// This is the external unit index. setLengthUnits stores a valid index reduced modulo 200,
		/// and getInternalLengthUnits maps it to the index the distance formatter uses.
		/// </summary>
		private int lengthUnit;
		public int lengthFormat;
		public int anglePrecision;
		/// <summary>
		/// This is the external angle unit index. setAngleUnits stores a valid index reduced modulo
		/// 100, and getInternalAngleUnits translates it.
		/// </summary>
		private int angleUnit;
		/// <summary>
		/// These are nullable-free System.Boolean values that start false. The dimension formatters
		/// read trailing-zero settings as 1 when true and 2 when false.
		/// </summary>
		public System.Boolean showPrimaryLeadingZero;
		public System.Boolean showPrimaryDimTrailingZeros;
		public System.Boolean showParenthesis;
		public System.Boolean showDimensionUnits;
		/// <summary>
		/// Covered by mask bit 536870912 (2^29). Its initial value is 0, the same fallback
		/// initialize uses.
		/// </summary>
		public int toleranceType=0;
		/// <summary>
		/// Linear and angular tolerances are kept as separate pairs. The get and set tolerance
		/// methods choose between them with a Boolean flag, and each pair has its own mask bits:
		/// 2^30 and 2^31 for linear, 2^32 and 2^33 for angular.
		/// </summary>
		private double toleranceLowerValue=0.002;
		private double toleranceUpperValue=0.005;
		private double toleranceLowerAngleValue=0.002;
		private double toleranceUpperAngleValue=0.005;
		/// <summary>
		/// This starts with the same default font reference as dimTextFont. setEqualTo and
		/// newDimStyleFromModifications assign the source's reference without building a copy, so
		/// copied styles hold the same FontDescription instance.
		/// </summary>
		public FontDescription toleranceFont=DimensionConstants.DEFAULT_DIMENSION_TEXT_FONT;
		/// <summary>
		/// The dual dimension settings use mask bits 2^35 through 2^43: show, position, length
		/// unit, length precision, length format, angle unit, angle precision, leading zero,
		/// trailing zeros.
		/// </summary>
		public System.Boolean showDualDimensions;
		public int dualDimPosition;
		/// <summary>
		/// This is the dual counterpart of lengthUnit; the dualValue argument of the unit methods
		/// selects it.
		/// </summary>
		private int dualLengthUnit;
		public int dualLengthPrecision;
		public int dualLengthFormat;
		private int dualAngleUnit;
		public int dualAnglePrecision;
		public System.Boolean showDualLeadingZero;
		public System.Boolean showDualDimTrailingZeros;

		/// <summary> A constructor which defaults all fields to the argument values
		/// @param id           The dimension style id.
		/// @param name         The name of the new dimension style.
		/// </summary>
		public DimensionStyle(java.lang.Integer id, System.String name) :  this(id, name, null)
		{
		}

		/// <summary> A constructor which defaults all fields to the argument values, when not null.
		/// When the copyFromDimStyle is not null, it's values are copied to
		/// this DimensionStyle's targeted data fields.
		/// @param id                   The dimension style id.
		/// @param name                 The name of the new dimension style.
		/// @param copyFromDimStyle 	An optional dim style from which to copy values.
		/// </summary>
		public DimensionStyle(java.lang.Integer id, System.String name, DimensionStyle copyFromDimStyle) : base()
		{
			// id and name are assigned before the copy, and setEqualTo never touches them, so the
			// new style keeps these arguments even when it copies another style.
			this.id = id;
			this.name = name;
			// When copyFromDimStyle is null, setEqualTo returns at once and every field keeps its
			// declared initializer value.
			setEqualTo(copyFromDimStyle);
		}

		/// <summary> Sets the receiver's fields equal to the target dimension style value.  If the target
		/// is null, no action is taken.
		/// @param targetDimStyle   The targeted dim style of new or changed values.
		/// </summary>
		virtual public void  setEqualTo(DimensionStyle targetDimStyle)
		{
			// A null source leaves the receiver unchanged rather than resetting it.
			if (targetDimStyle == null)
				return ;
			
			//=== Arrow Head ===========================================
			firstArrowHead = new ArrowHead(targetDimStyle.firstArrowHead.getLength(), targetDimStyle.firstArrowHead.getWidth(), targetDimStyle.firstArrowHead.getArrowStyle());
			// New heads are built from the source's length, width and style, so a later setLength
			// or setWidth on one style's heads does not reach the other style.
			secondArrowHead = new ArrowHead(targetDimStyle.secondArrowHead.getLength(), targetDimStyle.secondArrowHead.getWidth(), targetDimStyle.secondArrowHead.getArrowStyle());
			dimLinePlacement = targetDimStyle.dimLinePlacement;
			//===== Circular Dimension =================================
			diametricDimensionOption = targetDimStyle.diametricDimensionOption;
			//===== Line Spacing =======================================
			dimLineOvershoot = targetDimStyle.dimLineOvershoot;
			extensionGap = targetDimStyle.extensionGap;
			extensionOvershoot = targetDimStyle.extensionOvershoot;
			shoulderLength = targetDimStyle.shoulderLength;
			textGap = targetDimStyle.textGap;
			//===== Text Placement & Font =============================
			annotationPlacement = targetDimStyle.annotationPlacement;
			// The text font is rebuilt through the FontDescription copy constructor rather than
			// shared.
			dimTextFont = new FontDescription(targetDimStyle.dimTextFont);
			//===== Symbols ===========================================
			diameterSymbol = targetDimStyle.diameterSymbol;
			radiusSymbol = targetDimStyle.radiusSymbol;
			thruSymbol = targetDimStyle.thruSymbol;
			minSymbol = targetDimStyle.minSymbol;
			maxSymbol = targetDimStyle.maxSymbol;
			//===== Primary Units =====================================
			lengthPrecision = targetDimStyle.lengthPrecision;
			// Unit indexes are copied raw, without the modulo reduction that setLengthUnits and
			// setAngleUnits apply.
			lengthUnit = targetDimStyle.lengthUnit;
			lengthFormat = targetDimStyle.lengthFormat;
			anglePrecision = targetDimStyle.anglePrecision;
			angleUnit = targetDimStyle.angleUnit;
			showPrimaryLeadingZero = targetDimStyle.showPrimaryLeadingZero;
			showPrimaryDimTrailingZeros = targetDimStyle.showPrimaryDimTrailingZeros;
			showParenthesis = targetDimStyle.showParenthesis;
			showDimensionUnits = targetDimStyle.showDimensionUnits;
			//===== Tolerance Format =================================
			toleranceLowerValue = targetDimStyle.toleranceLowerValue;
			toleranceLowerAngleValue = targetDimStyle.toleranceLowerAngleValue;
			toleranceType = targetDimStyle.toleranceType;
			toleranceUpperValue = targetDimStyle.toleranceUpperValue;
			toleranceUpperAngleValue = targetDimStyle.toleranceUpperAngleValue;
			// Unlike dimTextFont, the tolerance font reference is assigned directly, so both
			// styles point at one FontDescription.
			toleranceFont = targetDimStyle.toleranceFont;
			//===== Dual Dimensions ==================================
			showDualDimensions = targetDimStyle.showDualDimensions;
			dualDimPosition = targetDimStyle.dualDimPosition;
			dualLengthPrecision = targetDimStyle.dualLengthPrecision;
			dualLengthUnit = targetDimStyle.dualLengthUnit;
			dualLengthFormat = targetDimStyle.dualLengthFormat;
			dualAnglePrecision = targetDimStyle.dualAnglePrecision;
			dualAngleUnit = targetDimStyle.dualAngleUnit;
			showDualLeadingZero = targetDimStyle.showDualLeadingZero;
			showDualDimTrailingZeros = targetDimStyle.showDualDimTrailingZeros;
			// At this point every setting except id and name has been taken from targetDimStyle.
			return ;
		}
		
		/// <summary> creates a new derivative dimstyle from this style overlain by the
		/// modifications within the targetDimStyle retained by the modifiedDimPropBits.
		/// The new dim style has no id and the name "local DimStyle".  Values not modified by the bitmask
		/// receive this style's value.
		/// @return a new dim style with some components modified by targetDimstyle as retained by the bitmask.
		/// @param targetDimStyle   the dimstyle providing identified efective overrides
		/// @param modifiedDimPropBits the bitmask for effective overrides in the target
		/// </summary>
		virtual public DimensionStyle newDimStyleFromModifications(DimensionStyle targetDimStyle, long modifiedDimPropBits)
		{
			// The two-argument constructor passes a null copy source, so the style first gets
			// field defaults and then the full copy on the next line. The new style has a null id
			// and the name shown.
			DimensionStyle overlaidDimStyle = new DimensionStyle(null, "local DimStyle");
			// Starting from a complete copy of this style means any bit left clear in
			// modifiedDimPropBits keeps this style's value.
			overlaidDimStyle.setEqualTo(this);
			
			//=== Arrow head ==========================================
			double arrowLength = overlaidDimStyle.firstArrowHead.getLength();
			// Bit 2 selects the first head's length from targetDimStyle. Any set bit dereferences
			// targetDimStyle, so the target may be null only when the mask selects nothing.
			if ((modifiedDimPropBits & 2L) > 0L)
				arrowLength = targetDimStyle.firstArrowHead.getLength();
			
			double arrowWidth = overlaidDimStyle.firstArrowHead.getWidth();
			if ((modifiedDimPropBits & 4L) > 0L)
				arrowWidth = targetDimStyle.firstArrowHead.getWidth();
			
			// Bit 8 takes the first head's style, and bit 16 below takes the second head's style
			// independently.
			int arrowStyle = overlaidDimStyle.firstArrowHead.getArrowStyle();
			if ((modifiedDimPropBits & 8L) > 0L)
				arrowStyle = targetDimStyle.firstArrowHead.getArrowStyle();
			
			// Only the second head's style has its own bit. Its length and width are not read
			// here.
			int arrowSecondStyle = overlaidDimStyle.secondArrowHead.getArrowStyle();
			if ((modifiedDimPropBits & 16L) > 0L)
				arrowSecondStyle = targetDimStyle.secondArrowHead.getArrowStyle();
			
			// Both heads are rebuilt from the same length and width. For example, if this style
			// has a first head of length 3 and a second of length 5 and the mask holds only bit 2
			// with a target length 4, both new heads get length 4, and the second head's own 5 is
			// dropped.
			overlaidDimStyle.firstArrowHead = new ArrowHead(arrowLength, arrowWidth, arrowStyle);
			overlaidDimStyle.secondArrowHead = new ArrowHead(arrowLength, arrowWidth, arrowSecondStyle);
			
			// ==== Arrows and Dimension Line Spacing ===================
			if ((modifiedDimPropBits & 32L) > 0L)
				overlaidDimStyle.dimLinePlacement = targetDimStyle.dimLinePlacement;
			
			//======== Circular Dimension Options ====================
			if ((modifiedDimPropBits & 64L) > 0L)
				overlaidDimStyle.diametricDimensionOption = targetDimStyle.diametricDimensionOption;
			
			//===== Line Spacing ======================================
			if ((modifiedDimPropBits & 128L) > 0L)
				overlaidDimStyle.dimLineOvershoot = targetDimStyle.dimLineOvershoot;
			
			// The same test is repeated for each remaining field: a set bit copies that one field
			// from targetDimStyle, and a clear bit keeps the value copied from this style.
			if ((modifiedDimPropBits & 256L) > 0L)
				overlaidDimStyle.extensionGap = targetDimStyle.extensionGap;
			
			if ((modifiedDimPropBits & 512L) > 0L)
				overlaidDimStyle.extensionOvershoot = targetDimStyle.extensionOvershoot;
			
			if ((modifiedDimPropBits & 1024L) > 0L)
				overlaidDimStyle.shoulderLength = targetDimStyle.shoulderLength;
			
			if ((modifiedDimPropBits & 2048L) > 0L)
				overlaidDimStyle.textGap = targetDimStyle.textGap;
			
			//=========== Text Placement and Font ======================
			if ((modifiedDimPropBits & 4096L) > 0L)
				overlaidDimStyle.annotationPlacement = targetDimStyle.annotationPlacement;
			
			// A selected font is copied into a new FontDescription, so the overlaid style does not
			// share it with targetDimStyle.
			if ((modifiedDimPropBits & 8192L) > 0L)
				overlaidDimStyle.dimTextFont = new FontDescription(targetDimStyle.dimTextFont);
			
			if ((modifiedDimPropBits & 16384L) > 0L)
				overlaidDimStyle.diameterSymbol = targetDimStyle.diameterSymbol;
			
			if ((modifiedDimPropBits & 32768L) > 0L)
				overlaidDimStyle.radiusSymbol = targetDimStyle.radiusSymbol;
			
			if ((modifiedDimPropBits & 65536L) > 0L)
				overlaidDimStyle.thruSymbol = targetDimStyle.thruSymbol;
			
			if ((modifiedDimPropBits & 131072L) > 0L)
				overlaidDimStyle.minSymbol = targetDimStyle.minSymbol;
			
			if ((modifiedDimPropBits & 262144L) > 0L)
				overlaidDimStyle.maxSymbol = targetDimStyle.maxSymbol;
			
			//=========== Primary Units Format =========================
			if ((modifiedDimPropBits & 524288L) > 0L)
				overlaidDimStyle.lengthPrecision = targetDimStyle.lengthPrecision;
			
			// The length unit is copied as stored, with no modulo reduction.
			if ((modifiedDimPropBits & 1048576L) > 0L)
				overlaidDimStyle.lengthUnit = targetDimStyle.lengthUnit;
			
			if ((modifiedDimPropBits & 2097152L) > 0L)
				overlaidDimStyle.lengthFormat = targetDimStyle.lengthFormat;
			
			if ((modifiedDimPropBits & 4194304L) > 0L)
				overlaidDimStyle.anglePrecision = targetDimStyle.anglePrecision;
			
			// angleUnit uses 16777216 (2^24). No field in this class is tied to 8388608 (2^23), so
			// the mask values skip from 4194304 to 16777216.
			if ((modifiedDimPropBits & 16777216L) > 0L)
				overlaidDimStyle.angleUnit = targetDimStyle.angleUnit;
			
			if ((modifiedDimPropBits & 33554432L) > 0L)
				overlaidDimStyle.showPrimaryLeadingZero = targetDimStyle.showPrimaryLeadingZero;
			
			if ((modifiedDimPropBits & 67108864L) > 0L)
				overlaidDimStyle.showPrimaryDimTrailingZeros = targetDimStyle.showPrimaryDimTrailingZeros;
			
			if ((modifiedDimPropBits & 134217728L) > 0L)
				overlaidDimStyle.showParenthesis = targetDimStyle.showParenthesis;
			
			if ((modifiedDimPropBits & 268435456L) > 0L)
				overlaidDimStyle.showDimensionUnits = targetDimStyle.showDimensionUnits;
			
			//======== Tolerance Format ===============================
			if ((modifiedDimPropBits & 1073741824L) > 0L)
				overlaidDimStyle.toleranceLowerValue = targetDimStyle.toleranceLowerValue;
			
			// The tolerance bits do not follow the order of these statements: 2^32 is the lower
			// angle value, 2^29 the type, 2^31 the upper linear value and 2^33 the upper angle
			// value.
			if ((modifiedDimPropBits & 4294967296L) > 0L)
				overlaidDimStyle.toleranceLowerAngleValue = targetDimStyle.toleranceLowerAngleValue;
			
			if ((modifiedDimPropBits & 536870912L) > 0L)
				overlaidDimStyle.toleranceType = targetDimStyle.toleranceType;
			
			// 2147483648 is one more than int.MaxValue. The mask and this literal must stay long,
			// or the tolerance upper value bit could not be represented.
			if ((modifiedDimPropBits & 2147483648L) > 0L)
				overlaidDimStyle.toleranceUpperValue = targetDimStyle.toleranceUpperValue;
			
			if ((modifiedDimPropBits & 8589934592L) > 0L)
				overlaidDimStyle.toleranceUpperAngleValue = targetDimStyle.toleranceUpperAngleValue;
			
			// The selected tolerance font is taken by reference, as in setEqualTo.
			if ((modifiedDimPropBits & 17179869184L) > 0L)
				overlaidDimStyle.toleranceFont = targetDimStyle.toleranceFont;
			
			//======== Dual Dimensioning ===============================
			if ((modifiedDimPropBits & 34359738368L) > 0L)
				overlaidDimStyle.showDualDimensions = targetDimStyle.showDualDimensions;
			
			if ((modifiedDimPropBits & 68719476736L) > 0L)
				overlaidDimStyle.dualDimPosition = targetDimStyle.dualDimPosition;
			
			if ((modifiedDimPropBits & 137438953472L) > 0L)
				overlaidDimStyle.dualLengthUnit = targetDimStyle.dualLengthUnit;
			
			if ((modifiedDimPropBits & 274877906944L) > 0L)
				overlaidDimStyle.dualLengthPrecision = targetDimStyle.dualLengthPrecision;
			
			if ((modifiedDimPropBits & 549755813888L) > 0L)
				overlaidDimStyle.dualLengthFormat = targetDimStyle.dualLengthFormat;
			
			if ((modifiedDimPropBits & 1099511627776L) > 0L)
				overlaidDimStyle.dualAngleUnit = targetDimStyle.dualAngleUnit;
			
			if ((modifiedDimPropBits & 2199023255552L) > 0L)
				overlaidDimStyle.dualAnglePrecision = targetDimStyle.dualAnglePrecision;
			
			if ((modifiedDimPropBits & 4398046511104L) > 0L)
				overlaidDimStyle.showDualLeadingZero = targetDimStyle.showDualLeadingZero;
			
			if ((modifiedDimPropBits & 8796093022208L) > 0L)
				overlaidDimStyle.showDualDimTrailingZeros = targetDimStyle.showDualDimTrailingZeros;
			
			// The caller owns the returned style. It shares no ArrowHead or text font with either
			// input, but it can share the tolerance font.
			return overlaidDimStyle;
		}
		
		/// <summary> writes all settings of a dim style into the Profile under prefixed names.
		/// </summary>
		public virtual void  setPrefixedProperties(Profile profile, System.String prefix)
		{
			// 17592177655806 is 2^44 - 1 minus 2^0 and 2^23. That sets every bit from 2 to 2^43
			// except 2^23, which is exactly the set of bits the three-argument overload tests, so
			// every setting is written.
			setPrefixedProperties(profile, prefix, 17592177655806L);
			return ;
		}

		/// <summary> writes prefixed name and value settings of a dim style into the Profile.
		/// The name and id are always written; the other settings only when selected by the bitmask.
		/// @param profile the name/value pair setting storage
		/// @param prefix the Profile name prefixing the dimension style key settings
		/// @param modifiedDimPropBits bit map indicating which of the dim style's properties to set
		/// </summary>
		public virtual void  setPrefixedProperties(Profile profile, System.String prefix, long modifiedDimPropBits)
		{
			// Name and id are written with no mask test, so even a mask of 0 writes these two
			// keys.
			profile.setValue(prefix + "Default Dimension Style Name", name);
			profile.setValue(prefix + "Default Dimension Style Id", id);
			if ((modifiedDimPropBits & 2L) > 0L)
				profile.setValue(prefix + "Arrow Length", firstArrowHead.getLength());
			
			if ((modifiedDimPropBits & 8L) > 0L)
				profile.setValue(prefix + "Arrow Style", firstArrowHead.getArrowStyle());
			
			if ((modifiedDimPropBits & 4L) > 0L)
				profile.setValue(prefix + "Arrow Width", firstArrowHead.getWidth());
			
			// Bit 16 writes all three second-head values together, although the comparison methods
			// tie only the second head's style to this bit.
			if ((modifiedDimPropBits & 16L) > 0L)
			{
				profile.setValue(prefix + "Arrow Second Style", secondArrowHead.getArrowStyle());
				profile.setValue(prefix + "Arrow Second Length", secondArrowHead.getLength());
				profile.setValue(prefix + "Arrow Second Width", secondArrowHead.getWidth());
			}
			
			//======== Arrows and Dim Line Options ===============
			if ((modifiedDimPropBits & 32L) > 0L)
				profile.setValue(prefix + "Dimension Line Placement", dimLinePlacement);
			
			//======== Circular Dimension Options ===================
			if ((modifiedDimPropBits & 64L) > 0L)
				profile.setValue(prefix + "Diametric Dimension Option", diametricDimensionOption);
			
			//======== Line Spacing ==================================
			if ((modifiedDimPropBits & 128L) > 0L)
				profile.setValue(prefix + "Dimension Line Overshoot", dimLineOvershoot);
			
			// The key spellings here, such as "Extention Gap", must match the keys initialize and
			// setPrototypeDefaults use character for character, or the value written here will not
			// be read back.
			if ((modifiedDimPropBits & 256L) > 0L)
				profile.setValue(prefix + "Extention Gap", extensionGap);
			
			if ((modifiedDimPropBits & 512L) > 0L)
				profile.setValue(prefix + "Extention Overshoot", extensionOvershoot);
			
			if ((modifiedDimPropBits & 1024L) > 0L)
				profile.setValue(prefix + "Shoulder Length", shoulderLength);
			
			if ((modifiedDimPropBits & 2048L) > 0L)
				profile.setValue(prefix + "Text Gap", textGap);
			
			//============ Text Font and Placement =======================
			if ((modifiedDimPropBits & 8192L) > 0L)
				profile.setValue(prefix + "Dimension Text Font", dimTextFont);
			
			// Keys are written under the same bits that newDimStyleFromModifications and
			// setDifferentDimPropBits use. A mask built by setDifferentDimPropBits therefore
			// selects exactly the keys whose values differ.
			if ((modifiedDimPropBits & 4096L) > 0L)
				profile.setValue(prefix + "Dimension Annotation Placement", annotationPlacement);
			
			//============= Predefined Symbols =============================
			if ((modifiedDimPropBits & 16384L) > 0L)
				profile.setValue(prefix + "Diameter Symbol", diameterSymbol);
			
			if ((modifiedDimPropBits & 32768L) > 0L)
				profile.setValue(prefix + "Radius Symbol", radiusSymbol);
			
			if ((modifiedDimPropBits & 65536L) > 0L)
				profile.setValue(prefix + "THRU Symbol", thruSymbol);
			
			if ((modifiedDimPropBits & 131072L) > 0L)
				profile.setValue(prefix + "MIN Symbol", minSymbol);
			
			if ((modifiedDimPropBits & 262144L) > 0L)
				profile.setValue(prefix + "MAX Symbol", maxSymbol);
			
			//=========== Primary Dimension Units Format =================
			if ((modifiedDimPropBits & 1048576L) > 0L)
				profile.setValue(prefix + "Distance Units", lengthUnit);
			
			// "Distance Precision", "Distance Units" and "Segment Format" store lengthPrecision,
			// lengthUnit and lengthFormat. Both unit keys hold the external index, not the
			// translated one.
			if ((modifiedDimPropBits & 524288L) > 0L)
				profile.setValue(prefix + "Distance Precision", lengthPrecision);
			
			if ((modifiedDimPropBits & 2097152L) > 0L)
				profile.setValue(prefix + "Segment Format", lengthFormat);
			
			if ((modifiedDimPropBits & 16777216L) > 0L)
				profile.setValue(prefix + "Angle Units", angleUnit);
			
			if ((modifiedDimPropBits & 4194304L) > 0L)
				profile.setValue(prefix + "Angle Precision", anglePrecision);
			
			// The Boolean settings are written as Boolean values, and initialize reads them back
			// through getWorkspacePropertyBooleanValue.
			if ((modifiedDimPropBits & 33554432L) > 0L)
				profile.setValue(prefix + "Show Leading Zero", showPrimaryLeadingZero);
			
			if ((modifiedDimPropBits & 67108864L) > 0L)
				profile.setValue(prefix + "Trailing Zeros Status", showPrimaryDimTrailingZeros);
			
			if ((modifiedDimPropBits & 268435456L) > 0L)
				profile.setValue(prefix + "Show Dimension Units", showDimensionUnits);
			
			if ((modifiedDimPropBits & 134217728L) > 0L)
				profile.setValue(prefix + "Dimension Show Parenthesis", showParenthesis);
			
			//========== Tolerance Format ============================
			if ((modifiedDimPropBits & 1073741824L) > 0L)
				profile.setValue(prefix + "Tolerance Lower Value", toleranceLowerValue);
			
			// The angular tolerance values get their own keys beside the linear ones, matching the
			// separate field pairs.
			if ((modifiedDimPropBits & 4294967296L) > 0L)
				profile.setValue(prefix + "Tolerance Lower Angle Value", toleranceLowerAngleValue);
			
			if ((modifiedDimPropBits & 536870912L) > 0L)
				profile.setValue(prefix + "Tolerance Type", toleranceType);
			
			if ((modifiedDimPropBits & 2147483648L) > 0L)
				profile.setValue(prefix + "Tolerance Upper Value", toleranceUpperValue);
			
			if ((modifiedDimPropBits & 8589934592L) > 0L)
				profile.setValue(prefix + "Tolerance Upper Angle Value", toleranceUpperAngleValue);
			
			if ((modifiedDimPropBits & 17179869184L) > 0L)
				profile.setValue(prefix + "Tolerance Font", toleranceFont);
			
			//===========  Dual Dimensions ===================================
			if ((modifiedDimPropBits & 34359738368L) > 0L)
				profile.setValue(prefix + "Show Dual Dimensions", showDualDimensions);
			
			if ((modifiedDimPropBits & 68719476736L) > 0L)
				profile.setValue(prefix + "Dual Placement", dualDimPosition);
			
			if ((modifiedDimPropBits & 137438953472L) > 0L)
				profile.setValue(prefix + "Dual Distance Units", dualLengthUnit);
			
			if ((modifiedDimPropBits & 274877906944L) > 0L)
				profile.setValue(prefix + "Dual Distance Precision", dualLengthPrecision);
			
			if ((modifiedDimPropBits & 549755813888L) > 0L)
				profile.setValue(prefix + "Dual Segment Format", dualLengthFormat);
			
			// The key is spelled "Dual Angle Untis" here and in initialize and
			// setPrototypeDefaults, so the three must change together.
			if ((modifiedDimPropBits & 1099511627776L) > 0L)
				profile.setValue(prefix + "Dual Angle Untis", dualAngleUnit);
			
			if ((modifiedDimPropBits & 2199023255552L) > 0L)
				profile.setValue(prefix + "Dual Angle Precision", dualAnglePrecision);
			
			if ((modifiedDimPropBits & 4398046511104L) > 0L)
				profile.setValue(prefix + "Dual Show Leading Zero", showDualLeadingZero);
			
			if ((modifiedDimPropBits & 8796093022208L) > 0L)
				profile.setValue(prefix + "Dual Trailing Zeros Status", showDualDimTrailingZeros);
			
			// Only keys carrying the prefix are written, apart from nothing else; the unprefixed
			// keys that initialize reads are untouched unless prefix is empty.
			return ;
		}

		/// <summary> converts the distance values from one of the units within the
		/// <code>DistanceDelimeterSet<code> to some other units speciefied in the set.
		/// @return the new increment corresponding to the new units
		/// @param oldDisplayUnitsIndex		internal unit index of the distance delimiter set
		/// @param newDisplayUnitsIndex		internal unit index of the distance delimiter set
		/// @param oldDistanceIncrement		value to be resolved to the new units
		/// </summary>
		public static double convertDistanceIncrements(int oldDisplayUnitsIndex, int newDisplayUnitsIndex, double oldDistanceIncrement)
		{
			// Both external unit indexes are turned into unit names, which the default distance
			// delimiter set then uses to look up conversion factors.
			System.String oldIndexText = UnitOptions.getUnitStringFromUnitInteger(oldDisplayUnitsIndex);
			System.String newIndexText = UnitOptions.getUnitStringFromUnitInteger(newDisplayUnitsIndex);
			// Both factors come from DistanceDelimiterSet.DEFAULT_SET, so the conversion depends
			// only on the two unit indexes and the increment.
			double oldFactor = DistanceDelimiterSet.DEFAULT_SET.getConversionFactor(oldIndexText);
			double newFactor = DistanceDelimiterSet.DEFAULT_SET.getConversionFactor(newIndexText);
			// The result is oldDistanceIncrement * newFactor / oldFactor. For example, factors of
			// 1 (old) and 12 (new) give factorMod 1/12, so an increment of 2 becomes 24. Equal
			// units give a factor of 1 and return the increment unchanged.
			double factorMod = oldFactor / newFactor;
			// By IEEE double rules, a zero newFactor makes factorMod infinite and the result 0,
			// and a zero oldFactor makes factorMod 0 and the result infinite or NaN.
			return oldDistanceIncrement / factorMod;
		}

		/// <summary> writes the dim style settings together with the distance, volume, angle and
		/// dual distance formats derived from the unit options; the default distance increment
		/// is converted from the previously stored distance units to this style's units.
		/// @param profile the set of name/object property Keys
		/// @param prefix the property name prefix
		/// @param unitOptions the core settings for display distance and angles and default distance incrment
		/// </summary>
		public virtual void  setPrefixedUnitOptionsProperties(Profile profile, System.String prefix, UnitOptions unitOptions)
		{
			//=== Save the values from the file before they are overwritten
			int oldDefaultDistanceIncrementIndex = ((java.lang.Integer) profile.getValue("Distance Units")).intValue();
			
			// The unprefixed "Distance Units" value is read first because, with an empty prefix,
			// this call overwrites that same key with this style's unit.
			setPrefixedProperties(profile, prefix);
			// Each MeasurementFactory is constructed from the corresponding factory held by
			// unitOptions; the formats below are set on these local factories.
			MeasurementFactory distFactory = new MeasurementFactory(unitOptions.getCurrentDistanceFactory());
			MeasurementFactory angleFactory = new MeasurementFactory(unitOptions.getCurrentAngleFactory());
			MeasurementFactory volumeFactory = new MeasurementFactory(unitOptions.getCurrentVolumeFactory());
			MeasurementFactory dualDistFactory = new MeasurementFactory(unitOptions.getCurrentDualDistanceFactory());
			
			// "Default Units" is read without the prefix and is used to reset the delimiters of
			// the distance, volume and dual distance factories before their formats are set.
			System.String defaultUnitsText = (System.String) profile.getValue("Default Units");
			
			//--- primary distance and volume format statements use the true default units ---
			distFactory.resetDelimiters(defaultUnitsText);
			// The formatter receives the internal unit index, not the stored external one. The
			// trailing-zero flag maps true to 1 and false to 2.
			distFactory.setCurrentFormat(getInternalLengthUnits(false), lengthFormat, lengthPrecision, showPrimaryDimTrailingZeros ? 1:2, showPrimaryLeadingZero);
					
			volumeFactory.resetDelimiters(defaultUnitsText);
			// Volume uses the primary length unit, format, precision and zero settings, the same
			// arguments as the distance factory.
			volumeFactory.setCurrentFormat(getInternalLengthUnits(false), lengthFormat, lengthPrecision, showPrimaryDimTrailingZeros ? 1:2, showPrimaryLeadingZero);
			
			dualDistFactory.resetDelimiters(defaultUnitsText);
			// The dual factory takes every dual setting, including the dual trailing and leading
			// zero flags.
			dualDistFactory.setCurrentFormat(getInternalLengthUnits(true), dualLengthFormat, dualLengthPrecision, showDualDimTrailingZeros ? 1:2, showDualLeadingZero);
			
			// The angle factory takes its trailing-zero status from the primary length setting,
			// because the style keeps no separate angle trailing-zero flag.
			angleFactory.setCurrentTrailingZerosStatus(showPrimaryDimTrailingZeros ? 1:2);
			// The angle format passes 0 as the format argument and does not use lengthFormat.
			angleFactory.setCurrentFormat(getInternalAngleUnits(false), 0, anglePrecision);
			
			// The increment from unitOptions is treated as being in the unit read before the
			// overwrite, and it is converted to this style's external length unit.
			double defaultDistanceIncrement = unitOptions.getDefaultDistanceIncrement();
			double normalizedDistanceIncr = DimensionStyle.convertDistanceIncrements(oldDefaultDistanceIncrementIndex,
			getExternalLengthUnits(false), defaultDistanceIncrement);
			
			// Each of the four formats is written as a new format object from its factory under a
			// prefixed key.
			profile.setValue(prefix + "Volume Format", volumeFactory.newFormat());
			profile.setValue(prefix + "Distance Format", distFactory.newFormat());
			profile.setValue(prefix + "Angle Format", angleFactory.newFormat());
			profile.setValue(prefix + "Dual Distance Format", dualDistFactory.newFormat());
			// The converted increment is stored under the key "Distance Increment V7", next to the
			// formats.
			profile.setValue(prefix + "Distance Increment V7", normalizedDistanceIncr);
			return ;
		}
		
		/// <summary>
		/// Seeds the unprefixed keys that initialize reads, so a fresh Profile yields a full style.
		/// The values mostly match initialize's fallbacks, but "Angle Units" is seeded as 0 while
		/// initialize falls back to RENVONIX_STARTUP_ANGLE_UNITS.
		/// </summary>
		public static void  setPrototypeDefaults(Profile profile)
		{
			//=== Dimension Styles ===================================
			profile.setValue("Default Dimension Style Name", DimensionConstants.DEFAULT_DEFAULT_DIMENSION_STYLE_NAME);
			// The prototype id is 0, the same value initialize uses when the key is missing.
			profile.setValue("Default Dimension Style Id", 0);
			
			//======== Arrows and Dim Line Options ===============
			profile.setValue("Arrow Length", DimensionConstants.DEFAULT_ARROW_LENGTH);
			// The second arrow head gets the same length, style and width defaults as the first.
			profile.setValue("Arrow Style", 0);
			profile.setValue("Arrow Width", DimensionConstants.DEFAULT_ARROW_WIDTH);
			profile.setValue("Arrow Second Length", DimensionConstants.DEFAULT_ARROW_LENGTH);
			profile.setValue("Arrow Second Style", 0);
			profile.setValue("Arrow Second Width", DimensionConstants.DEFAULT_ARROW_WIDTH);
			profile.setValue("Dimension Line Placement", DimensionConstants.DEFAULT_DIMENSION_LINE_PLACEMENT);
			
			//======== Circular Dimension Options ===================
			profile.setValue("Diametric Dimension Option", DimensionConstants.DEFAULT_DIAMETRIC_DIMENSION);
			
			//======== Line Spacing ==================================
			profile.setValue("Dimension Line Overshoot", DimensionConstants.DEFAULT_DIMENSION_LINE_OVERSHOOT);
			profile.setValue("Extention Gap", DimensionConstants.DEFAULT_EXTENSION_GAP);
			profile.setValue("Extention Overshoot", DimensionConstants.DEFAULT_EXTENSION_OVERSHOOT);
			profile.setValue("Shoulder Length", DimensionConstants.DEFAULT_SHOULDER_LENGTH);
			profile.setValue("Text Gap", DimensionConstants.DEFAULT_TEXT_GAP);
			
			//============ Text Font and Placement =======================
			profile.setValue("Dimension Text Font", DimensionConstants.DEFAULT_DIMENSION_TEXT_FONT);
			profile.setValue("Dimension Annotation Placement", DimensionConstants.DEFAULT_DIMENSION_ANNOTATION_PLACEMENT);
			
			//============= Predefined Symbols =============================
			profile.setValue("Diameter Symbol", UnitOptions.DEFAULT_DIAMETER_SYMBOL);
			profile.setValue("Radius Symbol", UnitOptions.DEFAULT_RADIUS_SYMBOL);
			profile.setValue("THRU Symbol", UnitOptions.DEFAULT_THRU_SYMBOL);
			profile.setValue("MIN Symbol", UnitOptions.DEFAULT_MIN_SYMBOL);
			profile.setValue("MAX Symbol", UnitOptions.DEFAULT_MAX_SYMBOL);
			
			//==========  Primary  Dimension Units Format =================
			profile.setValue("Distance Units", UnitOptions.RENVONIX_STARTUP_DISPLAY_UNITS);
			// These precisions match the fallbacks in initialize: 3 for distance and 2 for angle.
			profile.setValue("Distance Precision", 3);
			profile.setValue("Segment Format", 0);
			profile.setValue("Angle Units", 0);
			profile.setValue("Angle Precision", 2);
			profile.setValue("Show Leading Zero", UnitOptions.DEFAULT_SHOW_LEADING_ZERO);
			// The integer default status is stored as a Boolean, with 1 becoming true and any
			// other value false, matching how the style keeps trailing-zero flags.
			profile.setValue("Trailing Zeros Status", (UnitOptions.DEFAULT_TRAILING_ZEROS_STATUS == 1)?true:false);
			profile.setValue("Show Dimension Units", false);
			profile.setValue("Dimension Show Parenthesis", false);
			
			//======= Tolerance Format ===================================
			profile.setValue("Tolerance Lower Value", 0.002);
			// Both angular tolerance defaults are the same value, and initialize uses that value
			// as the fallback for both angular keys.
			profile.setValue("Tolerance Lower Angle Value", 0.0174527778);
			profile.setValue("Tolerance Type", 0);
			profile.setValue("Tolerance Upper Value", 0.005);
			profile.setValue("Tolerance Upper Angle Value", 0.0174527778);
			profile.setValue("Tolerance Font", DimensionConstants.DEFAULT_DIMENSION_TEXT_FONT);
			
			//======== Dual Dimension Units ==============================
			profile.setValue("Show Dual Dimensions", false);
			// The dual placement default of 1 matches the fallback in initialize; dual display
			// itself defaults to off.
			profile.setValue("Dual Placement", 1);
			profile.setValue("Dual Distance Units", UnitOptions.RENVONIX_STARTUP_DUAL_DISPLAY_UNITS);
			profile.setValue("Dual Distance Precision", 3);
			profile.setValue("Dual Segment Format", 0);
			profile.setValue("Dual Angle Untis", UnitOptions.RENVONIX_STARTUP_DUAL_ANGLE_UNITS);
			profile.setValue("Dual Angle Precision", 2);
			profile.setValue("Dual Show Leading Zero", UnitOptions.DEFAULT_SHOW_DUAL_LEADING_ZERO);
			profile.setValue("Dual Trailing Zeros Status", (UnitOptions.DEFAULT_DUAL_TRAILING_ZEROS_STATUS == 1)?true:false);
			return ;
		}
		
		/// <summary>
		/// Returns null after printing a console message, so callers get no copy from it. Copies in
		/// this class come from the three-argument constructor or setEqualTo.
		/// </summary>
		public  override System.Object MemberwiseClone()
		{
			java.lang.System.@out.println("***************** DimensionStyle.clone() should NEVER be called *********************");
			return null;
		}

		/// <summary> initializes the slots of this dimension style with values resolved through
		/// the properties.  After the load, all properties corresponding to the
		/// name/&lt;value/&gt; pairs are placed into this dimension style's slots.
		/// @param properties A set of name/value pairs representing the dimension style.
		/// </summary>
		public  override void  initialize(Profile properties)
		{
			//====== Dimension Styles ================================
			name = this.getWorkspacePropertyStringValue(properties, "Default Dimension Style Name", DimensionConstants.DEFAULT_DEFAULT_DIMENSION_STYLE_NAME);
			// The id is always wrapped in a new Integer, so a style loaded this way has a non-null
			// id, 0 when the key is missing.
			id = new java.lang.Integer(getWorkspacePropertyIntValue(properties, "Default Dimension Style Id", 0));
			
			//=== Arrow Heads and Dimension Line Spacing ===============
			double tempArrowLength = getWorkspacePropertyDoubleValue(properties, "Arrow Length", DimensionConstants.DEFAULT_ARROW_LENGTH);
			// All three first-head values are read before any setter runs, then applied in style,
			// length, width order to the existing head objects.
			int tempArrowStyle = getWorkspacePropertyIntValue(properties, "Arrow Style", 0);
			double tempArrowWidth = getWorkspacePropertyDoubleValue(properties, "Arrow Width", DimensionConstants.DEFAULT_ARROW_WIDTH);
			// The heads are changed in place. Because setEqualTo gives each style fresh heads,
			// this does not affect a style copied from or into this one.
			firstArrowHead.setArrowStyle(tempArrowStyle);
			firstArrowHead.setLength(tempArrowLength);
			firstArrowHead.setWidth(tempArrowWidth);
			// Missing second-head keys fall back to the values just read for the first head, not
			// to the constants.
			double tempSecondArrowLength = getWorkspacePropertyDoubleValue(properties, "Arrow Second Length", tempArrowLength);
			int tempSecondArrowStyle = getWorkspacePropertyIntValue(properties, "Arrow Second Style", tempArrowStyle);
			double tempSecondArrowWidth = getWorkspacePropertyDoubleValue(properties, "Arrow Second Width", tempArrowWidth);
			secondArrowHead.setArrowStyle(tempSecondArrowStyle);
			secondArrowHead.setLength(tempSecondArrowLength);
			secondArrowHead.setWidth(tempSecondArrowWidth);
			// Each remaining field is read from its key with the same default its field
			// initializer or setPrototypeDefaults uses.
			dimLinePlacement = getWorkspacePropertyIntValue(properties, "Dimension Line Placement", DimensionConstants.DEFAULT_DIMENSION_LINE_PLACEMENT);
			
			//======== Circular Dimension Options ====================
			diametricDimensionOption = getWorkspacePropertyIntValue(properties, "Diametric Dimension Option", DimensionConstants.DEFAULT_DIAMETRIC_DIMENSION);
			
			//===== Line Spacing =====================================
			dimLineOvershoot = getWorkspacePropertyDoubleValue(properties, "Dimension Line Overshoot", DimensionConstants.DEFAULT_DIMENSION_LINE_OVERSHOOT);
			extensionGap = getWorkspacePropertyDoubleValue(properties, "Extention Gap", DimensionConstants.DEFAULT_EXTENSION_GAP);
			extensionOvershoot = getWorkspacePropertyDoubleValue(properties, "Extention Overshoot", DimensionConstants.DEFAULT_EXTENSION_OVERSHOOT);
			shoulderLength = getWorkspacePropertyDoubleValue(properties, "Shoulder Length", DimensionConstants.DEFAULT_SHOULDER_LENGTH);
			textGap = getWorkspacePropertyDoubleValue(properties, "Text Gap", DimensionConstants.DEFAULT_TEXT_GAP);
			
			//=========== Text Placement and Font =====================
			annotationPlacement = getWorkspacePropertyIntValue(properties, "Dimension Annotation Placement", DimensionConstants.DEFAULT_DIMENSION_ANNOTATION_PLACEMENT);
			// The fonts are whatever getWorkspacePropertyFontDescriptionValue returns, assigned
			// without building a copy here.
			dimTextFont = getWorkspacePropertyFontDescriptionValue(properties, "Dimension Text Font", DimensionConstants.DEFAULT_DIMENSION_TEXT_FONT);
			diameterSymbol = getWorkspacePropertyStringValue(properties, "Diameter Symbol", UnitOptions.DEFAULT_DIAMETER_SYMBOL);
			radiusSymbol = getWorkspacePropertyStringValue(properties, "Radius Symbol", UnitOptions.DEFAULT_RADIUS_SYMBOL);
			thruSymbol = getWorkspacePropertyStringValue(properties, "THRU Symbol", UnitOptions.DEFAULT_THRU_SYMBOL);
			minSymbol = getWorkspacePropertyStringValue(properties, "MIN Symbol", UnitOptions.DEFAULT_MIN_SYMBOL);
			maxSymbol = getWorkspacePropertyStringValue(properties, "MAX Symbol", UnitOptions.DEFAULT_MAX_SYMBOL);
			
			//======== Primary Dimension Units Format =================
			lengthUnit = getWorkspacePropertyIntValue(properties, "Distance Units", UnitOptions.RENVONIX_STARTUP_DISPLAY_UNITS);
			// lengthUnit is read on the line above without the modulo reduction that
			// setLengthUnits applies.
			lengthPrecision = getWorkspacePropertyIntValue(properties, "Distance Precision", 3);
			lengthFormat = getWorkspacePropertyIntValue(properties, "Segment Format", 0);
			anglePrecision = getWorkspacePropertyIntValue(properties, "Angle Precision", 2);
			// The angle unit fallback is RENVONIX_STARTUP_ANGLE_UNITS, while setPrototypeDefaults
			// seeds this key with 0.
			angleUnit = getWorkspacePropertyIntValue(properties, "Angle Units", UnitOptions.RENVONIX_STARTUP_ANGLE_UNITS);
			showPrimaryLeadingZero = getWorkspacePropertyBooleanValue(properties, "Show Leading Zero", UnitOptions.DEFAULT_SHOW_LEADING_ZERO);
			// The integer status default becomes true only when it equals 1.
			showPrimaryDimTrailingZeros = getWorkspacePropertyBooleanValue(properties, "Trailing Zeros Status", UnitOptions.DEFAULT_TRAILING_ZEROS_STATUS == 1?true:false);
			showDimensionUnits = getWorkspacePropertyBooleanValue(properties, "Show Dimension Units", false);
			showParenthesis = getWorkspacePropertyBooleanValue(properties, "Dimension Show Parenthesis", false);
			
			//========== Tolerance Format =============================
			toleranceLowerValue = getWorkspacePropertyDoubleValue(properties, "Tolerance Lower Value", 0.002);
			// The angular tolerances fall back to a different value than the linear ones (0.002
			// and 0.005), and all four are read independently.
			toleranceLowerAngleValue = getWorkspacePropertyDoubleValue(properties, "Tolerance Lower Angle Value", 0.0174527778);
			toleranceUpperValue = getWorkspacePropertyDoubleValue(properties, "Tolerance Upper Value", 0.005);
			toleranceUpperAngleValue = getWorkspacePropertyDoubleValue(properties, "Tolerance Upper Angle Value", 0.0174527778);
			toleranceType = getWorkspacePropertyIntValue(properties, "Tolerance Type", 0);
			// Tolerance settings are read from the same keys setPrefixedProperties writes under
			// its tolerance bits.
			toleranceFont = getWorkspacePropertyFontDescriptionValue(properties, "Tolerance Font", DimensionConstants.DEFAULT_DIMENSION_TEXT_FONT);
			
			//============ Dual Dimension Units =======================
			showDualDimensions = getWorkspacePropertyBooleanValue(properties, "Show Dual Dimensions", false);
			dualDimPosition = getWorkspacePropertyIntValue(properties, "Dual Placement", 1);
			// The dual unit fallbacks come from the startup dual constants, not from the primary
			// units.
			dualLengthUnit = getWorkspacePropertyIntValue(properties, "Dual Distance Units", UnitOptions.RENVONIX_STARTUP_DUAL_DISPLAY_UNITS);
			dualLengthPrecision = getWorkspacePropertyIntValue(properties, "Dual Distance Precision", 3);
			dualLengthFormat = getWorkspacePropertyIntValue(properties, "Dual Segment Format", 0);
			dualAngleUnit = getWorkspacePropertyIntValue(properties, "Dual Angle Untis", UnitOptions.RENVONIX_STARTUP_DUAL_ANGLE_UNITS);
			dualAnglePrecision = getWorkspacePropertyIntValue(properties, "Dual Angle Precision", 2);
			showDualLeadingZero = getWorkspacePropertyBooleanValue(properties, "Dual Show Leading Zero", UnitOptions.DEFAULT_SHOW_DUAL_LEADING_ZERO);
			// After this line every field has been reassigned from properties or its fallback.
			showDualDimTrailingZeros = getWorkspacePropertyBooleanValue(properties, "Dual Trailing Zeros Status", UnitOptions.DEFAULT_DUAL_TRAILING_ZEROS_STATUS == 1?true:false);
			return ;
		}

		/// <summary> @return the id of the dim style.
		/// </summary>
		virtual public java.lang.Integer getId()
		{
			// This can be null for a style created with a null id, such as the local style from
			// newDimStyleFromModifications.
			return id;
		}
		virtual public void  setId(java.lang.Integer targetId)
		{
			// The id is replaced with no check, and null is accepted.
			this.id = targetId;
		}
		virtual public System.String getName()
		{
			// Returns the name as stored; it takes no part in any comparison here.
			return name;
		}

		/// <summary> sets the name of the dim style.
		/// @param targetVal the selected name.
		/// </summary>
		virtual public void  setName(System.String targetVal)
		{
			// The name is replaced with no check, and null is accepted.
			name = targetVal;
		}
		
		//=== Primary/Dual Distance and Angle display units external display index
		virtual public int getExternalLengthUnits(bool dualValue)
		{
			// Returns the stored external index, primary when dualValue is false and dual
			// otherwise.
			return (dualValue == false)?lengthUnit:dualLengthUnit;
		}
		virtual public int getInternalLengthUnits(bool dualValue)
		{
			// The stored index is mapped to the internal index through DistanceDelimiterSet;
			// setPrefixedUnitOptionsProperties passes this value to the distance, volume and dual
			// formatters.
			return (dualValue == false)?DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(lengthUnit):DistanceDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(dualLengthUnit);
		}
		virtual public void  setLengthUnits(int targetVal, bool dualValue)
		{
			// A valid index is reduced modulo 200 before storage. For example, 203 is stored as 3
			// and 3 stays 3.
			if (DelimiterSet.isValidDistanceUnits(targetVal) == true)
			{
				if (dualValue == true)
					dualLengthUnit = targetVal%200;
				else
					lengthUnit = targetVal%200;
			}
			else
			{
				// An index that fails the validity check is stored unchanged.
				if (dualValue == true)
					dualLengthUnit = targetVal;
				else
					lengthUnit = targetVal;
			}
		}
		virtual public int getExternalAngleUnits(bool dualValue)
		{
			// Returns the stored external angle index, primary or dual by the flag.
			return dualValue == false?angleUnit:dualAngleUnit;
		}
		virtual public int getInternalAngleUnits(bool dualValue)
		{
			// The stored angle index is mapped through AngleDelimiterSet; the angle formatter uses
			// the primary result.
			return dualValue == false?AngleDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(angleUnit):AngleDelimiterSet.getInternalUnitIndexForUnitOptionsTerm(dualAngleUnit);
		}

		/// <summary> gets the upper value in the local distance units
		/// @return the upper tolerance value in the coresponding local distance units
		/// @param angleValue select the tolerance for the angular format true:angular false:linear
		/// </summary>
		virtual public double getToleranceUpperValue(bool angleValue)
		{
			// true returns the angular upper tolerance and false the linear one.
			return angleValue == true?toleranceUpperAngleValue:toleranceUpperValue;
		}

		/// <summary> gets the lower value in the local distance units
		/// @return the lower tolerance value in the coresponding local distance units
		/// @param angleValue select the tolerance for angular format true:angular false:linear
		/// </summary>
		virtual public double getToleranceLowerValue(bool angleValue)
		{
			// true returns the angular lower tolerance and false the linear one.
			return angleValue == true?toleranceLowerAngleValue:toleranceLowerValue;
		}

		/// <summary> sets the upper tolerance value in local distance units
		/// @param targetVal   the value in local distance units
		/// @param isAngleValue sets the tolerance for angular format true:angular false:linear
		/// </summary>
		virtual public void  setToleranceUpperValue(double targetVal, bool isAngleValue)
		{
			// Only the field the flag selects is written, and the other tolerance keeps its value.
			if (isAngleValue == true)
				toleranceUpperAngleValue = targetVal;
			else
				toleranceUpperValue = targetVal;
		}

		/// <summary> sets the lower tolerance value in local distance units
		/// @param targetVal    the value in local distance units
		/// @param isAngleValue sets the tolerance for angular format true:angular false:linear
		/// </summary>
		virtual public void  setToleranceLowerValue(double targetVal, bool isAngleValue)
		{
			// Only the field the flag selects is written; no check ties the lower value to the
			// upper one.
			if (isAngleValue == true)
				toleranceLowerAngleValue = targetVal;
			else
				toleranceLowerValue = targetVal;
		}

		/// <summary> sets the primary or dual angle units
		/// @param targetVal    the targeted angle unit index.
		/// @param  dualValue true sets the dual unit, false the primary unit
		/// </summary>
		virtual public void  setAngleUnits(int targetVal, bool dualValue)
		{
			// A valid angle index is reduced modulo 100, so 105 is stored as 5. An invalid one is
			// stored unchanged.
			if (DelimiterSet.isValidAngleUnits(targetVal) == true)
			{
				if (dualValue == true)
					dualAngleUnit = targetVal%100;
				else
					angleUnit = targetVal%100;
			}
			else
			{
				// As in setLengthUnits, an index that fails validation bypasses the reduction.
				if (dualValue == true)
					dualAngleUnit = targetVal;
				else
					angleUnit = targetVal;
			}
		}

		/// <summary> determine whether spaceing controls are equal.<br>
		/// </summary>
		virtual public bool equalSpacingControl(DimensionStyle that)
		{
			// Returns false as soon as any of the five spacing doubles differs under
			// equalsDoubleValues. that must be non-null.
			bool value = true;
			if (!equalsDoubleValues(dimLineOvershoot, that.dimLineOvershoot) || !equalsDoubleValues(extensionGap, that.extensionGap) || !equalsDoubleValues(extensionOvershoot, that.extensionOvershoot) || !equalsDoubleValues(shoulderLength, that.shoulderLength) || !equalsDoubleValues(textGap, that.textGap))
				value = false;
			// Arrow, text, unit and tolerance settings play no part in this result.
			return value;
		}

		/// <summary> determine and set any differences between this dimension style and the passed dimension style
		/// @return differentDimPropBits or'ed with any that are different.
		/// @param differentDimPropBits A partial value for the differences.
		/// @param thatDimStyle The second dimension style used in the comparision.
		/// </summary>
		virtual public long setDifferentDimPropBits(long differentDimPropBits, DimensionStyle thatDimStyle)
		{
			//=== Arrow head =========================================================
			if (this.firstArrowHead.getLength() != thatDimStyle.firstArrowHead.getLength())
				differentDimPropBits |= 2L;
			
			// Each test ORs in one bit when the field differs, and bits already set in the
			// argument are kept. A caller can therefore pass in a running mask and get back the
			// union.
			if (this.firstArrowHead.getWidth() != thatDimStyle.firstArrowHead.getWidth())
				differentDimPropBits |= 4L;
			
			if (this.firstArrowHead.getArrowStyle() != thatDimStyle.firstArrowHead.getArrowStyle())
				differentDimPropBits |= 8L;
			
			if (this.secondArrowHead.getArrowStyle() != thatDimStyle.secondArrowHead.getArrowStyle())
				differentDimPropBits |= 16L;
			
			// ==== Arrows and Dim Line Spacing ==========
			if (this.dimLinePlacement != thatDimStyle.dimLinePlacement)
				differentDimPropBits |= 32L;
			
			//======== Circular Dimension Options ===========================================
			if (this.diametricDimensionOption != thatDimStyle.diametricDimensionOption)
				differentDimPropBits |= 64L;
			
			//===== Line Spacing ===========================================================
			if (this.dimLineOvershoot != thatDimStyle.dimLineOvershoot)
				differentDimPropBits |= 128L;
			
			if (this.extensionGap != thatDimStyle.extensionGap)
				differentDimPropBits |= 256L;
			
			if (this.extensionOvershoot != thatDimStyle.extensionOvershoot)
				differentDimPropBits |= 512L;
			
			if (this.shoulderLength != thatDimStyle.shoulderLength)
				differentDimPropBits |= 1024L;
			
			if (this.textGap != thatDimStyle.textGap)
				differentDimPropBits |= 2048L;
			
			// ==== Text Placement and Font =================================================
			if (this.annotationPlacement != thatDimStyle.annotationPlacement)
				differentDimPropBits |= 4096L;
			
			// Fonts are compared with Equals on this style's font, so dimTextFont must be non-null
			// here.
			if (!this.dimTextFont.Equals(thatDimStyle.dimTextFont))
				differentDimPropBits |= 8192L;
			
			// CompareOrdinal returns 0 for two null strings and non-zero when only one is null, so
			// null symbols are compared without an exception.
			if (System.String.CompareOrdinal(this.diameterSymbol, thatDimStyle.diameterSymbol) != 0)
				differentDimPropBits |= 16384L;
			
			if (System.String.CompareOrdinal(this.radiusSymbol, thatDimStyle.radiusSymbol) != 0)
				differentDimPropBits |= 32768L;
			
			if (System.String.CompareOrdinal(this.thruSymbol, thatDimStyle.thruSymbol) != 0)
				differentDimPropBits |= 65536L;
			
			if (System.String.CompareOrdinal(this.minSymbol, thatDimStyle.minSymbol) != 0)
				differentDimPropBits |= 131072L;
			
			if (System.String.CompareOrdinal(this.maxSymbol, thatDimStyle.maxSymbol) != 0)
				differentDimPropBits |= 262144L;
			
			//===== Primary Dim Format ======================================================
			if (this.lengthPrecision != thatDimStyle.lengthPrecision)
				differentDimPropBits |= 524288L;
			
			// The stored external indexes are compared raw, so 203 and 3 count as different unless
			// both went through setLengthUnits.
			if (this.lengthUnit != thatDimStyle.lengthUnit)
				differentDimPropBits |= 1048576L;
			
			if (this.lengthFormat != thatDimStyle.lengthFormat)
				differentDimPropBits |= 2097152L;
			
			if (this.anglePrecision != thatDimStyle.anglePrecision)
				differentDimPropBits |= 4194304L;
			
			if (this.angleUnit != thatDimStyle.angleUnit)
				differentDimPropBits |= 16777216L;
			
			if (this.showPrimaryLeadingZero != thatDimStyle.showPrimaryLeadingZero)
				differentDimPropBits |= 33554432L;
			
			if (this.showPrimaryDimTrailingZeros != thatDimStyle.showPrimaryDimTrailingZeros)
				differentDimPropBits |= 67108864L;
			
			if (this.showParenthesis != thatDimStyle.showParenthesis)
				differentDimPropBits |= 134217728L;
			
			if (this.showDimensionUnits != thatDimStyle.showDimensionUnits)
				differentDimPropBits |= 268435456L;
			
			//=== Tolerance Format ============================================================
			if (this.toleranceType != thatDimStyle.toleranceType)
				differentDimPropBits |= 536870912L;
			
			// Tolerance doubles are compared with exact !=, so values differing only by rounding
			// set their bit.
			if (this.toleranceLowerValue != thatDimStyle.toleranceLowerValue)
				differentDimPropBits |= 1073741824L;
			
			if (this.toleranceUpperValue != thatDimStyle.toleranceUpperValue)
				differentDimPropBits |= 2147483648L;
			
			if (this.toleranceLowerAngleValue != thatDimStyle.toleranceLowerAngleValue)
				differentDimPropBits |= 4294967296L;
			
			if (this.toleranceUpperAngleValue != thatDimStyle.toleranceUpperAngleValue)
				differentDimPropBits |= 8589934592L;
			
			if (!this.toleranceFont.Equals(thatDimStyle.toleranceFont))
				differentDimPropBits |= 17179869184L;
			
			//=========== Dual Dimensioning ====================================================
			if (this.showDualDimensions != thatDimStyle.showDualDimensions)
				differentDimPropBits |= 34359738368L;
			
			if (this.dualDimPosition != thatDimStyle.dualDimPosition)
				differentDimPropBits |= 68719476736L;
			
			if (this.dualLengthUnit != thatDimStyle.dualLengthUnit)
				differentDimPropBits |= 137438953472L;
			
			if (this.dualLengthPrecision != thatDimStyle.dualLengthPrecision)
				differentDimPropBits |= 274877906944L;
			
			if (this.dualLengthFormat != thatDimStyle.dualLengthFormat)
				differentDimPropBits |= 549755813888L;
			
			if (this.dualAngleUnit != thatDimStyle.dualAngleUnit)
				differentDimPropBits |= 1099511627776L;
			
			if (this.dualAnglePrecision != thatDimStyle.dualAnglePrecision)
				differentDimPropBits |= 2199023255552L;
			
			if (this.showDualLeadingZero != thatDimStyle.showDualLeadingZero)
				differentDimPropBits |= 4398046511104L;
			
			if (this.showDualDimTrailingZeros != thatDimStyle.showDualDimTrailingZeros)
				differentDimPropBits |= 8796093022208L;
			
			// For any two non-null styles, isEqualTo(that, mask) is true exactly when this result,
			// starting from 0, shares no bit with the complement of mask, since both methods cover
			// the same fields under the same bits.
			return differentDimPropBits;
		}

		/// <summary> compares all of the dim style settings; the id and name are not compared.
		/// @param thatDimStyle The second dimension style used in the comparision.
		/// @see #isEqualTo(DimensionStyle, long)
		/// </summary>
		virtual public bool isEqualTo(DimensionStyle thatDimStyle)
		{
			// A mask of 0 ignores nothing, so every setting except id and name must match.
			return this.isEqualTo(thatDimStyle, 0);
		}

		/// <summary> compares dim style settings not ignored by the passed bitmask.  Use  <code>setDifferentDimPropBits<code> to obtain
		/// a bitmask of the differences between DimensionStyles which the caller may then have
		/// masked or'ed into a flag whose value is passed as argument.
		/// @param thatDimStyle The second dimension style used in the comparision.
		/// @param ignoreDimPropBits The mask of settings to be ignored.
		/// @see #isEqualTo(DimensionStyle)
		/// </summary>
		virtual public bool isEqualTo(DimensionStyle thatDimStyle, long ignoreDimPropBits)
		{
			//=== Primary Dim Units ===========================================
			if ((ignoreDimPropBits & 524288L) == 0L && this.lengthPrecision != thatDimStyle.lengthPrecision)
				return false;
			
			// A setting is compared only when its bit is clear in ignoreDimPropBits. The first
			// mismatch returns false, so the order of tests affects only speed, not the result.
			if ((ignoreDimPropBits & 1048576L) == 0L && this.lengthUnit != thatDimStyle.lengthUnit)
				return false;
			
			if ((ignoreDimPropBits & 2097152L) == 0L && this.lengthFormat != thatDimStyle.lengthFormat)
				return false;
			
			if ((ignoreDimPropBits & 4194304L) == 0L && this.anglePrecision != thatDimStyle.anglePrecision)
				return false;
			
			if ((ignoreDimPropBits & 16777216L) == 0L && this.angleUnit != thatDimStyle.angleUnit)
				return false;
			
			if ((ignoreDimPropBits & 33554432L) == 0L && this.showPrimaryLeadingZero != thatDimStyle.showPrimaryLeadingZero)
				return false;
			
			if ((ignoreDimPropBits & 67108864L) == 0L && this.showPrimaryDimTrailingZeros != thatDimStyle.showPrimaryDimTrailingZeros)
				return false;
			
			if ((ignoreDimPropBits & 134217728L) == 0L && this.showParenthesis != thatDimStyle.showParenthesis)
				return false;
			
			if ((ignoreDimPropBits & 268435456L) == 0L && this.showDimensionUnits != thatDimStyle.showDimensionUnits)
				return false;
			
			//=== Text font & Placement ==================================
			if ((ignoreDimPropBits & 4096L) == 0L && this.annotationPlacement != thatDimStyle.annotationPlacement)
				return false;
			
			// The font comparison calls Equals on this style's font, so the receiver's dimTextFont
			// must be non-null unless bit 8192 is ignored.
			if ((ignoreDimPropBits & 8192L) == 0L && !this.dimTextFont.Equals(thatDimStyle.dimTextFont))
				return false;
			
			//=== Circular Dimension Option ==============================
			if ((ignoreDimPropBits & 64L) == 0L && this.diametricDimensionOption != thatDimStyle.diametricDimensionOption)
				return false;
			
			//=== Dual Dim Format ========================================
			if ((ignoreDimPropBits & 34359738368L) == 0L && this.showDualDimensions != thatDimStyle.showDualDimensions)
				return false;
			
			if ((ignoreDimPropBits & 68719476736L) == 0L && this.dualDimPosition != thatDimStyle.dualDimPosition)
				return false;
			
			if ((ignoreDimPropBits & 137438953472L) == 0L && this.dualLengthUnit != thatDimStyle.dualLengthUnit)
				return false;
			
			if ((ignoreDimPropBits & 274877906944L) == 0L && this.dualLengthPrecision != thatDimStyle.dualLengthPrecision)
				return false;
			
			if ((ignoreDimPropBits & 549755813888L) == 0L && this.dualLengthFormat != thatDimStyle.dualLengthFormat)
				return false;
			
			if ((ignoreDimPropBits & 1099511627776L) == 0L && this.dualAngleUnit != thatDimStyle.dualAngleUnit)
				return false;
			
			if ((ignoreDimPropBits & 2199023255552L) == 0L && this.dualAnglePrecision != thatDimStyle.dualAnglePrecision)
				return false;
			
			if ((ignoreDimPropBits & 4398046511104L) == 0L && this.showDualLeadingZero != thatDimStyle.showDualLeadingZero)
				return false;
			
			if ((ignoreDimPropBits & 8796093022208L) == 0L && this.showDualDimTrailingZeros != thatDimStyle.showDualDimTrailingZeros)
				return false;
			
			//=== Tolerances =============================================
			if ((ignoreDimPropBits & 536870912L) == 0L && this.toleranceType != thatDimStyle.toleranceType)
				return false;
			
			// Tolerances use exact double comparison, unlike equalSpacingControl's
			// equalsDoubleValues.
			if ((ignoreDimPropBits & 1073741824L) == 0L && this.toleranceLowerValue != thatDimStyle.toleranceLowerValue)
				return false;
			
			if ((ignoreDimPropBits & 2147483648L) == 0L && this.toleranceUpperValue != thatDimStyle.toleranceUpperValue)
				return false;
			
			if ((ignoreDimPropBits & 4294967296L) == 0L && this.toleranceLowerAngleValue != thatDimStyle.toleranceLowerAngleValue)
				return false;
			
			if ((ignoreDimPropBits & 8589934592L) == 0L && this.toleranceUpperAngleValue != thatDimStyle.toleranceUpperAngleValue)
				return false;
			
			if ((ignoreDimPropBits & 17179869184L) == 0L && !this.toleranceFont.Equals(thatDimStyle.toleranceFont))
				return false;
			
			//=== Arrow List and Text Font =================================
			if ((ignoreDimPropBits & 2L) == 0L && this.firstArrowHead.getLength() != thatDimStyle.firstArrowHead.getLength())
				return false;
			
			if ((ignoreDimPropBits & 4L) == 0L && this.firstArrowHead.getWidth() != thatDimStyle.firstArrowHead.getWidth())
				return false;
			
			if ((ignoreDimPropBits & 8L) == 0L && this.firstArrowHead.getArrowStyle() != thatDimStyle.firstArrowHead.getArrowStyle())
				return false;
			
			// Only the second head's style is compared; its length and width are not checked under
			// any bit.
			if ((ignoreDimPropBits & 16L) == 0L && this.secondArrowHead.getArrowStyle() != thatDimStyle.secondArrowHead.getArrowStyle())
				return false;
			
			if ((ignoreDimPropBits & 32L) == 0L && this.dimLinePlacement != thatDimStyle.dimLinePlacement)
				return false;
			
			//=== Spacing control ==========================================
			if ((ignoreDimPropBits & 128L) == 0L && this.dimLineOvershoot != thatDimStyle.dimLineOvershoot)
				return false;
			
			if ((ignoreDimPropBits & 256L) == 0L && this.extensionGap != thatDimStyle.extensionGap)
				return false;
			
			if ((ignoreDimPropBits & 512L) == 0L && this.extensionOvershoot != thatDimStyle.extensionOvershoot)
				return false;
			
			if ((ignoreDimPropBits & 1024L) == 0L && this.shoulderLength != thatDimStyle.shoulderLength)
				return false;
			
			if ((ignoreDimPropBits & 2048L) == 0L && this.textGap != thatDimStyle.textGap)
				return false;
			
			//=== Symbols ================================================
			if ((ignoreDimPropBits & 16384L) == 0L && System.String.CompareOrdinal(this.diameterSymbol, thatDimStyle.diameterSymbol) != 0)
				return false;
			
			if ((ignoreDimPropBits & 32768L) == 0L && System.String.CompareOrdinal(this.radiusSymbol, thatDimStyle.radiusSymbol) != 0)
				return false;
			
			if ((ignoreDimPropBits & 65536L) == 0L && System.String.CompareOrdinal(this.thruSymbol, thatDimStyle.thruSymbol) != 0)
				return false;
			
			if ((ignoreDimPropBits & 131072L) == 0L && System.String.CompareOrdinal(this.minSymbol, thatDimStyle.minSymbol) != 0)
				return false;
			
			if ((ignoreDimPropBits & 262144L) == 0L && System.String.CompareOrdinal(this.maxSymbol, thatDimStyle.maxSymbol) != 0)
				return false;
			
			// Reached only when no unignored setting differs.
			return true;
		}

		/// <summary> performs a debug dump of all contents of the DimensionStyle.
		/// @param prefix string indent string
		/// </summary>
		virtual public void  debugDump(System.String prefix)
		{
			// Passes DUMP_ALL, so every section is printed.
			debugDump(prefix, DUMP_ALL);
		}

		/// <summary> performs a debug dump of the contents with optional newline indents and prefixes.
		/// @param	prefix initial indent prefix
		/// @param	contentFlags which contents to display
		/// </summary>
		virtual public void debugDump(System.String prefix, int contentFlags)
		{
			// A null prefix is treated as empty, so the concatenations below do not print a
			// literal "null" prefix.
			if (prefix == null)
				prefix = "";
			
			// The class name and hash line uses the caller's prefix before it is deepened.
			java.lang.System.@out.println(prefix + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			// Section headings are indented three spaces past the caller's prefix and values six,
			// and the arrow heads get three more on top of indent.
			prefix = prefix + "   ";
			System.String indent = prefix + "   ";
			java.lang.System.@out.println(prefix + "id =   " + id);
			java.lang.System.@out.println(prefix + "name = " + name);
			
			// A section prints only when all bits of its flag are set in contentFlags; id and name
			// print regardless.
			if ((contentFlags & DUMP_ARROW_HEADS) == DUMP_ARROW_HEADS)
			{
				java.lang.System.@out.println(prefix + "Arrow Heads and LinePosition");
				java.lang.System.@out.println(prefix + "===== ===== === ============");
				java.lang.System.@out.println(indent + "dimLinePlacement        = " + dimLinePlacement);
				java.lang.System.@out.println(indent + "firstArrowHead:");
				// Each ArrowHead prints itself through its own debugDump with the deeper indent.
				firstArrowHead.debugDump(indent + "   ");
				java.lang.System.@out.println(indent + "secondArrowHead:");
				secondArrowHead.debugDump(indent + "   ");
			}
			if ((contentFlags & DUMP_CIRCLE_DIM_OPTION) == DUMP_CIRCLE_DIM_OPTION)
			{
				java.lang.System.@out.println(prefix + "Circular Dimension Options");
				java.lang.System.@out.println(prefix + "======== ========= =======");
				java.lang.System.@out.println(indent + "diametricDimensionOption = " + diametricDimensionOption);
			}
			if ((contentFlags & DUMP_LINE_SPACING) == DUMP_LINE_SPACING)
			{
				java.lang.System.@out.println(prefix + "Dimension Line Spacing Control");
				java.lang.System.@out.println(prefix + "========= ==== ======= =======");
				// Spacing and tolerance doubles go through ApplicationContext.formatNumber with
				// the arguments 6 and 12 so their columns line up.
				java.lang.System.@out.println(indent + "dimLineOvershoot         = " + com.renvonix.utils.ApplicationContext.formatNumber(dimLineOvershoot, 6, 12));
				java.lang.System.@out.println(indent + "extensionGap             = " + com.renvonix.utils.ApplicationContext.formatNumber(extensionGap, 6, 12));
				java.lang.System.@out.println(indent + "extensionOvershoot       = " + com.renvonix.utils.ApplicationContext.formatNumber(extensionOvershoot, 6, 12));
				java.lang.System.@out.println(indent + "shoulderLength           = " + com.renvonix.utils.ApplicationContext.formatNumber(shoulderLength, 6, 12));
				java.lang.System.@out.println(indent + "textGap                  = " + com.renvonix.utils.ApplicationContext.formatNumber(textGap, 6, 12));
			}
			if ((contentFlags & DUMP_TEXT_FONT_AND_PLACEMENT) == DUMP_TEXT_FONT_AND_PLACEMENT)
			{
				java.lang.System.@out.println(prefix + "Text Font and Placement");
				java.lang.System.@out.println(prefix + "==== ==== === =========");
				java.lang.System.@out.println(indent + "annotationPlacement      = " + annotationPlacement);
				// Only the font name is printed, not the whole FontDescription.
				java.lang.System.@out.println(indent + "dimTextFont              = " + dimTextFont.getFontName());
			}
			if ((contentFlags & DUMP_SYMBOLS) == DUMP_SYMBOLS)
			{
				java.lang.System.@out.println(prefix + "Symbols");
				java.lang.System.@out.println(prefix + "=======");
				java.lang.System.@out.println(indent + "diameterSymbol           = " + diameterSymbol);
				java.lang.System.@out.println(indent + "radiusSymbol             = " + radiusSymbol);
				java.lang.System.@out.println(indent + "thruSymbol               = " + thruSymbol);
				java.lang.System.@out.println(indent + "minSymbol                = " + minSymbol);
				java.lang.System.@out.println(indent + "maxSymbol                = " + maxSymbol);
			}
			// Primary units print the stored external indexes, not the internal ones.
			if ((contentFlags & DUMP_PRIMARY_UNITS) == DUMP_PRIMARY_UNITS)
			{
				java.lang.System.@out.println(prefix + "Primary Dimension Units");
				java.lang.System.@out.println(prefix + "======= ========= =====");
				java.lang.System.@out.println(prefix + "Length:");
				java.lang.System.@out.println(indent + "lengthPrecision             = " + lengthPrecision);
				java.lang.System.@out.println(indent + "lengthUnit                  = " + lengthUnit);
				java.lang.System.@out.println(indent + "lengthFormat                = " + lengthFormat);
				java.lang.System.@out.println(prefix + "Angle:");
				java.lang.System.@out.println(indent + "anglePrecision              = " + anglePrecision);
				java.lang.System.@out.println(indent + "angleUnit                   = " + angleUnit);
				java.lang.System.@out.println(prefix + "Zero Suppression:");
				java.lang.System.@out.println(indent + "showPrimaryLeadingZero      = " + showPrimaryLeadingZero);
				java.lang.System.@out.println(indent + "showPrimaryDimTrailingZeros = " + showPrimaryDimTrailingZeros);
				java.lang.System.@out.println(prefix + "Display:");
				java.lang.System.@out.println(indent + "showParenthesis             = " + showParenthesis);
				java.lang.System.@out.println(indent + "showDimensionUnits          = " + showDimensionUnits);
			}
			if ((contentFlags & DUMP_TOLERANCE_FORMAT) == DUMP_TOLERANCE_FORMAT)
			{
				java.lang.System.@out.println(prefix + "Tolerance Format");
				java.lang.System.@out.println(prefix + "========= ======");
				java.lang.System.@out.println(indent + "toleranceType               = " + toleranceType);
				java.lang.System.@out.println(indent + "toleranceLowerValue         = " + com.renvonix.utils.ApplicationContext.formatNumber(toleranceLowerValue, 6, 12));
				java.lang.System.@out.println(indent + "toleranceLowerAngleValue    = " + com.renvonix.utils.ApplicationContext.formatNumber(toleranceLowerAngleValue, 6, 12));
				java.lang.System.@out.println(indent + "toleranceUpperValue         = " + com.renvonix.utils.ApplicationContext.formatNumber(toleranceUpperValue, 6, 12));
				java.lang.System.@out.println(indent + "toleranceUpperAngleValue    = " + com.renvonix.utils.ApplicationContext.formatNumber(toleranceUpperAngleValue, 6, 12));
				java.lang.System.@out.println(indent + "toleranceFont               = " + toleranceFont.getFontName());
			}
			if ((contentFlags & DUMP_DUAL_UNITS) == DUMP_DUAL_UNITS)
			{
				java.lang.System.@out.println(prefix + "Dual Dimension Units");
				java.lang.System.@out.println(prefix + "==== ========= =====");
				java.lang.System.@out.println(indent + "showDualDimensions          = " + showDualDimensions);
				java.lang.System.@out.println(indent + "dualDimPosition             = " + dualDimPosition);
				java.lang.System.@out.println(prefix + "Length:");
				java.lang.System.@out.println(indent + "dualLengthUnit              = " + dualLengthUnit);
				java.lang.System.@out.println(indent + "dualLengthPrecision         = " + dualLengthPrecision);
				java.lang.System.@out.println(indent + "dualLengthFormat            = " + dualLengthFormat);
				java.lang.System.@out.println(prefix + "Angle:");
				java.lang.System.@out.println(indent + "dualAngleUnit               = " + dualAngleUnit);
				java.lang.System.@out.println(indent + "dualAnglePrecision          = " + dualAnglePrecision);
				java.lang.System.@out.println(prefix + "Zero Suppression:");
				java.lang.System.@out.println(indent + "showDualLeadingZero         = " + showDualLeadingZero);
				java.lang.System.@out.println(indent + "showDualDimTrailingZeros    = " + showDualDimTrailingZeros);
			}
		}
		
		/// <summary>
		/// Each dump flag is a distinct bit, so flags can be combined with |. They are static
		/// fields that are not readonly.
		/// </summary>
		public static int DUMP_ARROW_HEADS = 0x1;
		public static int DUMP_CIRCLE_DIM_OPTION = 0x2;
		public static int DUMP_LINE_SPACING = 0x4;
		public static int DUMP_TEXT_FONT_AND_PLACEMENT = 0x8;
		public static int DUMP_SYMBOLS = 0x10;
		public static int DUMP_PRIMARY_UNITS = 0x20;
		public static int DUMP_TOLERANCE_FORMAT = 0x40;
		public static int DUMP_DUAL_UNITS = 0x80;
		/// <summary>
		/// The union of the eight flags is 0xFF, which is 255.
		/// </summary>
		public static int DUMP_ALL = DUMP_ARROW_HEADS | DUMP_CIRCLE_DIM_OPTION | DUMP_LINE_SPACING | DUMP_TEXT_FONT_AND_PLACEMENT | DUMP_SYMBOLS | DUMP_PRIMARY_UNITS | DUMP_TOLERANCE_FORMAT | DUMP_DUAL_UNITS;
	}
}
