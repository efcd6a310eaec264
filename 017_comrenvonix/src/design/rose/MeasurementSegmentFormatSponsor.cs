/*
 * Converts one measurement segment format to and from an entity with thirteen scalar attributes:
 * flags, conversion factors, precisions, segment type, national standard, trailing-zero status and
 * three strings. Import reads them all back in a single constructor call and decodes the strings
 * with the workspace codepage.
 */
using com.ms.vjsharp.cor;
using java.util;
using java.lang;
using com.renvonix.rose;
using com.renvonix.engineering;

namespace com.renvonix.design.rose
{
    public sealed class MeasurementSegmentFormatSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public MeasurementSegmentFormatSponsor(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(MeasurementSegmentFormat)), "MeasurementSegmentFormat")
        {
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            MeasurementSegmentFormat format = ((MeasurementSegmentFormat)(
                    source));
            entity.putDouble(format.getConversionFactor(), "conversionFactor");
            entity.putBoolean(format.hasParenthesis(), "parenthesis");
            entity.putBoolean(format.isRounding(), "rounding");
            // Unlike in MeasurementFormatSponsor, the national standard here is an integer
            // attribute.
            entity.putInteger(format.getNationalStandard(), "nationalStandard");
            entity.putString(format.getPrefixString(), "prefixString");
            entity.putString(format.getSuffixString(), "suffixString");
            entity.putString(format.getUnitString(), "unitString");
            entity.putInteger(format.getLeadingPrecision(), "leadingPrecision");
            entity.putInteger(format.getTrailingPrecision(), "trailingPrecision");
            // The segment type is written through getIntSegmentType, so the entity holds its
            // integer form.
            entity.putInteger(format.getIntSegmentType(), "segmentType");
            entity.putDouble(format.getDisplayUnitConversionFactor(), "displayUnitConversionFactor");
            entity.putInteger(format.getTrailingZerosStatus(), "trailingZerosStatus");
            entity.putBoolean(format.getShowLeadingZero(), "showLeadingZero");
        }
        
        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {

            int cp = this.getWorkspaceCodepage();

            // Constructor arguments are grouped by type, not in export order: three booleans, two
            // doubles, five integers, then three strings. The integers run segmentType,
            // leadingPrecision, nationalStandard, trailingPrecision, trailingZerosStatus. Swapping
            // two arguments of the same type still compiles but mixes up the values.
            object id = new MeasurementSegmentFormat(entity.getBoolean("parenthesis"), entity.getBoolean("rounding"), entity.getBoolean("showLeadingZero"), entity.getDouble("conversionFactor"), entity.getDouble("displayUnitConversionFactor"), entity.getInteger("segmentType"), entity.getInteger("leadingPrecision"), entity.getInteger("nationalStandard"), entity.getInteger("trailingPrecision"), entity.getInteger("trailingZerosStatus"), entity.getString("prefixString", cp), entity.getString("suffixString", cp), entity.getString("unitString", cp));
            
            return id;
        }
        
        /// <summary>
        /// Same lookup as in MeasurementFormatSponsor: the root object's sponsor gives the codepage
        /// only when it is an EngineeringWorkspaceSponsor; otherwise the result is 0.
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
