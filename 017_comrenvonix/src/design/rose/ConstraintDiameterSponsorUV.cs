/*
 * Writes and reads diameter constraints between UV figures. Export adds the diameter as a double
 * and the chirality help data after the common constraint attributes. The source is cast to
 * DCMConstraintCircularUV, so any subtype of it with getDiameter is written. Import builds a
 * DCMConstraintDiameterUV from the stored diameter with a null first argument, restores the start
 * and end help data in order, and queues the imported reference figures.
 */
using com.renvonix.constraint;
using com.renvonix.dcm;
using java.lang;

using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{ 
    public sealed class ConstraintDiameterSponsorUV : ConstraintSponsorUV
    {
        public ConstraintDiameterSponsorUV(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(IConstraintDiameterUV)), "ConstraintDiameterUV")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source); 
            DCMConstraintCircularUV constraint = (DCMConstraintCircularUV)source;
            entity.putDouble(constraint.getDiameter(), "diameter");
            writeChiralityHelpData(entity, constraint.getHelpData());
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            double diameter = entity.getDouble("diameter");
            DCMConstraintDiameterUV constraint = new DCMConstraintDiameterUV(null, diameter);
            Sequence chiralityHelpData = new Array();
            chiralityHelpData.add(getImportObject(entity.getObject("startHelpData")));
            chiralityHelpData.add(getImportObject(entity.getObject("endHelpData")));
            constraint.setHelpData(chiralityHelpData);
            constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));
            return constraint;
        }
    }
}
