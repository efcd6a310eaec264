/*
 * Writes an XYZ constraint context as two aggregates, its constraints and its reference figures,
 * but creates no context on import. The contents are restored in doForceAssociation, which is
 * given an existing context, converts both aggregates and reapplies them together.
 */
using com.renvonix.constraint.server;
using java.lang;

using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{ 
    public class ConstraintContextSponsorXYZ : com.renvonix.rose.ConversionSponsor
    {
        public ConstraintContextSponsorXYZ(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(ConstraintContextXYZ)), "ConstraintContextXYZ")
        {
        }

        public override void doForceAssociation(com.renvonix.rose.RoseObject entity, object target)
        {
            ConstraintContextXYZ constraintContext = (ConstraintContextXYZ)target;
            Sequence deferredFigures = new Array();
            Sequence deferredConstraints = new Array();
            getImportAggregate(entity.getAggregate("figures"), deferredFigures);
            getImportAggregate(entity.getAggregate("constraints"), deferredConstraints);
            // Figures and constraints are both fully converted before reApplyAll runs, so the
            // context receives them in a single call.
            constraintContext.reApplyAll(deferredFigures, deferredConstraints);
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            ConstraintContextXYZ constraintContext = (ConstraintContextXYZ)source;
            entity.putAggregate(newExportAggregate("ConstraintXYZ", constraintContext.getConstraints()), "constraints");
            entity.putAggregate(newExportAggregate("ReferenceFigureXYZ", constraintContext.getReferenceFigures()), "figures");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            // No object is created here; the context is filled only through doForceAssociation on
            // a target supplied by the caller.
            return null;
        }
    }
}
