/*
 * Shared base class for circular XYZ constraint sponsors. Export adds the chirality help data
 * after the common constraint attributes. Import works as a template: the subclass builds the
 * concrete constraint through getCircularConstraint. This class then attaches the start and end
 * help data in that order and the imported reference figures, so subclasses only read their own
 * attributes.
 */
using com.renvonix.dcm;
using java.lang;

using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
    public abstract class ConstraintCircularSponsorXYZ : ConstraintSponsorXYZ
    {
        /// <summary>
        /// Called at the start of importObject. The returned constraint immediately receives help
        /// data and reference figures, so it must not be null.
        /// </summary>
        public abstract DCMConstraintCircularXYZ getCircularConstraint(com.renvonix.rose.RoseObject entity);

        public ConstraintCircularSponsorXYZ(com.renvonix.rose.STEPConverter converter, Class converterClass, string entityName)
            : base(converter, converterClass, entityName)
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source);
            DCMConstraintCircularXYZ constraint = (DCMConstraintCircularXYZ)source;
            writeChiralityHelpData(entity, constraint.getHelpData());
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            DCMConstraintCircularXYZ constraint = getCircularConstraint(entity);
            Sequence chiralityHelpData = new Array();
            chiralityHelpData.add(getImportObject(entity.getObject("startHelpData")));
            chiralityHelpData.add(getImportObject(entity.getObject("endHelpData")));
            constraint.setHelpData(chiralityHelpData);
            constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));
            return constraint;
        }
    }
}
