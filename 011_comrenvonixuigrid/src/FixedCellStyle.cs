/*
 * Integer enumeration of fixed-cell drawing styles, THIN and FAT, with a range check.
 */
using System;
using System.ComponentModel.Design;
using com.ms.lang;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	public class FixedCellStyle : com.ms.wfc.core.Enum
	{
	    public const int THIN = 0;
	    public const int FAT = 1;

	
	    public static bool valid(int value)
	    {
            bool result;
	        // True only for 0 and 1, the inclusive range from THIN to FAT.
	        if (value < THIN || value > FAT) {
	          result = false;
	        } else {
	          result = true;
	        }
	        return result;
	    }
	}
}
