/*
 * Declares a remote plane producer and geometry producer that exposes a source plane and its base
 * plane member.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IOffsetPlaneProducer : com.renvonix.geometry.IRemotePlaneProducerXYZ, IGeometryProducer
    {
        com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane();
        IMember getBasePlaneMember();
    }
}
