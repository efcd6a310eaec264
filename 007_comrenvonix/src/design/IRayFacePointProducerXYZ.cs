/*
 * Declares a remote point producer that also exposes a topology face and a normal vector.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IRayFacePointProducerXYZ : com.renvonix.geometry.IRemotePointProducerXYZ
    {
        com.renvonix.topology.IFace getFace();
        com.renvonix.geometry.VectorXYZ getNormal();
    }
}
