/*
 * Rebuilds a LegacyBasicToleranceAnnotation from a Rose entity, using the dimension-annotation
 * helpers inherited from LegacyDimensionAnnotationSponsor. Import creates the annotation from the
 * measurement, the tolerance text bundle and the header properties. It then copies placement,
 * leaders, units, text and display settings onto it, one setter at a time.
 */
using System;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
	public class BasicToleranceAnnotationSponsor : LegacyDimensionAnnotationSponsor
	{

		public BasicToleranceAnnotationSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.BasicToleranceAnnotation)), "BasicToleranceAnnotation")
		{
		}

		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{

		}

		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{


			com.renvonix.engineering.Measurement measurement = getMeasurement(entity);
			TextBundle tb = getToleranceBundle(entity);
			EntityHeaderProperties headerProperties = getImportedHeaderProperties(entity);

			LegacyBasicToleranceAnnotation tolerance = new LegacyBasicToleranceAnnotation(this.getDimensionOptions(), headerProperties,
				measurement, tb);

			tolerance.setAnchorPoint(this.getImportedAnchorPoint(entity));
			tolerance.setLeaders(this.getImportedLeaders(entity));
			tolerance.setHasLeader(this.getImportedHasLeader(entity));

			tolerance.setUnitOptions(this.getUnitOptions());
			tolerance.setPrimaryMeasurementBundle(this.getMeasurementBundle(entity));
			tolerance.setShowParenthesis(this.getShowParenthesis(entity));
			tolerance.setSuffixString(getSuffixString(entity));
			tolerance.setPrefixString(getPrefixString(entity));
			tolerance.setLowerText(this.getLowerText(entity));
			tolerance.setUpperText(this.getUpperText(entity));
			double scale = this.getScale(entity);
			// A stored scale of zero counts as unset, so the annotation keeps the scale it was
			// built with.
			if (scale != 0)
			{
				tolerance.setScale(scale);
			}
			tolerance.setShowDimensionUnits(this.getShowDimensionUnits(entity));
			int flags = entity.getInteger("overrideFlags");
			if (flags != 0)
			{
				// Only bit value 2 of overrideFlags is tested, and it selects the font from the
				// imported override dimension options. Example: flags 6 gives 6 & 2 = 2, so the
				// font is set; flags 4 gives 0, so the font is left alone.
				if ((flags & 2) == 2)
				{
					tolerance.setFont(this.getImportedOverrideDimensionOptions(entity).dimTextFont);
				}
			}


			return tolerance;
		}
	}

}
