using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.util;
namespace com.renvonix.ui.grid
{
	/// <summary>
	/// Summary description for TriState.
	/// </summary>
	public class TriState : com.ms.wfc.core.Enum
	{
		/// <summary>
		/// <code>TRUE</code> indicates the checked state.
		/// </summary>
		public const int TRUE = 1;
		/// <summary>
		/// <code>DEFAULT</code> indicates the default state.
		/// </summary>
		public const int DEFAULT = 0;
		/// <summary>
		/// <code>FALSE</code> indicates the unchecked state.
		/// </summary>
		public const int FALSE = -1;
		/// <summary>
		/// Accepts only FALSE, DEFAULT and TRUE (-1 to 1); for example 2 or -2 returns false.
		/// </summary>
		public static bool valid(int value)
		{
			bool tempBool;
			// The range check relies on FALSE being the lowest and TRUE the highest constant, so
			// any new state must stay inside that span.
			if (value < FALSE || value > TRUE)
			{
				tempBool = false;
			}
			else
			{
				tempBool = true;
			}
			return tempBool;
		} //valid
	} //class TriState
}
