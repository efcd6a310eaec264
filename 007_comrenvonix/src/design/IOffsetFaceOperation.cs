/*
 * Declares a topology operation whose one added input is an offset parameter.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IOffsetFaceOperation : ITopologyOperation
    {
        com.renvonix.parametrics.IDoubleParameter getOffset();
    }
}
