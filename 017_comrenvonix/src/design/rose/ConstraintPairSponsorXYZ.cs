/*
 * Converts a paired constraint between 3D figures. Export writes the base geometries and context,
 * then the type, alignment and orientation, then the help data, and last the dimension's numeric
 * value. Import reads all of these back by name and passes the dimension value straight into the
 * constructor.
 */
using com.ms.vjsharp;
using java.lang;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.dcm;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
public class ConstraintPairSponsorXYZ : ConstraintSponsorXYZ
{

    public ConstraintPairSponsorXYZ(STEPConverter converter) : base(converter, Class.FromType(typeof(ConstraintPairXYZ)), "ConstraintPairXYZ")
    {
    }

    public override void exportObject(RoseObject entity, System.Object source)
    {
        base.exportObject(entity, source);
        DCMConstraintPairXYZ constraint = (DCMConstraintPairXYZ)source;
        entity.putInteger(constraint.getType(), "constraintType");
        entity.putInteger(constraint.getAlignment(), "alignment");
        entity.putInteger(constraint.getOrientation(), "orientation");

        writeChiralityHelpData(entity, constraint.getHelpData());

		// Only the dimension's value is stored; getDimension() must return an object here, or the
		// call fails with a null reference.
		entity.putDouble(constraint.getDimension().getValue(), "dimensionValue");
    }

    public override System.Object importObject(RoseObject entity)
    {
        int constraintType = entity.getInteger("constraintType");
        int alignment = entity.getInteger("alignment");
        int orientation = entity.getInteger("orientation");
		double dimensionValue = entity.getDouble("dimensionValue");

		DCMConstraintPairXYZ constraint = new DCMConstraintPairXYZ(null, constraintType, alignment, orientation, dimensionValue);

        // Start and end help data are added in that order to mirror positions 0 and 1 on export.
        Sequence helpData = new Array();
        helpData.add(getImportObject(entity.getObject("startHelpData")));
        helpData.add(getImportObject(entity.getObject("endHelpData")));

        constraint.setHelpData(helpData);
        constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));

        return constraint;
    }

}}
