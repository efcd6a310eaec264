/*
 * Declares a plane producer that exposes a source plane and a source point, each with its own
 * member, alongside the geometry producer contract.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IOffsetPointPlaneProducer : com.renvonix.geometry.IRemotePlaneProducerXYZ, IGeometryProducer
    {
        com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane();
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint();
        IMember getBasePlaneMember();
        IMember getPointMember();
    }
}
