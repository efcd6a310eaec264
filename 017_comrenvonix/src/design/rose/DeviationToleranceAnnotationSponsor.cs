/*
 * Imports legacy deviation-tolerance dimension annotations, building a plus-minus, plus-plus or
 * minus-minus legacy annotation from the stored "toleranceType". It uses the helpers inherited
 * from LegacyDimensionAnnotationSponsor to read the measurement, bundles, anchor, leaders, texts,
 * scale and overrides. The result is then configured through setters in a fixed sequence.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.drawing;
using com.renvonix.drawing.server;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public class DeviationToleranceAnnotationSponsor : LegacyDimensionAnnotationSponsor
    {
        readonly int TOLERANCE_TYPE_PLUSMINUS = 0x00;
        readonly int TOLERANCE_TYPE_PLUSPLUS = 0x01;
        readonly int TOLERANCE_TYPE_MINUSMINUS = 0x2;

        /// <summary>
        /// Overwritten by each importObject call, so it holds only the type of the most recent
        /// import.
        /// </summary>
        private int toleranceType = 0x00;

        public DeviationToleranceAnnotationSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(DeviationToleranceAnnotation)), "DeviationToleranceAnnotation")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {
        }

        public override Object importObject(RoseObject entity)
        {
            Measurement measurement = getMeasurement(entity);
            TextBundle toleranceBundle = getToleranceBundle(entity);
            EntityHeaderProperties headerProperties = getImportedHeaderProperties(entity);
            LegacyDeviationToleranceAnnotation tmpDTA = null;
            toleranceType = entity.getInteger("toleranceType");
            // Any value other than 0, 1 or 2 falls back to plus-minus, the same as 0; for example,
            // a stored 5 gives a LegacyPlusMinusToleranceAnnotation.
            switch (toleranceType)
            {
                case 0x0: // TOLERANCE_TYPE_PLUSMINUS
                    tmpDTA = new LegacyPlusMinusToleranceAnnotation(getUnitOptions(), getDimensionOptions(), headerProperties, measurement, toleranceBundle);
                    break;
                case 0x1: // TOLERANCE_TYPE_PLUSPLUS
                    tmpDTA = new LegacyPlusPlusToleranceAnnotation(getUnitOptions(), getDimensionOptions(), headerProperties, measurement, toleranceBundle);
                    break;
                case 0x2: // TOLERANCE_TYPE_MINUSMINUS
                    tmpDTA = new LegacyMinusMinusToleranceAnnotation(getUnitOptions(), getDimensionOptions(), headerProperties, measurement, toleranceBundle);
                    break;
                default:
                    tmpDTA = new LegacyPlusMinusToleranceAnnotation(getUnitOptions(), getDimensionOptions(), headerProperties, measurement, toleranceBundle);
                    break;
            }
            // The tolerance font override is read up front but applied only at the end, after the
            // general font override.
            FontDescription toleranceOverrideFont = (FontDescription)getImportObject(entity.getObject("overriddenToleranceFont"));
            tmpDTA.setAnchorPoint(getImportedAnchorPoint(entity));
            tmpDTA.setLeaders(getImportedLeaders(entity));
            tmpDTA.setHasLeader(getImportedHasLeader(entity));
            tmpDTA.setPrimaryMeasurementBundle(getMeasurementBundle(entity));
            tmpDTA.setShowParenthesis(getShowParenthesis(entity));
            tmpDTA.setSuffixString(getSuffixString(entity));
            tmpDTA.setPrefixString(getPrefixString(entity));
            tmpDTA.setLowerText(getLowerText(entity));
            tmpDTA.setUpperText(getUpperText(entity));
            double scale = getScale(entity);
            // A scale of 0.0 counts as not stored, so the annotation keeps its own scale.
            if (scale != 0.0)
            {
                tmpDTA.setScale(scale);
            }
            tmpDTA.setShowDimensionUnits(getShowDimensionUnits(entity));
            int flags = entity.getInteger("overrideFlags");
            if (flags != 0)
            {
                // Bit value 2 of overrideFlags selects the font override; for flags = 3 the test
                // (3 & 2) == 2 holds, and the text font comes from the imported override dimension
                // options.
                if ((flags & 2) == 2) // hasFontOverride
                {
                    tmpDTA.setFont(getImportedOverrideDimensionOptions(entity).dimTextFont);
                }
            }
            // The separate tolerance font, when present, is applied last so it takes effect after
            // setFont.
            if (toleranceOverrideFont != null) tmpDTA.setToleranceFont(toleranceOverrideFont, true);
            return tmpDTA;
        }
    }
}
