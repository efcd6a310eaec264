/*
 * Rebuilds a legacy basic tolerance annotation from a stored entity during import, and writes
 * nothing on export. importObject reads the measurement, the tolerance text bundle and the header
 * properties through inherited helpers. It builds the annotation with the dimension options, then
 * copies the anchor, leaders, measurement bundle, prefix, suffix, upper and lower text and display
 * flags onto it. Font and scale are applied only when the stored values differ from the defaults.
 */
using System;
using java.lang;
using com.renvonix.drawing;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	
	public class BasicToleranceAnnotationSponsorV6:LegacyDimensionAnnotationSponsor
	{
		public BasicToleranceAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.engineering.BasicToleranceAnnotation)), "BasicToleranceAnnotation")
		{
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		
		[JavaFlags(4)]
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			
			Measurement measurement = getMeasurement(entity);
			TextBundle toleranceBundle = getToleranceBundle(entity);
			
			EntityHeaderProperties ehp = getImportedHeaderProperties(entity);
			

            LegacyBasicToleranceAnnotation basicTolerance = new LegacyBasicToleranceAnnotation(getDimensionOptions(), ehp, measurement, toleranceBundle);
			basicTolerance.setAnchorPoint(getImportedAnchorPoint(entity));
			basicTolerance.setLeaders(getImportedLeaders(entity));
			basicTolerance.setBentLeader(getImportedBentLeader(entity));
			basicTolerance.setHasLeader(getImportedHasLeader(entity));
			
            TextBundle measurementBundle = getMeasurementBundle(entity);
			
			basicTolerance.setPrimaryMeasurementBundle(measurementBundle);
			basicTolerance.setShowParenthesis(getShowParenthesis(entity));
			basicTolerance.setSuffixString(getSuffixString(entity));
			basicTolerance.setPrefixString(getPrefixString(entity));
			
			basicTolerance.setLowerText(getLowerText(entity));
			basicTolerance.setUpperText(getUpperText(entity));
			FontDescription font = measurementBundle.getFont();
            // A font equal to the dimension options' text font is not set, so the annotation keeps
            // the shared default font.
            if (font != null && !getDimensionOptions().dimTextFont.Equals(font))
            {
                basicTolerance.setFont(font);
            }
            double scale = System.Convert.ToDouble(getScale(entity));
            // A stored scale of zero is treated as unset, and the annotation keeps its own scale;
            // for example, 0.5 is applied but 0 is skipped.
            if (scale != 0)
            {
                basicTolerance.setScale(scale);
            }

			basicTolerance.setShowDimensionUnits(getShowDimensionUnits(entity));

			return basicTolerance;
		}
	}
}
