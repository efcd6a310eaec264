/*
 * Writes and reads collinear constraints between UV figures. Beyond the common attributes written
 * by ConstraintSponsorUV, the only data is the chirality help data. Import creates the constraint
 * with a null argument and sets a two-element help-data sequence read from startHelpData, then
 * endHelpData.
 */
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using java.lang;

using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{ 
    public sealed class ConstraintCollinearSponsorUV : ConstraintSponsorUV
    {
        public ConstraintCollinearSponsorUV(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(ConstraintCollinearUV)), "ConstraintCollinearUV")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source); 
            DCMConstraintCollinearUV constraint = (DCMConstraintCollinearUV)source;
            writeChiralityHelpData(entity, constraint.getHelpData());
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            DCMConstraintCollinearUV constraint = new DCMConstraintCollinearUV(null);
            Sequence chiralityHelpData = new Array();
            chiralityHelpData.add(getImportObject(entity.getObject("startHelpData")));
            chiralityHelpData.add(getImportObject(entity.getObject("endHelpData")));
            constraint.setHelpData(chiralityHelpData);
            // Reference figures are applied last, after the help data is in place on the
            // constraint.
            constraint.preApplyReferenceFigures(this.getImportReferenceFigures(entity));
            return constraint;
        }
    }
}
