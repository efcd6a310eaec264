/*
 * Rebuilds a LegacyLimitToleranceAnnotation from a stored entity. The inherited
 * LegacyDimensionAnnotationSponsor helpers supply the measurement, bundles, texts, leaders and
 * display flags. Export is handed to the base sponsor.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.renvonix.rose;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	public class LimitToleranceAnnotationSponsorV6 : LegacyDimensionAnnotationSponsor
	{
		public LimitToleranceAnnotationSponsorV6(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(LimitToleranceAnnotation)), "LimitToleranceAnnotation")
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
			// Unlike the other sponsors in this package, export here delegates to the base
			// sponsor.
			base.exportObject(entity, source);
		}

		[JavaFlags(4)]
		public override object importObject(RoseObject entity)
		{
			Measurement measurement = base.getMeasurement(entity);
			TextBundle toleranceBundle = base.getToleranceBundle(entity);
			EntityHeaderProperties importedHeaderProperties = base.getImportedHeaderProperties(entity);
			// The annotation is built from the dimension options, the header, the measurement and
			// the tolerance bundle, and the remaining values are set on it afterwards.
			LegacyLimitToleranceAnnotation legacyLimitToleranceAnnotation = new LegacyLimitToleranceAnnotation(base.getDimensionOptions(), importedHeaderProperties, measurement, toleranceBundle);
			legacyLimitToleranceAnnotation.setAnchorPoint(base.getImportedAnchorPoint(entity));
			Sequence importedLeaders = base.getImportedLeaders(entity);
			legacyLimitToleranceAnnotation.setLeaders(importedLeaders);
			legacyLimitToleranceAnnotation.setHasLeader(base.getImportedHasLeader(entity));
			// The first leader's arrowhead replaces the default only when the arrow styles differ.
			if (importedLeaders.size() > 0)
			{
				Leader leader = (Leader)importedLeaders.front();
				if (leader.getArrowHead().getArrowStyle() != base.getAnnotationOptions().annotationArrowHead.getArrowStyle())
				{
					legacyLimitToleranceAnnotation.setArrowHead(leader.getArrowHead());
				}
			}
			// The measurement bundle is used twice: as the primary bundle, and as the source of
			// the font checked below.
			TextBundle measurementBundle = base.getMeasurementBundle(entity);
			legacyLimitToleranceAnnotation.setPrimaryMeasurementBundle(measurementBundle);
			legacyLimitToleranceAnnotation.setShowParenthesis(base.getShowParenthesis(entity));
			legacyLimitToleranceAnnotation.setSuffixString(base.getSuffixString(entity));
			legacyLimitToleranceAnnotation.setPrefixString(base.getPrefixString(entity));
			legacyLimitToleranceAnnotation.setLowerText(base.getLowerText(entity));
			legacyLimitToleranceAnnotation.setUpperText(base.getUpperText(entity));
			double scale = base.getScale(entity);
			// A scale of 0 is treated as absent, so the annotation keeps its default scale.
			if (scale != 0.0)
			{
				legacyLimitToleranceAnnotation.setScale(scale);
			}
			legacyLimitToleranceAnnotation.setShowDimensionUnits(base.getShowDimensionUnits(entity));
			FontDescription font = measurementBundle.getFont();
			// The bundle's font is applied only when it is present and differs from the dimension
			// options' text font. An equal font leaves the annotation on its default.
			if (font != null && !base.getDimensionOptions().dimTextFont.Equals(font))
			{
				legacyLimitToleranceAnnotation.setFont(font);
			}
			return legacyLimitToleranceAnnotation;
		}
	}
}
