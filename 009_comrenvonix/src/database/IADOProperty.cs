/*
 * Named provider property readable as an int or a string, plus a pending-row-limit property name.
 */
using System;

namespace com.renvonix.database
{
	public interface IADOProperty
	{
    const String MAX_PENDING_ROWS = "Maximum Pending Rows";  
    const int INFINITE_PENDING_ROWS = 0;

    int getInt();

		System.String getName();

		System.String getString();


	}
}
