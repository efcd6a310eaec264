/*
 * Imports legacy limit-tolerance annotations as LegacyLimitToleranceAnnotation objects; export
 * writes nothing. The annotation is constructed from the root workspace's dimension options, the
 * header properties, the measurement and the tolerance bundle. The remaining attributes are then
 * applied one by one through the inherited getters.
 */
using System;
namespace com.renvonix.design.rose
{
	public class LimitToleranceAnnotationSponsor : LegacyDimensionAnnotationSponsor
	{
		public LimitToleranceAnnotationSponsor(com.renvonix.rose.STEPConverter converter)
			:
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.LimitToleranceAnnotation)), "LimitToleranceAnnotation")
		{
		}

		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
		}

		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.engineering.Measurement measurement = getMeasurement(entity);
			com.renvonix.utils.TextBundle toleranceBundle = getToleranceBundle(entity);
			com.renvonix.engineering.EntityHeaderProperties headerProperties = getImportedHeaderProperties(entity);
			com.renvonix.engineering.LegacyLimitToleranceAnnotation dimensionAnnotation = new com.renvonix.engineering.LegacyLimitToleranceAnnotation(getDimensionOptions(), headerProperties, measurement, toleranceBundle);
			dimensionAnnotation.setAnchorPoint(getImportedAnchorPoint(entity));
			dimensionAnnotation.setLeaders(getImportedLeaders(entity));
			dimensionAnnotation.setHasLeader(getImportedHasLeader(entity));
			dimensionAnnotation.setUnitOptions(getUnitOptions());
			dimensionAnnotation.setPrimaryMeasurementBundle(getMeasurementBundle(entity));
			dimensionAnnotation.setShowParenthesis(getShowParenthesis(entity));
			dimensionAnnotation.setSuffixString(getSuffixString(entity));
			dimensionAnnotation.setPrefixString(getPrefixString(entity));
			dimensionAnnotation.setLowerText(getLowerText(entity));
			dimensionAnnotation.setUpperText(getUpperText(entity));

			double scale = getScale(entity);
			// A scale of 0.0 is treated as not stored, so the constructor's scale stays in place.
			if (scale != 0.0)
			{
				dimensionAnnotation.setScale(scale);
			}
			dimensionAnnotation.setShowDimensionUnits(getShowDimensionUnits(entity));

			int overrideFlags = entity.getInteger("overrideFlags");
			// The font is overridden only when the bit with value 2 is set in overrideFlags. For
			// example, flags 6 give 6 & 2 = 2 and take dimTextFont from the override options,
			// while flags 4 give 0 and keep the default font.
			if (overrideFlags != 0 && ((overrideFlags & 2) == 2))
			{
				dimensionAnnotation.setFont(getImportedOverrideDimensionOptions(entity).dimTextFont);
			}
			return dimensionAnnotation; 
		}
	}
}
