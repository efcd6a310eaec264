/*
 * Immutable event reporting that the current cell moved from (prevRow, prevCol) to (row, col).
 */
using com.renvonix.ui.grid;
using com.ms.wfc.core;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	public class EnterCellEvent : Event
	{
	    public readonly int prevRow;
	    public readonly int prevCol;
	    public readonly int row;
	    public readonly int col;

	    public EnterCellEvent(int prevRow, int prevCol, int row, int col):
	    	  base()
	    {
	    	this.prevRow = prevRow;
	    	this.prevCol = prevCol;
	    	this.row = row;
	    	this.col = col;
	    }
	}
}
