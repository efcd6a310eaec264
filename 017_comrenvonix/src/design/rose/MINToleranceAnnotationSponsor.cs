/*
 * Converts minimum-tolerance dimension annotations between the server model and ROSE entities.
 * Export adds nothing beyond the LegacyDimensionAnnotationSponsor base behavior. Import builds a
 * LegacyMINToleranceAnnotation from the measurement, tolerance text bundle and header read from
 * the entity. It then copies placement, leader, unit, text and display settings onto the
 * annotation through the base class getters.
 */
using System;
using com.renvonix.rose;
using com.renvonix.executive;
using com.renvonix.utils;
using com.renvonix.engineering;

using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public class MINToleranceAnnotationSponsor : LegacyDimensionAnnotationSponsor
	{
		public MINToleranceAnnotationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(MINToleranceAnnotation)), "MINToleranceAnnotation")
		{
		}
		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			base.exportObject(entity, source);
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override Object importObject(RoseObject entity)
		{
			Measurement measurement = getMeasurement(entity);

			TextBundle tolBundle = getToleranceBundle(entity);
			  
			EntityHeaderProperties entityHeader = getImportedHeaderProperties(entity);
			// The constructor needs the current dimension options together with the measurement,
			// tolerance bundle and header, so those three must be read from the entity first.
			LegacyMINToleranceAnnotation objectBack = new LegacyMINToleranceAnnotation(getDimensionOptions(), entityHeader, measurement, tolBundle);
			
			objectBack.setAnchorPoint(getImportedAnchorPoint(entity));
			objectBack.setLeaders(getImportedLeaders(entity));
			objectBack.setHasLeader(getImportedHasLeader(entity));
			objectBack.setUnitOptions(getUnitOptions());
			objectBack.setPrimaryMeasurementBundle(getMeasurementBundle(entity));
			objectBack.setShowParenthesis(getShowParenthesis(entity));
			objectBack.setSuffixString(getSuffixString(entity));
			objectBack.setPrefixString(getPrefixString(entity));
			objectBack.setLowerText(getLowerText(entity));
			objectBack.setUpperText(getUpperText(entity));

			double scale = getScale(entity);
			objectBack.setShowDimensionUnits(getShowDimensionUnits(entity));

			
			// Only the bit with value 2 is acted on here. For example, overrideFlags 6 gives 6 & 2
			// == 2, so the text font comes from the entity's override dimension options. With 4 or
			// 0 the font is left as the constructor set it.
			int overrideFlags = entity.getInteger("overrideFlags");
			if ( overrideFlags != 0 )
			{
				if ( (overrideFlags & 2) == 2 )
				{
					objectBack.setFont(getImportedOverrideDimensionOptions(entity).dimTextFont);
				}
			}
			

			return objectBack;

		}
	}
}
