/*
 * Declares a coordinates point producer exposing a source plane and a source point, each paired
 * with its own member.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPlaneProjectedPointProducer : ICoordinatesPointProducer
    {
        com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane();
        IMember getPlaneMember();
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint();
        IMember getPointMember();
    }
}
