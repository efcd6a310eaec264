/*
 * Stores query rows as arrays of AdminDatabaseField and lets readers walk them with a cursor. The
 * connection fills the recordset with newRow and setField, both of which work on the most recently
 * added row, so after filling the cursor sits on the last row. Readers call moveFirst, then
 * moveNext until getEOF reports true. Cursor and row changes are synchronized on the instance.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.admin;

namespace com.renvonix.admin.server
{
	public sealed class AdminDatabaseRecordset : IAdminDatabaseRecordset
	{
		private readonly int fieldCount;
		private readonly com.fenvovio.jgl.Array rows;
		private int currentRowIndex;
		private AdminDatabaseField[] currentRow;
		
		public AdminDatabaseRecordset(int fieldCount) : base()
		{
			rows = new com.fenvovio.jgl.Array();
			this.fieldCount = fieldCount;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool getEOF()
		{
			// A null currentRow means either that moveFirst found no rows or that the cursor has
			// moved past the last row.
			return currentRow == null;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public IAdminDatabaseField getField(int index)
		{
			if (currentRow == null)
			{
				throw new AdminException("AdminDatabaseRecordSet.getField: EOF", false);
			}
			
			if (index < 0 || index >= fieldCount)
			{
				throw new AdminException(new System.Text.StringBuilder().Append("AdminDatabaseRecordSet.getField: Invalid field index ").Append(index).ToString(), false);
			}
			
			return currentRow[index];
		}
		
		public int getFieldCount()
		{
			return fieldCount;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  moveFirst()
		{
			currentRowIndex = 0;
			// A recordset with zero rows goes straight to EOF.
			currentRow = rows.isEmpty()?null:(AdminDatabaseField[]) (rows.at(currentRowIndex));
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  moveNext()
		{
			// The old index is compared before the increment. With 2 rows, the first call moves
			// from 0 to 1 and loads row 1, the second moves to 2 and sets currentRow to null, and
			// the third sees 2 >= 2 and throws.
			if (currentRowIndex++ >= rows.size())
			{
				throw new AdminException(new System.Text.StringBuilder().Append("AdminDatabaseRecordSet.moveNext: EOF").ToString(), false);
			}
			currentRow = currentRowIndex != rows.size()?(AdminDatabaseField[]) (rows.at(currentRowIndex)):null;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  newRow()
		{
			// The new row becomes current, and every field starts as NULL_FIELD, so unset columns
			// read as null.
			currentRow = new AdminDatabaseField[fieldCount];
			
			for (int i = 0; i < fieldCount; i++)
			{
				currentRow[i] = AdminDatabaseField.NULL_FIELD;
			}
			
			rows.add(currentRow);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  setField(int index, AdminDatabaseField field)
		{
			if (currentRow == null)
			{
				throw new AdminException(new System.Text.StringBuilder().Append("AdminDatabaseRecordSet.setField: EOF").ToString(), false);
			}
			
			if (index < 0 || index >= fieldCount)
			{
				throw new AdminException(new System.Text.StringBuilder().Append("AdminDatabaseRecordSet.setField: Invalid field index ").Append(index).ToString(), false);
			}
			
			currentRow[index] = field;
		}
	}
}
