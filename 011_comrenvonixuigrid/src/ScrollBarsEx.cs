/*
 * Decides from a scroll-bar setting whether a vertical or horizontal bar shows. The ALWAYS values
 * show it regardless, the AUTO values show it only when pageOverflowing is true, and any other
 * value never does.
 */
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;
using com.ms.lang;


namespace com.renvonix.ui.grid
{
    /**
     * ScrollBars extensions.
     */
    public class ScrollBarsEx: com.ms.wfc.ui.RichEditScrollBars
    {
        private const int AUTO_HORIZONTAL = 1;
        private const int AUTO_VERTICAL = 2;
        private const int AUTO_BOTH = 3;
        private const int ALWAYS_HORIZONTAL = 5;
        private const int ALWAYS_VERTICAL = 6;
        private const int ALWAYS_BOTH = 7;

        public static bool  hasVertical(int value, bool pageOverflowing)
        {
            // Example: 3 (AUTO_BOTH) with no overflow gives false, while 7 gives true.
            return (value == ALWAYS_BOTH || value == ALWAYS_VERTICAL || (value == AUTO_BOTH && pageOverflowing) || (value == AUTO_VERTICAL && pageOverflowing));
        }
        public static bool  hasHorizontal(int value, bool pageOverflowing)
        {
            return (value == ALWAYS_BOTH || value == ALWAYS_HORIZONTAL || (value == AUTO_BOTH && pageOverflowing) || (value == AUTO_HORIZONTAL && pageOverflowing));
        }
    }
}
