/*
 * Declares a mate operation that adds one integer tangent flag.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ITangentMateOperation : IMateOperation
    {
        int getTangentFlag();
    }
}
