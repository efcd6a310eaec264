/*
 * Writes and reads direction constraints in XYZ space as two referenced objects next to the common
 * constraint attributes: the direction axis under directionAxis and a pair under coincidentPair.
 * Import converts both back and passes them to the constructor, axis first, without help data or
 * reference figures. The axis must import as an IReferenceAxisXYZ and the pair as a
 * DCMConstraintPairXYZ, or the casts fail.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using java.lang;

namespace com.renvonix.design.rose
{ 
    public sealed class ConstraintDirectionSponsorXYZ : ConstraintSponsorXYZ
    {
        public ConstraintDirectionSponsorXYZ(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(ConstraintDirectionXYZ)), "ConstraintDirectionXYZ")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source); 
            DCMConstraintDirectionXYZ constraint = (DCMConstraintDirectionXYZ)source;
            entity.putObject(getExportObject(constraint.getDirectionAxis()), "directionAxis");
            entity.putObject(getExportObject(constraint.getPair()), "coincidentPair");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            IReferenceAxisXYZ directionAxis = (IReferenceAxisXYZ)getImportObject(entity.getObject("directionAxis"));
            DCMConstraintPairXYZ pair = (DCMConstraintPairXYZ)getImportObject(entity.getObject("coincidentPair"));
            DCMConstraintDirectionXYZ constraint = new DCMConstraintDirectionXYZ(directionAxis, pair);
            return constraint;
        }
    }
}
