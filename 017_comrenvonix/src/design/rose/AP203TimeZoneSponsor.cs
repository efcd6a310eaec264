/*
 * Converts a TimeZone to and from a coordinated_universal_time_offset STEP entity by copying its
 * hour offset, minute offset and sense, one attribute each, in both directions.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.StepPDM;
using TimeZone = com.renvonix.design.StepPDM.TimeZone;

namespace com.renvonix.design.rose {    
    /**
     * The STEP CoordinatedUniversalTimeOffset AP203Sponsor.
     *
     * @version 1.0 July 2002
     */
    public sealed class AP203TimeZoneSponsor : ConversionSponsor {
        
        /**
         * Creates a new TimeZoneSponsor
         */
        public AP203TimeZoneSponsor(STEPConverter converter)
            :
            base(converter, java.lang.Class.FromType(typeof(TimeZone)), "coordinated_universal_time_offset") {
        }
        
        /**
         * Exports the TimeZone as a RoseObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source) {
            TimeZone tz = (TimeZone)source;
            // An offset of 5 hours 30 minutes is written as hour_offset 5 and minute_offset 30,
            // and the sense string goes to its own attribute.
            entity.putInteger(tz.getHourOffset(), "hour_offset");
            entity.putInteger(tz.getMinuteOffset(), "minute_offset");
            entity.putString(tz.getSense(), "sense");
        }
        
        /**
         * Imports the TimeZone as a ConvertableObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override object importObject(RoseObject entity) {
            int hourOffset = entity.getInteger("hour_offset");
            int minuteOffset = entity.getInteger("minute_offset");
            String sense = entity.getString("sense");
            
            // The three values read above go straight into the constructor in the same order, so
            // hour_offset 5 and minute_offset 30 give new TimeZone(5, 30, sense).
            Object obj = 
                new TimeZone(hourOffset, minuteOffset, sense);
            return obj;
        }
    }
}
