/*
 * Writes and reads angle constraints between UV figures. Export lets ConstraintSponsorUV write the
 * common attributes, then adds the angle object, the chirality help data and the integer angle
 * status. Import builds the constraint from the angle and status with a null first argument. It
 * then restores the two help-data objects and passes the imported reference figures to
 * preApplyReferenceFigures.
 */
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.geometry;
using java.lang;

using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{ 
    public sealed class ConstraintAngleSponsorUV : ConstraintSponsorUV
    {
        public ConstraintAngleSponsorUV(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(ConstraintAngleUV)), "ConstraintAngleUV")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source); 
            DCMConstraintAngleUV constraint = (DCMConstraintAngleUV)source;
            entity.putObject(getExportObject(constraint.getAngle()), "angle");
            writeChiralityHelpData(entity, constraint.getHelpData());
            entity.putInteger(constraint.getAngleStatus(), "angleStatus");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            AngleUV angle = (AngleUV)getImportObject(entity.getObject("angle"));
            int angleStatus = entity.getInteger("angleStatus");
            DCMConstraintAngleUV constraint = new DCMConstraintAngleUV(null, angle, angleStatus);
            Sequence chiralityHelpData = new Array();
            // Start help data is added before end help data, giving a two-element sequence in
            // start, end order.
            chiralityHelpData.add(this.getImportObject(entity.getObject("startHelpData")));
            chiralityHelpData.add(this.getImportObject(entity.getObject("endHelpData")));
            constraint.setHelpData(chiralityHelpData);
            constraint.preApplyReferenceFigures(this.getImportReferenceFigures(entity));
            return constraint;
        }
    }
}
