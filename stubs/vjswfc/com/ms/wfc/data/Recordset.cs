// Stand-in for WFC (com.ms.wfc.data), written for this project: an ADO recordset. ADO and its OLE DB
// providers are a database engine that is not here: this plain stand-in keeps its records in memory
// (those a database connection read, else none unless a caller adds them), with a current position, sort
// and filter text, and its notifications.
namespace com.ms.wfc.data
{
	public class Recordset
	{
		private readonly System.Collections.Generic.List<Field> fields;

		private readonly System.Collections.Generic.List<object[]> records;

		private int lockType;

		private readonly AdoProperties properties = new AdoProperties();

		private int position;

		private object filter;

		private string sort;

		private RecordsetEventHandler recordChangeComplete;

		private RecordsetEventHandler moveComplete;

		private RecordsetEventHandler fieldChangeComplete;

		public Recordset() : this(new System.Collections.Generic.List<Field>(), new System.Collections.Generic.List<object[]>(), 3)
		{
		}

		private Recordset(System.Collections.Generic.List<Field> fields, System.Collections.Generic.List<object[]> records, int lockType)
		{
			this.fields = fields;
			this.records = records;
			this.lockType = lockType;
			position = records.Count > 0 ? 1 : 0;
		}

		/// <summary>The rows of a database reader's current result, with its columns as the fields.</summary>
		internal static Recordset read(System.Data.Common.DbDataReader reader)
		{
			Recordset result = new Recordset();
			for (int i = 0; i < reader.FieldCount; i++)
			{
				System.Type type = reader.GetFieldType(i);
				result.fields.Add(new Field(result, i, reader.GetName(i), type == typeof(bool) ? 11 : type == typeof(int) ? 3 : type == typeof(long) ? 20 : type == typeof(double) ? 5 : 202));
			}
			while (reader.Read())
			{
				object[] record = new object[reader.FieldCount];
				reader.GetValues(record);
				for (int i = 0; i < record.Length; i++)
				{
					record[i] = record[i] is System.DBNull ? null : record[i];
				}
				result.records.Add(record);
			}
			result.position = result.records.Count > 0 ? 1 : 0;
			return result;
		}

		public virtual Fields getFields()
		{
			return new Fields(fields.Count);
		}

		public virtual void moveFirst()
		{
			position = records.Count > 0 ? 1 : 0;
		}

		/// <summary>A second recordset over the same records with its own position; <paramref name="lockType"/> 1 makes it read-only.</summary>
		public virtual object clone(int lockType)
		{
			Recordset result = new Recordset(new System.Collections.Generic.List<Field>(), records, lockType);
			foreach (Field f in fields)
			{
				result.fields.Add(new Field(result, result.fields.Count, f.getName(), f.getType()));
			}
			return result;
		}

		/// <summary>1 when open (it always is here).</summary>
		public virtual int getState()
		{
			return 1;
		}

		public virtual int getLockType()
		{
			return lockType;
		}

		public virtual int getRecordCount()
		{
			return records.Count;
		}

		/// <summary>The 1-based number of the current record.</summary>
		public virtual int getAbsolutePosition()
		{
			return position;
		}

		public virtual void setAbsolutePosition(int value)
		{
			if (value < 1 || value > records.Count)
			{
				throw new global::com.ms.wfc.core.WFCException("Position out of range: " + value);
			}
			position = value;
			if (moveComplete != null)
			{
				moveComplete.invoke(this, new RecordsetEvent(10, 1));
			}
		}

		public virtual object getFilter()
		{
			return filter;
		}

		public virtual void setFilter(object value)
		{
			filter = value;
		}

		public virtual string getSort()
		{
			return sort;
		}

		public virtual void setSort(string value)
		{
			sort = value;
		}

		public virtual void setLockType(int value)
		{
			lockType = value;
		}

		/// <summary>The records are all held in memory: the cache size and the cursor type change nothing.</summary>
		public virtual void setCacheSize(int value)
		{
		}

		public virtual void setCursorType(int value)
		{
		}

		/// <summary>Opens on a command (its connection must be open) or a command text; with no provider here, no records come.</summary>
		public virtual void open(object source)
		{
			Command command = source as Command;
			if (command != null)
			{
				command.getActiveConnection().assertOpen();
			}
			position = records.Count > 0 ? 1 : 0;
		}

		/// <summary>Runs the query again: the records in memory are the result.</summary>
		public virtual void requery()
		{
			position = records.Count > 0 ? 1 : 0;
		}

		/// <summary>Nothing is held open here.</summary>
		public virtual void close()
		{
		}

		public virtual bool getEOF()
		{
			return records.Count == 0 || position > records.Count;
		}

		public virtual void moveNext()
		{
			if (getEOF())
			{
				throw new global::com.ms.wfc.core.WFCException("Either BOF or EOF is true, or the current record has been deleted.");
			}
			position++;
			if (moveComplete != null)
			{
				moveComplete.invoke(this, new RecordsetEvent(12, 1));
			}
		}

		/// <summary>Adds an empty record at the end and stands on it.</summary>
		public virtual void addNew()
		{
			records.Add(new object[fields.Count]);
			position = records.Count;
		}

		/// <summary>Saves the changed records; they live in memory, so they are saved already.</summary>
		public virtual void updateBatch()
		{
		}

		public virtual AdoProperties getProperties()
		{
			return properties;
		}

		public virtual Field getField(int index)
		{
			if (index < 0 || index >= fields.Count)
			{
				throw new global::com.ms.wfc.core.WFCException("Item cannot be found: " + index);
			}
			return fields[index];
		}

		public virtual Field getField(string name)
		{
			foreach (Field f in fields)
			{
				if (string.Equals(f.getName(), name, System.StringComparison.OrdinalIgnoreCase))
				{
					return f;
				}
			}
			throw new global::com.ms.wfc.core.WFCException("Item cannot be found: " + name);
		}

		internal object getValue(int index)
		{
			object[] record = current();
			return index < record.Length ? record[index] : null;
		}

		internal void setValue(int index, object value)
		{
			if (lockType == 1)
			{
				throw new global::com.ms.wfc.core.WFCException("The recordset is read-only.");
			}
			object[] record = current();
			if (index >= record.Length)
			{
				System.Array.Resize(ref record, fields.Count);
				records[position - 1] = record;
			}
			record[index] = value;
			if (fieldChangeComplete != null)
			{
				fieldChangeComplete.invoke(this, new RecordsetEvent(5, 1));
			}
		}

		private object[] current()
		{
			if (position < 1 || position > records.Count)
			{
				throw new global::com.ms.wfc.core.WFCException("Either BOF or EOF is true, or the current record has been deleted.");
			}
			return records[position - 1];
		}

		/// <summary>Deletes the current record (ADO reason 2, adRsnDelete).</summary>
		public virtual void delete()
		{
			current();
			if (recordChangeComplete != null)
			{
				recordChangeComplete.invoke(this, new RecordsetEvent(2, 1));
			}
			records.RemoveAt(position - 1);
			position = System.Math.Min(position, records.Count);
		}

		/// <summary>Saves the current record; the records live in memory, so they are saved already.</summary>
		public virtual void update()
		{
			if (recordChangeComplete != null && position >= 1)
			{
				recordChangeComplete.invoke(this, new RecordsetEvent(3, 1));
			}
		}

		public virtual void addOnRecordChangeComplete(RecordsetEventHandler value)
		{
			recordChangeComplete = (RecordsetEventHandler)global::com.ms.lang.Delegate.combine(recordChangeComplete, value);
		}

		public virtual void removeOnRecordChangeComplete(RecordsetEventHandler value)
		{
			recordChangeComplete = (RecordsetEventHandler)global::com.ms.lang.Delegate.remove(recordChangeComplete, value);
		}

		public virtual void addOnMoveComplete(RecordsetEventHandler value)
		{
			moveComplete = (RecordsetEventHandler)global::com.ms.lang.Delegate.combine(moveComplete, value);
		}

		public virtual void removeOnMoveComplete(RecordsetEventHandler value)
		{
			moveComplete = (RecordsetEventHandler)global::com.ms.lang.Delegate.remove(moveComplete, value);
		}

		public virtual void addOnFieldChangeComplete(RecordsetEventHandler value)
		{
			fieldChangeComplete = (RecordsetEventHandler)global::com.ms.lang.Delegate.combine(fieldChangeComplete, value);
		}

		public virtual void removeOnFieldChangeComplete(RecordsetEventHandler value)
		{
			fieldChangeComplete = (RecordsetEventHandler)global::com.ms.lang.Delegate.remove(fieldChangeComplete, value);
		}
	}
}
