/*
 * Declares a plane producer over a source XYZ design sketch, with a flag returned by isAtEnd.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISketchXYZEndPlaneProducer : com.renvonix.geometry.IRemotePlaneProducerXYZ, IGeometryProducer
    {
        sketchXYZ.IDesignSketchXYZ getSourceDesignSketch();
        bool isAtEnd();
    }
}
