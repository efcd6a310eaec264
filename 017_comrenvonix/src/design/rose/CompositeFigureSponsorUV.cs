/*
 * Converts a UV composite figure to and from an entity whose figures attribute is an aggregate of
 * curve entities. Export hands the figure list to the curve conversion. Import collects the
 * converted curves into a sequence and builds a new CompositeFigureUV from it.
 */
using com.renvonix.geometry;
using java.lang;


using com.fenvovio.jgl;


namespace com.renvonix.design.rose
{ 
    public sealed class CompositeFigureSponsorUV : com.renvonix.rose.ConversionSponsor
    {
        public CompositeFigureSponsorUV(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(CompositeFigureUV)), "CompositeFigureUV")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            CompositeFigureUV compositeFigure = (CompositeFigureUV)source;
            entity.putAggregate(newExportAggregate("curve", compositeFigure.getFigures()), "figures");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            Sequence curveList = new Array();
            getImportAggregate(entity.getAggregate("figures"), curveList);
            return new CompositeFigureUV(curveList);
        }
    }
}
