/*
 * Declares a geometry producer exposing a source plane and a source point, with the member that
 * holds each one.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPointPlaneAxisProducer : IGeometryProducer
    {
        com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane();
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint();
        IMember getPlaneMember();
        IMember getPointMember();
    }
}
