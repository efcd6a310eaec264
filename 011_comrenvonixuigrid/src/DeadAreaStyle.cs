/*
 * Integer enumeration of two dead-area styles, PLAIN and DUMMY_HEADER, with a range check for
 * property values.
 */
using System;
using System.ComponentModel.Design;
using com.ms.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	public class DeadAreaStyle : com.ms.wfc.core.Enum
	{
	    public const int PLAIN = 0;
	    public const int DUMMY_HEADER = 1;

	    public static bool valid(int value)
	    {
            bool result;
	        // True only for 0 and 1, the inclusive range from PLAIN to DUMMY_HEADER.
	        if (value < PLAIN || value > DUMMY_HEADER) {
	          result = false;
	        } else {
	          result = true;
	        }
	        return result;
	    }
	}
}
