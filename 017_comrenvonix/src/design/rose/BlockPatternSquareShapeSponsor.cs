/*
 * Converts a SquareShape to and from a Rose entity holding its side length, offset type, angle and
 * origin. Angle and origin are exported and imported as separate objects through the sponsor's
 * getExportObject and getImportObject.
 */
using System;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose
{
    public class BlockPatternSquareShapeSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public BlockPatternSquareShapeSponsor(STEPConverter converter) 
        : 
        base(converter, 
        java.lang.Class.FromType(typeof(SquareShape)), 
        "SquareShape")
        {
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, Object source) 
        {
            SquareShape shape = ((SquareShape)(source));
            entity.putDouble(shape.getSide(), "side");
            entity.putInteger(shape.getOffsetType(), "offsetType");
            entity.putObject(this.getExportObject(shape.getAngle()), "shapeAngle");
            entity.putObject(this.getExportObject(shape.getShapeOrigin()), "shapeOrigin");
        }
        
        /// <summary>
        /// The attribute names must match those written in exportObject. The constructor takes
        /// origin, angle, offsetType and side, an order different from the write order.
        /// </summary>
        [JavaFlags(4)]
        public override Object importObject(RoseObject entity) 
        {
            double side = entity.getDouble("side");
            int offsetType = entity.getInteger("offsetType");
            AngleUV angle = ((AngleUV)(this.getImportObject(entity.getObject("shapeAngle"))));
            PointUV origin = ((PointUV)(this.getImportObject(entity.getObject("shapeOrigin"))));
            return new SquareShape(origin, angle, offsetType, side);
        }
    }
}
