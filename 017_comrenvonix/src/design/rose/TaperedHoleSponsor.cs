/*
 * Rebuilds a plain tapered hole from the diameter, major diameter and boundary condition read by
 * the CommonTaperedHoleSponsor helpers. It attaches a tapped thread only when one was stored.
 * Export is left to the base sponsor.
 */
using com.renvonix.rose;
using TappedThread = com.renvonix.engineering.TappedThread;

namespace com.renvonix.design.rose
{
    /** TaperedHoleSponsor.cs <br>
    Serialization sponsor for class com.renvonix.design.rose.TaperedHole
    */
    public sealed class TaperedHoleSponsor : CommonTaperedHoleSponsor
    {
        public TaperedHoleSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TaperedHole)), "TaperedHole")
        {
        } //TaperedHoleSponsor constructor

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public override object importObject(RoseObject entity)
        {
            double diameter=getDiameter(entity);
            IBoundaryCondition bc=importBoundaryCondition(entity);
            double majorDiameter=getMajorDiameter(entity);

            // Constructor order is major diameter, then diameter, then boundary condition.
            TaperedHole receptor=(new TaperedHole(majorDiameter,diameter,bc));

            TappedThread thread=importTappedThread(entity);
            // The thread diameter source is read only when a thread exists, so a hole without a
            // thread never gets it set.
            if(thread!=null)
            {
                receptor.setTappedThread(thread);
                receptor.setThreadDiameterSource(getThreadDiameterSource(entity));
            }
            return receptor;
        }//end of importObject()

    }//end of class definition
}
