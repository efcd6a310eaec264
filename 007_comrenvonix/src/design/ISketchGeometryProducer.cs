/*
 * Declares the sketch-based geometry producer base, giving a sketch and its PlaneXYZ; three
 * producers in this set extend it.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISketchGeometryProducer : IGeometryProducer
    {
        IDesignSketch getSketch();
        com.renvonix.geometry.PlaneXYZ getSketchPlane();
    }
}
