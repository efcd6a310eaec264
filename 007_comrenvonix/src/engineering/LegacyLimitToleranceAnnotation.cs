/*
 * Builds the text objects that draw a dimension's value and tolerance in several legacy tolerance
 * styles, and holds a small pair of library and symbol identifiers. The createTextObjects
 * overrides share one flow. A parameter override wins first. Otherwise a sequence already stored
 * through setTextObjectsInternal is returned. Otherwise a new Array is laid out, stored and
 * returned, so the layout runs once per annotation until that store changes. The limit style
 * stacks two computed limit values and puts the prefix and suffix beside them. The simple, MAX,
 * MIN and symmetric styles put one rich-text string at the origin. The deviation subclasses only
 * supply signed tolerance marker strings to their base.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering
{
    /// <summary>
    /// Shows a dimension as its two limit values, stacked one above the other, instead of as a
    /// nominal value with deviations.
    /// </summary>
    public class LegacyLimitToleranceAnnotation : LegacyDimensionAnnotation
    {
        /// <summary>
        /// Vertical offset factor for the two limit lines, multiplied by getScale(): with scale 2
        /// the upper limit sits at v = 1.34 and the lower at v = -1.34.
        /// </summary>
        private const double TOLERANCE_LINE_PAD = 0.67;

        public LegacyLimitToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(dimensionOptions, headerProperties, measurement, toleranceBundle)
        {
        }

        public LegacyLimitToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            LegacyDimensionAnnotation sourceDimensionAnnotation)
            : base(dimensionOptions, headerProperties, sourceDimensionAnnotation)
        {
        }

        /// <summary>
        /// Yields null for any roots and shoulder, so callers get no transformed copy from this
        /// class.
        /// </summary>
        public override Annotation copyTransform(com.fenvovio.jgl.Sequence roots, PointXYZ shoulder)
        {
            return null;
        }

        public override com.fenvovio.jgl.Sequence createTextObjects()
        {
            // A parameter override takes precedence over both the stored sequence and a fresh
            // layout.
            if (getHasParameterOveride())
            {
                return getParameterTextObjects();
            }
            else
            {
                // Reuses the sequence stored at the end of an earlier call, so the text is laid
                // out only once.
                com.fenvovio.jgl.Sequence result = getTextObjectsInternal();
                if (result != null)
                    return result;
                result = new com.fenvovio.jgl.Array();
                Text upTextObject = getUpperToleranceText();
                Text lowerTextObject = getLowerToleranceText();
                // The order of additions fixes the indexes: upper limit 0, lower limit 1, prefix
                // 2, closing text 3, then the base class's upper and lower objects 4 and 5.
                result.add(upTextObject);
                result.add(lowerTextObject);

                // The union of both limit extents is the width of the stacked column; the prefix
                // is anchored at its left u and the closing text at its right u, both on v = 0,
                // between the two limit lines.
                ExtentUV compoundExtent = upTextObject.getExtents().union(lowerTextObject.getExtents());
                Text prefixText = new Text(new PointUV(compoundExtent.lower.u, 0), getPrimaryMeasurementBundle(), getPrefixedString());
                result.add(prefixText);
                result.add(new Text(new PointUV(compoundExtent.upper.u, 0), getPrimaryMeasurementBundle(), getFinalString()));

                // This extent covers the limit column plus the prefix, and the base class places
                // its upper and lower text objects against it; the closing text is not included.
                ExtentUV rowExtent = compoundExtent.union(prefixText.getExtents());
                result.add(getUpperTextObject(rowExtent));
                result.add(getLowerTextObject(rowExtent));

                setTextObjectsInternal(result);
                return result;
            }
        }

        /// <summary>
        /// Joins a closing parenthesis, only when parentheses are shown, with the suffix string
        /// into one rich-text string in the annotation's font.
        /// </summary>
        private string getFinalString()
        {
            return RichTextHelper.appendRichTextStrings(new string[] { (getShowParenthesis()) ? ")" : "", getSuffixString() }, 0, getFont());
        }

        /// <summary>
        /// Lower limit equals the corrected value minus the lower tolerance divided by the format's
        /// conversion factor; for example, corrected 10.0, lower tolerance 0.1 and factor 1 give
        /// 9.9.
        /// </summary>
        private Text getLowerToleranceText()
        {
            Measurement measurement = getPrimaryMeasurement();
            MeasurementFormat format = measurement.getFormat();
            double toleranceOffset = measurement.getTolerance().getToleranceLower() / format.getConversionFactor();
            // An overridden dimension value is parsed from its override string and converted back
            // from display units; a string that does not parse as a double gives the measured value.
            double upperToleranceValue = measurement.getCorrectedValue(format);
            double displayValue = upperToleranceValue - toleranceOffset;
            Measurement vSource = new Measurement(displayValue, format);
            bool showDimensionUnits = getShowDimensionUnits();
            string dimensionString = RichTextHelper.simpleMakeRichText(vSource.getLineString(showDimensionUnits), 2, getFont());
            // A negative v places this line below the baseline, mirroring the upper limit.
            return new Text(new PointUV(0, -getScale() * TOLERANCE_LINE_PAD), getPrimaryToleranceBundle(), dimensionString);
        }

        /// <summary>
        /// Upper limit equals the corrected value plus the upper tolerance divided by the
        /// conversion factor; for example, 10.0 + 0.2 / 1 = 10.2, and with factor 25.4 a tolerance
        /// of 0.5 adds about 0.0197.
        /// </summary>
        private Text getUpperToleranceText()
        {
            Measurement measurement = getPrimaryMeasurement();
            MeasurementFormat format = measurement.getFormat();
            double toleranceOffset = measurement.getTolerance().getToleranceUpper() / format.getConversionFactor();
            double upperToleranceValue = measurement.getCorrectedValue(format);
            double displayValue = upperToleranceValue + toleranceOffset;
            Measurement vSource = new Measurement(displayValue, format);
            bool showDimensionUnits = getShowDimensionUnits();
            string dimensionString = RichTextHelper.simpleMakeRichText(vSource.getLineString(showDimensionUnits), 2, getFont());
            // A positive v places this line above the baseline, at the same distance as the lower
            // line below it.
            return new Text(new PointUV(0, (getScale() * TOLERANCE_LINE_PAD)), getPrimaryToleranceBundle(), dimensionString);
        }

        /// <summary>
        /// Prefix string followed by an opening parenthesis when parentheses are shown; together
        /// with getFinalString it brackets the stacked limits.
        /// </summary>
        private string getPrefixedString()
        {
            return RichTextHelper.appendRichTextStrings(new string[] { getPrefixString(), (getShowParenthesis()) ? "(" : "" }, 1, getFont());
        }
    }

    /// <summary>
    /// Single-line style that writes the measured value followed by the MAX symbol from the unit
    /// options.
    /// </summary>
    public class LegacyMAXToleranceAnnotation : LegacySimpleDimensionAnnotation
    {

        public LegacyMAXToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(dimensionOptions, headerProperties, measurement, toleranceBundle)
        {
        }

        public LegacyMAXToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            LegacyDimensionAnnotation sourceDimensionAnnotation)
            : base(dimensionOptions, headerProperties, sourceDimensionAnnotation)
        {
        }

        public override string getPrimaryString()
        {
            string dimensionString = getUnitOptions().getMAXSymbol();
            dimensionString = getPrimaryMeasurement().getDisplayString(getShowDimensionUnits()) + dimensionString;
            // Parentheses wrap the value and the symbol together, as in "(12.5MAX)" if the symbol
            // were "MAX".
            if (getShowParenthesis()) dimensionString = "(" + dimensionString + ")";

            // With no prefix or suffix the rich text made here is the final result; otherwise it
            // is joined again between the prefix and suffix below.
            bool needsFurther = (hasPrefixString() || hasSuffixString());
            dimensionString = RichTextHelper.simpleMakeRichText(dimensionString, 2, getFont(), 0, !needsFurther);
            if (needsFurther)
            {
                dimensionString = RichTextHelper.appendRichTextStrings(new string[] { getPrefixString(), dimensionString, getSuffixString() }, 2, getFont());
            }
            return dimensionString;
        }

    }

    /// <summary>
    /// Single-line style that writes the measured value followed by the MIN symbol from the unit
    /// options.
    /// </summary>
    public class LegacyMINToleranceAnnotation : LegacySimpleDimensionAnnotation
    {

        public LegacyMINToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(dimensionOptions, headerProperties, measurement, toleranceBundle)
        {
        }

        public LegacyMINToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            LegacyDimensionAnnotation sourceDimensionAnnotation)
            : base(dimensionOptions, headerProperties, sourceDimensionAnnotation)
        {
        }

        public override string getPrimaryString()
        {
            string dimensionString = getUnitOptions().getMINSymbol();
            dimensionString = getPrimaryMeasurement().getDisplayString(getShowDimensionUnits()) + dimensionString;
            if (getShowParenthesis()) dimensionString = "(" + dimensionString + ")";

            // Same two paths as the MAX style: with no prefix or suffix the rich text from
            // simpleMakeRichText is returned directly.
            bool needsFurther = (hasPrefixString() || hasSuffixString());
            dimensionString = RichTextHelper.simpleMakeRichText(dimensionString, 2, getFont(), 0, !needsFurther);
            if (needsFurther)
            {
                dimensionString = RichTextHelper.appendRichTextStrings(new string[] { getPrefixString(), dimensionString, getSuffixString() }, 2, getFont());
            }
            return dimensionString;
        }

    }

    /// <summary>
    /// Deviation style whose upper and lower markers both use the "-" tolerance format.
    /// </summary>
    public class LegacyMinusMinusToleranceAnnotation : LegacyDeviationToleranceAnnotation
    {

        public LegacyMinusMinusToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(unitOptions, dimensionOptions, headerProperties, measurement, toleranceBundle)
        {
        }

        public LegacyMinusMinusToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            LegacyDimensionAnnotation sourceDimensionAnnotation)
            : base(unitOptions, dimensionOptions, headerProperties, sourceDimensionAnnotation)
        {
        }

        /// <summary>
        /// The returned marker depends only on toleranceValue and the "-" format, shown without
        /// units through getLineString(false, true).
        /// </summary>
        public override string getUpperToleranceMarkerString(double toleranceValue)
        {
            string toleranceDimensionString = getToleranceString("-", getPrimaryMeasurement().getTolerance().getToleranceUpper());
            Measurement toleranceSpec = new Measurement(toleranceValue, getToleranceFormat("-"));
            return toleranceSpec.getLineString(false, true);
        }

        /// <summary>
        /// Formats the given value the same way as the upper marker, with the "-" format.
        /// </summary>
        public override string getLowerToleranceMarkerString(double toleranceValue)
        {
            string toleranceDimensionString = getToleranceString("-", getPrimaryMeasurement().getTolerance().getToleranceUpper());
            Measurement toleranceSpec = new Measurement(toleranceValue, getToleranceFormat("-"));
            return toleranceSpec.getLineString(false, true);
        }

    }

    /// <summary>
    /// Single-line style for a dimension shown without any tolerance text.
    /// </summary>
    public class LegacyNoToleranceAnnotation : LegacySimpleDimensionAnnotation
    {

        /// <summary>
        /// Passes null unit options on to the full constructor.
        /// </summary>
        public LegacyNoToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : this(dimensionOptions, null, headerProperties, measurement, toleranceBundle)
        {
        }

        public LegacyNoToleranceAnnotation(DimensionOptions dimensionOptions, UnitOptions unitOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(dimensionOptions, unitOptions, headerProperties, measurement, toleranceBundle)
        {
            // Sets a new Tolerance built from the dimension options on the passed measurement
            // object itself, so the caller's measurement is changed as well.
            measurement.setTolerance(new Tolerance(dimensionOptions));
        }

        public LegacyNoToleranceAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            LegacyDimensionAnnotation sourceDimensionAnnotation)
            : base(dimensionOptions, headerProperties, sourceDimensionAnnotation)
        {
        }

    }

    /// <summary>
    /// Deviation style whose upper marker uses the "+" format and whose lower marker uses the "-"
    /// format.
    /// </summary>
    public class LegacyPlusMinusToleranceAnnotation : LegacyDeviationToleranceAnnotation
    {

        public LegacyPlusMinusToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(unitOptions, dimensionOptions, headerProperties, measurement, toleranceBundle)
        {
        }

        public LegacyPlusMinusToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            LegacyDimensionAnnotation sourceDimensionAnnotation)
            : base(unitOptions, dimensionOptions, headerProperties, sourceDimensionAnnotation)
        {
        }

        /// <summary>
        /// Formats the given value with the "+" tolerance format, without units.
        /// </summary>
        public override string getUpperToleranceMarkerString(double toleranceValue)
        {
            string toleranceDimensionString = getToleranceString("+", getPrimaryMeasurement().getTolerance().getToleranceUpper());
            Measurement toleranceSpec = new Measurement(toleranceValue, getToleranceFormat("+"));
            return toleranceSpec.getLineString(false, true);
        }

        /// <summary>
        /// Formats the given value with the "-" tolerance format, without units.
        /// </summary>
        public override string getLowerToleranceMarkerString(double toleranceValue)
        {
            string toleranceDimensionString = getToleranceString("-", getPrimaryMeasurement().getTolerance().getToleranceUpper());
            Measurement toleranceSpec = new Measurement(toleranceValue, getToleranceFormat("-"));
            return toleranceSpec.getLineString(false, true);
        }

    }

    /// <summary>
    /// Deviation style whose upper and lower markers both use the "+" format.
    /// </summary>
    public class LegacyPlusPlusToleranceAnnotation : LegacyDeviationToleranceAnnotation
    {

        public LegacyPlusPlusToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(unitOptions, dimensionOptions, headerProperties, measurement, toleranceBundle)
        {
        }

        public LegacyPlusPlusToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            LegacyDimensionAnnotation sourceDimensionAnnotation)
            : base(unitOptions, dimensionOptions, headerProperties, sourceDimensionAnnotation)
        {
        }

        /// <summary>
        /// Formats the given value with the "+" tolerance format, without units.
        /// </summary>
        public override string getUpperToleranceMarkerString(double toleranceValue)
        {
            string toleranceDimensionString = getToleranceString("+", getPrimaryMeasurement().getTolerance().getToleranceUpper());
            Measurement toleranceSpec = new Measurement(toleranceValue, getToleranceFormat("+"));
            return toleranceSpec.getLineString(false, true);
        }

        /// <summary>
        /// Formats the given value with the "+" format, the same as the upper marker.
        /// </summary>
        public override string getLowerToleranceMarkerString(double toleranceValue)
        {
            string toleranceDimensionString = getToleranceString("+", getPrimaryMeasurement().getTolerance().getToleranceUpper());
            Measurement toleranceSpec = new Measurement(toleranceValue, getToleranceFormat("+"));
            return toleranceSpec.getLineString(false, true);
        }

    }

    /// <summary>
    /// Base for the one-line styles: a single primary string at the origin, with subclasses
    /// changing only getPrimaryString.
    /// </summary>
    public abstract class LegacySimpleDimensionAnnotation : LegacyDimensionAnnotation
    {

        /// <summary>
        /// Forwards null unit options to the base constructor.
        /// </summary>
        public LegacySimpleDimensionAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(dimensionOptions, null, headerProperties, measurement, toleranceBundle)
        {
        }

        public LegacySimpleDimensionAnnotation(DimensionOptions dimensionOptions, UnitOptions unitOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(dimensionOptions, unitOptions, headerProperties, measurement, toleranceBundle)
        {
        }

        public LegacySimpleDimensionAnnotation(DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            LegacyDimensionAnnotation sourceDimensionAnnotation)
            : base(dimensionOptions, headerProperties, sourceDimensionAnnotation)
        {
        }

        /// <summary>
        /// Yields null for any roots and shoulder, for this class and the styles that inherit from
        /// it.
        /// </summary>
        public override Annotation copyTransform(com.fenvovio.jgl.Sequence roots, PointXYZ shoulder)
        {
            return null;
        }

        public override com.fenvovio.jgl.Sequence createTextObjects()
        {
            if (getHasParameterOveride())
            {
                return getParameterTextObjects();
            }
            else
            {
                com.fenvovio.jgl.Sequence result = getTextObjectsInternal();
                if (result != null)
                    return result;
                result = new com.fenvovio.jgl.Array();
                // The primary text is anchored at the origin, and its extent is what the base
                // class's upper and lower text objects are placed against.
                Text primaryTextObject = new Text(PointUV.ORIGIN_UV, getPrimaryMeasurementBundle(), getPrimaryString());
                result.add(primaryTextObject);
                ExtentUV primaryExtent = primaryTextObject.getExtents();
                result.add(getUpperTextObject(primaryExtent));
                result.add(getLowerTextObject(primaryExtent));
                ((com.fenvovio.jgl.Array)result).trimToSize();
                setTextObjectsInternal(result);
                return result;
            }
        }

        /// <summary>
        /// Default text: the display value, wrapped in parentheses when they are shown, then joined
        /// between the prefix and suffix as rich text.
        /// </summary>
        public virtual string getPrimaryString()
        {
            string dimensionString = getPrimaryMeasurement().getDisplayString(getShowDimensionUnits());
            if (getShowParenthesis()) dimensionString = "(" + dimensionString + ")";
            dimensionString = RichTextHelper.appendRichTextStrings(new string[] { getPrefixString(), dimensionString, getSuffixString() }, 2, getFont());
            return dimensionString;
        }
    }

    /// <summary>
    /// One-line style that writes the value, a plus-minus sign and a single tolerance, for example
    /// "25.00±0.10".
    /// </summary>
    public class LegacySymmetricToleranceAnnotation : LegacyDimensionAnnotation
    {

        /// <summary>
        /// The Unicode plus-minus sign that separates the value from the tolerance.
        /// </summary>
        private static readonly string PLUS_MINUS_SIGN = "\u00B1";

        public LegacySymmetricToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            Measurement measurement, com.renvonix.utils.TextBundle toleranceBundle)
            : base(dimensionOptions, headerProperties, measurement, toleranceBundle)
        {
            // The base constructor call takes no unit options, so they are set after it returns.
            setUnitOptions(unitOptions);
        }

        public LegacySymmetricToleranceAnnotation(UnitOptions unitOptions, DimensionOptions dimensionOptions, EntityHeaderProperties headerProperties,
            LegacyDimensionAnnotation sourceDimensionAnnotation)
            : base(dimensionOptions, headerProperties, sourceDimensionAnnotation)
        {
            setUnitOptions(unitOptions);
        }

        public override Annotation copyTransform(com.fenvovio.jgl.Sequence roots, PointXYZ shoulder)
        {
            return null;
        }

        public override com.fenvovio.jgl.Sequence createTextObjects()
        {
            if (getHasParameterOveride())
            {
                return getParameterTextObjects();
            }
            else
            {
                com.fenvovio.jgl.Sequence result = getTextObjectsInternal();
                if (result != null)
                    return result;
                result = new com.fenvovio.jgl.Array();
                Text wholeTextObject = new Text(PointUV.ORIGIN_UV, getPrimaryMeasurementBundle(), getWholeString());
                result.add(wholeTextObject);
                ExtentUV wholeExtent = wholeTextObject.getExtents();
                result.add(getUpperTextObject(wholeExtent));
                result.add(getLowerTextObject(wholeExtent));

                setTextObjectsInternal(result);
                return result;
            }
        }

        /// <summary>
        /// Parentheses wrap only the nominal value, so with them shown the text reads like
        /// "(25.00)±0.10" between the prefix and suffix.
        /// </summary>
        private string getWholeString()
        {
            string dimensionString = getPrimaryMeasurement().getDisplayString(getShowDimensionUnits());
            string pmSign = PLUS_MINUS_SIGN;
            string toleranceString = getSymmetricToleranceString();
            if (getShowParenthesis()) dimensionString = "(" + dimensionString + ")";
            dimensionString = RichTextHelper.appendRichTextStrings(new string[] { getPrefixString(), dimensionString, pmSign, toleranceString, getSuffixString() }, 2, getFont());
            return dimensionString;
        }

        /// <summary>
        /// Formats only the upper tolerance with an empty sign string; the lower tolerance is not
        /// read here.
        /// </summary>
        private string getSymmetricToleranceString()
        {
            return getToleranceString("", getPrimaryMeasurement().getTolerance().getToleranceUpper());
        }
    }

    /// <summary>
    /// Holds a library identifier and a symbol identifier; the parameterless constructor leaves
    /// both null.
    /// </summary>
    public class LibrarySymbolPair
    {
        private string libraryID;
        private string symbolID;

        public virtual string getLibraryID()
        {
            return libraryID;
        }

        public virtual string getSymbolID()
        {
            return symbolID;
        }

        public LibrarySymbolPair()
        {
        }

        public LibrarySymbolPair(string libraryID, string symbolID)
        {
            this.libraryID = libraryID;
            this.symbolID = symbolID;
        }

        /// <summary>
        /// Hides object.MemberwiseClone with a virtual method; after the ObjectImpl.clone call it
        /// returns a shallow copy, so both identifier strings are shared with the copy.
        /// </summary>
        public new virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Builds the text through the ObjectImpl helper rather than from the two identifiers.
        /// </summary>
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
