namespace com.renvonix.drawing.cgm {
    using com.renvonix.geometry;

    /// <summary>
    /// A shape that is already a drawing figure (a circle, for example), placed and flipped when
    /// the picture made it.
    /// </summary>
    public class CgmFigure : CgmPrimitive {
        public FigureUV figure;

        public CgmFigure(FigureUV figure) {
            this.figure = figure;
        }

        public override void draw(CgmContext cgm) {
            cgm.addFigure(figure, this);
        }
    }
}
