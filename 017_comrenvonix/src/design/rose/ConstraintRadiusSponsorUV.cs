/*
 * Converts a radius constraint on a 2D figure. Export writes the base geometries and context, the
 * radius, and the start and end help data. Import builds a radius constraint from the stored
 * radius and restores the help data and reference figures.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.constraint.server;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public sealed class ConstraintRadiusSponsorUV : ConstraintSponsorUV
{

    public ConstraintRadiusSponsorUV(STEPConverter converter) : base(converter, Class.FromType(typeof(com.renvonix.constraint.IConstraintRadiusUV)), "ConstraintRadiusUV")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        // The source is cast to the circular constraint type, so any circular constraint that
        // reaches this sponsor has its radius exported the same way.
        DCMConstraintCircularUV constraint = (DCMConstraintCircularUV)source;
        entity.putDouble(constraint.getRadius(), "radius");
        writeChiralityHelpData(entity, constraint.getHelpData());
    }

    public override System.Object importObject(RoseObject entity)
    {
        double radius = entity.getDouble("radius");
        DCMConstraintRadiusUV constraint = new DCMConstraintRadiusUV(null, radius);
        Sequence helpData = new Array();
        helpData.add(getImportObject(entity.getObject("startHelpData")));
        helpData.add(getImportObject(entity.getObject("endHelpData")));
        constraint.setHelpData(helpData);
        constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));
        return constraint;
    }

}}
