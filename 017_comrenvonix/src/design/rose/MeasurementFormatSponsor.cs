/*
 * Converts a measurement format to and from an entity. The segment formats are written as an
 * aggregate of MeasurementSegmentFormat entities, together with the parenthesis flag, the national
 * standard and the prefix and suffix strings. Import creates an empty format and adds each
 * imported segment format. It then reads the strings with the codepage of the workspace being
 * converted.
 */
using com.ms.vjsharp.cor;
using java.util;
using java.lang;
using com.renvonix.rose;
using com.renvonix.engineering;
using com.ms.vjsharp.util;
using com.renvonix.utils;
namespace com.renvonix.design.rose
{
    public sealed class MeasurementFormatSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public MeasurementFormatSponsor(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(MeasurementFormat)), "MeasurementFormat")
        {
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            MeasurementFormat item = ((MeasurementFormat)(source));       
            entity.putAggregate(this.newExportAggregate("MeasurementSegmentFormat", item.getSegmentFormats()), "segmentFormats");
            entity.putBoolean(item.hasParenthesis(), "parenthesis");
            // The national standard is stored as a double; import converts it back to an int with
            // Utilities.doubleToInt.
            entity.putDouble(item.getNationalStandard(), "nationalStandard");
            entity.putString(item.getPrefixString(), "prefixString");
            entity.putString(item.getSuffixString(), "suffixString");
        }
        
        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            MeasurementFormat measureFormat = new MeasurementFormat();
            RoseAggregate aggregate = entity.getAggregate("segmentFormats");
            int n0 = aggregate.getCount();
            int counter0;

            // Segments are added in index order from 0. Each element must import as a
            // MeasurementSegmentFormat, or the cast fails.
            for (counter0 = 0; counter0 < n0; counter0++)
            {
                measureFormat.addSegmentFormat((MeasurementSegmentFormat)
                        this.getImportObject(aggregate.getObject(counter0)));
            }
            
            // The codepage is looked up once and used for both strings.
            int cp = this.getWorkspaceCodepage();

            measureFormat.setPrefixString(entity.getString("prefixString", cp));
            measureFormat.setSuffixString(entity.getString("suffixString", cp));
            measureFormat.setNationalStandard(Utilities.doubleToInt(entity.getDouble("nationalStandard")));
            measureFormat.setShowParenthesis(entity.getBoolean("parenthesis"));
            
            return measureFormat;
        }
        
        /// <summary>
        /// Finds the sponsor for the converter's root object. Only an EngineeringWorkspaceSponsor
        /// supplies a codepage; any other root, or no sponsor at all, gives 0.
        /// </summary>
        [JavaFlags(20)]
        public int getWorkspaceCodepage()
        {
            string root = this.getConverter().getRootObject();
            ConversionSponsor s = this.getConversionSponsor(root);

            int retval;
            if (s is EngineeringWorkspaceSponsor)
            {
                retval = ((EngineeringWorkspaceSponsor)s).getWorkspaceCodepage();
            }
            else
            {
                retval = 0;
            }

            return retval;
        }
    }
}
