/*
 * Paint helpers for the grid's controls: a parent-painted background for see-through controls, a
 * stepped color fade, and raised button faces. drawTransparentBackground relies on getPaintControl
 * to find the window that paints. drawButton fills the face and then hands off to
 * drawButtonBorder. The fade and the border both mix colors through ColorEx.getBlendedColor, and
 * everything draws straight into the Graphics it is given.
 */
namespace com.renvonix.ui.grid {
    using System;
    
    
    public class GraphicsEx {
        
        // picks up the parent's background color and draws it
        public static void drawTransparentBackground(com.ms.wfc.ui.Control c, com.ms.wfc.ui.Graphics g) {
            com.ms.win32.POINT p = new com.ms.win32.POINT();
            p.x = (p.y = 0);
            // maps the control's top-left corner into the paint control's coordinates, so p ends
            // up holding the control's offset inside it.
            com.ms.wfc.win32.Windows.MapWindowPoints(c.getHandle(), getPaintControl(c.getParent()).getHandle(), p, 1);
            // shifting the origin makes the parent's drawing land under this control; the call
            // also writes the previous origin back into p.
            com.ms.wfc.win32.Windows.OffsetWindowOrgEx(g.getHandle(), p.x, p.y, p);
            getPaintControl(c.getParent()).sendMessage(0x14, g.getHandle(), 0);
            // restores the origin saved in p; this must come after the send, or later drawing on g
            // stays shifted.
            com.ms.wfc.win32.Windows.SetWindowOrgEx(g.getHandle(), p.x, p.y, null);
        }
        
        // the window that actually paints should be the MDI container - most forms don't paint themselves
        // this will keep going up the chain until it finds something that accepts children:
        // eg: if form/control doesn't paint anything let the parent paint
        public static com.ms.wfc.ui.Control getPaintControl(com.ms.wfc.ui.Control c) {
            com.ms.wfc.ui.Control result;
            if (((c is com.ms.wfc.ui.Form) 
                        && ((com.ms.wfc.ui.Form)c).getIsMDIContainer())) {
                result = ((com.ms.wfc.ui.Form)c).getMDIClient();
            }
            else {
                // the control itself is checked first, so one that accepts children is returned
                // unchanged.
                for (; !c.getAcceptsChildren(); c = c.getParent()) {
                }
                result = c;
            }
            return result;
        }
        
        // fills the rectangle with the colors, incrementally
        public static void  drawFadeRect(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle rect, com.ms.wfc.ui.Color startColor, com.ms.wfc.ui.Color endColor, bool vertical) {
            int sc = startColor.getRGB();
            int ec = endColor.getRGB();
            int steps = 100;
            // 101 passes, i from 0 to 100; the first band has zero size because res equals this
            // start edge.
            int lastres = vertical ? rect.y : rect.x;
            for (int i = 0; i <= steps; i++) {
                // integer math, eg: height 250 gives edges at +0, +2, +5, +7, so bands are 2 or 3
                // pixels and the last ends exactly at the far edge.
                int res = vertical ? (rect.y + (rect.height * i / steps)) : (rect.x + (rect.width * i / steps));
                int c = ColorEx.getBlendedColor(sc, ec, (i / (float)(steps)));
                g.setBackColor(new com.ms.wfc.ui.Color(c));
                com.ms.wfc.win32.Windows.SetBkColor(g.getHandle(), c);
                if (vertical) {
                    g.clearRect(new com.ms.wfc.ui.Rectangle(rect.x, lastres, rect.width, (res - lastres)));
                }
                else {
                    g.clearRect(new com.ms.wfc.ui.Rectangle(lastres, rect.y, (res - lastres), rect.height));
                }
                lastres = res;
            }
        }
        
        public static void drawThinButton(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r, com.ms.wfc.ui.Color c) {
            drawButton(g, r, c, 1);
        }
        
        public static void drawFatButton(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r, com.ms.wfc.ui.Color c) {
            drawButton(g, r, c, 2);
        }
        
        public static void drawButton(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r, com.ms.wfc.ui.Color color, int width) {
            g.setBackColor(color);
            // the face is inset by width on every side, leaving room for the border rings.
            g.clearRect((r.x + width), (r.y + width), (r.width - (width * 2)), (r.height - (width * 2)));
            drawButtonBorder(g, r, color, width);
        }
        
        public static void drawButtonBorder(com.ms.wfc.ui.Graphics g, com.ms.wfc.ui.Rectangle r, com.ms.wfc.ui.Color color, int width) {
            float hue = color.getHue();
            float sat = color.getSaturation();
            float brt = color.getBrightness();
            // both are clamped to 0..1, eg: brightness 0.5 gives 1.0 for the highlight and 0.0 for
            // the shadow.
            float brtMax = Math.Min(1.0f, (brt + 0.7f));
            float brtMin = Math.Max(0.0f, (brt - 0.5f));
            int highlight = com.ms.wfc.ui.Color.fromHSB(hue, sat, brtMax).getRGB();
            int shadow = com.ms.wfc.ui.Color.fromHSB(hue, sat, brtMin).getRGB();
            int c = color.getRGB();
            // one 1-pixel ring per pass, each inset by i and mixed from the edge color toward the
            // face color by i/width, eg: width 2 uses 0 then 0.5.
            for (int i = 0; (i < width); i++) {
                int v = ColorEx.getBlendedColor(highlight, c, (i / (float)(width)));
                com.ms.wfc.win32.Windows.SetBkColor(g.getHandle(), v);
                g.clearRect((r.x + i), (r.y + i), (r.width - (i * 2)), 1);
                g.clearRect((r.x + i), (r.y + i), 1, (r.height - (i * 2)));
                v = ColorEx.getBlendedColor(shadow, c, (i / (float)(width)));
                com.ms.wfc.win32.Windows.SetBkColor(g.getHandle(), v);
                // the bottom and right edges come after the top and left, so the shadow covers the
                // top-right and bottom-left corner pixels they share.
                g.clearRect((r.x + i), ((r.getBottom() - 1) - i), (r.width - (i * 2)), 1);
                g.clearRect(((r.getRight() - 1) - i), (r.y + i), 1, (r.height - (i * 2)));
            }
        }
    }
}
