/*
 * Writes and reads distance constraints between UV figures. After the common constraint
 * attributes, it writes the distance as a double, an optional direction vector and the chirality
 * help data. Import chooses the constructor by whether a direction was stored, then restores help
 * data and reference figures the same way as the other UV constraint sponsors.
 */
using com.renvonix.dcm;
using com.renvonix.geometry;
using java.lang;

using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
    public sealed class ConstraintDistanceSponsorUV : ConstraintSponsorUV
    {
        public ConstraintDistanceSponsorUV(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(com.renvonix.constraint.server.ConstraintDistanceUV)), "ConstraintDistanceUV")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source); 
            DCMConstraintDistanceUV constraint = (DCMConstraintDistanceUV)source;
            entity.putDouble(constraint.getDistance(), "distance");
            entity.putObject(getExportObject(constraint.getDirection()), "direction");
            writeChiralityHelpData(entity, constraint.getHelpData());
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            double distance = entity.getDouble("distance");
            VectorUV direction = (VectorUV)getImportObject(entity.getObject("direction"));
            DCMConstraintDistanceUV constraint;
            // A null direction selects the distance-only constructor; otherwise the direction is
            // passed along with a constant 1.
            if (direction == null)
            {
                constraint = new DCMConstraintDistanceUV(null, distance);
            }
            else
            {
                constraint = new DCMConstraintDistanceUV(null, distance, direction, 1);
            }
            // Start help data comes before end help data, giving a two-element sequence in start,
            // end order.
            Sequence chiralityHelpData = new Array();
            chiralityHelpData.add(getImportObject(entity.getObject("startHelpData")));
            chiralityHelpData.add(getImportObject(entity.getObject("endHelpData")));
            constraint.setHelpData(chiralityHelpData);
            constraint.preApplyReferenceFigures(getImportReferenceFigures(entity));
            return constraint;
        }
    }
}
