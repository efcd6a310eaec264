/*
 * Converts PointXYZ and PointUV values to and from the STEP "cartesian_point" entity, whose
 * "coordinates" list holds the doubles. The private constructor is reached through two factories,
 * one for each sponsored class. Both share the same entity name, so on import the kind of point is
 * recovered from the coordinate count.
 */
using System;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.rose {
    public sealed class PointSponsor : com.renvonix.rose.ConversionSponsor {
        private PointSponsor(STEPConverter converter, java.lang.Class sponsoredClass)
            : base(converter, sponsoredClass, "cartesian_point")
        {
        }
        public static PointSponsor newInstanceUV(STEPConverter converter) {
            return new PointSponsor(converter, java.lang.Class.FromType(typeof(PointUV)));
        }
        public static PointSponsor newInstanceXYZ(STEPConverter converter) {
            return new PointSponsor(converter, java.lang.Class.FromType(typeof(PointXYZ)));
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            com.renvonix.rose.RoseAggregate aggregate = entity.getOwnerRoseDesign().newListAggregation("double");
            // Anything that is not a PointXYZ is cast to PointUV, so a value of any other type
            // fails at that cast.
            if (source is PointXYZ) {
                PointXYZ point = (PointXYZ)source;
                aggregate.addDouble(point.x);
                aggregate.addDouble(point.y);
                aggregate.addDouble(point.z);
            } else {
                PointUV point = (PointUV)source;
                aggregate.addDouble(point.u);
                aggregate.addDouble(point.v);
            }
            entity.putAggregate(aggregate, "coordinates");
        }
        [JavaFlags(4)]
        override public object importObject(com.renvonix.rose.RoseObject entity) {
            com.renvonix.rose.RoseAggregate aggregate = entity.getAggregate("coordinates");
            Object result;
            // Three values give a PointXYZ, and any other count gives a PointUV built from the
            // first two. For example, [1.0, 2.0, 3.0] imports as PointXYZ(1, 2, 3) and [4.0, 5.0]
            // as PointUV(4, 5).
            if (aggregate.getCount() == 3) {
                result = new PointXYZ(aggregate.getDouble(0), aggregate.getDouble(1), aggregate.getDouble(2));
            } else {
                result = new PointUV(aggregate.getDouble(0), aggregate.getDouble(1));
            }
            return result;
        }
    }
}
