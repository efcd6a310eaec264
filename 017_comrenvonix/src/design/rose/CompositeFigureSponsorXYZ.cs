/*
 * Converts an XYZ composite figure to and from an entity whose figures attribute is an aggregate
 * of curve entities. Export hands the figure list to the curve conversion. Import collects the
 * converted curves into a sequence and builds a new CompositeFigureXYZ from it.
 */
using java.lang;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{ 
    public sealed class CompositeFigureSponsorXYZ : com.renvonix.rose.ConversionSponsor
    {
        public CompositeFigureSponsorXYZ(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(CompositeFigureXYZ)), "CompositeFigureXYZ")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            CompositeFigureXYZ compositeFigure = (CompositeFigureXYZ)source;
            entity.putAggregate(newExportAggregate("curve", compositeFigure.getFigures()), "figures");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            Sequence curveList = new Array();
            getImportAggregate(entity.getAggregate("figures"), curveList);
            return new CompositeFigureXYZ(curveList);
        }
    }
}
