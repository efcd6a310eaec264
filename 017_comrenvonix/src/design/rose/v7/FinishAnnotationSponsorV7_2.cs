/*
 * Rebuilds a finish mark annotation from its entity. The AnnotationSponsor helpers provide the
 * anchor, leaders, header properties and attachment data, and the finish-specific fields are then
 * read from the entity. Export does nothing.
 */
using System;

using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.topology.server;

namespace com.renvonix.design.rose.v7
{
    /// <summary>
    /// FinishAnnotationSponsorV7 reads and imports finish marks 
    /// </summary>
    public class FinishAnnotationSponsorV7_2 :
        AnnotationSponsor
    {

        public FinishAnnotationSponsorV7_2(STEPConverter converter):
        base(converter, java.lang.Class.FromType(typeof(FinishAnnotation)), "FinishAnnotation")
        {	
        }

        public override void exportObject(RoseObject entity, Object source)
        {
        }

        /// <summary>
        /// The annotation is built with the default annotation options first, and then selected
        /// style settings may be replaced from override options.
        /// </summary>
        public override Object importObject(RoseObject entity)
        {
            IPointProducerXYZ anchorPoint = getImportedAnchorPoint(entity);
            com.fenvovio.jgl.Sequence leaders = getImportedLeaders(entity);
            EntityHeaderProperties props = getImportedHeaderProperties(entity);
            FinishAnnotation fa = new FinishAnnotation(getAnnotationOptions(), props,anchorPoint, leaders);
            fa.setHasLeader(getImportedHasLeader(entity));
            fa.setSmartAnchor(getSmartAnchor(entity));
            fa.setAttachmentPointIndex(getAttachmentPointIndex(entity));
            // All the text fields below are decoded with the workspace codepage.
            int codepage = getWorkspaceCodepage();
            fa.setStandard(entity.getInteger("standard"));
            fa.setSymbol(entity.getInteger("symbol"));
            fa.setLay(entity.getInteger("lay"));
            fa.setMaxRoughness(entity.getString("maxRoughness", codepage));
            fa.setMinRoughness(entity.getString("minRoughness", codepage));            
            fa.setRoughnessSpacing(entity.getString("rouSpacing", codepage));
            fa.setSampleLength(entity.getString("sampleLength", codepage));
            fa.setAllowance(entity.getString("allowance", codepage));
            fa.setWaviness(entity.getString("waviness", codepage));
            fa.setWaveSpacing(entity.getString("waveSpacing", codepage));
            fa.setMethod(entity.getString("method", codepage));
            // The stored angle is in radians and is turned into an AngleUV.
            fa.setRotationAngle(AngleUV.fromRadians(entity.getDouble("angle")));
            double scale = getScale(entity);
            // Each bit of overrideFlags selects one style value from the override options: 1 for
            // the arrow head, 2 for the font and 4 for the bent leader. For example, 6 applies the
            // font and the bent leader but keeps the default arrow head. A value of 0 skips
            // reading the override options.
            int overrideFlags = entity.getInteger("overrideFlags");
            if (overrideFlags != 0)
            {
                AnnotationOptions options = getImportedOverrideAnnotationOptions(entity);
                if (((overrideFlags & 2) == 2))
                {
                    fa.setFont(options.annotationFont);
                }
                if (((overrideFlags & 1) == 1))
                {
                    fa.setArrowHead(options.annotationArrowHead);
                }
                if (((overrideFlags & 4) == 4))
                {
                    fa.setBentLeader(options.annotationBentLeader);
                }
            }

            return fa;
        }

    }

}
