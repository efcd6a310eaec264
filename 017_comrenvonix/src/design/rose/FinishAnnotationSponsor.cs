/*
 * Converts FinishAnnotation objects to and from RoseObject entities. exportObject lets the base
 * AnnotationSponsor write the shared annotation data. It then stores the standard, symbol and lay
 * as integers, and the roughness, spacing, sample length, allowance, waviness and method values as
 * strings. The rotation goes in as radians, followed by the flip-text flag. importObject rebuilds
 * the annotation from the inherited anchor, leader and header helpers and restores each field
 * under the same attribute names. It then applies any font, arrowhead or bent-leader overrides
 * flagged in the entity.
 */
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.rose
{
	public class FinishAnnotationSponsor : AnnotationSponsor
	{
		[JavaFlags(0)]
		public FinishAnnotationSponsor(STEPConverter converter) : base(converter, Class.FromType(typeof(FinishAnnotation)), "FinishAnnotation")
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			FinishAnnotation finishAnnotation = (FinishAnnotation)source;
			entity.putInteger(finishAnnotation.getStandard(), "standard");
			entity.putInteger(finishAnnotation.getSymbol(), "symbol");
			entity.putInteger(finishAnnotation.getLay(), "lay");
			entity.putString(finishAnnotation.getMaxRoughness(), "maxRoughness");
			entity.putString(finishAnnotation.getMinRoughness(), "minRoughness");
			// The key is rouSpacing rather than the getter's name; importObject reads the same
			// key, so both sides must change together.
			entity.putString(finishAnnotation.getRoughnessSpacing(), "rouSpacing");
			entity.putString(finishAnnotation.getSampleLength(), "sampleLength");
			entity.putString(finishAnnotation.getAllowance(), "allowance");
			entity.putString(finishAnnotation.getWaviness(), "waviness");
			entity.putString(finishAnnotation.getWaveSpacing(), "waveSpacing");
			entity.putString(finishAnnotation.getMethod(), "method");
			// Only the radian value is stored, and importObject rebuilds the angle from it with
			// AngleUV.fromRadians.
			entity.putDouble(finishAnnotation.getRotationAngle().getRadians(), "angle");
			entity.putBoolean(finishAnnotation.getFlipText(), "flipTextRequired");
		}

		[JavaFlags(4)]
		public override object importObject(RoseObject entity)
		{
			// XOR with true negates the stored flag, so an entity whose visibility reads true
			// imports as not visible, and false imports as visible.
			bool invertVisibility = true;
			IPointProducerXYZ importedAnchorPoint = this.getImportedAnchorPoint(entity);
			Sequence importedLeaders = this.getImportedLeaders(entity);
			EntityHeaderProperties importedHeaderProperties = this.getImportedHeaderProperties(entity);
			EntityHeaderProperties importedCachedHeaderProperties = this.getImportedCachedHeaderProperties(entity);
			FinishAnnotation finishAnnotation = new FinishAnnotation(this.getAnnotationOptions(), importedHeaderProperties, importedAnchorPoint, importedLeaders);

            finishAnnotation.setCachedHeaderProperties(importedCachedHeaderProperties);
            finishAnnotation.setHasLeader(this.getImportedHasLeader(entity));
            finishAnnotation.setSmartAnchor(this.getSmartAnchor(entity));
            finishAnnotation.setAttachmentPointIndex(this.getAttachmentPointIndex(entity));
            finishAnnotation.setVisible(this.getIsVisible(entity) ^ invertVisibility);
			// Every string attribute below is decoded with this workspace codepage rather than a
			// fixed encoding.
			int workspaceCodepage = this.getWorkspaceCodepage();
			finishAnnotation.setStandard(entity.getInteger("standard"));
			finishAnnotation.setSymbol(entity.getInteger("symbol"));
			finishAnnotation.setLay(entity.getInteger("lay"));
			finishAnnotation.setMaxRoughness(entity.getString("maxRoughness", workspaceCodepage));
			finishAnnotation.setMinRoughness(entity.getString("minRoughness", workspaceCodepage));
			finishAnnotation.setRoughnessSpacing(entity.getString("rouSpacing", workspaceCodepage));
			finishAnnotation.setSampleLength(entity.getString("sampleLength", workspaceCodepage));
			finishAnnotation.setAllowance(entity.getString("allowance", workspaceCodepage));
			finishAnnotation.setWaviness(entity.getString("waviness", workspaceCodepage));
			finishAnnotation.setWaveSpacing(entity.getString("waveSpacing", workspaceCodepage));
			finishAnnotation.setMethod(entity.getString("method", workspaceCodepage));
            finishAnnotation.setRotationAngle(AngleUV.fromRadians(entity.getDouble("angle")));
			finishAnnotation.setFlipText(entity.getBoolean("flipTextRequired"));
			double scale = this.getScale(entity);
			// overrideFlags is a bit mask: 1 selects the arrowhead, 2 the font and 4 the bent
			// leader. For example 6 applies the font and bent leader but keeps the default
			// arrowhead, and 0 skips loading the override options entirely.
			int overrideFlags = entity.getInteger("overrideFlags");
			if (0 != overrideFlags)
			{
				AnnotationOptions overrideAnnotationOptions = this.getImportedOverrideAnnotationOptions(entity);
				if ((2 == (overrideFlags & 2)))
				{
                    finishAnnotation.setFont(overrideAnnotationOptions.annotationFont);
				}
				if ((1 == (overrideFlags & 1)))
				{
                    finishAnnotation.setArrowHead(overrideAnnotationOptions.annotationArrowHead);
				}
				if ((4 == (overrideFlags & 4)))
				{
                    finishAnnotation.setBentLeader(overrideAnnotationOptions.annotationBentLeader);
				}
			}
			return finishAnnotation;
		}
	}
}
