/*
 * Converts between an IVectorHolderXYZ and a "VectorHolderXYZ" entity with one attribute,
 * "VectorHolder", which holds the exported vector. Export casts the source to VectorHolderXYZ and
 * passes its vector to the converter. Import reads that vector back and wraps it in a new holder.
 */
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.design.rose
{
    public sealed class VectorHolderSponsorXYZ : ConversionSponsor
    {
        [JavaFlags(0)]
        public VectorHolderSponsorXYZ(STEPConverter converter)
            : base(converter, Class.FromType(typeof(IVectorHolderXYZ)), "VectorHolderXYZ")
        {
        }
      
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            VectorHolderXYZ holder = (VectorHolderXYZ)source;
            entity.putObject(getExportObject(holder.getVector()), "VectorHolder");
        }
      
        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            VectorXYZ vectorXYZ = (VectorXYZ)getImportObject(entity.getObject("VectorHolder"));
            VectorHolderXYZ holder = new VectorHolderXYZ(vectorXYZ);
            return holder;
        }
    }
}
