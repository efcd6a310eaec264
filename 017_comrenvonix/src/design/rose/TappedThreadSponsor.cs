/*
 * Writes a tapped thread as scalar fields, namely name, pitch, diameters, type, class, length and
 * an internal flag. Import reads the same keys and builds a new thread. When the root object's
 * sponsor is a DesignWorkspaceSponsor with a nonzero unit conversion factor, import also gives the
 * thread the reciprocal of that factor as its model-units factor.
 */
using com.renvonix.rose;
using TappedThread = com.renvonix.engineering.TappedThread;

namespace com.renvonix.design.rose
{
    /** TappedThreadSponsor.cs <br>
    Serialization sponsor for class com.renvonix.engineering.TappedThread
    */
    public class TappedThreadSponsor : com.renvonix.rose.ConversionSponsor
    {
        public TappedThreadSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TappedThread)),"TappedThread")
        {
        } //TappedThreadSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            TappedThread sourceCast=(TappedThread)source; //Cast

            //export all data
            entity.putString(sourceCast.getName(),"name");
            entity.putDouble(sourceCast.getPitch(),"pitch");
            entity.putDouble(sourceCast.getTapDrillDiameter(),"tapDrillDiameter");
            entity.putDouble(sourceCast.getMajorDiameter(),"majorDiameter");
            entity.putDouble(sourceCast.getMinorDiameter(),"minorDiameter");
            entity.putDouble(sourceCast.getPitchDiameter(),"pitchDiameter");
            entity.putInteger(sourceCast.getThreadType(),"threadType");
            entity.putString(sourceCast.getThreadClass(),"threadClass");
            entity.putDouble(sourceCast.getThreadLength(),"threadLength");
            entity.putBoolean(sourceCast.isInternal(),"internal");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            // A null entity yields null, so a missing nested thread imports as no thread.
            if(entity==null)
                return null;
            string name=entity.getString("name");
            double pitch=entity.getDouble("pitch");
            double tapDrillDiameter=entity.getDouble("tapDrillDiameter");
            string threadClass=entity.getString("threadClass");
            double majorDiameter=entity.getDouble("majorDiameter");
            double minorDiameter=entity.getDouble("minorDiameter");
            double pitchDiameter=entity.getDouble("pitchDiameter");
            int type=entity.getInteger("threadType");
            double threadLength=entity.getDouble("threadLength");
            bool @internal=entity.getBoolean("internal");

            // Constructor order puts threadClass after type and internal before threadLength,
            // which differs from the order the values are read.
            TappedThread newThread= new TappedThread(name,pitch,tapDrillDiameter,majorDiameter,minorDiameter,pitchDiameter,type,threadClass,@internal,
                threadLength);
            // For example, a factor of 4 sets 0.25 on the thread. A factor of 0, returned when the
            // root sponsor is not a DesignWorkspaceSponsor, skips the call and avoids dividing by
            // zero.
            double factor =getDefaultUnitConversionFactor();
            if(factor!=0)
                newThread.setModelUnitsConversionFactor(1/factor);
            return newThread;
        }//end of importObject()

        /** getDefaultUnitConversionFactor() Helper Code
        @return double
        */
        public double getDefaultUnitConversionFactor()
        {
            // The converter's root object string is used as the name for looking up its sponsor.
            string rootObject=getConverter().getRootObject();
            com.renvonix.rose.ConversionSponsor sponsor=this.getConversionSponsor(rootObject);
            // Any sponsor that is not a DesignWorkspaceSponsor gives 0, which the caller treats as
            // no conversion.
            return (sponsor is DesignWorkspaceSponsor)?((DesignWorkspaceSponsor)(object)sponsor).getCurrentImportWorkspace()
                .getDefaultUnitConversionFactor():0;
        }//end of getDefaultUnitConversionFactor()

    }//end of class definition
}
