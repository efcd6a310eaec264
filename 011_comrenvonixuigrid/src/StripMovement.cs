using System;

namespace com.renvonix.ui.grid
{
	
	
	/// <summary> A helper class, used to store information about a strip movement.</summary>
	public class StripMovement
	{
		/// <summary> Gets the Rectangle defining the strip's current position and
		/// size.
		/// </summary>
		public virtual com.ms.wfc.ui.Rectangle getRect()
		{
			// The rectangle always has its top at y = 0 and moves only along x.
			return new com.ms.wfc.ui.Rectangle(curStripPixel, 0, stripWidth, stripHeight);
		}
		
		/// <summary> Used to update the strip's position relative to the x-position
		/// of the mouse cursor.
		/// </summary>
		/// <param name="mousePixel">The new x-coordinate in pixels for the mouse.
		/// </param>
		public virtual void  updateMousePixel(int mousePixel)
		{
			// A drift of more than 4 pixels counts as a real move. Once set, hasMoved is never
			// cleared here, even if the mouse comes back.
			if (System.Math.Abs(mousePixel - mouseStartPixel) > 4)
				hasMoved = true;
			// The strip follows the mouse by the same offset. For example, with stripStartPixel
			// 100, mouseStartPixel 50 and mousePixel 70, the strip is drawn at 120.
			curStripPixel = stripStartPixel + (mousePixel - mouseStartPixel);
		}
		
		/// <summary>  The strip being moved; for columns, this will be the index of
		/// the affected column, and for rows this will be the index of
		/// the affected row.
		/// </summary>
		public int strip;
		
		/// <summary> Width of the strip being moved.  This will be 0 if the strip
		/// is a row.
		/// </summary>
		public int stripWidth;
		
		/// <summary> Height of the strip being moved.  For columns, this value
		/// will be the height of the fixed cell row.  For rows, this
		/// value will be the size in pixels of the strip being moved.
		/// </summary>
		public int stripHeight;
		
		/// <summary> Contains the x-coordinate in pixels of the mouse when it
		/// was clicked on a strip.
		/// </summary>
		public int mouseStartPixel;
		
		/// <summary> Contains the x-coordinate in pixels of the leftmost
		/// edge of the strip's rectangle when the mouse was clicked.
		/// </summary>
		public int stripStartPixel;
		
		/// <summary> Contains the x-coordinate in pixels of the current position
		/// of the strip being moved.
		/// </summary>
		public int curStripPixel;
		
		/// <summary> Defines whether the strip has been moved significantly
		/// away from where it was at the start of the movement.
		/// </summary>
		public bool hasMoved;
	}
}
