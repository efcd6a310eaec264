/*
 * Declares a remote point producer that returns a centroid PointXYZ and a sequence of critical
 * points.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISketchCentroidProducerXYZ : com.renvonix.geometry.IRemotePointProducerXYZ
    {
        com.renvonix.geometry.PointXYZ getCentroid();
        com.fenvovio.jgl.Sequence getCriticalPoints();
    }
}
