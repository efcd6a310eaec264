/*
 * Serializes a DimensionBundle's arrow heads, suppression flags, spacing lengths and placement
 * codes into a STEP-style entity and rebuilds it through its full constructor on import. The
 * attribute names written by exportObject must match those read by importObject. The constructor
 * arguments must keep the order the DimensionBundle constructor expects.
 */
using System;
using com.renvonix.rose;
using com.renvonix.engineering;

namespace com.renvonix.design.rose
{
    public class DimensionBundleSponsor : ConversionSponsor
    {
        public DimensionBundleSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(DimensionBundle)), "DimensionBundle")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {
            DimensionBundle bundle = (DimensionBundle)source;
            // Arrow heads are written as child entities through their own sponsor; the remaining
            // values are plain attributes.
            entity.putObject(getExportObject(bundle.getFirstArrowHead()), "firstArrowHead");
            entity.putObject(getExportObject(bundle.getSecondArrowHead()), "secondArrowHead");
            entity.putBoolean(bundle.getSuppressFirstDimensionLine(), "suppressFirstDimensionLine");
            entity.putBoolean(bundle.getSuppressFirstExtensionLine(), "suppressFirstExtensionLine");
            entity.putBoolean(bundle.getSuppressSecondDimensionLine(), "suppressSecondDimensionLine");
            entity.putBoolean(bundle.getSuppressSecondExtensionLine(), "suppressSecondExtensionLine");
            entity.putDouble(bundle.getDimLineOvershoot(),"dimLineOvershoot");
            entity.putDouble(bundle.getExtensionGap(),"extensionGap");
            entity.putDouble(bundle.getExtensionOvershoot(),"extensionOvershoot");
            entity.putDouble(bundle.getShoulderLength(),"shoulderLength");
            entity.putDouble(bundle.getTextGap(),"textGap");
            entity.putInteger(bundle.getAnnotationPlacement(), "annotationPlacement");
            // The dimension line placement is written under the key "dimensionLinePlacement", and
            // importObject reads that same key back.
            entity.putInteger(bundle.getDimLinePlacement(), "dimensionLinePlacement");
        }

        public override Object importObject(RoseObject entity)
        {
            // All values are read into locals first because the bundle is created in one
            // constructor call rather than through setters.
            ArrowHead first = (ArrowHead)getImportObject(entity.getObject("firstArrowHead"));
            ArrowHead second = (ArrowHead)getImportObject(entity.getObject("secondArrowHead"));
            bool suppressFirstDimensionLine = entity.getBoolean("suppressFirstDimensionLine");
            bool suppressFirstExtensionLine = entity.getBoolean("suppressFirstExtensionLine");
            bool suppressSecondDimensionLine = entity.getBoolean("suppressSecondDimensionLine");
            bool suppressSecondExtensionLine = entity.getBoolean("suppressSecondExtensionLine");
            double dimLineOvershoot = entity.getDouble("dimLineOvershoot");
            double extensionGap = entity.getDouble("extensionGap");
            double extensionOvershoot = entity.getDouble("extensionOvershoot");
            double shoulderLength = entity.getDouble("shoulderLength");
            double textGap = entity.getDouble("textGap");
            int annotationPlacement = entity.getInteger("annotationPlacement");
            int dimLinePlacement = entity.getInteger("dimensionLinePlacement");
            // The argument order follows the bundle constructor exactly; swapping two of the
            // double or boolean arguments would compile and silently mix up values.
            Object result = new DimensionBundle(first, second, suppressFirstDimensionLine,
                suppressFirstExtensionLine, suppressSecondDimensionLine, suppressSecondExtensionLine,
                dimLineOvershoot, extensionGap, extensionOvershoot, shoulderLength, textGap, annotationPlacement, dimLinePlacement);
            return result;
        }
    }
}
