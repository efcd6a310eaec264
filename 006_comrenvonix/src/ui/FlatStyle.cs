/*
 * Defines the three flat-style levels as int constants 1 to 3, and valid accepts a value only
 * inside that range.
 */
using System;
using com.ms.win32;
using com.ms.com;
using com.ms.dll;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.ms.wfc.win32;
using com.ms.vjsharp.util;
namespace com.renvonix.ui
{

	public class FlatStyle : com.ms.wfc.core.Enum
{
		public const int SUPERFLAT = 1;
		public const int FLAT = 2;
		public const int STANDARD = 3;

		public FlatStyle()
		{
		}

		public static bool valid(int value)
		{
				int num;
				// Returns false outside 1 to 3, for example for 0 or 4, and true for 1, 2 and 3.
				if ((1 > value) || (value > 3))
				{
						num = 0;
				}
				else
				{
						num = 1;
				}
				return num != 0;
		}
}
}
