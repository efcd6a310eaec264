/*
 * Writes and reads angle constraints in XYZ space, which carry only the common constraint
 * attributes plus one object under anglePair. Export stores the exported value of getAngle there.
 * Import converts it back as a DCMConstraintPairXYZ and wraps it in a new angle constraint, and no
 * help data or reference figures are handled.
 */
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using java.lang;

namespace com.renvonix.design.rose
{ 
    public sealed class ConstraintAngleSponsorXYZ : ConstraintSponsorXYZ
    {
        public ConstraintAngleSponsorXYZ(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(ConstraintAngleXYZ)), "ConstraintAngleXYZ")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source);
            DCMConstraintAngleXYZ constraint = (DCMConstraintAngleXYZ)source;
            entity.putObject(getExportObject(constraint.getAngle()), "anglePair");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            DCMConstraintPairXYZ pair = (DCMConstraintPairXYZ)getImportObject(entity.getObject("anglePair"));
            DCMConstraintAngleXYZ constraint = new DCMConstraintAngleXYZ(pair);
            return constraint;
        }
    }
}
