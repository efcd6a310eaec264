/*
 * Lays out text for a deviation tolerance dimension: the upper and lower tolerance values stacked
 * above and below the baseline, with the measured value to the left and the suffix to the right.
 * Subclasses supply only the marker strings through getUpperToleranceMarkerString and
 * getLowerToleranceMarkerString. createTextObjects measures the tolerance texts first, positions
 * prefix and suffix from their bounds, and then shifts everything so the combined bounds are
 * centered on u = 0. The result is cached and reused unless a parameter override supplies its own
 * text objects.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering 
{
public abstract class LegacyDeviationToleranceAnnotation:LegacyDimensionAnnotation
{
	/// <summary>
	/// Multiplies the left edge of the tolerance bounds to place the primary text; with a lower u
	/// of -2 the anchor lands at -2.4.
	/// </summary>
	private const double TOLERANCE_PAD = 1.2;
	/// <summary>
	/// Fraction of the tolerance font size, in points, that offsets each tolerance line from the
	/// baseline.
	/// </summary>
	private const double TOLERANCE_LINE_PAD = 0.67;

	public abstract System.String getUpperToleranceMarkerString(double toleranceValue);

	public abstract System.String getLowerToleranceMarkerString(double toleranceValue);

    public LegacyDeviationToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties, Measurement measurement, TextBundle toleranceBundle)
        : base(dimensionOptions, headerProperties, measurement, toleranceBundle)
    {
        setUnitOptions(unitOptions);
    }

    public LegacyDeviationToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties, LegacyDimensionAnnotation sourceDimensionAnnotation)
        : base(dimensionOptions, headerProperties, sourceDimensionAnnotation)
    {
        setUnitOptions(unitOptions);
    }

    /// <summary>
    /// Always returns null for this annotation type.
    /// </summary>
    public override Annotation copyTransform(Sequence roots, PointXYZ shoulder)
    {
        return null;
    }

    /// <summary> Creates the text objects.</summary>
    public override Sequence createTextObjects()
    {

		if (getHasParameterOveride())
            return getParameterTextObjects();

		Sequence textObjects;

		if ((textObjects = getTextObjectsInternal()) != null)
			return textObjects;
		else
			textObjects = new com.fenvovio.jgl.Array();

		Text upperToleranceText = getUpperToleranceText();
		Text lowerToleranceText = getLowerToleranceText();

		ExtentUV toleranceBounds = (upperToleranceText.getExtents()).union(lowerToleranceText.getExtents());
		
		// The primary text holds the prefix, the optional "(" and the measured value together, so
		// the value sits left of the stacked tolerances.
		Text primaryPrefixText = new Text(
			new PointUV(toleranceBounds.lower.u * TOLERANCE_PAD,	0),
			getPrimaryMeasurementBundle(),
			getPrimaryString());

		Text primarySuffixText = new Text(
			new PointUV(toleranceBounds.upper.u,	0), 
			getPrimaryMeasurementBundle(),
			getFinalString());

		toleranceBounds = toleranceBounds.union((primaryPrefixText.getExtents()).union(primarySuffixText.getExtents()));

		// With empty bounds the empty sequence is cached and returned, and no text objects are
		// added.
		if(toleranceBounds.isEmpty())
			{
				setTextObjectsInternal(textObjects);
				return textObjects;
			}

		// Shifting by the negative center u centers the layout; bounds from -3 to 5 have center 1,
		// so every anchor moves by -1 and the bounds become -4 to 4.
		double translate = -toleranceBounds.getCenter().u;

		upperToleranceText.setAnchorPoint(upperToleranceText.getAnchorPoint().offset(translate, 0));
		lowerToleranceText.setAnchorPoint(lowerToleranceText.getAnchorPoint().offset(translate, 0));
		primaryPrefixText.setAnchorPoint(primaryPrefixText.getAnchorPoint().offset(translate, 0));
		primarySuffixText.setAnchorPoint(primarySuffixText.getAnchorPoint().offset(translate, 0));

		toleranceBounds = toleranceBounds.offset(translate, 0);

		//add the prefex
		textObjects.add(primaryPrefixText);
		// Tolerance texts go between prefix and suffix, and with the two boxes the sequence holds
		// six objects.
		textObjects.add(upperToleranceText);
		textObjects.add(lowerToleranceText);
		//create suffix
		textObjects.add(primarySuffixText);

		//create upper and lower tolerances
		textObjects.add(getUpperTextObject(toleranceBounds));
		textObjects.add(getLowerTextObject(toleranceBounds));

		setTextObjectsInternal(textObjects);
		return textObjects;
	}

	private System.String getFinalString()
	{
		System.String[] sa = new System.String[]{(!getShowParenthesis()? "" : ")"), getSuffixString()};
		return RichTextHelper.appendRichTextStrings(sa, 0, getFont());
	}
	
	private System.String getPrimaryString()
	{
		// Parts are joined in the order prefix, optional "(", then the measurement display string,
		// with units when getShowDimensionUnits is true.
		System.String[] sa = new System.String[]{getPrefixString(), (!getShowParenthesis()? "" : "("), getPrimaryMeasurement().getDisplayString(getShowDimensionUnits())};
		return RichTextHelper.appendRichTextStrings(sa, 1, getFont());
	}
	
	private Text getUpperToleranceText()
	{
		System.String toleranceString = getUpperToleranceMarkerString(getPrimaryMeasurement().getTolerance().getToleranceUpper());
		System.String richString = RichTextHelper.makeRichText(toleranceString, 2, getToleranceFont());
		
		// The upper value sits above the baseline by TOLERANCE_LINE_PAD times the tolerance font
		// size, mirroring the lower value.
		Text toleranceObject = new Text(new PointUV(0, (getToleranceFont().getSizeInPoints()) * TOLERANCE_LINE_PAD), getPrimaryToleranceBundle(), richString);
		
		return toleranceObject;
	}
	
	private Text getLowerToleranceText()
	{
		System.String toleranceString = getLowerToleranceMarkerString(getPrimaryMeasurement().getTolerance().getToleranceLower());
		System.String richString = RichTextHelper.makeRichText(toleranceString, 2, getToleranceFont());
		
		// The lower value sits below the baseline by 0.67 of the tolerance font size in points.
		Text toleranceObject = new Text(new PointUV(0, -(getToleranceFont().getSizeInPoints()) * TOLERANCE_LINE_PAD), getPrimaryToleranceBundle(), richString);
		
		return toleranceObject;
	}
}
}
