/*
 * Describes a table by its name and its ordered column definitions, and answers column queries by
 * name, ignoring case, or by position. Name lookups scan from the first column and stop at the
 * first match. A missing name or index throws java.lang.Exception naming it.
 */
namespace com.renvonix.database
{
	using System;

	public sealed class TableDefinition
	{
        public readonly string name;
        public readonly ColumnDefinition[] columnDefinitions;
		
		/// <summary>
		/// The array reference is kept as given, so later changes the caller makes to that array
		/// show through this definition.
		/// </summary>
		public TableDefinition(string name, ColumnDefinition[] columnDefinitions)
		{
			this.name = name;
			this.columnDefinitions = columnDefinitions;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool hasColumn(string columnName)
		{
			int i;
			for (i = 0; i < columnDefinitions.Length; ++i)
			{
				if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(columnDefinitions[i].name, columnName))
					return true;
			}
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int getColumnCount()
		{
			int count;
			count = columnDefinitions.Length;
			return count;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public ColumnDefinition getColumnDefinition(string forColumnName, int[] indexOut)
		{
			int i;
			for (i = 0; i < columnDefinitions.Length; ++i)
			{
				ColumnDefinition columnDefinition = columnDefinitions[i];
				System.String columnName = columnDefinitions[i].name;
				if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(columnName, forColumnName))
				{
					// The index is written only into a one-element array; null or any other length
					// leaves it unset, so a caller that wants just the definition can pass null.
					if (indexOut != null && indexOut.Length == 1)
					{
						indexOut[0] = i;
					}
					return columnDefinition;
				}
			}
			throw new java.lang.Exception("Column not found: " + forColumnName);
        }
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public ColumnDefinition getColumnDefinition(int index)
		{
			// Valid indexes run from 0 to getColumnCount() - 1; with three columns, both 3 and -1
			// throw.
			if (index < 0 || index >= columnDefinitions.Length)
			{
				throw new java.lang.Exception("Column not found: " + index);
			}
			
			ColumnDefinition columnDefinition = columnDefinitions[index];
            return columnDefinition;
        }
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public object MemberwiseClone()
		{
			object thisCloned = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			object clone;
			clone = base.MemberwiseClone();
			return clone;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			string description;
			description = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return description;
		}
	}
}
