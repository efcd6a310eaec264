/*
 * Declares a remote axis producer that also exposes one block primitive.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISketchLineAxisProducer : com.renvonix.geometry.IRemoteAxisProducerXYZ
    {
        com.renvonix.engineering.IBlockPrimitive getPrimitive();
    }
}
