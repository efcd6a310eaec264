/*
 * Declares a primitive used in blocks that can give a transformed counterpart of its own interface
 * type from a UV transform.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IPrimitive;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IBlockPrimitive:IPrimitive
    {
        IBlockPrimitive getTransformedCopy(com.renvonix.geometry.TransformUV transform);
    }
}
