using System;
using com.renvonix.rose;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// One sponsor class serves both AxisUV and AxisXYZ; both write the same "axis1_placement"
    /// record.
    /// </summary>
    public sealed class AxisSponsor : ConversionSponsor
    {

        /// <summary>
        /// Private so that instances are made only through the two factories, each bound to one
        /// axis class.
        /// </summary>
        private AxisSponsor(STEPConverter converter, java.lang.Class sponsoredClass)
            : base(converter, sponsoredClass, "axis1_placement")
        {
        }
        ///<summary>
        ///  This static factory creates AxisSponsors for instances of AxisUV
        ///</summary>
        /// <param NAME="converter">the converter requesting the object
        ///</param>
        public static AxisSponsor newInstanceUV(STEPConverter converter)
        {
            return new AxisSponsor(converter, java.lang.Class.FromType(typeof(AxisUV)));
        }
        /// <summary>
        /// This static factory creates AxisSponsors for instances of AxisXYZ
        /// </summary>
        /// <param name="converter">The converter requesting the object</param>
        ///<returns>an AxisSponsor for instances of AxisXYZ
        ///</returns>
        public static AxisSponsor newInstanceXYZ(STEPConverter converter)
        {
            return new AxisSponsor(converter, java.lang.Class.FromType(typeof(AxisXYZ)));
        }

        /// <summary>
        ///  This method is used to export contents of the engine object to a RoseObject
        ///  The RoseObject is then written out to a file. In this case, this method is quite
        ///  trivial attribute setting
        /// </summary>
        /// <param name="entity">the rose file entity used to hold the exported object's attributes</param>
        /// <param name="source">the original object (i.e., AxisUV)</param>
        public override void exportObject(RoseObject entity, System.Object source)
        {

            // put the vector as the direction's direction_ratio

            RoseObject dir = entity.getOwnerRoseDesign().newInstance("direction", null);
            // The direction is stored as a separate direction entity holding a list of doubles,
            // not as a nested vector object.
            RoseAggregate aggreg = entity.getOwnerRoseDesign().newListAggregation("double");
            // Anything that is not an AxisXYZ is cast to AxisUV, so another type fails with a cast
            // exception.
            if (source is AxisXYZ)
            {

                AxisXYZ castObject = (AxisXYZ)source;

                // put the location in the entity
                entity.putObject(getExportObject(castObject.origin), "location");

                // The direction must be normalized(unit length)
                VectorXYZ axisDir = castObject.direction.normalize();


                // Three ratios are written for XYZ; import uses this count of 3 to tell the two
                // kinds apart.
                aggreg.addDouble(axisDir.x);
                aggreg.addDouble(axisDir.y);
                aggreg.addDouble(axisDir.z);
            }
            else
            {
                AxisUV castObject = (AxisUV)source;

                // put the location in the entity
                entity.putObject(getExportObject(castObject.origin), "location");

                // The direction must be normalized(unit length)
                VectorUV axisDir = castObject.direction.normalize();


                // Only two ratios are written for UV, e.g. direction (3, 4) is saved as 0.6, 0.8.
                aggreg.addDouble(axisDir.u);
                aggreg.addDouble(axisDir.v);

            }


            dir.putAggregate(aggreg, "direction_ratios");

            entity.putObject(dir, "axis");
        }


        /// <summary>
        /// This method is used to import the contents of a rose file into an
        /// axis engine object. Three direction ratios give an AxisXYZ, otherwise
        /// an AxisUV is created
        /// </summary>
        /// <param name="entity">the rose file entity used to hold the exported object's attributes</param>
        ///<returns>an Object (AxisXYZ or AxisUV) used within STEPConverter to collate objects being 
        ///imported
        ///</returns>
        public override System.Object importObject(RoseObject entity)
        {
            RoseObject axis = entity.getObject("axis");
            RoseAggregate aggreg = axis.getAggregate("direction_ratios");

            // A count of 3 gives an AxisXYZ; any other count is read as UV and expects at least
            // two entries.
            if (aggreg.getCount() == 3)
            {
                double x = aggreg.getDouble(0);
                double y = aggreg.getDouble(1);
                double z = aggreg.getDouble(2);
                PointXYZ location = (PointXYZ)getImportObject(entity.getObject("location"));
                // The stored ratios are used as they are; they were normalized when written.
                return new AxisXYZ(location, new VectorXYZ(x, y, z));
            }
            else
            {
                double u = aggreg.getDouble(0);
                double v = aggreg.getDouble(1);
                PointUV location = (PointUV)getImportObject(entity.getObject("location"));
                return new AxisUV(location, new VectorUV(u, v));
            }

        }
    }
}
