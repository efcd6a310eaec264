/*
 * Declares a standalone interface that returns one supporting design sketch.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
    public interface ISupportingDesignSketch
    {
        IDesignSketch getSupportingDesignSketch();
    }
}
