/*
 * Imports a datum target annotation. It builds the annotation from the options and header
 * properties, then sets the anchor, leaders, leader flag and smart anchor. The first leader's
 * arrowhead is copied only when its style differs from the options' annotation arrowhead. Area
 * display is switched on, and the datum references and target area are copied from string
 * aggregates. The font is replaced by a scaled copy, and the leader point is updated last.
 */
using System;
using java.lang;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose.v6
{
	
	public class DatumTargetAnnotationSponsorV6:AnnotationSponsor
	{
		public DatumTargetAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.engineering.DatumTargetAnnotation)), "DatumTargetAnnotation")
		{
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		
		[JavaFlags(4)]
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			
			DatumTargetAnnotation datum = new DatumTargetAnnotation(getAnnotationOptions(), getImportedHeaderProperties(entity));
			datum.setAnchorPoint(getImportedAnchorPoint(entity));
			Sequence datumLeads = getImportedLeaders(entity);
			datum.setLeaders(datumLeads);
			datum.setHasLeader(getImportedHasLeader(entity));
			datum.setSmartAnchor(getSmartAnchor(entity));
			
			if (datumLeads.size() > 0)
			{
				Leader leader = (Leader) datumLeads.front();
				if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().annotationArrowHead.getArrowStyle())
				{
					datum.setArrowHead(leader.getArrowHead());
				}
			}
			
			// Turned on for every imported target, whatever the entity holds.
			datum.setAreaDisplay(true);

            com.renvonix.rose.RoseAggregate refs = entity.getAggregate("datumRefs");
            int numRefs = refs.getCount();
            // References keep their stored order, and an empty aggregate gives an empty sequence.
            Sequence datumRefs = new com.fenvovio.jgl.Array();
			for (int i = 0; i < numRefs; i++)
			{
				datumRefs.add(refs.getString(i));
			}
			datum.setDatumRefs(datumRefs);
			
			datum.setDisplayOutside(entity.getBoolean("displayOutside"));
			datum.setTargetType(entity.getInteger("targetType"));
			
			com.renvonix.rose.RoseAggregate area = entity.getAggregate("targetArea");
			int areaCount = area.getCount();
            // The array is sized to the aggregate count, so a count of zero gives an empty array.
            string[] targetArea = new string[areaCount];
			for (int i = 0; i < areaCount; i++)
			{
				targetArea[i] = area.getString(i);
			}
			datum.setTargetArea(targetArea);
			
			double scale = getScale(entity);
			// As in the datum import, the annotation gets its own font copy, sized by the stored
			// scale in units 8.
			FontDescription fontDescription = new FontDescription(datum.getFont());
			fontDescription.setSize((float)scale);
			fontDescription.setUnits(8);
			datum.setFont(fontDescription);
			
			datum.setBentLeader(getImportedBentLeader(entity));
			datum.updateLeaderPoint(datum.getAnchorPoint());
			return datum;
		}
	}
}
