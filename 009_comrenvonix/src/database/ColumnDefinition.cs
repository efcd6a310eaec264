/*
 * Holds one table column as an unchangeable name, type code and attribute bit set, and renders it
 * as text. The type is one of three codes, and the attributes combine the NOT_NULL, PRIMARY_KEY
 * and UNIQUE bits with OR.
 */
using com.ms.com;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.database
{
	public sealed class ColumnDefinition
	{
		public ColumnDefinition(string name, int type, int attributes)
		{
			this.name = name;
			this.type = type;
			this.attributes = attributes;
		}

		public bool canBeNull()
		{
			int nullable;
			// Only the NOT_NULL bit decides the result: attributes 3 (NOT_NULL|PRIMARY_KEY) give
			// false, and attributes 6 give true.
			if ((attributes & ATTRIBUTE_NOT_NULL) != 0)
			{
				nullable = 0;
			}
			else
			{
				nullable = 1;
			}
			return nullable != 0;
		}

		public override string ToString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append(new java.lang.StringBuffer().append("name=").append(name).ToString());
			buffer.append(",type=");
			// A type code other than the three constants adds nothing after type=.
			switch (type)
			{
				case TYPE_STRING:
					buffer.append("STRING");
					break;
				case TYPE_LONG:
					buffer.append("LONG");
					break;
				case TYPE_DOUBLE:
					buffer.append("DOUBLE");
					break;
			}
			// needSeparator puts a bar between flag names, so attributes 6 print as
			// attributes=PRIMARY_KEY|UNIQUE, and attributes 0 leave attributes= empty.
			bool needSeparator = false;
			buffer.append(",attributes=");
			if ((attributes & ATTRIBUTE_NOT_NULL) != 0)
			{
				if (needSeparator)
				{
					buffer.append("|");
				}
				buffer.append("NOT_NULL");
				needSeparator = true;
			}
			if ((attributes & ATTRIBUTE_PRIMARY_KEY) != 0)
			{
				if (needSeparator)
				{
					buffer.append("|");
				}
				buffer.append("PRIMARY_KEY");
				needSeparator = true;
			}
			if ((attributes & ATTRIBUTE_UNIQUE) != 0)
			{
				if (needSeparator)
				{
					buffer.append("|");
				}
				buffer.append("UNIQUE");
			}
			return buffer.ToString();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public readonly string name;

		public readonly int type;

		public readonly int attributes;

		public const int TYPE_STRING = 1;

		public const int TYPE_LONG = 2;

		public const int TYPE_DOUBLE = 3;

		/// <summary>
		/// Each attribute is a distinct power of two, so the flags can be combined with OR and
		/// tested independently with AND.
		/// </summary>
		public const int ATTRIBUTE_NOT_NULL = 1;

		public const int ATTRIBUTE_PRIMARY_KEY = 2;

		public const int ATTRIBUTE_UNIQUE = 4;
	}
}
