/*
 * Declares a topology operation exposing a feature sequence, a not-executed flag and a
 * pattern-geometry flag.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPatternOperation : ITopologyOperation
    {
        com.fenvovio.jgl.Sequence getFeatures();
        bool isNotExecuted();
        bool getPatternGeometry();
    }
}
