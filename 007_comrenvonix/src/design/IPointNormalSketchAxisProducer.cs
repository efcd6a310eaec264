/*
 * Declares a sketch geometry producer that exposes one UV reference point.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPointNormalSketchAxisProducer : ISketchGeometryProducer
    {
        com.renvonix.constraint.IReferencePointUV getReferencePoint();
    }
}
