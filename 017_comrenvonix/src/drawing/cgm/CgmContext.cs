namespace com.renvonix.drawing.cgm {
    using System;
    using com.renvonix.geometry;

    /// <summary>
    /// The metafile being read: its attributes, its font list and its pictures. Rendering a
    /// picture hands each shape's figures and texts to this context, which keeps them in drawing
    /// order together with the shape that made them.
    /// </summary>
    public class CgmContext : Cgm {
        public java.util.Vector FontList = new java.util.Vector();
        public java.util.Vector Pictures = new java.util.Vector();
        public java.util.Vector Figures = new java.util.Vector();
        public java.util.Vector FigurePrimitives = new java.util.Vector();
        public java.util.Vector Texts = new java.util.Vector();

        public virtual void addFigure(FigureUV figure, CgmPrimitive primitive) {
            Figures.addElement(figure);
            FigurePrimitives.addElement(primitive);
        }

        public virtual void addText(CgmText text) {
            Texts.addElement(text);
        }
    }
}
