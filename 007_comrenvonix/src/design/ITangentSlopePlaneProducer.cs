/*
 * Declares a plane producer from a source face and a source plane with their members, plus axis
 * and reversed flags and an integer version ID.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ITangentSlopePlaneProducer : com.renvonix.geometry.IRemotePlaneProducerXYZ, IGeometryProducer
    {
        com.renvonix.topology.IFace getSourceFace();
        com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane();
        IMember getBasefaceMember();
        IMember getPlaneMember();
        bool getIsAxis();
        bool getIsReversed();
        int getVersionID();
    }
}
