/*
 * Declares a topology, boolean and sketch producer operation that adds a reversed flag.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ITabOperation : ITopologyOperation, IBooleanProducer, IDesignSketchProducer
    {
        bool getReversed();
    }
}
