/*
 * Adjusts WFC Rectangle objects in place. The setters change one edge or size while keeping the
 * opposite edge where it was, centerSquare returns a new centered square, and alignRect shrinks r
 * to a content size and places it by alignment bits.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.lang;
using com.ms.wfc.ui;
using java.lang;


namespace com.renvonix.ui.grid
{


    /**
     * Rect extensions.
     */
    public class RectEx
    {
        private const int ALIGN_MIDDLE = 16;
        private const int ALIGN_BOTTOM = 64;
        private const int ALIGN_CENTER = 2;
        private const int ALIGN_RIGHT = 4;

        public static void  setX(Rectangle r, int newX)
        {
            // Keeps the right edge fixed. Example: x 10, width 50 and setX(20) give dw -10 and
            // width 40, so the right edge stays at 60.
            int dw = r.x - newX;
            r.x = newX;
            r.width = r.width + dw;
        }
        public static void  setY(Rectangle r, int newY)
        {
            int dh = r.y - newY;
            r.y = newY;
            r.height = r.height + dh;
        }
        public static void  setWidth(Rectangle r, int newWidth)
        {
            // Keeps the right edge fixed by moving x the other way. Example: x 10, width 50 and
            // setWidth(30) give x 30.
            int dw = r.width - newWidth;
            r.width = newWidth;
            r.x = r.x + dw;
        }
        public static void  setHeight(Rectangle r, int newHeight)
        {
            int dh = r.height - newHeight;
            r.height = newHeight;
            r.y = r.y + dh;
        }
        public static Rectangle centerSquare(Rectangle rect)
        {
            Rectangle box = new Rectangle(rect);
            if (rect.width > rect.height)
            {
                // Example: a 100 by 40 rectangle gives a 40 by 40 box shifted 30 to the right.
                box.x += (rect.width - rect.height) / 2;
                box.width = rect.height;
            }
            else
            {
                box.y += (rect.height - rect.width) / 2;
                box.height = rect.width;
            }
            return box;
        }
        /**
         * Alter r depending on contentAlignment.
         */
        public static void  alignRect(Rectangle r, int width, int height, int contentAlignment)
        {
            width = java.lang.Math.min(width, r.width);
            height = java.lang.Math.min(height, r.height);
            // Each bit is tested on its own, and with none set the content stays at the top left.
            // Example: r (0,0,100,20), content 30 by 10, and middle plus center give (35,5,30,10).
            if ((contentAlignment & ALIGN_MIDDLE) != 0)
            {
                r.y = r.y + (r.height - height) / 2;
            }
            if ((contentAlignment & ALIGN_BOTTOM) != 0)
            {
                r.y = r.getBottom() - height;
            }
            if ((contentAlignment & ALIGN_CENTER) != 0)
            {
                r.x = r.x + (r.width - width) / 2;
            }
            if ((contentAlignment & ALIGN_RIGHT) != 0)
            {
                r.x = r.getRight() - width;
            }
            r.width = width;
            r.height = height;
        }
    }
}
