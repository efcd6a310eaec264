/*
 * Maps every DimensionStyle setting to a named entity attribute and reads each one back under the
 * same name, so the attribute names in the two methods must stay paired. Fonts and arrowheads are
 * nested objects handled by their own sponsors. Units pass through external unit codes, and
 * tolerance values are stored twice, once in the length form and once in the angle form. Primary
 * and dual settings use the same unit setters, and a boolean flag selects between them.
 */
using com.renvonix.engineering;
using com.renvonix.rose;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
	public sealed class DimensionStyleSponsor : com.renvonix.rose.ConversionSponsor
	{
		public DimensionStyleSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DimensionStyle)), "DimensionStyle")
		{
		}
		
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{

			DimensionStyle dimStyle = (DimensionStyle) source;		

			// A style without an id is stored as -1. importObject turns any negative value back
			// into a null id, which DimensionSponsorUV reads as "embedded style, no lookup".
			if (dimStyle.getId() == null)
				entity.putInteger(-1, "id");
			else
				entity.putInteger(dimStyle.getId().intValue(), "id");
			
			entity.putString(dimStyle.getName(), "name");
			entity.putObject(getExportObject(dimStyle.firstArrowHead), "firstArrowHead");
			entity.putObject(getExportObject(dimStyle.secondArrowHead), "secondArrowHead");
			entity.putInteger(dimStyle.dimLinePlacement, "dimLinePlacement");
			entity.putInteger(dimStyle.diametricDimensionOption, "diametricDimensionOption");
			entity.putDouble(dimStyle.dimLineOvershoot, "dimLineOvershoot");
			entity.putDouble(dimStyle.extensionGap, "extensionGap");
			entity.putDouble(dimStyle.extensionOvershoot, "extensionOvershoot");
			entity.putDouble(dimStyle.shoulderLength, "shoulderLength");
			entity.putDouble(dimStyle.textGap, "textGap");
			entity.putInteger(dimStyle.annotationPlacement, "annotationPlacement");
			entity.putObject(getExportObject(dimStyle.dimTextFont), "dimTextFont");
			entity.putString(dimStyle.diameterSymbol, "diameterSymbol");
			entity.putString(dimStyle.radiusSymbol, "radiusSymbol");
			entity.putString(dimStyle.thruSymbol, "thruSymbol");
			entity.putString(dimStyle.minSymbol, "minSymbol");
			entity.putString(dimStyle.maxSymbol, "maxSymbol");
			entity.putInteger(dimStyle.lengthPrecision, "lengthPrecision");
			// Units are written in their external form through
			// getExternalLengthUnits/getExternalAngleUnits. On import the codes go straight to
			// setLengthUnits/setAngleUnits, and false selects the primary units.
			entity.putInteger(dimStyle.getExternalLengthUnits(false), "lengthUnit");
			entity.putInteger(dimStyle.lengthFormat, "lengthFormat");
			entity.putInteger(dimStyle.anglePrecision, "anglePrecision");
			entity.putInteger(dimStyle.getExternalAngleUnits(false), "angleUnit");
			entity.putBoolean(dimStyle.showPrimaryLeadingZero, "showPrimaryLeadingZero");
			entity.putBoolean(dimStyle.showPrimaryDimTrailingZeros, "showPrimaryDimTrailingZeros");
			entity.putBoolean(dimStyle.showParenthesis, "showParenthesis");
			entity.putBoolean(dimStyle.showDimensionUnits, "showDimensionUnits");
			entity.putInteger(dimStyle.toleranceType, "toleranceType");
			// The tolerance getters take an angle flag: false gives the length-based value and
			// true gives the angular one. Both variants are saved, so a style keeps linear and
			// angular tolerances independently.
			entity.putDouble((double) dimStyle.getToleranceLowerValue(false), "toleranceLowerValue");
			entity.putDouble((double) dimStyle.getToleranceLowerValue(true), "toleranceLowerAngleValue");
			entity.putDouble((double) dimStyle.getToleranceUpperValue(false), "toleranceUpperValue");
			entity.putDouble((double) dimStyle.getToleranceUpperValue(true), "toleranceUpperAngleValue");
			entity.putObject(getExportObject(dimStyle.toleranceFont), "toleranceFont");
			entity.putBoolean(dimStyle.showDualDimensions, "showDualDimensions");
			entity.putInteger(dimStyle.dualDimPosition, "dualDimPosition");
			// Passing true to the same unit getters reads the dual (alternate) units instead of
			// the primary ones.
			entity.putInteger(dimStyle.getExternalLengthUnits(true), "dualLengthUnit");
			entity.putInteger(dimStyle.dualLengthPrecision, "dualLengthPrecision");
			entity.putInteger(dimStyle.dualLengthFormat, "dualLengthFormat");
			entity.putInteger(dimStyle.getExternalAngleUnits(true), "dualAngleUnit");
			entity.putInteger(dimStyle.dualAnglePrecision, "dualAnglePrecision");
			entity.putBoolean(dimStyle.showDualLeadingZero, "showDualLeadingZero");
			entity.putBoolean(dimStyle.showDualDimTrailingZeros, "showDualDimTrailingZeros");
		}
		
		/// <summary>
		/// Builds a new DimensionStyle from the stored id and name, then sets every field from its
		/// matching attribute.
		/// </summary>
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			int storedId = entity.getInteger("id");
			java.lang.Integer id = null;

			// Example: a stored -1 leaves id null, while a stored 0 or higher becomes a boxed
			// Integer with that value.
			if (storedId >= 0)
				id = new java.lang.Integer(storedId);

			string name = entity.getString("name");
			DimensionStyle result = new DimensionStyle(id, name);
			result.firstArrowHead = (ArrowHead) getImportObject(entity.getObject("firstArrowHead"));
			result.secondArrowHead = (ArrowHead) getImportObject(entity.getObject("secondArrowHead"));
			result.dimLinePlacement = result.dimLinePlacement = entity.getInteger("dimLinePlacement");
			result.diametricDimensionOption = entity.getInteger("diametricDimensionOption");
			result.dimLineOvershoot = entity.getDouble("dimLineOvershoot");
			result.extensionGap = entity.getDouble("extensionGap");
			result.extensionOvershoot = entity.getDouble("extensionOvershoot");
			result.shoulderLength = entity.getDouble("shoulderLength");
			result.textGap = entity.getDouble("textGap");
			result.annotationPlacement = entity.getInteger("annotationPlacement");
			result.dimTextFont = (com.renvonix.utils.FontDescription) getImportObject(entity.getObject("dimTextFont"));
			result.diameterSymbol = entity.getString("diameterSymbol");
			result.radiusSymbol = entity.getString("radiusSymbol");
			result.thruSymbol = entity.getString("thruSymbol");
			result.minSymbol = entity.getString("minSymbol");
			result.maxSymbol = entity.getString("maxSymbol");
			result.lengthPrecision = entity.getInteger("lengthPrecision");
			// false routes the unit code to the primary length units. The dual units are set
			// further down with true.
			result.setLengthUnits(entity.getInteger("lengthUnit"), false);
			result.lengthFormat = entity.getInteger("lengthFormat");
			result.anglePrecision = entity.getInteger("anglePrecision");
			result.setAngleUnits(entity.getInteger("angleUnit"), false);
			result.showPrimaryLeadingZero = entity.getBoolean("showPrimaryLeadingZero");
			result.showPrimaryDimTrailingZeros = entity.getBoolean("showPrimaryDimTrailingZeros");
			result.showParenthesis = entity.getBoolean("showParenthesis");
			result.showDimensionUnits = entity.getBoolean("showDimensionUnits");
			result.toleranceType = entity.getInteger("toleranceType");
			// The second argument mirrors export: false restores the length tolerance and true the
			// angular tolerance, using the values saved under the "...AngleValue" names.
			result.setToleranceLowerValue(entity.getDouble("toleranceLowerValue"), false);
			result.setToleranceLowerValue(entity.getDouble("toleranceLowerAngleValue"), true);
			result.setToleranceUpperValue(entity.getDouble("toleranceUpperValue"), false);
			result.setToleranceUpperValue(entity.getDouble("toleranceUpperAngleValue"), true);
			result.toleranceFont = (com.renvonix.utils.FontDescription) getImportObject(entity.getObject("toleranceFont"));
			result.showDualDimensions = entity.getBoolean("showDualDimensions");
			result.dualDimPosition = entity.getInteger("dualDimPosition");
			// true applies the stored dual unit code, matching getExternalLengthUnits(true) on
			// export.
			result.setLengthUnits(entity.getInteger("dualLengthUnit"), true);
			result.dualLengthPrecision = entity.getInteger("dualLengthPrecision");
			result.dualLengthFormat = entity.getInteger("dualLengthFormat");
			result.setAngleUnits(entity.getInteger("dualAngleUnit"), true);
			result.dualAnglePrecision = entity.getInteger("dualAnglePrecision");
			result.showDualLeadingZero = entity.getBoolean("showDualLeadingZero");
			result.showDualDimTrailingZeros = entity.getBoolean("showDualDimTrailingZeros");
			return result;
		}
	}
}
