/*
 * Declares a mating that also returns sequences of inclusions and pattern elements.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface IPatternMating : IMating
    {
        com.fenvovio.jgl.Sequence getInclusions();
        com.fenvovio.jgl.Sequence getPatternElements();
    }
}
