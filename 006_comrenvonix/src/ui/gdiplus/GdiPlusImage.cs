/*
 * Wraps an image handle from the GDI+ context, plus the width and height that came with it, as a
 * WFC Image. The handle is freed through the GdiPlusContext singleton on dispose, and getHandle
 * exposes it. getSize and toSystem use only the stored width and height.
 */
using com.renvonix.utils;
using com.ms.wfc.ui;

namespace com.renvonix.ui.gdiplus
{
    public class GdiPlusImage : Image
    {
        /// <summary>
        /// Handle this object owns. Zero means there is no handle or it has already been freed,
        /// which is what dispose checks for.
        /// </summary>
        private int imagePointer;
        private int width;
        private int height;

        public GdiPlusImage(int imagePointer, int width, int height)
        {
            this.imagePointer = imagePointer;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// The image as System.Drawing sees it: a blank bitmap of its size, as the GDI+ stand-in
        /// (GDIPLUSUTILSLib) loads no pixels.
        /// </summary>
        public override System.Drawing.Image toSystem()
        {
            // Each side is clamped to at least 1, so a 0 by 5 image gives a 1 by 5 bitmap, because
            // a Bitmap cannot be built with a zero dimension.
            return new System.Drawing.Bitmap(System.Math.Max(width, 1), System.Math.Max(height, 1));
        }

        public override void dispose()
        {
            // Setting the handle to zero after freeing it makes a second dispose call do nothing,
            // so the context frees each handle only once.
            if (imagePointer != 0)
            {
                GdiPlusContext.getSingleton().freeImage(imagePointer);
                imagePointer = 0;
            }
        }

        public override void drawStretchTo(
            global::com.ms.wfc.ui.Graphics g,
            global::com.ms.wfc.ui.Rectangle r1,
            global::com.ms.wfc.ui.Rectangle r2,
            int i)
        {
            throw new java.lang.RuntimeException("Method not implemented.");
        }

        public override int copyHandle()
        {
            throw new java.lang.RuntimeException("Method not implemented.");
        }

        public override int getHandle()
        {
            // Returns 0 once dispose has run.
            return imagePointer;
        }

        public override string getExtension()
        {
            throw new java.lang.RuntimeException("Method not implemented.");
        }

        public override global::com.ms.wfc.ole32.PICTDESC getPICTDESC()
        {
            throw new java.lang.RuntimeException("Method not implemented.");
        }

        public override global::com.ms.wfc.ui.Point getSize()
        {
            return new global::com.ms.wfc.ui.Point(width, height);
        }

        public override void drawTo(
            global::com.ms.wfc.ui.Graphics g,
            global::com.ms.wfc.ui.Rectangle rectangle,
            global::com.ms.wfc.ui.Rectangle rectangle1,
            int i)
        {
            throw new java.lang.RuntimeException("Method not implemented.");
        }
    }
}
