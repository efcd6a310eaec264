using com.renvonix.rose;
using AngleUV = com.renvonix.geometry.AngleUV;
using TappedThread = com.renvonix.engineering.TappedThread;

namespace com.renvonix.design.rose
{
    /** TaperedDrilledHoleSponsor.cs <br>
    Serialization sponsor for class com.renvonix.design.rose.TaperedDrilledHole
    */
    public sealed class TaperedDrilledHoleSponsor : CommonTaperedHoleSponsor
    {
        public TaperedDrilledHoleSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TaperedDrilledHole)), "TaperedDrilledHole")
        {
        } //TaperedDrilledHoleSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            //Super Call
            base.exportObject(entity,source);

            // Diameters, boundary condition and thread are written by the base call; only the
            // drill angle is added here.
            TaperedDrilledHole sourceCast=(TaperedDrilledHole)source; //Cast

            //export all data
            entity.putObject(getExportObject(sourceCast.getDrillAngle()),"drillAngle");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            double diameter=getDiameter(entity);
            IBoundaryCondition bc=importBoundaryCondition(entity);
            double majorDiameter=getMajorDiameter(entity);
            AngleUV drillAngle=(AngleUV)getImportObject(entity.getObject("drillAngle"));

            // Major diameter comes first in the constructor even though it is read after the
            // diameter.
            TaperedDrilledHole receptor=(new TaperedDrilledHole(majorDiameter,diameter,drillAngle,bc));

            TappedThread thread=importTappedThread(entity);
            // Thread diameter source is only read when a thread exists; holes without one skip it.
            if(thread!=null)
            {
                receptor.setTappedThread(thread);
                receptor.setThreadDiameterSource(getThreadDiameterSource(entity));
            }
            return receptor;
        }//end of importObject()

    }//end of class definition
}
