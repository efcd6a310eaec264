/*
 * Event that carries a Cell in a writable field, unlike the readonly fields of EnterCellEvent.
 */
using com.renvonix.ui.grid;
using com.ms.wfc.core;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	public class GetCellEvent : Event
	{
	    public Cell cell;

	    public GetCellEvent(Cell cell):
	    	  base()
	    {
	    	this.cell = cell;
	    }
	}
}
