/*
 * Converts a paired constraint between 2D figures whose kind is kept as an integer under
 * "constraintType". Export writes the base fields, that type and the help data; import reverses
 * the steps. The class is not sealed, so subclasses can reuse or extend both steps.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public class ConstraintPairSponsorUV : ConstraintSponsorUV
{

    public ConstraintPairSponsorUV(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.server.ConstraintPairUV)), "ConstraintPairUV")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        DCMConstraintPairUV constraint = (DCMConstraintPairUV)source;
        entity.putInteger(constraint.getType(), "constraintType");
        writeChiralityHelpData(entity, constraint.getHelpData());
    }

    public override System.Object importObject(RoseObject entity)
    {
        int constraintType = entity.getInteger("constraintType");
        // The third constructor argument is always 0.0 here, because export stores no value for
        // it.
        DCMConstraintPairUV constraint = new DCMConstraintPairUV(null, constraintType, 0.0);

        Sequence helpData = new Array();
        helpData.add(getImportObject(entity.getObject("startHelpData")));
        helpData.add(getImportObject(entity.getObject("endHelpData")));

        constraint.setHelpData(helpData);
        constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));

        return constraint;
    }

}}
