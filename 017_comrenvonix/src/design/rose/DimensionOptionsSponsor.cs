/*
 * Serializes a DimensionOptions object field by field to and from a STEP-style entity. Numeric,
 * boolean and placement values are written directly, while the two arrow heads and the text font
 * go through their own sponsors as child objects. Import starts from a default DimensionOptions
 * and overwrites its fields, except that the second arrow head is kept from the default when none
 * was stored.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    public sealed class DimensionOptionsSponsor : ConversionSponsor
    {
        public DimensionOptionsSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(DimensionOptions)), "DimensionOptions")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {
            DimensionOptions options = (DimensionOptions)source;
            // Each attribute name here must match the key read back in importObject.
            entity.putInteger(options.annotationPlacement, "annotationPlacement");
            entity.putInteger(options.diametricDimensionOption, "diametricDimensionOption");
            entity.putInteger(options.dimLinePlacement, "dimLinePlacement");
            entity.putDouble(options.dimLineOvershoot, "dimLineOvershoot");
            entity.putDouble(options.extensionGap, "extensionGap");
            entity.putDouble(options.extensionOvershoot, "extensionOvershoot");
            entity.putDouble(options.shoulderLength, "shoulderLength");
            entity.putBoolean(options.showEquations, "showEquations");
            entity.putDouble(options.textGap, "textGap");
            // The arrow heads and text font are exported as nested entities and handled by their
            // registered sponsors.
            entity.putObject(getExportObject(options.firstArrowHead), "firstArrowHead");
            entity.putDouble(options.toleranceLowerValue, "toleranceLowerValue");
            entity.putInteger(options.toleranceType, "toleranceType");
            entity.putDouble(options.toleranceUpperValue, "toleranceUpperValue");
            entity.putObject(getExportObject(options.dimTextFont), "dimTextFont");
            entity.putObject(getExportObject(options.secondArrowHead), "secondArrowHead");
            entity.putBoolean(options.suppressFirstDimensionLine, "suppressFirstDimensionLine");
            entity.putBoolean(options.suppressFirstExtensionLine, "suppressFirstExtensionLine");
            entity.putBoolean(options.suppressSecondDimensionLine, "suppressSecondDimensionLine");
            entity.putBoolean(options.suppressSecondExtensionLine, "suppressSecondExtensionLine");
        }

        public override Object importObject(RoseObject entity)
        {
            // The default constructor supplies the starting values, and every field except
            // secondArrowHead is overwritten unconditionally.
            DimensionOptions options = new DimensionOptions();
            options.annotationPlacement = entity.getInteger("annotationPlacement");
            options.diametricDimensionOption = entity.getInteger("diametricDimensionOption");
            options.dimLinePlacement = entity.getInteger("dimLinePlacement");
            options.dimLineOvershoot = entity.getDouble("dimLineOvershoot");
            options.extensionGap = entity.getDouble("extensionGap");
            options.extensionOvershoot = entity.getDouble("extensionOvershoot");
            options.shoulderLength = entity.getDouble("shoulderLength");
            options.showEquations = entity.getBoolean("showEquations");
            options.textGap = entity.getDouble("textGap");
            options.firstArrowHead = (ArrowHead)getImportObject(entity.getObject("firstArrowHead"));
            options.toleranceLowerValue = entity.getDouble("toleranceLowerValue");
            options.toleranceType = entity.getInteger("toleranceType");
            options.toleranceUpperValue = entity.getDouble("toleranceUpperValue");
            options.dimTextFont = (FontDescription)getImportObject(entity.getObject("dimTextFont"));
            // Unlike the other fields, secondArrowHead is read last and conditionally.
            options.suppressFirstDimensionLine = entity.getBoolean("suppressFirstDimensionLine");
            options.suppressFirstExtensionLine = entity.getBoolean("suppressFirstExtensionLine");
            options.suppressSecondDimensionLine = entity.getBoolean("suppressSecondDimensionLine");
            options.suppressSecondExtensionLine = entity.getBoolean("suppressSecondExtensionLine");
            ArrowHead second = (ArrowHead)getImportObject(entity.getObject("secondArrowHead"));
            // When the stored second arrow head imports as null, the value from the default
            // constructor is kept rather than being cleared.
            if (second != null)
            {
                options.secondArrowHead = second;
            }
            return options;
        }
    }
}
