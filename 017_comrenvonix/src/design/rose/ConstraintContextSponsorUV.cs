/*
 * Writes a UV constraint context as two aggregates, its constraints and its reference figures, but
 * creates no context on import. The contents are restored in doForceAssociation, which is given an
 * existing context, converts both aggregates and reapplies them together.
 */
using com.renvonix.constraint.server;
using java.lang;

using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{ 
    public class ConstraintContextSponsorUV : com.renvonix.rose.ConversionSponsor
    {
        public ConstraintContextSponsorUV(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(ConstraintContextUV)), "ConstraintContextUV")
        {
        }

        public override void doForceAssociation(com.renvonix.rose.RoseObject entity, object target)
        {
            ConstraintContextUV constraintContext = (ConstraintContextUV)target;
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
            ConstraintContextUV constraintContext = (ConstraintContextUV)source;
            entity.putAggregate(newExportAggregate("ConstraintUV", constraintContext.getConstraints()), "constraints");
            entity.putAggregate(newExportAggregate("ReferenceFigureUV", constraintContext.getReferenceFigures()), "figures");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            // No object is created here; the context is filled only through doForceAssociation on
            // a target supplied by the caller.
            return null;
        }
    }
}
