/*
 * A single column value of a recordset, with typed getters, a few setters and a null check;
 * getByte returns a signed byte.
 */
using System;

namespace com.renvonix.database
{
	public interface IADOField
	{
		bool getBoolean();

		sbyte getByte();

		short getShort();

		int getInt();

		long getLong();

		double getDouble();

		void setDouble( double value );

		float getFloat();

		System.String getString();

		void setInt( int value );

		void setLong( long value );

		void setString( System.String value );

		bool isNull();
	}
}
