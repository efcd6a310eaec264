/*
 * Declares a geometry producer built from a source plane and a source axis, each returned with the
 * member that holds it.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPlaneAxisPointProducer : IGeometryProducer
    {
        com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane();
        IMember getPlaneMember();
        com.renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis();
        IMember getAxisMember();
    }
}
