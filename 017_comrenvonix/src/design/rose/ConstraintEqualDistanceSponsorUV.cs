/*
 * Converts an equal-distance constraint between 2D figures to and from an entity. Export writes
 * the base geometries and context, the figures-type integer, and the start and end help data;
 * import reads them back into a new constraint.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.design.server;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public sealed class ConstraintEqualDistanceSponsorUV : ConstraintSponsorUV
{

    public ConstraintEqualDistanceSponsorUV(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.server.ConstraintEqualDistanceUV)), "ConstraintEqualDistanceUV")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        DCMConstraintEqualDistanceUV constraint = (DCMConstraintEqualDistanceUV)source;
        entity.putInteger(constraint.getFiguresType(), "figuresType");
        writeChiralityHelpData(entity, constraint.getHelpData());
    }

    public override System.Object importObject(RoseObject entity)
    {
        int figuresType = entity.getInteger("figuresType");
        // Help data must be rebuilt as start then end, the same positions 0 and 1 used when
        // writing, before the reference figures are applied below.
        Sequence helpData = new Array();
        helpData.add(getImportObject(entity.getObject("startHelpData")));
        helpData.add(getImportObject(entity.getObject("endHelpData")));
        DCMConstraintEqualDistanceUV constraint = new DCMConstraintEqualDistanceUV(null, figuresType);
        constraint.setHelpData(helpData);
        constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));
        return constraint;
    }

}}
