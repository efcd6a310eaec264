/*
 * Declares a primitive that belongs to a decorator holder and can give a transformed counterpart
 * and an unclipped figure. It also reports what kind of decoration it is (bend center, center
 * figure, line or mark, internal or external thread), whether it is visible, and whether it is
 * overridden.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IPrimitive;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IDecoratorPrimitive:IPrimitive
    {
        IDecoratorPrimitiveHolder getDecoratorPrimitiveHolder();

        IDecoratorPrimitive getTransformedCopy(com.renvonix.geometry.TransformUV transform);

        /// <summary>
        /// Note: primitive does not know its default figure - <code>null</code> is returned.
        /// </summary>
        com.renvonix.geometry.FigureUV getUnclippedFigure();

        bool isBendCenter();

        bool isCenterFigure();

        bool isCenterLine();

        bool isCenterMark();

        bool isInternalThread();

        bool isExternalThread();

        bool isVisible();

        bool isOverriden();
    }
}
