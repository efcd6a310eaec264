/*
 * Collection of provider properties, counted and looked up by position or name.
 */
using System;

namespace com.renvonix.database
{
	public interface IADOProperties
	{
		int getCount();

		IADOProperty getItem( int index );

		IADOProperty getItem( System.String index );
	}
}
