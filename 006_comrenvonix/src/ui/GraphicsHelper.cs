using com.ms.wfc.ui;

namespace com.renvonix.ui
{
    public class GraphicsHelper
    {
        public static Point getTextSize(global::com.ms.wfc.ui.Control control, string text)
        {
            // The screen graphics borrow the control's font for the measurement and always get
            // their own font back and are disposed, even when measuring throws.
            Graphics screenGraphics = Graphics.createScreenGraphics();
            Font font = screenGraphics.getFont();
            screenGraphics.setFont(control.getFont());
            Point last;
            try
            {
                last = screenGraphics.getTextSize(text);
            }
            finally
            {
                screenGraphics.setFont(font);
                screenGraphics.dispose();
            }
            return last;
        }

        public static Point getTextSize(global::com.ms.wfc.ui.Control control, string text, int maxWidth)
        {
            Graphics screenGraphics = Graphics.createScreenGraphics();
            Font font = screenGraphics.getFont();
            screenGraphics.setFont(control.getFont());
            Point last;
            try
            {
                // With word breaking the width stays within maxWidth, and the returned height
                // grows with the number of wrapped lines.
                last = screenGraphics.getTextSize(text, maxWidth, TextFormat.WORDBREAK);
            }
            finally
            {
                screenGraphics.setFont(font);
                screenGraphics.dispose();
            }
            return last;
        }

        /// <summary>
        /// Gets the system DPI X scaling factor. This factor is the ratio
        /// between the resolution of the screen and the standard resolution
        /// for displays - 96 DPI.
        /// </summary>
        /// <returns>the system DPI X scaling factor.</returns>
        public static double getLogicalScalingX()
        {
            Graphics screenGraphics = Graphics.createScreenGraphics();
            try
            {
                // Divides by 96 DPI; at 144 DPI this gives 1.5, and at 96 DPI it gives 1.0.
                return screenGraphics.getLogicalSizeX(1.0f) / 96.0;
            }
            finally
            {
                screenGraphics.dispose();
            }
        }

        /// <summary>
        /// Gets the system DPI Y scaling factor. This factor is the ratio
        /// between the resolution of the screen and the standard resolution
        /// for displays - 96 DPI.
        /// </summary>
        /// <returns>the system DPI Y scaling factor.</returns>
        public static double getLogicalScalingY()
        {
            Graphics screenGraphics = Graphics.createScreenGraphics();
            try
            {
                return screenGraphics.getLogicalSizeY(1.0f) / 96.0;
            }
            finally
            {
                screenGraphics.dispose();
            }
        }
    }
}
