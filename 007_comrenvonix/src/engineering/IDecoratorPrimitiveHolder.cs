/*
 * Declares an object that exposes its decorator primitives as a sequence.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IDecoratorPrimitiveHolder
    {
        com.fenvovio.jgl.Sequence getDecoratorPrimitives();
    }
}
