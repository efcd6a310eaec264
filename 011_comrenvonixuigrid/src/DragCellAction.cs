/*
 * Integer enumeration of what a drag across cells does (MULTI_SELECT, CHANGE_CELL or HOLD_CELL),
 * plus a range check.
 */
using System;
using System.ComponentModel.Design;
using com.ms.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	public class DragCellAction : com.ms.wfc.core.Enum
	{
	    public const int MULTI_SELECT = 0;
	    public const int CHANGE_CELL = 1;
	    public const int HOLD_CELL = 2;

	
    	public static bool valid(int value)
    	{
            bool result;
	        // True only for 0 through 2 inclusive.
	        if (value < MULTI_SELECT || value > HOLD_CELL) {
	          result = false;
	        } else {
	          result = true;
	        }
	        return result;
    	}
	}
}
