/*
 * Converts a smart pair constraint between 3D figures, which stores both its declared type and the
 * actual type it resolves to. Export writes the base fields, both types, the alignment and
 * orientation, then the help data. Import reads them back and builds the constraint typed as a
 * pair constraint, reusing the pair help-data and figure steps.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.constraint.server;
using com.renvonix.constraint;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public class ConstraintSmartPairSponsorXYZ : ConstraintSponsorXYZ
{

    public ConstraintSmartPairSponsorXYZ(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.IConstraintSmartPairXYZ)), "ConstraintSmartPairXYZ")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        DCMConstraintSmartPairXYZ constraint = (DCMConstraintSmartPairXYZ)source;
        entity.putInteger(constraint.getType(), "constraintType");
        entity.putInteger(constraint.getActualConstraintType(), "actualConstraintType");
        entity.putInteger(constraint.getAlignment(), "alignment");
        entity.putInteger(constraint.getOrientation(), "orientation");

        writeChiralityHelpData(entity, constraint.getHelpData());
    }

    public override System.Object importObject(RoseObject entity)
    {
        int constraintType = entity.getInteger("constraintType");
        int alignment = entity.getInteger("alignment");
        int orientation = entity.getInteger("orientation");

        // The constructor takes actualConstraintType before constraintType; both are plain
        // integers, so swapping them would compile yet invert their stored meaning. The trailing
        // 0.0 is fixed, because export writes no value for it.
        int actualConstraintType = entity.getInteger("actualConstraintType");
        DCMConstraintPairXYZ constraint = new DCMConstraintSmartPairXYZ(null, actualConstraintType, constraintType, alignment, orientation, 0.0);

        Sequence helpData = new Array();
        helpData.add(getImportObject(entity.getObject("startHelpData")));
        helpData.add(getImportObject(entity.getObject("endHelpData")));

        constraint.setHelpData(helpData);
        constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));

        return constraint;
    }

}}
