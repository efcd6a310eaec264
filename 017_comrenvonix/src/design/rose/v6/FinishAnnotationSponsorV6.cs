/*
 * Rebuilds a FinishAnnotation from a stored entity. The inherited AnnotationSponsor helpers supply
 * the anchor, leaders, header and leader settings, and the entity's own attributes supply the
 * surface finish fields and the font size. Export does nothing.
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
	public class FinishAnnotationSponsorV6 : AnnotationSponsor
	{
		public FinishAnnotationSponsorV6(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(FinishAnnotation)), "FinishAnnotation")
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
		}

		[JavaFlags(4)]
		public override object importObject(RoseObject entity)
		{
			IPointProducerXYZ anchorPoint = base.getImportedAnchorPoint(entity);
			Sequence importedLeaders = base.getImportedLeaders(entity);
			EntityHeaderProperties importedHeaderProperties = base.getImportedHeaderProperties(entity);
			FinishAnnotation finishAnnotation = new FinishAnnotation(base.getAnnotationOptions(), importedHeaderProperties, anchorPoint, importedLeaders);
			finishAnnotation.setHasLeader(base.getImportedHasLeader(entity));
			finishAnnotation.setSmartAnchor(base.getSmartAnchor(entity));
			finishAnnotation.setAttachmentPointIndex(base.getAttachmentPointIndex(entity));
			// A custom arrowhead is kept only when the first leader's arrow style differs from the
			// default annotation arrowhead. With no leaders, or with a matching style, the
			// annotation keeps the default.
			if (importedLeaders.size() > 0)
			{
				Leader leader = (Leader)importedLeaders.front();
				if (leader.getArrowHead().getArrowStyle() != base.getAnnotationOptions().annotationArrowHead.getArrowStyle())
				{
					finishAnnotation.setArrowHead(leader.getArrowHead());
				}
			}
			// Standard, symbol and lay are read as integers. The roughness, spacing, allowance,
			// waviness and method fields are read as strings and copied without any checks.
			finishAnnotation.setStandard(entity.getInteger("standard"));
			finishAnnotation.setSymbol(entity.getInteger("symbol"));
			finishAnnotation.setLay(entity.getInteger("lay"));
			finishAnnotation.setMaxRoughness(entity.getString("maxRoughness"));
			finishAnnotation.setMinRoughness(entity.getString("minRoughness"));
			finishAnnotation.setRoughnessSpacing(entity.getString("rouSpacing"));
			finishAnnotation.setSampleLength(entity.getString("sampleLength"));
			finishAnnotation.setAllowance(entity.getString("allowance"));
			finishAnnotation.setWaviness(entity.getString("waviness"));
			finishAnnotation.setWaveSpacing(entity.getString("waveSpacing"));
			finishAnnotation.setMethod(entity.getString("method"));
			// The stored angle is in radians.
			finishAnnotation.setRotationAngle(AngleUV.fromRadians(entity.getDouble("angle")));
			// The scale becomes the font size on a copy of the annotation's current font, and that
			// copy is then set back. The scale is applied without any check, so a stored 0 gives a
			// zero size.
			double scale = base.getScale(entity);
			FontDescription fontDescription = new FontDescription(finishAnnotation.getFont());
			fontDescription.setSize((float)scale);
			fontDescription.setUnits(8);
			finishAnnotation.setFont(fontDescription);
			finishAnnotation.setBentLeader(base.getImportedBentLeader(entity));
			return finishAnnotation;
		}
	}
}
