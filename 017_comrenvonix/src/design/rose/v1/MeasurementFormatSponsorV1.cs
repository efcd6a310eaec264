/*
 * Builds a MeasurementFormat from a stored entity by descending into the first element of its
 * lineFormats aggregate. It then reads the segment formats, prefix and suffix text, national
 * standard and parenthesis flag from that element. Segment formats are converted through
 * getImportObject, so their sponsor must be registered with the converter. The export override
 * writes nothing.
 */
using System;
using com.ms.vjsharp.util;
using com.renvonix.engineering;
using com.renvonix.rose;
namespace com.renvonix.design.rose.v1
{
	public sealed class MeasurementFormatSponsorV1:ConversionSponsor
	{
		public MeasurementFormatSponsorV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(MeasurementFormat)), "MeasurementFormat")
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
			RoseAggregate lineFormats = entity.getAggregate("lineFormats");
			// From here on every attribute is read from the first line format, not the outer
			// entity, and any further line formats are ignored.
			entity = lineFormats.getObject(0);
			
			MeasurementFormat format = new MeasurementFormat();
			
			RoseAggregate segmentFormats = entity.getAggregate("segmentFormats");
			int nsegments = segmentFormats.getCount();
			for (int s = 0; s < nsegments; ++s)
			{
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
