/*
 * Declares a plane producer from a source face and a source point, returning the base face member
 * and the point member.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ITangentPlaneProducer : com.renvonix.geometry.IRemotePlaneProducerXYZ, IGeometryProducer
    {
        com.renvonix.topology.IFace getSourceFace();
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint();
        IMember getBasefaceMember();
        IMember getPointMember();
    }
}
