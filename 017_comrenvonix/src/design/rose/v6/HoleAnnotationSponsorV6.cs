/*
 * Rebuilds a HoleAnnotation from a stored entity. The inherited AnnotationSponsor helpers supply
 * the header, anchor, leaders and leader settings. The entity supplies the measurement format, the
 * custom strings, the callout integers, the hole provider and node IDs, the design member GUID,
 * the scale and an optional flat transform. Export does nothing.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	public class HoleAnnotationSponsorV6 : AnnotationSponsor
	{
		public HoleAnnotationSponsorV6(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(HoleAnnotation)), "HoleAnnotation")
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
		}

		[JavaFlags(4)]
		public override object importObject(RoseObject entity)
		{
			HoleAnnotation holeAnnotation = new HoleAnnotation(base.getAnnotationOptions(), base.getImportedHeaderProperties(entity));
			holeAnnotation.setAnchorPoint(base.getImportedAnchorPoint(entity));
			Sequence importedLeaders = base.getImportedLeaders(entity);
			holeAnnotation.setLeaders(importedLeaders);
			holeAnnotation.setBentLeader(base.getImportedBentLeader(entity));
			holeAnnotation.setHasLeader(base.getImportedHasLeader(entity));
			holeAnnotation.setSmartAnchor(base.getSmartAnchor(entity));
			holeAnnotation.setAttachmentPointIndex(base.getAttachmentPointIndex(entity));
			holeAnnotation.setUnitOptions(base.getUnitOptions());
			// The first leader's arrowhead replaces the default only when the arrow styles differ.
			if (importedLeaders.size() > 0)
			{
				Leader leader = (Leader)importedLeaders.front();
				if (leader.getArrowHead().getArrowStyle() != base.getAnnotationOptions().annotationArrowHead.getArrowStyle())
				{
					holeAnnotation.setArrowHead(leader.getArrowHead());
				}
			}
			// The measurement format is imported by reference and passed with false as the second
			// argument.
			MeasurementFormat measurementFormat = (MeasurementFormat)base.getImportObject(entity.getObject("measurementFormat"));
			holeAnnotation.setDistanceFormat(measurementFormat, false);
			// Each string in the customStrings aggregate is appended in stored order, so an empty
			// aggregate gives an empty sequence.
			Sequence customStrings = new Array();
			RoseAggregate aggregate = entity.getAggregate("customStrings");
			int count = aggregate.getCount();
			for (int i = 0; i < count; i++)
			{
				string customString = aggregate.getString(i);
                customStrings.@add(customString);
			}
			holeAnnotation.setCustomStrings(customStrings, false);
			holeAnnotation.setRichTextString(entity.getString("richTextString"));
			Sequence calloutStructure = new Array();
			RoseAggregate calloutAggregate = entity.getAggregate("calloutStructure");
			int calloutCount = calloutAggregate.getCount();
			// Callout entries are stored as plain integers and boxed into java.lang.Integer before
			// they are added.
			for (int j = 0; j < calloutCount; j++)
			{
				int calloutValue = calloutAggregate.getInteger(j);
                calloutStructure.@add(new java.lang.Integer(calloutValue));
			}
			holeAnnotation.setCalloutStructure(calloutStructure, false);
			int holeInfoProviderID = entity.getInteger("holeInfoProviderID");
			holeAnnotation.setHoleInfoProviderStateID(holeInfoProviderID);
			holeAnnotation.setNodeID(entity.getInteger("nodeID"));
			string designMemberGuid = entity.getString("designMemberGuid");
			// A null or empty GUID string maps to Guid.NULL_GUID. Any other value is parsed by the
			// Guid constructor.
			if (designMemberGuid == null || designMemberGuid.Length == 0)
			{
				holeAnnotation.setDesignMemberGuid(Guid.NULL_GUID);
			}
			else
			{
				holeAnnotation.setDesignMemberGuid(new Guid(designMemberGuid));
			}
			double scale = base.getScale(entity);
			// A scale of 0 is treated as absent, so the annotation keeps its default scale.
			if (scale != 0.0)
			{
				holeAnnotation.setScale(scale);
			}
			TransformXYZ origToFlatTransform = (TransformXYZ)base.getImportObject(entity.getObject("origToFlatTransform"));
			// The flat transform is set only when the entity references one.
			if (origToFlatTransform != null)
			{
				holeAnnotation.setOrigToFlatTransform(origToFlatTransform);
			}
			return holeAnnotation;
		}
	}
}
