/*
 * Declares a sketch geometry producer exposing one block primitive and a double offset distance.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IOneLineSketchAxisProducer : ISketchGeometryProducer
    {
        com.renvonix.engineering.IBlockPrimitive getPrimitive();
        double getOffsetDistance();
    }
}
