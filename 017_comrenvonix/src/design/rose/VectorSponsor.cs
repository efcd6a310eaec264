/*
 * Writes a vector as a magnitude plus a normalized direction, and reads it back by scaling the
 * direction by that magnitude. One class serves both VectorUV and VectorXYZ. The two factory
 * methods differ only in the class they sponsor, and both use the entity name "vector".
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.design.rose
{
    public sealed class VectorSponsor : ConversionSponsor
    {
        private VectorSponsor(STEPConverter converter, Class sponsoredClass)
            : base(converter, sponsoredClass, "vector")
        {
        }
      
        public static VectorSponsor newInstanceUV(STEPConverter converter)
        {
            return new VectorSponsor(converter, Class.FromType(typeof(VectorUV)));
        }
      
        public static VectorSponsor newInstanceXYZ(STEPConverter converter)
        {
            return new VectorSponsor(converter, Class.FromType(typeof(VectorXYZ)));
        }

        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            double m;
            RoseObject direction = entity.getOwnerRoseDesign().newInstance("direction", null);
            RoseAggregate dirRatios = entity.getOwnerRoseDesign().newListAggregation("double");
            // Any source that is not a VectorXYZ is cast to VectorUV, which gives two direction
            // ratios instead of three.
            if(source is VectorXYZ)
            {
                VectorXYZ v = (VectorXYZ)source;
                // The length is taken before normalizing. For (3,4,0) the magnitude is 5 and the
                // ratios are 0.6, 0.8 and 0.
                m = v.getLength();
                v = v.normalize();
                dirRatios.addDouble(v.x);
                dirRatios.addDouble(v.y);
                dirRatios.addDouble(v.z);
            }
            else
            {
                VectorUV v = (VectorUV)source;
                m = v.getLength();
                v = v.normalize();
                dirRatios.addDouble(v.u);
                dirRatios.addDouble(v.v);
            }
        
            direction.putAggregate(dirRatios, "direction_ratios");
            entity.putObject(direction, "orientation");
            entity.putDouble(m, "magnitude");
        }

        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            double magnitude = entity.getDouble("magnitude");
            RoseObject dir = entity.getObject("orientation");
            RoseAggregate dirRatios = dir.getAggregate("direction_ratios");
            // The ratio count picks the type: three ratios give a VectorXYZ, and any other count
            // gives a VectorUV built from the first two. In the example above, 5 × 0.6 and 5 × 0.8
            // restore (3,4,0).
            if(dirRatios.getCount() == 3)
            {
                double x = magnitude * dirRatios.getDouble(0);
                double y = magnitude * dirRatios.getDouble(1);
                double z = magnitude * dirRatios.getDouble(2);
                return new VectorXYZ(x, y, z);
            }
            else
            {
                double u = magnitude * dirRatios.getDouble(0);
                double v = magnitude * dirRatios.getDouble(1);
                return new VectorUV(u, v);
            }
        }
    }
}
