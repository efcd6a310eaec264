/*
 * Helpers for WFC controls: a recursive focus test over a control tree, and a way to replay a
 * mouse position onto a control as two window messages.
 */
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	public class ControlEx
	{
	    public static bool containsFocus(Control c)
	    {
            bool result;
	        // Checks the control itself first, then recurses depth-first into each child and stops
	        // at the first focused descendant.
	        if (c.getFocused()) {
	          result = true;
	        } else {
	          result = false;
	          for (int i = 0; i < c.getControlCount(); i++) {
	            if (containsFocus(c.getControl(i))) {
	              result = true;
	              break;
	            }
	          }
	        }
	        return result;
	    }
	    

	    public static void  sendMouseEventToControl(Control c, MouseEvent e)
	    {
	        // The last argument packs the position relative to c, with x in the low 16 bits and y
	        // times 65536 above it. A point (110, 45) over a control at (100, 40) gives 10 +
	        // 5*65536 = 327690.
	        c.sendMessage(513, 1, e.x - c.getLeft() + (e.y - c.getTop()) * 65536);
	        c.sendMessage(514, 1, e.x - c.getLeft() + (e.y - c.getTop()) * 65536);
	    }
	}
}
