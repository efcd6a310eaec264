/*
 * Converts a measurement to and from an entity. The tolerance and the format are stored as
 * references to their own exported entities; the value, the override string and two override flags
 * are stored as scalars. Import resolves the format and tolerance first and builds the Measurement
 * from value, format and tolerance. It then restores the override text and flags.
 */
using com.ms.vjsharp.cor;
using java.util;
using java.lang;
using com.renvonix.rose;
using com.renvonix.engineering;
namespace com.renvonix.design.rose
{
    public sealed class MeasurementSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public MeasurementSponsor(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(Measurement)), "Measurement")
        {
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            Measurement measurement = ((Measurement)(source));
            entity.putObject(this.getExportObject(measurement.getTolerance()), 
                    "tolerance");
            entity.putObject(this.getExportObject(measurement.getFormat()), 
                    "measurementFormat");
            entity.putDouble(measurement.getValue(), "measurementValue");
            entity.putString(measurement.getOverrideString(), "overrideString");
            // importObject matches the attribute names spelled "Overriden" exactly, so both sides
            // must change together.
            entity.putBoolean(measurement.isDimensionFormatOverridden(), "isDimensionFormatOverriden");
            entity.putBoolean(measurement.getIsDimValueOverridden(), "isDimensionValueOverriden");
        }
        
        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            MeasurementFormat format = ((MeasurementFormat)(this.
                    getImportObject(entity.getObject("measurementFormat"))));
            double value1 = entity.getDouble("measurementValue");
            Tolerance tolerance1 = ((Tolerance)(this.getImportObject(
                    entity.getObject("tolerance"))));
            // The constructor takes value, format and tolerance in that order, which differs from
            // the order the attributes are read above.
            Measurement measurement = new Measurement(value1, format, tolerance1);
            measurement.setOverrideString(entity.getString("overrideString"));
            measurement.setDimensionFormatOverriden(entity.getBoolean("isDimensionFormatOverriden"));
            measurement.setIsDimValueOverridden(entity.getBoolean("isDimensionValueOverriden"));
            return measurement;
        }
    }
}
