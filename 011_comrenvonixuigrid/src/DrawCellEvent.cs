/*
 * Event carrying the Graphics to paint with, the target rectangle and the cell for one cell draw.
 */
using com.renvonix.ui.grid;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	public class DrawCellEvent : Event
	{
	    public readonly Graphics g;
    	public readonly Rectangle cellRect;
	    public Cell cell;

    	public DrawCellEvent(Graphics g)
    	{
          cellRect = new Rectangle();
	    	this.g = g;
	  	}

    	public virtual void set(Rectangle cellRect, Cell cell)
    	{
	    	// cellRect is readonly but mutable, so one event object can be refilled for each cell.
	    	// The bounds are copied in; the caller's rectangle is not kept.
	    	this.cellRect.setBounds(cellRect);
	    	this.cell = cell;
		}
	}
}
