/*
 * Opens or creates a database held in one compound file and keeps a TableManager for each of its
 * tables. A "directory" subfile holds a two-byte table count, followed by one length-prefixed
 * TableRecord per table. Each table also has subfiles named after it with ".index" and ".record".
 * The main constructor reads the directory and registers a manager per record, and createTable
 * appends a record and registers a new manager. Lookups go through a map keyed by lower-cased
 * table name, and commits run every table's commit inside one compound-file transaction.
 */
namespace com.renvonix.database
{
	using System;

	using Array			= com.fenvovio.jgl.Array;
	using HashMap		= com.fenvovio.jgl.HashMap;
	using Sequence		= com.fenvovio.jgl.Sequence;

    using com.renvonix.utils;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/database/IDiagnostics;")]
	public sealed partial class TableFactory : DatabaseClient, IDiagnostics
	{
		/// <summary>
		/// Equals and GetHashCode compare factories by this name, ignoring case.
		/// </summary>
		public readonly string fileName;
		
		private readonly Database database;
        /// <summary>
        /// Keys are lower-cased table names, so lookups, existence checks and createTable's
        /// duplicate test all ignore case.
        /// </summary>
        private readonly HashMap tableManagerMap;
        /// <summary>
        /// Starts at 0 and is taken and incremented for each TableManager built. Tables read from
        /// the directory get 0, 1, 2 in directory order, and later createTable calls continue the
        /// sequence.
        /// </summary>
        private int nextTableIdentifier;

		private const string DIRECTORY_NAME  = "directory";
		private const string INDEX_EXTENSION  = ".index";
		private const string RECORD_EXTENSION = ".record";

        private CompoundFile compoundFile;
        private Subfile directoryFile;
        /// <summary>
        /// Mirrors the count stored in the first two bytes of the directory subfile; createTable
        /// increments it and writes it back there.
        /// </summary>
        private int tableCount;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public TableFactory(Database database, string fileName, int flags)
		{
			tableManagerMap = new HashMap();
			
			this.database = database;
			this.fileName = fileName;
		
			compoundFile = new CompoundFile(fileName, flags);						
			
			directoryFile = compoundFile.createSubfile(DIRECTORY_NAME);
			// Writing the zero count gives a new directory its two-byte header, so records
			// appended by createTable start at offset 2, where the reading loop below begins.
			if (directoryFile.length() == 0L)
			{
				// The database doesn't exist.  Create an empty subfile.
				directoryFile.writeShort(0L, tableCount);
			}
			else
			{
				// The database exists.  Read the directory of tables.
				// It contains the names, column definitions, etc.
				
				tableCount = directoryFile.readShort(0L);
				
				// Each record is a two-byte length followed by that many bytes, so with a 14-byte
				// first record the second begins at 2 + 2 + 14 = 18.
				long position = 2L;
				
				int i;
				for (i = 0; i < tableCount; ++i)
				{
					int recordLength = directoryFile.readShort(position);
					position = position+2L;
					
					sbyte[] recordBytes = new sbyte[recordLength];
					directoryFile.read(position, recordBytes);
					position = position+recordBytes.Length;

					TableRecord tableRecord = new TableRecord(recordBytes);
					
					// The subfile names are the table name plus an extension; a table named
					// "Orders" uses "Orders.index" and "Orders.record".
					Subfile indexFile = compoundFile.createSubfile(tableRecord.tableDefinition.name + INDEX_EXTENSION);
					Subfile recordFile = compoundFile.createSubfile(tableRecord.tableDefinition.name + RECORD_EXTENSION);
					
					TableManager tableManager = new TableManager(database, nextTableIdentifier++, tableRecord.tableDefinition, indexFile, recordFile);
					
					addTableManager(tableManager);
				}
			}
		}
		
		/// <summary>
		/// Bit 0x01 is set only when opening read-only, and 0x02 is always set: true passes 0x03
		/// and false passes 0x02.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public TableFactory(Database database, string fileName, bool isReadOnly) 
            : this(database, fileName, 0x02 | (isReadOnly ? 0x01 : 0x00))
		{
		}
		
		/// <summary>
		/// Garbage collection: a new database file holding only the live rows of each table of
		/// the source, in the source's order. Rows get new identifiers in the copy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public TableFactory(Database database, string fileName, TableFactory source)
			: this(database, fileName, 0x02)
		{
			// Tables are copied in the source map's enumeration order. createTable throws if the
			// target file already holds a table of the same name, which ends the copy.
			java.util.Enumeration names = source.getTableNames().elements();
			while (names.hasMoreElements())
			{
				TableManager sourceTable = source.getTableManager((string)names.nextElement());
				TableManager copyTable = createTable(sourceTable.tableDefinition);
				RowIterator rowIterator = sourceTable.newRowIterator(source, false);
				for (Row row = rowIterator.getNextRow(); row != null; row = rowIterator.getNextRow())
				{
					// Fields are copied one at a time by column index into a fresh Row built from
					// the same definition, so only the field values move across.
					Row copy = new Row(sourceTable.tableDefinition);
					for (int column = 0; column < sourceTable.tableDefinition.getColumnCount(); column++)
					{
						copy.setField(column, row.getField(column));
					}
					copyTable.insertRow(this, copy);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public TableFactory(string fileName)
		{
			// Only the compound file is set here. The table map stays empty and directoryFile is
			// left unset, so dump opens the directory itself.
			tableManagerMap = new HashMap();
			this.database = null;
			this.fileName = fileName;
		
			compoundFile = new CompoundFile(fileName);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void dump()
		{
			compoundFile.dump();

            java.lang.System.@out.println("=======================================================");
            java.lang.System.@out.println("Database Directory");
            java.lang.System.@out.println("=======================================================");

			// This reassigns directoryFile and tableCount, the same fields the constructors fill.
			directoryFile = compoundFile.createSubfile(DIRECTORY_NAME);
			// Fewer than two bytes leaves no room even for the table count.
			if (directoryFile.length() < 2)
			{
				java.lang.System.@out.println("Database directory subfile is empty");
			}
			else
			{
				tableCount = directoryFile.readShort(0L);
                java.lang.System.@out.println("Directory table count: " + tableCount);

				// Managers built here go into this local list with a null database, not into the
				// map. Each is dumped only after the whole directory has been printed.
				Array tableManagers = new Array();
				long position = 2L;
				
				int i;
				for (i = 0; i < tableCount; ++i)
				{
                    java.lang.System.@out.println("Directory table " + i + " record: " + tableCount);

					int recordLength = directoryFile.readShort(position);
					position = position+2L;
					
					sbyte[] recordBytes = new sbyte[recordLength];
					directoryFile.read(position, recordBytes);
					position = position+recordBytes.Length;

					TableRecord tableRecord = new TableRecord(recordBytes);
					
                    java.lang.System.@out.println("  name            = " + tableRecord.tableDefinition.name);
                    java.lang.System.@out.println("  column count    = " + tableRecord.tableDefinition.columnDefinitions.Length);
                    int columnIndex;
                    for (columnIndex = 0; columnIndex < tableRecord.tableDefinition.columnDefinitions.Length; columnIndex++)
                    {
                        java.lang.System.@out.println("  Column " + columnIndex + " definition:");
                        java.lang.System.@out.println("    name        = " + tableRecord.tableDefinition.columnDefinitions[columnIndex].name);
                        java.lang.System.@out.println("    type        = " + tableRecord.tableDefinition.columnDefinitions[columnIndex].type);
                        string columnAttributes = "";
                        // Attribute bits 1, 2 and 4 print as NOT_NULL, PRIMARY_KEY and UNIQUE;
                        // attributes 3, for example, prints "NOT_NULL PRIMARY_KEY ".
                        if ((tableRecord.tableDefinition.columnDefinitions[columnIndex].attributes & 1) != 0)
                        {
                            columnAttributes = columnAttributes + "NOT_NULL ";
                        }
                        if ((tableRecord.tableDefinition.columnDefinitions[columnIndex].attributes & 2) != 0)
                        {
                            columnAttributes = columnAttributes + "PRIMARY_KEY ";
                        }
                        if ((tableRecord.tableDefinition.columnDefinitions[columnIndex].attributes & 4) != 0)
                        {
                            columnAttributes = columnAttributes + "UNIQUE ";
                        }
                        java.lang.System.@out.println("    attributes  = " + columnAttributes);
                    }

					Subfile indexFile = compoundFile.createSubfile(tableRecord.tableDefinition.name + INDEX_EXTENSION);
					Subfile recordFile = compoundFile.createSubfile(tableRecord.tableDefinition.name + RECORD_EXTENSION);
					
					// This advances nextTableIdentifier just as the reading constructor does.
					TableManager tableManager = new TableManager(null, nextTableIdentifier++, tableRecord.tableDefinition, indexFile, recordFile);
					
					tableManagers.add(tableManager);
				}

                for (i = 0; i < tableManagers.size(); ++i)
                {
                    TableManager tableManager = (TableManager)tableManagers.at(i);
                    tableManager.dump();
                }
			}
		}

        //////////////////////////////////////////////////////////////////
        //
        //  <IDiagnostics>            Introspection methods
        //
        //////////////////////////////////////////////////////////////////

        public object getTransactionData(string key)
        {
            // This level keeps no transaction data: getTransactionData returns null, inTransaction
            // returns false and setTransactionData discards what it is given.
            return null;
        }

        public override bool inTransaction()
        {
            return false;
        }

        public void setTransactionData(string key, object data)
        {
            // NO TRANSACTIONS NEEDED AT THIS LEVEL
        }

		//
		//  Object Override Methods
		//

		public override bool Equals(object that)
        {
		    // Any other type, null included, gives false.
		    if (!(that is TableFactory))
                return false;
		
		    TableFactory thatTableFactory = (TableFactory)that;
		
			return com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(thatTableFactory.fileName, this.fileName);
        }

        public override int GetHashCode()
        {
            // The name is lower-cased before hashing so that names differing only in case, which
            // Equals treats as equal, hash alike.
            return com.ms.vjsharp.lang.StringImpl.hashCode(com.ms.vjsharp.lang.StringImpl.toLowerCase(this.fileName));
        }
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void addTableManager(TableManager tableManager)
		{
			// Registering under the lower-cased name is what makes every later lookup
			// case-insensitive.
			tableManagerMap.put(com.ms.vjsharp.lang.StringImpl.toLowerCase(tableManager.tableDefinition.name), tableManager);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool backup(IBackupArchive archive)
		{
			return compoundFile.backup(archive);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void close()
		{
			// After this compoundFile is null, so any later call that uses it, such as flush,
			// backup or commitTransaction, fails with a null reference.
			compoundFile.close();
			compoundFile = null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void commitTransaction(DatabaseConnection connection)
		{
			// Tables commit in map enumeration order inside one compound-file transaction. The
			// finally block ends that transaction even when a table's commit throws, and the
			// exception still propagates.
			compoundFile.beginTransaction();
			
			try
			{
                java.util.Enumeration elements = tableManagerMap.elements();
                while (elements.hasMoreElements())
                {
                    TableManager tableManager = (TableManager)elements.nextElement();
                    tableManager.commitTransaction(connection);
                }
			}
			finally
			{
				compoundFile.endTransaction();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public TableManager createTable(TableDefinition tableDefinition)
		{
			// The check ignores case, so "orders" is rejected when "Orders" exists.
			TableManager tableManager = lookupTableManager(tableDefinition.name);
			if (tableManager != null)
			{
				throw new java.lang.Exception("Table already exists: " + tableDefinition.name);
			}
			
			TableRecord tableRecord = new TableRecord(tableDefinition);
			
			// Convert the table record to a byte array
			sbyte[] recordBytes = tableRecord.toByteArray();
			
			// Write the table record to the directory subfile
			directoryFile.writeShort(directoryFile.length(), recordBytes.Length);
            // length() is read again after the length prefix is appended, so the record bytes land
            // right after that prefix. The count at offset 0 is updated only once the record is in
            // place.
            directoryFile.write(directoryFile.length(), recordBytes);
            directoryFile.writeShort(0L, ++tableCount);
					
			Subfile indexFile = compoundFile.createSubfile(tableDefinition.name + INDEX_EXTENSION);
			Subfile recordFile = compoundFile.createSubfile(tableDefinition.name + RECORD_EXTENSION);
				
			tableManager = new TableManager(
				this.database, 
				nextTableIdentifier++, 
				tableDefinition,
				indexFile, 
				recordFile
			);
				
			this.addTableManager(tableManager);
			compoundFile.flush();
				
			return tableManager;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public TableManager getTableManager(string forTableName)
		{
            // Unlike lookupTableManager, which returns null, this throws when no table has the
            // name in any case.
            TableManager ret = (TableManager)tableManagerMap.get(com.ms.vjsharp.lang.StringImpl.toLowerCase(forTableName));
            if (ret == null)
            {
                throw new java.lang.Exception("Table not found: " + forTableName);
            }

            return ret;
        }
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Sequence getTableNames()
		{
		    // Names come back with their stored case, in map enumeration order, in a new Array on
		    // each call.
		    Array ret = new Array();
		    java.util.Enumeration elements = tableManagerMap.elements();
            while (elements.hasMoreElements())
            {
                TableManager either = (TableManager)elements.nextElement();
                ret.add(either.tableDefinition.name);
            }
			
		    Sequence temp = ret;
			return temp;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool isReadOnly()
		{
			return compoundFile.isReadOnly();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool isTableRegistered(string forTableName)
		{
            int ret;
		    if (tableManagerMap.get(com.ms.vjsharp.lang.StringImpl.toLowerCase(forTableName)) == null)
			{
				ret = 0;
			}
			else
			{
				ret = 1;
			}
			
            bool registered;
            registered = ret != 0;
			return registered;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public TableManager lookupTableManager(string forName)
		{
            TableManager ret = (TableManager) tableManagerMap.get(com.ms.vjsharp.lang.StringImpl.toLowerCase(forName));
			return ret;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool needToCollectGarbage()
		{
            // Stops at the first table that needs collection; with no tables it returns false.
            java.util.Enumeration elements = tableManagerMap.elements();
            while (elements.hasMoreElements())
			{
                TableManager either = (TableManager) elements.nextElement();
				
				if (either.needToCollectGarbage())
				{
					return true;
				}
			}
			
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void onIdle()
		{
			compoundFile.flush();
		}

		[com.ms.vjsharp.cor.JavaFlags(42)]
		private partial class TableRecord
		{
            /// <summary>
            /// Either the definition passed in, or one rebuilt from directory bytes.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly TableDefinition tableDefinition;

			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public TableRecord(TableDefinition tableDefinition)
			{
				this.tableDefinition = tableDefinition;
			}

			/// <summary>
			/// Reads a record written by toByteArray.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public TableRecord(sbyte[] recordBytes)
			{
				// Fields are read in the order toByteArray writes them: a UTF name, a two-byte
				// column count, then for each column a UTF name, one byte of type and four bytes
				// of attributes.
				java.io.DataInputStream stream = new java.io.DataInputStream(new java.io.ByteArrayInputStream(recordBytes));
				string name = stream.readUTF();
				ColumnDefinition[] columnDefinitions = new ColumnDefinition[stream.readShort()];
				for (int i = 0; i < columnDefinitions.Length; i++)
				{
					string columnName = stream.readUTF();
					// readByte is signed, so only types from -128 to 127 come back as they were
					// written by writeByte.
					int type = stream.readByte();
					int attributes = stream.readInt();
					columnDefinitions[i] = new ColumnDefinition(columnName, type, attributes);
				}
				this.tableDefinition = new TableDefinition(name, columnDefinitions);
			}

			/// <summary>
			/// The table's name, then its column count and each column's name, type and attributes.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
			public virtual sbyte[] toByteArray()
			{
				// Worked size: a table "T" with one column "ID" takes 2 + 1 bytes for the name, 2
				// for the count, 2 + 2 for the column name, 1 for the type and 4 for the
				// attributes. That is 14 bytes in all, or 16 as a directory entry with its length
				// prefix.
				java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
				java.io.DataOutputStream stream = new java.io.DataOutputStream(bytes);
				stream.writeUTF(tableDefinition.name);
				// writeShort keeps only the low 16 bits of the column count.
				stream.writeShort(tableDefinition.columnDefinitions.Length);
				for (int i = 0; i < tableDefinition.columnDefinitions.Length; i++)
				{
					ColumnDefinition column = tableDefinition.columnDefinitions[i];
					stream.writeUTF(column.name);
					stream.writeByte(column.type);
					stream.writeInt(column.attributes);
				}
				stream.flush();
				return bytes.toByteArray();
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				// The shallow copy from the base MemberwiseClone shares tableDefinition with this
				// record.
				object thisCloned = com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
			    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
