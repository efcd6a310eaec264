/*
 * Imports a line-format entity into a MeasurementFormat, reading the same attributes that the V1
 * MeasurementFormat sponsor reads from its first line format. The export override writes nothing.
 */
using System;
using com.ms.vjsharp.util;
using com.renvonix.engineering;
using com.renvonix.rose;
namespace com.renvonix.design.rose.v1
{
	public sealed class MeasurementLineFormatSponsorV1:ConversionSponsor
	{
		public MeasurementLineFormatSponsorV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(MeasurementLineFormat)), "MeasurementLineFormat")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			MeasurementFormat format = new MeasurementFormat();
			
			RoseAggregate segmentFormats = entity.getAggregate("segmentFormats");
			int nsegments = segmentFormats.getCount();
			for (int s = 0; s < nsegments; ++s)
			{
				// Segments are appended in aggregate order, and each element is converted by
				// whatever sponsor handles its entity type. The cast fails if that result is not a
				// MeasurementSegmentFormat.
				format.addSegmentFormat((MeasurementSegmentFormat) getImportObject(segmentFormats.getObject(s)));
			}
			
			format.setPrefixString(entity.getString("prefixString"));
			format.setSuffixString(entity.getString("suffixString"));
			format.setNationalStandard(Utilities.doubleToInt(entity.getDouble("nationalStandard")));
			format.setShowParenthesis(entity.getBoolean("parenthesis"));
			
			return format;
		}
	}
}
