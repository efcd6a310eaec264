/*
 * Declares a primitive that gives a display figure and fills a caller-supplied array with toolbody
 * figures, with a variant that also takes loop ids and an integer seed.
 */
namespace com.renvonix.engineering{
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IComplexFigurePrimitive
    {
        com.renvonix.geometry.FigureUV getDisplayFigure();
        void getToolbodyFigures(com.fenvovio.jgl.Array toolbodyFigures);
        void getToolbodyFiguresWithLoopIds(com.fenvovio.jgl.Array toolbodyFiguresAndLoopIds, int loopIdSeed);
    }
}
