/*
 * Declares a geometry producer that exposes one source axis and the member holding it.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IOneEdgeAxisProducer : IGeometryProducer
    {
        com.renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis();
        IMember getAxisMember();
    }
}
