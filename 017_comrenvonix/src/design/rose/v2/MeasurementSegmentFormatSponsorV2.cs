/*
 * Converts MeasurementSegmentFormat in both directions. Export writes eleven attributes:
 * conversion factors, flags, national standard, prefix, suffix and unit strings, precisions and
 * segment type. Import passes them to the thirteen-argument constructor in its own order and adds
 * two constant arguments.
 */
using com.renvonix.engineering;
using com.renvonix.rose;
using com.ms.vjsharp.util;
using System;
namespace com.renvonix.design.rose.v2
{
	public sealed class MeasurementSegmentFormatSponsorV2:ConversionSponsor
	{
		public MeasurementSegmentFormatSponsorV2(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(MeasurementSegmentFormat)), "MeasurementSegmentFormat")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			MeasurementSegmentFormat measurementSegmentFormat = (MeasurementSegmentFormat) source;
			entity.putDouble(measurementSegmentFormat.getConversionFactor(), "conversionFactor");
			entity.putBoolean(measurementSegmentFormat.hasParenthesis(), "parenthesis");
			entity.putBoolean(measurementSegmentFormat.isRounding(), "rounding");
			// nationalStandard is written as an integer, but import reads it with getDouble and
			// converts it through Utilities.doubleToInt, the same way the V1 format sponsors read
			// it.
			entity.putInteger(measurementSegmentFormat.getNationalStandard(), "nationalStandard");
			entity.putString(measurementSegmentFormat.getPrefixString(), "prefixString");
			entity.putString(measurementSegmentFormat.getSuffixString(), "suffixString");
			entity.putString(measurementSegmentFormat.getUnitString(), "unitString");
			entity.putInteger(measurementSegmentFormat.getLeadingPrecision(), "leadingPrecision");
			entity.putInteger(measurementSegmentFormat.getTrailingPrecision(), "trailingPrecision");
			entity.putInteger(measurementSegmentFormat.getIntSegmentType(), "segmentType");
			entity.putDouble(measurementSegmentFormat.getDisplayUnitConversionFactor(), "displayUnitConversionFactor");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			// The literal true and 1 fill the third and tenth constructor parameters, which have
			// no stored attribute, so every imported format gets those values whatever was
			// exported.
			return new MeasurementSegmentFormat(entity.getBoolean("parenthesis"), entity.getBoolean("rounding"), true, entity.getDouble("conversionFactor"), entity.getDouble("displayUnitConversionFactor"), entity.getInteger("segmentType"), entity.getInteger("leadingPrecision"), Utilities.doubleToInt(entity.getDouble("nationalStandard")), entity.getInteger("trailingPrecision"), 1, entity.getString("prefixString"), entity.getString("suffixString"), entity.getString("unitString"));
		}
	}
}
