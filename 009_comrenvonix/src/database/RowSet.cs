/*
 * Holds result rows in a temporary file through an IndexedFileBuffer, serializing each Row to
 * bytes on add and rebuilding it with the stored table definition on getRow.
 */
using System;
using com.ms.vjsharp.cor;
using java.lang;
using java.io;

namespace com.renvonix.database
{
	public class RowSet
	{
		private readonly TableDefinition tableDefinition;

		private readonly IndexedFileBuffer fileBuffer;

		private int rowCount;

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public RowSet(TableDefinition tableDefinition, File file)
		{
			this.tableDefinition = tableDefinition;
			this.fileBuffer = new IndexedFileBuffer(file);
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void add(Row row)
		{
			// rowCount is set from the value write returns rather than incremented here.
			rowCount = fileBuffer.write(row.toByteArray(true));
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void clear()
		{
			this.fileBuffer.clear();
			this.rowCount = 0;
		}

		public virtual void close()
		{
			this.fileBuffer.close();
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual Row getRow(int index)
		{
			// Index is zero-based, matching the 0 to getRowCount()-1 loop SelectCommand uses to
			// read rows back.
			sbyte[] attributes = this.fileBuffer.read(index);
			return new Row(this.tableDefinition, attributes);
		}

		public virtual int getRowCount()
		{
			return this.rowCount;
		}
	}
}
