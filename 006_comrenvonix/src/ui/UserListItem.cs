using com.renvonix.utils;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.io;
namespace com.renvonix.ui
{
	/// <summary>
	/// Base for entries shown by UserListViewer. Height is counted in vertical units, and the
	/// viewer multiplies units by its own unit height to get pixels.
	/// </summary>
	public abstract class UserListItem
	{
		private int verticalScrollUnit;
		/// <summary>
		/// item is responsible for drawing the item in the specified itemRect; it should respect begin/end graphics calls
		/// </summary>
		public abstract  void  drawItem(Graphics graphics, Rectangle itemRect, Point cursorAt, HashMap properties, bool ignoreColor);
		/// <summary>
		/// returns the vertical units required to display the item
		/// verticalScrollUnitHeight is the height of a vertical scroll unit in pixels
		/// The UserListviewer uses the returned value to position items vertically
		/// Usually the returned value is the result of measuring the item's text using the graphics object
		/// itemWidth refers to the width of an item ... not the width of a character.
		/// </summary>
		public abstract  int getVerticalUnitsRequired(Graphics graphics, int verticalScrollUnitHeight, int itemWidth, HashMap properties);
		/// <summary>
		/// prints the item using the print writer
		/// </summary>
		public abstract  void  printItem(PrintWriter printWriter);
		
		public virtual  void  dispose()
		{
		}
		/// <summary>
		/// returns the height of a vertical unit in pixels
		/// </summary>
		
		public virtual  int getVerticalScrollUnit(UserListViewer parentListViewer)
		{
			// Zero means the value is not measured yet. It is then measured once from the viewer's
			// font and cached, so a later font change is not picked up.
			if (verticalScrollUnit == 0)
			{
				Graphics graphics = parentListViewer.createGraphics();
				try
				{
					// One unit is one line of the viewer's current font. For example, a 16 pixel
					// line height gives a unit of 16 pixels.
					verticalScrollUnit = graphics.getFont().getFontMetrics().height;
				}
				finally
				{
					// The graphics object is released even if measuring throws. The exception
					// still propagates to the caller.
					graphics.dispose();
					// LET IT THROW OUT
				}
			}
			return verticalScrollUnit;
		}
		/// <summary>
		/// returns true if the left button click has been handled by the user list item else returns false
		/// </summary>
		
		public virtual  bool onLeftClick(UserListViewer userListViewer, Rectangle itemRect, Point cursorAt, HashMap properties)
		{
			// Returning false by default lets the viewer keep offering the click to the next
			// visible entry.
			return false;
		}
		// end of onLeftClick
		/// <summary>
		/// returns true if the mouse move has been handled by the user list item else returns false
		/// </summary>
		
		public virtual  bool onMouseMove(UserListViewer userListViewer, Rectangle itemRect, Point cursorAt, HashMap properties)
		{
			// Returning false means this entry does not want mouse capture. The viewer releases
			// capture when no entry claims the move.
			return false;
		}
		// end of onMouseMove()
		/// <summary>
		/// returns true if the right click has been handled by the user list item else returns false
		/// </summary>
		
		public virtual  bool onRightClick(UserListViewer userListViewer, Rectangle itemRect, Point cursorAt, HashMap properties)
		{
			return false;
		}
		// end onRightClick
	}
}
