/*
 * Declares a boundary condition with separate negative and positive depths as doubles.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IThroughAllEndCondition : IBoundaryCondition
    {
        double getNegativeDepth();
        double getPositiveDepth();
    }
}
