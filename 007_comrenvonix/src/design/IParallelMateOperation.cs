/*
 * Declares a mate operation that adds an aligned flag and an oriented flag.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IParallelMateOperation : IMateOperation
    {
        bool getAligned();
        bool getOriented();
    }
}
