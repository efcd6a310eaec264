/*
 * Exposes a WFC data Recordset through the IADORecordset interface by forwarding each call to one
 * wrapped recordset that is fixed at construction. Field and property lookups return new wrapper
 * objects around what the recordset returns, so callers deal only in the interface types. open
 * accepts either a raw source or an ADOCommandWrapper, which it first unwraps to its inner
 * command.
 */
using com.ms.com;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.database
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/database/IADORecordset;")]
	public sealed class ADORecordsetWrapper : com.renvonix.database.IADORecordset
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ADORecordsetWrapper(com.ms.wfc.data.Recordset recordset)
		{
			this.recordset = recordset;
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ADORecordsetWrapper()
			: this(new com.ms.wfc.data.Recordset())
		{
		}

		public void addNew()
		{
			recordset.addNew();
		}

		public void close()
		{
			recordset.close();
		}

		public bool getEOF()
		{
			return recordset.getEOF();
		}

		public IADOField getField(int index)
		{
			// Each call builds a new ADOFieldWrapper, so two lookups of the same field return
			// distinct objects.
			return new com.renvonix.database.ADOFieldWrapper(recordset.getField(index));
		}

		public IADOField getField(string columnName)
		{
			return new com.renvonix.database.ADOFieldWrapper(recordset.getField(columnName));
		}

		public IADOProperties getProperties()
		{
			return new com.renvonix.database.ADOPropertiesWrapper(recordset.getProperties());
		}

		public int getRecordCount()
		{
			return recordset.getRecordCount();
		}

		public void moveNext()
		{
			recordset.moveNext();
		}

		public void open(object source)
		{
			// A command wrapper is replaced by the command it holds, so the recordset receives the
			// inner command and not the wrapper.
			if (source is com.renvonix.database.ADOCommandWrapper)
			{
				source = ((com.renvonix.database.ADOCommandWrapper)source).command;
			}
			recordset.open(source);
		}

		public void requery()
		{
			recordset.requery();
		}

		public void setCacheSize(int size)
		{
			recordset.setCacheSize(size);
		}

		public void setCursorType(int cursorType)
		{
			recordset.setCursorType(cursorType);
		}

		public void setLockType(int lockType)
		{
			recordset.setLockType(lockType);
		}

		public void update()
		{
			recordset.update();
		}

		public void updateBatch()
		{
			recordset.updateBatch();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// MemberwiseClone makes a shallow copy, so the copy and the original share one
			// recordset, and closing either one closes it for both.
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private readonly com.ms.wfc.data.Recordset recordset;
	}
}
