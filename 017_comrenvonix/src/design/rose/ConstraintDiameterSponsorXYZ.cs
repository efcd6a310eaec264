/*
 * Diameter variant of the circular XYZ sponsor. Export adds the diameter as a double after the
 * base writes the common attributes and help data. getCircularConstraint reads that double back
 * into a new DCMConstraintDiameterXYZ with a null first argument, and the inherited importObject
 * then attaches the help data and reference figures.
 */
using com.renvonix.constraint;
using com.renvonix.dcm;
using java.lang;

namespace com.renvonix.design.rose
{ 
    public sealed class ConstraintDiameterSponsorXYZ : ConstraintCircularSponsorXYZ
    {
        public ConstraintDiameterSponsorXYZ(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(IConstraintDiameterXYZ)), "ConstraintDiameterXYZ")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source);
            DCMConstraintDiameterXYZ constraint = (DCMConstraintDiameterXYZ)source;
            entity.putDouble(constraint.getDiameter(), "diameter");
        }

        public override DCMConstraintCircularXYZ getCircularConstraint(com.renvonix.rose.RoseObject entity)
        {
            double diameter = entity.getDouble("diameter");
            DCMConstraintDiameterXYZ constraint = new DCMConstraintDiameterXYZ(null, diameter);
            return constraint;
        }
    }
}
