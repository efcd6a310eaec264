/*
 * Base for every picture element: a device-space position and extent, line and fill attributes, an
 * interior style, a visibility level and a closed flag. draw adds the element's figures to a
 * CgmContext.
 */
namespace com.renvonix.drawing.cgm {

    public abstract class CgmPrimitive : Visibility {
        /**
         * Half
         */
        public const double H5 = 0.5;
        public const double H6 = 0.6;

        public double x;
        public double y;
        public double Width;
        public double Height;
        public java.awt.Color LineColor;
        public java.awt.Color FillColor;
        public double LineWidth;
        public int LineType;
        public int IntStyle;
        public int visibility;
        public bool noclip;
        public bool closed;

        public abstract void draw(CgmContext cgm);

        /// <summary>
        /// Subclasses override this to keep dependent counts in step, as CgmPolygon does.
        /// </summary>
        public virtual void setClosed() {
            closed = true;
        }

        public CgmPrimitive() {
            x = 0.0;
            y = 0.0;
            Width = 0.0;
            Height = 0.0;
            LineColor = null;
            FillColor = null;
            LineWidth = 0.0;
            LineType = 0;
            IntStyle = 0;
            // Visibility 3 passes the CgmPrimList.render test of visibility above 1.
            visibility = 3;
            noclip = false;
            closed = false;
        }
    }
}
