/*
 * Converts no-tolerance dimension annotations between the server model and ROSE entities. Export
 * relies entirely on the LegacyDimensionAnnotationSponsor base. Import assembles a
 * LegacyNoToleranceAnnotation from the entity's measurement, tolerance text bundle and header. It
 * then applies anchor, leaders, units, measurement bundle, parenthesis, prefix and suffix, upper
 * and lower text and unit display through the base getters.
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
	public class NoToleranceAnnotationSponsor : LegacyDimensionAnnotationSponsor
	{
		public NoToleranceAnnotationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(NoToleranceAnnotation)), "NoToleranceAnnotation")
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
			// The constructor takes the current dimension options together with the three values
			// read above, so those reads have to come first.
			LegacyNoToleranceAnnotation objectBack = new LegacyNoToleranceAnnotation(getDimensionOptions(), entityHeader, measurement, tolBundle);
			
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

			
			// Only the flag bit worth 2 is tested. With overrideFlags 3, 3 & 2 == 2 and the font
			// is taken from the override dimension options; with 1 or 0 no font is set here.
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
