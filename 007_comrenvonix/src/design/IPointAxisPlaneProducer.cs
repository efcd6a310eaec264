/*
 * Declares a plane producer built on a source axis and a source point, each with its member, plus
 * the flag returned by isNormal.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPointAxisPlaneProducer : com.renvonix.geometry.IRemotePlaneProducerXYZ, IGeometryProducer
    {
        com.renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis();
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint();
        IMember getAxisMember();
        IMember getPointMember();
        bool isNormal();
    }
}
