/*
 * Describes volume units as labels paired with factors relative to millimetres, for use by the
 * shared DelimiterSet logic. The unit table is built once, on the first call to
 * getDelimiterEntries, held in a static field and reused by every instance. Each constructor call
 * starts the base with millimetres and then applies the requested default unit. DEFAULT_SET is the
 * shared millimetre instance that getDefaultSet hands back.
 */
using System;
using com.renvonix.engineering;
namespace com.renvonix.engineering
{
    
    
    public class VolumeDelimiterSet : DelimiterSet
    {

        /// <summary>
        /// Static and so shared by all instances; it stays null until getDelimiterEntries first
        /// fills it.
        /// </summary>
        private static com.renvonix.engineering.DelimiterSet.DelimiterEntry[] unitTable;
        
        /// <summary>
        /// Created during type initialisation, so it exists before any caller can ask getDefaultSet
        /// for it.
        /// </summary>
        public static readonly VolumeDelimiterSet DEFAULT_SET = new VolumeDelimiterSet(DelimiterSet.MILLIMETERS_STRING);
        
        public VolumeDelimiterSet(String defaultUnitString) : 
                base(DelimiterSet.MILLIMETERS_STRING)
        {
            // Applied after the base constructor, so a non-millimetre default replaces the
            // millimetre one passed to base.
            resetDelimiters(defaultUnitString);
        }
        
        public override com.renvonix.engineering.DelimiterSet copy()
        {
            // Only the default unit string carries over to the new set; its table is still the
            // shared static one.
            return new VolumeDelimiterSet(this.getDefaultUnitString());
        }
        
        public override com.renvonix.engineering.DelimiterSet getDefaultSet()
        {
            return VolumeDelimiterSet.DEFAULT_SET;
        }
        
        public override com.renvonix.engineering.DelimiterSet.DelimiterEntry[] getDelimiterEntries()
        {
            // Later calls skip this branch and return the same array, so changes to the returned
            // entries are seen by every instance.
            if ((VolumeDelimiterSet.unitTable == null))
            {
                // Nineteen slots, one per label; several labels share a factor.
                com.renvonix.engineering.DelimiterSet.DelimiterEntry[] entries = new com.renvonix.engineering.DelimiterSet.DelimiterEntry[19];
                // The base unit has factor 1.0. The other factors are the cube of that unit's
                // length in millimetres.
                entries[0] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_MM_1"), 1.0, -1);
                // 10 mm cubed is 10 × 10 × 10 = 1000.
                entries[1] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_CM_1"), 1000.0, -1);
                entries[2] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_DECIMETERS"), 1000000.0, -1);
                entries[3] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_METERS_1"), 1000000000.0, -1);
                entries[4] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_DEKAMETER_2"), 1000000000000.0, -1);
                entries[5] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_HECTOMETERS_2"), 1E+15, -1);
                entries[6] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_KM_1"), 1E+18, -1);
                // 1e-6 mm cubed gives about 1e-18, so this unit is far below the base.
                entries[7] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_NANOMETER"), 9.99999999999999917E-19, -1);
                entries[8] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_NAUTICAL_MILES"), 6.352182208E+18, -1);
                // 914.4 mm cubed is 764554857.984.
                entries[9] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_YARDS"), 764554857.984, -1);
                entries[10] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_FURLONG"), 8.140980127813632E+15, -1);
                entries[11] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_FT_1"), 28316846.5920000002, -1);
                // Same factor as the entry before it, so either label gives the same volume.
                entries[12] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_FOOT"), 28316846.5920000002, -1);
                // A fixed, non-localized label with the same factor, so it does not vary with the
                // locale.
                entries[13] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.engineering.DelimiterSet.STANDARD_FEET_STRING, 28316846.5920000002, -1);
                // 25.4 mm cubed is 16387.064.
                entries[14] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_INCHES"), 16387.0640000000003, -1);
                entries[15] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_INCHES_2"), 16387.0640000000003, -1);
                // A literal double-quote character used as a label with the inch factor.
                entries[16] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry("\"", 16387.0640000000003, -1);
                entries[17] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_MILES"), 4.168181825440579584E+18, -1);
                entries[18] = new com.renvonix.engineering.DelimiterSet.DelimiterEntry(com.renvonix.executive.locale.LString.getLocalizedString("DOM_MIL"), 1.63870639999999992E-05, -1);
                // Assigned only after all nineteen slots are set.
                VolumeDelimiterSet.unitTable = entries;
            }
            return VolumeDelimiterSet.unitTable;
        }
    }
}
