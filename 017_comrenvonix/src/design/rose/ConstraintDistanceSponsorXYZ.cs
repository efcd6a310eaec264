/*
 * Converts a distance constraint between 3D figures to and from a stored entity. Export lets
 * ConstraintSponsorXYZ write the geometries and context, then adds the distance, alignment,
 * orientation and both half-space values, and then the two help-data objects. Import reads the
 * same attribute names back, builds the constraint, and attaches the help data and reference
 * figures.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public sealed class ConstraintDistanceSponsorXYZ : ConstraintSponsorXYZ
{

    public ConstraintDistanceSponsorXYZ(STEPConverter converter) : base(converter, Class.FromType(typeof(ConstraintDistanceXYZ)), "ConstraintDistanceXYZ")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        DCMConstraintDistanceXYZ constraint = (DCMConstraintDistanceXYZ)source;

        entity.putDouble(constraint.getDistance(), "distance");
        entity.putInteger(constraint.getAlignment(), "alignment");
        entity.putInteger(constraint.getOrientation(), "orientation");
        entity.putInteger(constraint.getFirstHalfspace(), "firstHalfSpace");
        entity.putInteger(constraint.getSecondHalfspace(), "secondHalfSpace");

        writeChiralityHelpData(entity, constraint.getHelpData());
    }

    public override System.Object importObject(RoseObject entity)
    {
        double distance = entity.getDouble("distance");
        int alignment = entity.getInteger("alignment");
        int orientation = entity.getInteger("orientation");
        int firstHalfspace = entity.getInteger("firstHalfSpace");
        int secondHalfspace = entity.getInteger("secondHalfSpace");

        // A negative stored half-space is raised to 0 before construction, so -1 becomes 0 while 2
        // passes through unchanged; the second value is treated the same way below.
        if (firstHalfspace < 0)
        {
            firstHalfspace = 0;
        }
        if (secondHalfspace < 0)
        {
            secondHalfspace = 0;
        }
        DCMConstraintDistanceXYZ constraint = new DCMConstraintDistanceXYZ(null, alignment, orientation, distance, firstHalfspace, secondHalfspace);

        // Start help data goes in first and end help data second, matching the indices 0 and 1
        // that writeChiralityHelpData reads on export.
        Sequence helpData = new Array();
        helpData.add(getImportObject(entity.getObject("startHelpData")));
        helpData.add(getImportObject(entity.getObject("endHelpData")));

        constraint.setHelpData(helpData);
        constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));

        return constraint;
    }

}}
