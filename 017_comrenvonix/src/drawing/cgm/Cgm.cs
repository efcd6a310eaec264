namespace com.renvonix.drawing.cgm {
    using System;

    /// <summary>
    /// The drawing attributes of a CGM metafile or of one of its pictures: the mapping of CGM
    /// coordinates (x' = ax * x + bx, y' = ay * y + by) and the current line, edge, fill, marker
    /// and text settings.
    /// </summary>
    public class Cgm {
        public String name;
        public double Width;
        public double Height;
        public double ax = 1.0;
        public double bx;
        public double ay = 1.0;
        public double by;

        public int EdgeWidthMode;
        public int LineWidthMode;
        public int MarkerSizeMode;
        public bool EdgesVisible;
        public int EdgeType = 1;
        public int LineType = 1;
        public int MarkerType = 3;
        public double EdgeWidth = 1.0;
        public double LineWidth = 1.0;
        public double MarkerSize = 1.0;
        public int InteriorStyle;
        public int HatchIndex = 1;

        public java.awt.Color FillColor;
        public java.awt.Color EdgeColor;
        public java.awt.Color LineColor;
        public java.awt.Color MarkerColor;
        public java.awt.Color BackColor;
        public java.awt.Color TextColor;

        public double CharacterHeight;
        public double CharacterExpansion = 1.0;
        public double CharacterSpacing;
        public int FontIndex = 1;
        public double CharOri;
        public double CharSlant;
        public int TextAlignVert;
        public int TextAlignHor;
        public int TextPath;
    }
}
