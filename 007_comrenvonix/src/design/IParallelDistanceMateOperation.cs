/*
 * Declares a mate operation that adds only an aligned flag.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IParallelDistanceMateOperation : IMateOperation
    {
        bool getAligned();
    }
}
