/*
 * Declares a sketch geometry producer that adds a single UV reference point.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPointSketchPointProducer : ISketchGeometryProducer
    {
        com.renvonix.constraint.IReferencePointUV getReferencePoint();
    }
}
