/*
 * Declares a topology operation with reversed and both-sides flags, a thickness parameter and a
 * surface body name string.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IThickenSurfaceOperation : ITopologyOperation
    {
        bool isReversed();
        bool isBothSides();
        com.renvonix.parametrics.IDoubleParameter getThickness();
        string getSurfaceBodyName();
    }
}
