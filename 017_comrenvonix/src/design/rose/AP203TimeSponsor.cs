/*
 * Converts a Time to and from a local_time STEP entity by copying the hour, minute and second
 * components. The optional time zone is exported and imported as a separate referenced object.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.StepPDM;
using com.renvonix.utils;
using TimeZone = com.renvonix.design.StepPDM.TimeZone;

namespace com.renvonix.design.rose {    
    /**
     * The STEP LocalTime AP203Sponsor.
     *
     * @version 1.0 July 2002
     */
    public sealed class AP203TimeSponsor : ConversionSponsor {
        
        /**
         * Creates a new TimeSponsor
         */
        public AP203TimeSponsor(STEPConverter converter)
            :
            base(converter, java.lang.Class.FromType(typeof(Time)), "local_time") {
        }
        
        /**
         * Exports the Time as a RoseObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source) {
            Time t = (Time)source;
            entity.putInteger(t.getHour(), "hour_component");
            entity.putInteger(t.getMinute(), "minute_component");
            entity.putInteger(t.getSecond(), "second_component");
            // The zone attribute is written only when the time has a time zone.
            if (t.getTimeZone() != null) {
                entity.putObject(getExportObject(t.getTimeZone()), "zone");
            }
        }
        
        /**
         * Imports the Time as a ConvertableObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override object importObject(RoseObject entity) {
            int hour = entity.getInteger("hour_component");
            int minute = entity.getInteger("minute_component");
            int second = entity.getInteger("second_component");
            // A missing zone reference imports as a null time zone.
            RoseObject zone = entity.getObject("zone");
            TimeZone tz = null;
            if (zone != null) {
                tz = (TimeZone)getImportObject(zone);
            }
            
            // The constructor takes second, minute, hour, the reverse of the entity order:
            // hour_component 14, minute_component 5 and second_component 30 give new Time(30, 5,
            // 14, tz).
            Object obj = 
                new Time(second, minute, hour, tz);
            return obj;
        }
    }
}
