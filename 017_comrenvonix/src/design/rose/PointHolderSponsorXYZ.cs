/*
 * Converts a PointHolderXYZ to and from a STEP entity of the same name, storing only its point
 * under the "point" attribute. Export hands the point to the converter and stores the resulting
 * entity; import reads that entity back as a PointXYZ and wraps it in a new holder.
 */
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
namespace com.renvonix.design.rose {
    public sealed class PointHolderSponsorXYZ : com.renvonix.rose.ConversionSponsor {
        [JavaFlags(0)]
        public PointHolderSponsorXYZ(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(com.renvonix.geometry.PointHolderXYZ)), "PointHolderXYZ")
        {
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            com.renvonix.geometry.PointHolderXYZ pointHolder = (com.renvonix.geometry.PointHolderXYZ)source;
            entity.putObject(getExportObject(pointHolder.getPoint()), "point");
        }
        [JavaFlags(4)]
        override public object importObject(com.renvonix.rose.RoseObject entity) {
            com.renvonix.geometry.PointXYZ point = (com.renvonix.geometry.PointXYZ)getImportObject(entity.getObject("point"));
            // The constructor and setPoint both receive the same imported point, the same way
            // PointProducerXYZHelper rebuilds a holder.
            com.renvonix.geometry.PointHolderXYZ object_Renamed = new com.renvonix.geometry.PointHolderXYZ(point);
            object_Renamed.setPoint(point);
            return object_Renamed;
        }
    }
}
