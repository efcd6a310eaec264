/*
 * Base for sponsors of legacy dimension annotation entities. These entities are only read here:
 * exportObject writes nothing and importObject returns null, so subclasses build the annotation
 * from the virtual getters. Each getter reads one named attribute from the entity. Object-valued
 * attributes are resolved through getImportObject and cast, while booleans and strings are read
 * directly. getDimensionOptions supplies workspace-level defaults chosen from the converter's root
 * sponsor.
 */
using System;
namespace com.renvonix.design.rose
{
	public class LegacyDimensionAnnotationSponsor : AnnotationSponsor
	{
		public LegacyDimensionAnnotationSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, System.String entityName)
			: 
			base(converter, sponsorClass, entityName)
		{
}

		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
		}

		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			return null;
		}

		/// <summary>
		/// Resolves the "overrideDimensionOptions" reference; callers use it for settings that the
		/// entity's override flags mark as overridden.
		/// </summary>
		public virtual com.renvonix.engineering.DimensionOptions getImportedOverrideDimensionOptions(com.renvonix.rose.RoseObject entity)
		{
			return (com.renvonix.engineering.DimensionOptions)getImportObject(entity.getObject("overrideDimensionOptions"));
		}

		/// <summary>
		/// Measurement and its text bundle are separate references, each resolved and cast on its
		/// own.
		/// </summary>
		public virtual com.renvonix.engineering.Measurement getMeasurement(com.renvonix.rose.RoseObject dimensionAnnotation)
		{
			return (com.renvonix.engineering.Measurement)getImportObject(dimensionAnnotation.getObject("measurement")); 
		} 

		public virtual com.renvonix.utils.TextBundle getMeasurementBundle(com.renvonix.rose.RoseObject dimensionAnnotation)
		{
			return (com.renvonix.utils.TextBundle)getImportObject(dimensionAnnotation.getObject("measurementBundle"));
		}

		/// <summary>
		/// Flags come straight from entity booleans with no fallback to the workspace dimension
		/// options.
		/// </summary>
		public virtual bool getShowDimensionUnits(com.renvonix.rose.RoseObject dimensionAnnotation)
		{
			return dimensionAnnotation.getBoolean("showDimensionUnits");
		}

		public virtual bool getShowParenthesis(com.renvonix.rose.RoseObject dimensionAnnotation)
		{
			return dimensionAnnotation.getBoolean("showParenthesis");
		}

		/// <summary>
		/// These four text getters read strings without a codepage argument, unlike layer and
		/// mating names, which pass the workspace codepage.
		/// </summary>
		public virtual System.String getPrefixString(com.renvonix.rose.RoseObject dimensionAnnotation)
		{
			return dimensionAnnotation.getString("prefixString");
		}

		public virtual System.String getSuffixString(com.renvonix.rose.RoseObject dimensionAnnotation)
		{
			return dimensionAnnotation.getString("suffixString");
		}

		public virtual System.String getLowerText(com.renvonix.rose.RoseObject dimensionAnnotation)
		{
			return dimensionAnnotation.getString("lowerText");
		}

		public virtual System.String getUpperText(com.renvonix.rose.RoseObject dimensionAnnotation)
		{
			return dimensionAnnotation.getString("upperText");
		}

		/// <summary>
		/// The tolerance bundle is a resolved reference like the measurement bundle; subclasses
		/// that carry tolerances pass it to their constructor.
		/// </summary>
		public virtual com.renvonix.utils.TextBundle getToleranceBundle(com.renvonix.rose.RoseObject dimensionAnnotation)
		{
			return (com.renvonix.utils.TextBundle)getImportObject(dimensionAnnotation.getObject("toleranceBundle"));
		}

		public com.renvonix.engineering.DimensionOptions getDimensionOptions()
		{
			// Get converter's root object to determine which object is the root object and in turn determine which object's sponsor will be returned
			System.String rootObject = getConverter().getRootObject();
			com.renvonix.rose.ConversionSponsor conversionSponsor = getConversionSponsor(rootObject);
			com.renvonix.engineering.DimensionOptions dimensionOptions;
			// Design and drawing workspace sponsors each supply their own options for the
			// dimension being imported.
			if (conversionSponsor is DesignWorkspaceSponsor)
			{
				dimensionOptions = ((DesignWorkspaceSponsor)conversionSponsor).getDimensionOptions();
			}
			else if (conversionSponsor is com.renvonix.drawing.rose.DrawingWorkspaceSponsor)
			{
				dimensionOptions = ((com.renvonix.drawing.rose.DrawingWorkspaceSponsor)conversionSponsor).getDimensionOptions();
			}
			else
			{
				// Any other root sponsor, or none, gets a new default DimensionOptions, so callers
				// always receive an object from this branch.
				dimensionOptions = new com.renvonix.engineering.DimensionOptions();
			}
			return dimensionOptions;
		}
	}
}
