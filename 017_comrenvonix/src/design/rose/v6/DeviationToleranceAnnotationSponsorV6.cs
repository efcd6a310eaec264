/*
 * Imports a deviation tolerance entity as a LegacyPlusMinusToleranceAnnotation, built from the
 * unit options, dimension options, measurement and tolerance bundle. After construction it copies
 * the anchor, leaders, arrowhead, text pieces, scale, unit display and font, following the basic
 * tolerance import and adding the arrowhead check. Export is handed to the base class.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose.v6
{
	
	public class DeviationToleranceAnnotationSponsorV6:LegacyDimensionAnnotationSponsor
	{
		public DeviationToleranceAnnotationSponsorV6(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.engineering.DeviationToleranceAnnotation)), "DeviationToleranceAnnotation")
		{
		}
		
		[JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			// Unlike the other sponsors here, export is handed to the base class.
			base.exportObject(entity, source);
		}
		
		[JavaFlags(4)]
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			
			Measurement measurement = getMeasurement(entity);
			TextBundle toleranceBundle = getToleranceBundle(entity);
			
			EntityHeaderProperties ehp = getImportedHeaderProperties(entity);
			

            LegacyPlusMinusToleranceAnnotation plusOrMinus = new LegacyPlusMinusToleranceAnnotation(getUnitOptions(), getDimensionOptions(), ehp, measurement, toleranceBundle);
			plusOrMinus.setAnchorPoint(getImportedAnchorPoint(entity));
			
			Sequence plusMinusLeads = getImportedLeaders(entity);
			plusOrMinus.setLeaders(plusMinusLeads);
			plusOrMinus.setHasLeader(getImportedHasLeader(entity));
			
			// Only the first leader is checked, and its arrowhead is copied when its style differs
			// from the options' annotation arrowhead.
			if (plusMinusLeads.size() > 0)
			{
				Leader leader = (Leader) plusMinusLeads.front();
				if (leader.getArrowHead().getArrowStyle() != getAnnotationOptions().annotationArrowHead.getArrowStyle())
				{
					plusOrMinus.setArrowHead(leader.getArrowHead());
				}
			}
			
			TextBundle measurementBundle = getMeasurementBundle(entity);
			
			plusOrMinus.setPrimaryMeasurementBundle(measurementBundle);
			plusOrMinus.setShowParenthesis(getShowParenthesis(entity));
			plusOrMinus.setSuffixString(getSuffixString(entity));
			plusOrMinus.setPrefixString(getPrefixString(entity));
			
			plusOrMinus.setLowerText(getLowerText(entity));
			plusOrMinus.setUpperText(getUpperText(entity));
			double scale = getScale(entity);
			// Zero is treated as unset, so the annotation keeps its own scale.
			if (scale != 0)
			{
				plusOrMinus.setScale(scale);
			}
			plusOrMinus.setShowDimensionUnits(getShowDimensionUnits(entity));
			FontDescription font = measurementBundle.getFont();
			// A font equal to the dimension options' text font is not set, so the annotation keeps
			// the default.
			if (font != null && !getDimensionOptions().dimTextFont.Equals(font))
			{
				plusOrMinus.setFont(font);
			}

			return plusOrMinus;
		}
	}
}
