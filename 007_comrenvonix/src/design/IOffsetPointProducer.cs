/*
 * Declares a coordinates point producer that also exposes a source point and its member.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IOffsetPointProducer : ICoordinatesPointProducer
    {
        com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint();
        IMember getPointMember();
    }
}
