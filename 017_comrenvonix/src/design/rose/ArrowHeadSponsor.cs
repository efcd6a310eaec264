/*
 * Converts ArrowHead objects to and from RoseObject entities through three named attributes:
 * length, width and style. Export writes them, and import reads the same names back into a new
 * ArrowHead, so the attribute names in both methods must stay identical.
 */
using System;


using com.renvonix.rose;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.fenvovio.jgl;
using static com.renvonix.rose.RoseUtility;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
    public class ArrowHeadSponsor : ConversionSponsor
    {
        public ArrowHeadSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(ArrowHead)), "ArrowHead")
        {
        }

        public sealed override void exportObject(RoseObject entity, Object source)
        {
            // The cast throws InvalidCastException if source is not an ArrowHead.
            ArrowHead ah = (ArrowHead)source;
            entity.putDouble(ah.getLength(), "arrowHeadLength");
            entity.putDouble(ah.getWidth(), "width");
            entity.putInteger(ah.getArrowStyle(), "style");
        }

        public override Object importObject(RoseObject entity)
        {
            double length = entity.getDouble("arrowHeadLength");
            double width = entity.getDouble("width");
            // Style is read as an integer, matching the putInteger call in export.
            int arrowStyle = entity.getInteger("style");
            return new ArrowHead(length, width, arrowStyle);
        }

    }
}
