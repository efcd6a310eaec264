/*
 * Base class for XYZ poly-point sponsors. Export writes the points as a "polyPoints" list of
 * cartesian_point entities, and getImportedPoints reads that list back in order for subclass
 * import code.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose {
    public abstract class PolyPointSponsorXYZ : com.renvonix.rose.ConversionSponsor {
        [JavaFlags(0)]
        public PolyPointSponsorXYZ(STEPConverter converter, java.lang.Class sponsorClass, String entityName)
            : base(converter, sponsorClass, entityName)
        {
        }
        [JavaFlags(4)]
        override public void exportObject(RoseObject entity, object source) {
            com.renvonix.geometry.PolyPointXYZ polyPoint = (com.renvonix.geometry.PolyPointXYZ)source;
            // The attribute name is "polyPoints", unlike "points" in the UV base, so the two
            // formats cannot be swapped for each other.
            entity.putAggregate(newExportAggregate("cartesian_point", polyPoint.getPoints()), "polyPoints");
        }
        [JavaFlags(0x14)]
        public Sequence getImportedPoints(RoseObject entity) {
            RoseAggregate aggregateOfCartesianPoints = entity.getAggregate("polyPoints");
            int size = aggregateOfCartesianPoints.getCount();
            Sequence points = new com.fenvovio.jgl.Array();
            // Each entry is converted by getImportObject and added in list order; a list with zero
            // entries gives an empty sequence.
            for (int i = 0; (i < size); i = i + 1) {
                points.add((com.renvonix.geometry.PointXYZ)getImportObject(aggregateOfCartesianPoints.getObject(i)));
            }
            return points;
        }
    }
}
