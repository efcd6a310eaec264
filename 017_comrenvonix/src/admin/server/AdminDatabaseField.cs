/*
 * Wraps one column value copied from a query result and converts it on request. The numeric
 * getters accept only java.lang.Number values and throw AdminException for anything else,
 * including null. getString and ToString render null as the text NULL.
 */
using System;
using com.renvonix.admin;

namespace com.renvonix.admin.server
{
	public sealed class AdminDatabaseField : IAdminDatabaseField
	{
		/// <summary>
		/// This shared placeholder fills the columns of every new row until setField replaces them.
		/// </summary>
		public static readonly AdminDatabaseField NULL_FIELD = new AdminDatabaseField(null);

		private readonly System.String INVALID_CONVERSION = "Invalid conversion attempt";
		private readonly Object data;
		
		public AdminDatabaseField(Object data) : base()
		{
			this.data = data;
		}

	    public double getDouble()
		{
			if (!(data is java.lang.Number))
			{
				throw new AdminException(INVALID_CONVERSION, false);
			}
		    java.lang.Number number = (java.lang.Number) data;
			return number.doubleValue();
		}
		
		public float getFloat()
		{
			if (!(data is java.lang.Number))
			{
				throw new AdminException(INVALID_CONVERSION, false);
			}
		    java.lang.Number number = (java.lang.Number) data;
		    return number.floatValue();
		}
		
		public int getInt()
		{
			if (!(data is java.lang.Number))
			{
				throw new AdminException(INVALID_CONVERSION, false);
			}
		    java.lang.Number number = (java.lang.Number) data;
		    // The narrowing follows Number.intValue, so large or fractional values may be
		    // truncated rather than rejected.
		    return number.intValue();
		}
		
		public long getLong()
		{
			if (!(data is java.lang.Number))
			{
				throw new AdminException(INVALID_CONVERSION, false);
			}
		    java.lang.Number number = (java.lang.Number) data;
		    return number.longValue();
		}
		
		public Object getObject()
		{
			return data;
		}
		
		public System.String getString()
		{
			return data != null?data.ToString():"NULL";
		}
		
		public bool isNull()
		{
			return data == null;
		}
		
		public override System.String ToString()
		{
			return getString();
		}
	}
}
