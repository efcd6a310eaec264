/*
 * Imports a datum annotation. It reads the anchor, leaders, leader flag and name, builds the
 * DatumAnnotation, and then sizes the first leader's arrowhead. The arrowhead length comes from
 * the importing drawing workspace's "Arrow Length" property when one is available, and from the
 * default length otherwise. The font is then replaced by a scaled copy, the bent leader is set,
 * and the leader point is recomputed from the anchor as the last step.
 */
using System;
using java.lang;
using com.renvonix.drawing;
using com.renvonix.drawing.rose;
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using java.util;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose.v6
{
	
	public class DatumAnnotationSponsorV6:AnnotationSponsor
	{
		public DatumAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.engineering.DatumAnnotation)), "DatumAnnotation")
		{
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		
		[JavaFlags(4)]
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			
			IPointProducerXYZ anchorPoint = getImportedAnchorPoint(entity);
            Sequence datumLeads = getImportedLeaders(entity);
            bool hasLeader = getImportedHasLeader(entity);
            string name = entity.getString("name");
            
			
			EntityHeaderProperties ehp = getImportedHeaderProperties(entity);
			
			DatumAnnotation datum = new DatumAnnotation(getAnnotationOptions(), ehp, anchorPoint, datumLeads, name, hasLeader);
            // Only the first leader's arrowhead is resized or checked; an annotation without
            // leaders skips the whole block.
            if (datumLeads.size() > 0)
            {
                Leader leader = (Leader)datumLeads.front();
                // The converter's root object names the sponsor. Only a DrawingWorkspaceSponsor
                // supplies a length, and only when the stored property is a java Double; in every
                // other case DEFAULT_ARROW_LENGTH is kept.
                string importingWorkspaceKey = getConverter().getRootObject();
                ConversionSponsor sponsor = getConversionSponsor(importingWorkspaceKey);
                double length = DimensionConstants.DEFAULT_ARROW_LENGTH;
                if (sponsor is DrawingWorkspaceSponsor)
                {
                    DrawingWorkspace workspace = DrawingWorkspaceSponsor.getImportedWorkspace();
                    object arrowLength = workspace.getProperties().getValue("Arrow Length");
                    if (arrowLength is java.lang.Double)
                    {
                        length = ((java.lang.Double)arrowLength).doubleValue();
                    }
                }
                leader.getArrowHead().setLength(length);
                // The width is derived from the length, for example a length of 3 gives a width of
                // about 3.464.
                leader.getArrowHead().setWidth(length / 0.866);

                // The arrowhead is copied onto the datum only when its style differs from the
                // options' datum arrowhead; otherwise the default is kept.
                if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().datumArrowHead.getArrowStyle())
                {
                    datum.setArrowHead(leader.getArrowHead());
                }
            }
			datum.setAttachmentPointIndex(getAttachmentPointIndex(entity));
			datum.setSmartAnchor(getSmartAnchor(entity));

			double scale = getScale(entity);
			// Gives the datum its own copy of its font, with the stored scale as its size in units
			// 8, so later changes to it do not affect the shared font.
			FontDescription fontDescription = new FontDescription(datum.getFont());
			fontDescription.setSize((float)scale);
			fontDescription.setUnits(8);
			datum.setFont(fontDescription);
			
			datum.setBentLeader(getImportedBentLeader(entity));
			// Runs after the leaders and bent leader are set, using the annotation's current
			// anchor point.
			datum.updateLeaderPoint(datum.getAnchorPoint());
			return datum;
		}
	}
}
