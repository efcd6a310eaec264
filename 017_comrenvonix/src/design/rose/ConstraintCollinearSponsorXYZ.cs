/*
 * Writes and reads collinear constraints in XYZ space, which store their data as one
 * DCMConstraintPairXYZ under coincidentPair next to the common constraint attributes. Export
 * writes the pair through its own conversion. Import converts it back and builds a new collinear
 * constraint around it, without help data or reference figures.
 */
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using java.lang;


namespace com.renvonix.design.rose
{
    public sealed class ConstraintCollinearSponsorXYZ : ConstraintSponsorXYZ
    {
        public ConstraintCollinearSponsorXYZ(com.renvonix.rose.STEPConverter converter)
            : base(converter, Class.FromType(typeof(ConstraintCollinearXYZ)), "ConstraintCollinearXYZ")
        {
        }

        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            base.exportObject(entity, source);
            DCMConstraintCollinearXYZ constraint = (DCMConstraintCollinearXYZ)source;
            DCMConstraintPairXYZ pair = constraint.getPair();
            entity.putObject(getExportObject(pair), "coincidentPair");
        }

        public override object importObject(com.renvonix.rose.RoseObject entity)
        {
            DCMConstraintPairXYZ pair = (DCMConstraintPairXYZ)getImportObject(entity.getObject("coincidentPair"));
            DCMConstraintCollinearXYZ constraint = new DCMConstraintCollinearXYZ(pair);
            return constraint;
        }
    }
}
