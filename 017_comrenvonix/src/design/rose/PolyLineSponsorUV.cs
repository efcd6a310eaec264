/*
 * Imports a PolyLineUV from a "polyline" entity. Export and point handling come from
 * PolyPointSponsorUV, which writes the same "points" list that is read here.
 */
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.geometry;
namespace com.renvonix.design.rose {
    public class PolyLineSponsorUV : PolyPointSponsorUV {
        [JavaFlags(0)]
        public PolyLineSponsorUV(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(PolyLineUV)), "polyline")
        {
        }

        [JavaFlags(0x14)]
        override public sealed object importObject(com.renvonix.rose.RoseObject entity) {
            com.renvonix.geometry.PolyLineUV polyLine = new com.renvonix.geometry.PolyLineUV();
            com.renvonix.rose.RoseAggregate aggregateCartesianPoints = entity.getAggregate("points");
            // The new polyline becomes the owner of each rebuilt point holder.
            addPointsToPolyPoint(polyLine, aggregateCartesianPoints);
            return polyLine;
        }
    }
}
