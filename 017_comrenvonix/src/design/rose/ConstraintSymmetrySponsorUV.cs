/*
 * Converts a symmetry constraint between 2D figures, which holds no values beyond its help data.
 * Export writes the base geometries and context and then the start and end help data.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.design.server;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public sealed class ConstraintSymmetrySponsorUV : ConstraintSponsorUV
{

    public ConstraintSymmetrySponsorUV(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.server.ConstraintSymmetryUV)), "ConstraintSymmetryUV")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        DCMConstraintSymmetryUV constraint = (DCMConstraintSymmetryUV)source;
        writeChiralityHelpData(entity, constraint.getHelpData());
    }

    public override System.Object importObject(RoseObject entity)
    {
        DCMConstraintSymmetryUV constraint = new DCMConstraintSymmetryUV(null);
        // Help data is rebuilt start first and end second, so it lines up with the indices 0 and 1
        // written on export, before the stored figures are applied.
        Sequence helpData = new Array();
        helpData.add(getImportObject(entity.getObject("startHelpData")));
        helpData.add(getImportObject(entity.getObject("endHelpData")));
        constraint.setHelpData(helpData);
        constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));
        return constraint;
    }

}}
