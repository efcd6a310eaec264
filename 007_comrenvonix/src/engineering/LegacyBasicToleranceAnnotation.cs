/*
 * Lays out the text for a basic tolerance dimension: the measured value, with the prefix and an
 * optional "(" to its left and an optional ")" and the suffix to its right. The built sequence is
 * cached through setTextObjectsInternal and reused on later calls, unless a parameter override
 * supplies its own text objects. Tolerance boxes come from inherited getUpperTextObject and
 * getLowerTextObject.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.engineering
{
	public class LegacyBasicToleranceAnnotation:LegacyDimensionAnnotation
	{
		public LegacyBasicToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties, Measurement measurement, TextBundle toleranceBundle):base(dimensionOptions, headerProperties, measurement, toleranceBundle)
		{
		}
		
		public LegacyBasicToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties, LegacyDimensionAnnotation sourceDimensionAnnotation):base(dimensionOptions, headerProperties, sourceDimensionAnnotation)
		{
		}
		
		/// <summary>
		/// Always returns null for this annotation type.
		/// </summary>
		public override Annotation copyTransform(Sequence roots, PointXYZ shoulder)
		{
			return null;
		}


        public override Sequence createTextObjects()
        {
            if (getHasParameterOveride())
                return getParameterTextObjects();


            Sequence textObjects;

            // A cached sequence wins, so changes made after the first call are not reflected until
            // the cache is replaced.
            if ((textObjects = getTextObjectsInternal()) != null)
                return textObjects;
            else
                textObjects = new com.fenvovio.jgl.Array();

            //create primary text
            Text primaryMeasurementText = new Text(PointUV.ORIGIN_UV, getPrimaryMeasurementBundle(), getMeasurementString());
            textObjects.add(primaryMeasurementText);

            ExtentUV measureTextBounds = primaryMeasurementText.getExtents();
            // Vertical padding is applied on both sides: the text height times the inherited
            // RECTANGLE_PADDING_RATIO, doubled.
            double verticalPad = measureTextBounds.getHeight() * RECTANGLE_PADDING_RATIO * 2;
            ExtentUV textBounds = measureTextBounds.expand(0, verticalPad);

            // Prefix and suffix anchors sit at the left and right edges of the measurement extents
            // grown by 25 percent, leaving a gap around the value.
            ExtentUV prefixBounds = measureTextBounds.expandAsPercentage(0.25);

            //create prefix
            Text primaryPrefixText = new Text(new PointUV(prefixBounds.lower.u, 0), getPrimaryMeasurementBundle(), getPrefixedString());
            textObjects.add(primaryPrefixText);
            //create suffix
            Text primarySuffixText = new Text(new PointUV(prefixBounds.upper.u, 0), getPrimaryMeasurementBundle(), getFinalString());
            textObjects.add(primarySuffixText);

            //create upper and lower tolerances
            textObjects.add(getUpperTextObject(textBounds.union(primaryPrefixText.getExtents())));
            textObjects.add(getLowerTextObject(textBounds.union(primaryPrefixText.getExtents())));

            setTextObjectsInternal(textObjects);
            return textObjects;
        }
		
		private System.String getFinalString()
		{
			// The closing parenthesis appears only when getShowParenthesis is true and is placed
			// before the suffix.
			System.String[] sa = new System.String[]{((!getShowParenthesis())?"":")"), getSuffixString()};
			return RichTextHelper.appendRichTextStrings(sa, 0, getFont());
		}
		
		private System.String getMeasurementString()
		{
			System.String primary = getPrimaryMeasurement().getDisplayString(getShowDimensionUnits());
			
			primary = RichTextHelper.simpleMakeRichText(primary, 2, getFont(), 0);
			
			return primary;
		}
		
		private System.String getPrefixedString()
		{
			// Order is prefix then "(", the mirror of getFinalString, so the parentheses enclose
			// the measured value.
			System.String[] sa = new System.String[]{getPrefixString(), ((!getShowParenthesis())?"":"(")};
			return RichTextHelper.appendRichTextStrings(sa, 1, getFont());
		}
	}
}
