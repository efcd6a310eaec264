/*
 * Reads a limit-tolerance annotation from an entity and builds a LegacyLimitToleranceAnnotation;
 * export is left entirely to LegacyDimensionAnnotationSponsor. Import first rescales the
 * measurement's lower and upper tolerance bounds by its display unit conversion factor. It then
 * passes that same measurement into the annotation constructor. Anchor, leader, text and display
 * settings are copied from the entity through the inherited getters.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.rose;
using com.renvonix.engineering;

namespace com.renvonix.design.rose.v5_1
{
	public class  LimitToleranceAnnotationSponsorV5_1 : com.renvonix.design.rose.LegacyDimensionAnnotationSponsor
	{
		public LimitToleranceAnnotationSponsorV5_1(com.renvonix.rose.STEPConverter converter):
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.LimitToleranceAnnotation)), "LimitToleranceAnnotation")
		{
		}
		[JavaFlags(4)]
		override public void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			return ;
		} //exportObject
		
		
		[JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// Both bounds are multiplied in place on this measurement object before the annotation
			// is built from it. For example, lower 0.1 and upper 0.2 with a factor of 10 become 1
			// and 2.
			com.renvonix.engineering.Measurement measurement = this.getMeasurement(entity);
			double lower = measurement.getTolerance().getToleranceLower();
			double upper = measurement.getTolerance().getToleranceUpper();
			
			double factor = measurement.getFormat().getDisplayUnitConversionFactor();
			measurement.getTolerance().setToleranceLower(lower * factor);
			measurement.getTolerance().setToleranceUpper(upper * factor);
			
			com.renvonix.utils.TextBundle toleranceBundle = this.getToleranceBundle(entity);
			com.renvonix.engineering.EntityHeaderProperties entityHeader = this.getImportedHeaderProperties(entity);
			com.renvonix.engineering.LegacyLimitToleranceAnnotation result = new com.renvonix.engineering.LegacyLimitToleranceAnnotation(this.getDimensionOptions(), entityHeader, measurement, toleranceBundle);
			result.setAnchorPoint(this.getImportedAnchorPoint(entity));
			result.setLeaders(this.getImportedLeaders(entity));
			result.setBentLeader(this.getImportedBentLeader(entity));
			result.setHasLeader(this.getImportedHasLeader(entity));
			
			// Unit options come from the sponsor rather than from the entity. The measurement
			// bundle, parenthesis flag, prefix, suffix and limit texts are all read from the
			// entity.
			result.setUnitOptions(this.getUnitOptions());
			result.setPrimaryMeasurementBundle(this.getMeasurementBundle(entity));
			result.setShowParenthesis(this.getShowParenthesis(entity));
			result.setSuffixString(this.getSuffixString(entity));
			result.setPrefixString(this.getPrefixString(entity));
			result.setLowerText(this.getLowerText(entity));
			result.setUpperText(this.getUpperText(entity));
			
			double legacyScale = this.getScale(entity);
			// A zero scale is treated as not stored, so the annotation keeps its default scale.
			if (legacyScale != 0)
			{
				result.setScale(legacyScale);
			}
			result.setShowDimensionUnits(this.getShowDimensionUnits(entity));
			return result;
		} //importObject
	} //LimitToleranceAnnotationSponsorV5_1
}
