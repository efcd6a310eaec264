/*
 * Declares a standalone interface giving inside and outside offset parameters and an isThin flag.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IThinProducer
    {
        com.renvonix.parametrics.IDoubleParameter getInsideOffset();
        com.renvonix.parametrics.IDoubleParameter getOutsideOffset();
        bool isThin();
    }
}
