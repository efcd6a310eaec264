/*
 * Lets any implementing object hand back its design sketch.
 */
namespace com.renvonix.design
{
    public interface IDesignSketchProducer
    {
        IDesignSketch getSketch();
    }
}
