/*
 * Converts a midpoint constraint between 2D figures, which carries no values of its own. Export
 * adds only the start and end help data after the base geometries and context.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.design.server;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public sealed class ConstraintMidPointSponsorUV : ConstraintSponsorUV
{

    public ConstraintMidPointSponsorUV(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.server.ConstraintMidPointUV)), "ConstraintMidPointUV")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        DCMConstraintMidPointUV constraint = (DCMConstraintMidPointUV)source;
        writeChiralityHelpData(entity, constraint.getHelpData());
    }

    public override System.Object importObject(RoseObject entity)
    {
        DCMConstraintMidPointUV constraint = new DCMConstraintMidPointUV(null);
        // Import rebuilds the two-element help-data sequence in start, end order so the positions
        // match what writeChiralityHelpData stored, then applies the geometries read back by the
        // base class.
        Sequence helpData = new Array();
        helpData.add(getImportObject(entity.getObject("startHelpData")));
        helpData.add(getImportObject(entity.getObject("endHelpData")));
        constraint.setHelpData(helpData);
        constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));
        return constraint;
    }

}}
