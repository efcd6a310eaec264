/*
 * Declares a block primitive that owns parameters and also exposes a 2D shape pattern and a
 * parameter map.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IBlockParameterOwningPrimitive;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IBlockPatternPrimitive:IBlockParameterOwningPrimitive
    {
        Standard2DShapePattern getPattern();
        com.fenvovio.jgl.HashMap getParametersMap();
    }
}
