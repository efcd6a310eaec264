/*
 * Rebuilds a hole annotation from a stored entity. It starts from the annotation options and
 * header properties, then copies in anchor, leaders, smart anchor, attachment index, units,
 * distance format, custom strings, rich text, callout structure and ids. Optional values apply
 * only when present. An empty guid becomes the null guid, while a zero scale or missing flat
 * transform leaves the annotation's own value. Override flags select which imported override
 * options replace the font, arrowhead or bent leader.
 */
namespace com.renvonix.design.rose.v10
{
	using System;
	using com.ms.vjsharp.cor;

	using com.fenvovio.jgl;
	using java.lang;

	using Array = com.fenvovio.jgl.Array;

	using com.renvonix.design.rose;
	using com.renvonix.engineering;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public class HoleAnnotationSponsorV10 : AnnotationSponsor
	{
		public HoleAnnotationSponsorV10(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.HoleAnnotation)), "HoleAnnotation")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		[JavaFlags(0x4)]
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			HoleAnnotation holeAnnotation = new HoleAnnotation(getAnnotationOptions(), getImportedHeaderProperties(entity));

			holeAnnotation.setAnchorPoint(getImportedAnchorPoint(entity));
			holeAnnotation.setLeaders(getImportedLeaders(entity));
			holeAnnotation.setHasLeader(getImportedHasLeader(entity));
			holeAnnotation.setSmartAnchor(getSmartAnchor(entity));
			holeAnnotation.setAttachmentPointIndex(getAttachmentPointIndex(entity));
			holeAnnotation.setUnitOptions(getUnitOptions());
			// The stored measurementFormat must decode to a MeasurementFormat for this cast to
			// succeed.
			MeasurementFormat distanceFormat = (MeasurementFormat) getImportObject(entity.getObject("measurementFormat"));
			holeAnnotation.setDistanceFormat(distanceFormat, false);
			Sequence customStrings = new Array();
			RoseAggregate customStringAgg = entity.getAggregate("customStrings");
			// Every string of the aggregate is copied in index order; an empty aggregate yields an
			// empty list.
			int i = customStringAgg.getCount();
			int n = 0;
			while (n < i)
			{
				string aCustomString = customStringAgg.getString(n);
				customStrings.add(aCustomString);
				n = n + 1;
			}
			holeAnnotation.setCustomStrings(customStrings, false);
			holeAnnotation.setRichTextString(entity.getString("richTextString"));
			Sequence dimensionStructure = new Array();
			RoseAggregate tmpDimensionStructure = entity.getAggregate("calloutStructure");
			int j = tmpDimensionStructure.getCount();
			int n2 = 0;
			while (n2 < j)
			{
				// Each stored integer is boxed as an Integer because the sequence holds objects.
				int nElement = tmpDimensionStructure.getInteger(n2);
				dimensionStructure.add(new Integer(nElement));
				n2 = n2 + 1;
			}
			holeAnnotation.setCalloutStructure(dimensionStructure, false);
			int holeInfoProviderStateID = entity.getInteger("holeInfoProviderID");
			holeAnnotation.setHoleInfoProviderStateID(holeInfoProviderStateID);
			holeAnnotation.setNodeID(entity.getInteger("nodeID"));
			string memberGuidValue = entity.getString("designMemberGuid");
			// Both a null and an empty string fall back to Guid.NULL_GUID, so the annotation
			// always receives a guid.
			if ((memberGuidValue != null) && (memberGuidValue.Length != 0))
			{
				holeAnnotation.setDesignMemberGuid(new com.renvonix.utils.Guid(memberGuidValue));
			}
			else
			{
				holeAnnotation.setDesignMemberGuid(com.renvonix.utils.Guid.NULL_GUID);
			}
			double scale = getScale(entity);
			// A scale of exactly 0.0 is treated as not stored and leaves whatever scale the
			// annotation already has.
			if (scale != 0.0)
			{
				holeAnnotation.setScale(scale);
			}
			TransformXYZ origToFlatTransform = (TransformXYZ) getImportObject(entity.getObject("origToFlatTransform"));
			// A transform that decodes to null is skipped rather than set.
			if (origToFlatTransform != null)
			{
				holeAnnotation.setOrigToFlatTransform(origToFlatTransform);
			}
			holeAnnotation.setVisible(entity.getBoolean("isVisible"));
			int overrideFlags = entity.getInteger("overrideFlags");
			// The override options are read only when at least one flag is set. Each bit is then
			// checked on its own. For example, overrideFlags 6 has bits 2 and 4 set, so font and
			// bent leader are overridden while the arrowhead is left as it is.
			if (overrideFlags != 0)
			{
				AnnotationOptions importedOverrideOptions = getImportedOverrideAnnotationOptions(entity);
				if ((overrideFlags & 2) == 2)
				{
					holeAnnotation.setFont(importedOverrideOptions.annotationFont);
				}
				if ((overrideFlags & 1) == 1)
				{
					holeAnnotation.setArrowHead(importedOverrideOptions.annotationArrowHead);
				}
				if ((overrideFlags & 4) == 4)
				{
					holeAnnotation.setBentLeader(importedOverrideOptions.annotationBentLeader);
				}
			}
			return holeAnnotation;
		}
	}
}
