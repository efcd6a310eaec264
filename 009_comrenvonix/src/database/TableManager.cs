/*
 * Stores one table's rows in two subfiles. The index file holds a 40-byte header with the next row
 * identifier, then 128 reserved bytes, then a run of 34-byte index records; the record file holds
 * each row's bytes behind an 18-byte prefix. Rows are never rewritten in place: inserts append a
 * record and an index entry, deletes set the deleted status bit, and updates flag the old entry
 * and append a fresh copy under the same identifier. Outside a client transaction each change runs
 * at once inside a compound-file transaction; inside one it is queued in a per-client
 * TransactionManager and replayed through the same Impl methods on commit. Scans walk the
 * committed index records first and then the client's queued rows. In-memory sets enforce UNIQUE
 * columns, and per-column hash indexes are rebuilt on demand and extended as rows are appended.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.database
{
	/// <summary>
	/// Most public methods are synchronized on the instance, which covers the shared buffers,
	/// counters and unique sets; the nested operation classes call the private Impl methods
	/// directly.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/database/IDiagnostics;")]
	public sealed class TableManager : DatabaseClient, IDiagnostics
	{
		/// <summary>
		/// needToCollectGarbage reports true once a scan has passed more than 200 deleted index
		/// records; the count restarts with each new row iterator.
		/// </summary>
		private const int COLLECT_GARBAGE_DELETED_COUNT = 200;

		/// <summary>
		/// A zero-filled gap written after the header when a new index file is created; index
		/// records start after it.
		/// </summary>
		private const int RESERVED_INDEX_SPACE = 128;

		/// <summary>
		/// 40 + 128 = 168 is the offset of the first index record; the second is at 202, and later
		/// ones follow in 34-byte steps.
		/// </summary>
		private static readonly int FIRST_INDEX_AT = IndexHeader.SIZEOF + RESERVED_INDEX_SPACE;

		/// <summary>
		/// Type tags for serialized transaction operations; the same values 1, 2 and 3 are written
		/// as the first byte by InsertOperation, DeleteOperation and UpdateOperation and switched
		/// on when they are read back.
		/// </summary>
		private const sbyte INSERT_OPERATION = 1;

		private const sbyte DELETE_OPERATION = 2;

		private const sbyte UPDATE_OPERATION = 3;

		/// <summary>
		/// Value stored in updatedIdentifierMap for identifiers deleted in a transaction; as -1 it
		/// never equals an operation position, so queued rows with that identifier are skipped.
		/// </summary>
		private static readonly Integer DELETED = new Integer(-1);

		/// <summary>
		/// Key under which each client keeps this table's TransactionManager through
		/// getTransactionData and setTransactionData.
		/// </summary>
		[JavaFlags(16)]
		public readonly int identifier;

		private readonly Database database;

		private readonly Subfile indexFile;

		private readonly Subfile recordFile;

		/// <summary>
		/// Next identifier to hand out; insertRow increments it, and writeIndexHeader sets it to
		/// the value it writes.
		/// </summary>
		private long nextIdentifier;

		/// <summary>
		/// Deleted index records that getNextRow has passed since the last newRowIterator call.
		/// </summary>
		private int deletedCount;

		/// <summary>
		/// True exactly when some entry of uniqueSets is non-null; it guards all unique
		/// bookkeeping.
		/// </summary>
		private readonly bool doesAtLeastOneColumnHaveUniqueConstraint;

		/// <summary>
		/// Per-column Index cache filled by getIndex; a null entry or a null referent means the
		/// index has to be rebuilt.
		/// </summary>
		private DecayingReference[] indexReferences;

		/// <summary>
		/// Per column, the set of values currently present in live rows; it is built only for
		/// columns with attribute bit 4 and is null elsewhere.
		/// </summary>
		private HashSet[] uniqueSets;

		/// <summary>
		/// Reused 34-byte buffer for reading one index record; each IndexRecord is decoded from it
		/// before the next read overwrites it.
		/// </summary>
		private readonly sbyte[] sharedIndexBuffer;

		/// <summary>
		/// Reused 18-byte buffer for reading a record prefix.
		/// </summary>
		private readonly sbyte[] sharedPrefixBuffer;

		/// <summary>
		/// Per-column value stored by setMaxFieldValue and returned by getMaxFieldValue; it starts
		/// at -1 and is not derived from row data here.
		/// </summary>
		private readonly long[] maxFieldValues;

		[JavaFlags(16)]
		public readonly TableDefinition tableDefinition;

		/// <summary>
		/// Opens the table: writes a fresh header when the index file is empty, rewrites version-1
		/// index files, loads the next identifier, and fills the unique sets by scanning every live
		/// row. A duplicate found while filling only prints a message; the value is still added to
		/// the set.
		/// </summary>
		[JavaFlags(0)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public TableManager(Database database, int identifier, TableDefinition tableDefinition, Subfile indexFile, Subfile recordFile)
		{
			this.sharedIndexBuffer = new sbyte[34];
			this.sharedPrefixBuffer = new sbyte[18];
			this.database = database;
			this.identifier = identifier;
			this.tableDefinition = tableDefinition;
			this.indexFile = indexFile;
			this.recordFile = recordFile;
			this.indexReferences = new DecayingReference[tableDefinition.columnDefinitions.Length];
			// An empty index file gets a header with next identifier 0 plus the reserved gap, so
			// the first record lands at 168.
			if (indexFile.length() == 0L)
			{
				writeIndexHeader(0L);
				allocateReservedIndexSpace();
			}
			// For files whose original version is 1, each index record is read and written back
			// through the four-value constructor, which sets the reserved field to 0; read-only
			// files are left as they are.
			if (indexFile.getOriginalFileVersion() == 1 && !indexFile.isReadOnly())
			{
				for (long position = FIRST_INDEX_AT; indexFile.read(position, sharedIndexBuffer) != -1; position += 34)
				{
					IndexRecord oldRecord = new IndexRecord(sharedIndexBuffer);
					IndexRecord newRecord = new IndexRecord(oldRecord.identifier, oldRecord.offset, oldRecord.length, oldRecord.status);
					indexFile.write(position, newRecord.toByteArray());
				}
				indexFile.flush();
			}
			// The header is read after any creation above, so a new file yields 0.
			IndexHeader indexHeader = readIndexHeader();
			nextIdentifier = indexHeader.nextIdentifier;
			this.uniqueSets = new HashSet[tableDefinition.columnDefinitions.Length];
			bool hasUniqueColumn = false;
			for (int i = 0; i < tableDefinition.columnDefinitions.Length; i++)
			{
				// Attribute bit 4 marks a UNIQUE column.
				if ((tableDefinition.columnDefinitions[i].attributes & 4) != 0)
				{
					uniqueSets[i] = new HashSet();
					hasUniqueColumn = true;
				}
			}
			doesAtLeastOneColumnHaveUniqueConstraint = hasUniqueColumn;
			if (doesAtLeastOneColumnHaveUniqueConstraint)
			{
				// The table itself serves as the client here; newRowIterator also resets
				// deletedCount.
				RowIterator rowIterator = newRowIterator(this, includeTransactionData: false);
				for (Row nextRow = rowIterator.getNextRow(); nextRow != null; nextRow = rowIterator.getNextRow())
				{
					for (int column = 0; column < tableDefinition.columnDefinitions.Length; column++)
					{
						if (uniqueSets[column] == null)
						{
							continue;
						}
						object field = nextRow.getField(column);
						if (uniqueSets[column].get(field) != null)
						{
							java.lang.System.@out.println("Constraint violation (UNIQUE) encountered while opening a table: table=" + tableDefinition.name + "column=" + tableDefinition.getColumnDefinition(column).name);
						}
						uniqueSets[column].put(field);
					}
				}
			}
			maxFieldValues = new long[tableDefinition.columnDefinitions.Length];
			for (int column = 0; column < maxFieldValues.Length; column++)
			{
				maxFieldValues[column] = -1L;
			}
		}

		/// <summary>
		/// Prints the header and every raw index record, deleted ones included, then the live rows
		/// in the order a row iterator returns them.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void dump()
		{
			java.lang.System.@out.println("=======================================================");
			java.lang.System.@out.println("Table " + tableDefinition.name + " raw index records");
			java.lang.System.@out.println("=======================================================");
			IndexHeader indexHeader = readIndexHeader();
			java.lang.System.@out.println("Index header:");
			java.lang.System.@out.println("  next identifier     = " + indexHeader.nextIdentifier);
			java.lang.System.@out.println("Index records:");
			long position = FIRST_INDEX_AT;
			while (indexFile.read(position, sharedIndexBuffer) != -1)
			{
				IndexRecord indexRecord = new IndexRecord(sharedIndexBuffer);
				java.lang.System.@out.println("  " + indexRecord);
				position += 34;
			}
			java.lang.System.@out.println("=======================================================");
			java.lang.System.@out.println("Table " + tableDefinition.name + " formatted contents");
			java.lang.System.@out.println("=======================================================");
			RowIterator rowIterator = newRowIterator(this, includeTransactionData: false);
			for (Row nextRow = rowIterator.getNextRow(); nextRow != null; nextRow = rowIterator.getNextRow())
			{
				java.lang.System.@out.println(nextRow);
			}
		}

		/// <summary>
		/// Replays this table's queued operations for the client, closes the temp buffer and
		/// detaches it, so the next change starts a new TransactionManager. A client with nothing
		/// queued is left unchanged. If replay throws, the queue has already been cleared, but the
		/// manager stays attached to the client.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void commitTransaction(DatabaseClient client)
		{
			TransactionManager transactionManager = (TransactionManager)client.getTransactionData(identifier);
			if (transactionManager != null)
			{
				transactionManager.commitTransaction();
				transactionManager.terminate();
				client.setTransactionData(identifier, null);
			}
		}

		/// <summary>
		/// Inside a client transaction the delete is only queued, in a TransactionManager created
		/// on first use with a temp file. Otherwise the index records are flagged at once between
		/// beginTransaction and endTransaction on the compound file, and endTransaction runs even
		/// when deleteRowsImpl throws.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[JavaFlags(32)]
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void deleteRows(DatabaseClient client, Array identifiers)
		{
			if (client.inTransaction())
			{
				TransactionManager transactionManager = (TransactionManager)client.getTransactionData(identifier);
				if (transactionManager == null)
				{
					transactionManager = new TransactionManager(this, database.allocateTempFile("Transaction"));
					client.setTransactionData(identifier, transactionManager);
				}
				transactionManager.addOperation(new DeleteOperation(this, identifiers));
				return;
			}
			indexFile.compoundFile.beginTransaction();
			try
			{
				deleteRowsImpl(identifiers);
			}
			finally
			{
				indexFile.compoundFile.endTransaction();
			}
		}

		/// <summary>
		/// Returns the cached hash index for a column, or rebuilds it by scanning the live rows and
		/// keeps it in a DecayingReference with 30000. Because that reference can drop the index,
		/// the index may be rebuilt again later.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(32)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public Index getIndex(DatabaseClient client, int forColumnIndex)
		{
			Index index = ((indexReferences[forColumnIndex] != null) ? ((Index)indexReferences[forColumnIndex].getReferent()) : null);
			if (index == null)
			{
				Database.log("+++ Creating index for table " + tableDefinition.name + " column " + forColumnIndex);
				index = new Index();
				ValueBytes valueBytes = new ValueBytes();
				RowIterator rowIterator = newRowIterator(this, includeTransactionData: false);
				Row nextRow;
				for (nextRow = rowIterator.getNextRow(); nextRow != null; nextRow = rowIterator.getNextRow())
				{
					nextRow.getFieldBytes(forColumnIndex, valueBytes);
					// getNextRow advances the iterator past a record before returning its row, so
					// subtracting 34 gives that record's own position; for example, the first row
					// leaves the iterator at 202 and is indexed at 168.
					index.add(rowIterator.getCurrentIndexPosition() - 34, valueBytes.getValueHashCode());
				}
				indexReferences[forColumnIndex] = new DecayingReference(index, 30000L);
			}
			return index;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(32)]
		public long getMaxFieldValue(int columnIndex)
		{
			long maxFieldValue = maxFieldValues[columnIndex];

			return maxFieldValue;
		}

		/// <summary>
		/// Returns the next visible row. Committed rows come from the index file first; once the
		/// file is exhausted, rows come from the iterator's transaction data. It returns null at
		/// the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(32)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public Row getNextRow(RowIterator rowIterator)
		{
			Row row;
			while (true)
			{
				TransactionManager transactionManager;
				long currentIndexPosition;
				// A position of -1 marks the file part of this scan as finished, so later calls go
				// straight to the transaction rows without reading the file again.
				if ((currentIndexPosition = rowIterator.getCurrentIndexPosition()) == -1L || indexFile.read(currentIndexPosition, sharedIndexBuffer) == -1L)
				{
					if (currentIndexPosition != -1L)
					{
						rowIterator.setCurrentIndexPosition(-1L);
					}
					transactionManager = (TransactionManager)rowIterator.getTransactionData();
					row = ((transactionManager != null) ? transactionManager.getNextRow() : null);
					break;
				}
				// The position advances before any skip or return, so each record is visited once
				// per scan.
				rowIterator.setCurrentIndexPosition(currentIndexPosition + 34);
				IndexRecord indexRecord = new IndexRecord(sharedIndexBuffer);
				// Identifier -1 or status bit 1 marks a dead entry; it counts toward garbage
				// collection and the loop moves on.
				if (indexRecord.identifier == -1L || (indexRecord.status & 1) != 0)
				{
					deletedCount++;
				}
				else if ((transactionManager = (TransactionManager)rowIterator.getTransactionData()) == null || !transactionManager.hasBeenUpdatedInTransaction(indexRecord.identifier))
				{
					// Rows the transaction has deleted or updated are skipped here; updated
					// versions come from the transaction data later. The prefix must repeat the
					// index record's identifier and length, or the table is treated as corrupt.
					recordFile.read(indexRecord.offset, sharedPrefixBuffer);
					RecordPrefix recordPrefix = new RecordPrefix(sharedPrefixBuffer);
					if (recordPrefix.identifier != indexRecord.identifier || recordPrefix.length != indexRecord.length)
					{
						throw new Exception("FileTableManager.getNextRow: corrupt table detected");
					}
					sbyte[] recordBytes = new sbyte[indexRecord.length];
					// Row bytes start right after the 18-byte prefix.
					recordFile.read(indexRecord.offset + 18, recordBytes);
					row = new Row(tableDefinition, recordBytes, indexRecord.identifier);
					break;
				}
			}
			return row;
		}

		/// <summary>
		/// Gives the row the next identifier at once, even when it is only queued, so queued and
		/// applied inserts never share an identifier. It then applies or queues the insert in the
		/// same way as deleteRows.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[JavaFlags(32)]
		public void insertRow(DatabaseClient client, Row row)
		{
			long rowIdentifier;
			row.setIdentifier(rowIdentifier = nextIdentifier++);
			if (client.inTransaction())
			{
				TransactionManager transactionManager = (TransactionManager)client.getTransactionData(identifier);
				if (transactionManager == null)
				{
					transactionManager = new TransactionManager(this, database.allocateTempFile("Transaction"));
					client.setTransactionData(identifier, transactionManager);
				}
				InsertOperation insertOperation = new InsertOperation(this, row);
				transactionManager.addOperation(insertOperation);
				return;
			}
			indexFile.compoundFile.beginTransaction();
			try
			{
				insertRowImpl(row);
			}
			finally
			{
				indexFile.compoundFile.endTransaction();
			}
		}

		/// <summary>
		/// Meaningful only after a scan, since newRowIterator resets the counter.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(32)]
		public bool needToCollectGarbage()
		{
			return deletedCount > COLLECT_GARBAGE_DELETED_COUNT;
		}

		/// <summary>
		/// Positions a new iterator at the first index record and rewinds the client's transaction
		/// cursor. The TransactionManager has a single cursor, so starting a second iterator for
		/// the same client rewinds any scan already under way on it.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(32)]
		public RowIterator newRowIterator(DatabaseClient client, bool includeTransactionData)
		{
			RowIterator rowIterator = new RowIterator(client, this, includeTransactionData);
			rowIterator.setCurrentIndexPosition(FIRST_INDEX_AT);
			TransactionManager transactionManager = (client.inTransaction() ? ((TransactionManager)client.getTransactionData(identifier)) : null);
			if (transactionManager != null)
			{
				transactionManager.moveFirst();
			}
			deletedCount = 0;
			return rowIterator;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaFlags(32)]
		public void setMaxFieldValue(int columnIndex, long maxFieldValue)
		{
			maxFieldValues[columnIndex] = maxFieldValue;
		}

		/// <summary>
		/// Follows the same queue-or-apply pattern as deleteRows; the row's existing identifier
		/// selects the record to replace.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[JavaFlags(32)]
		public void updateRow(DatabaseClient client, Row row)
		{
			if (client.inTransaction())
			{
				TransactionManager transactionManager = (TransactionManager)client.getTransactionData(identifier);
				if (transactionManager == null)
				{
					transactionManager = new TransactionManager(this, database.allocateTempFile("Transaction"));
					client.setTransactionData(identifier, transactionManager);
				}
				transactionManager.addOperation(new UpdateOperation(this, row));
				return;
			}
			indexFile.compoundFile.beginTransaction();
			try
			{
				udpateRowImpl(row);
			}
			finally
			{
				indexFile.compoundFile.endTransaction();
			}
		}

		/// <summary>
		/// Writes 128 zero bytes at offset 40, directly after the header.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void allocateReservedIndexSpace()
		{
			indexFile.write(40L, new sbyte[RESERVED_INDEX_SPACE]);
		}

		/// <summary>
		/// Flags as deleted each live index record whose identifier is in the sequence, in one
		/// forward pass over the index file. Matching is a HashSet lookup of a Long, so the
		/// sequence has to hold Long values; identifiers that match no live record are ignored.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void deleteRowsImpl(Sequence identifiers)
		{
			HashSet pendingIdentifiers = new HashSet();
			for (int i = 0; i < identifiers.size(); i++)
			{
				pendingIdentifiers.put(identifiers.at(i));
			}
			long position = FIRST_INDEX_AT;
			while (indexFile.read(position, sharedIndexBuffer) != -1)
			{
				IndexRecord indexRecord = new IndexRecord(sharedIndexBuffer);
				Long recordIdentifier = new Long(indexRecord.identifier);
				// Already-deleted entries are passed over, so for an updated row the match is its
				// live, newer entry.
				if (pendingIdentifiers.get(recordIdentifier) != null && (indexRecord.status & 1) == 0)
				{
					indexRecord = new IndexRecord(indexRecord.identifier, indexRecord.offset, indexRecord.length, status: 1);
					indexFile.write(position, indexRecord.toByteArray());
					pendingIdentifiers.remove(recordIdentifier);
					// The record is read back so that its values can be removed from the unique
					// sets.
					if (doesAtLeastOneColumnHaveUniqueConstraint)
					{
						recordFile.read(indexRecord.offset, sharedPrefixBuffer);
						RecordPrefix recordPrefix = new RecordPrefix(sharedPrefixBuffer);
						if (recordPrefix.identifier != indexRecord.identifier || recordPrefix.length != indexRecord.length)
						{
							throw new Exception("FileTableManager.deleteRowsImpl: corrupt table detected");
						}
						sbyte[] recordBytes = new sbyte[indexRecord.length];
						recordFile.read(indexRecord.offset + 18, recordBytes);
						Row row = new Row(tableDefinition, recordBytes, indexRecord.identifier);
						for (int j = 0; j < uniqueSets.Length; j++)
						{
							if (uniqueSets[j] != null)
							{
								object field = row.getField(j);
								if (uniqueSets[j].remove(field) == 0)
								{
									ApplicationContext.debug("TableManager.deleteRowsImpl: WARNING unique value not found in set");
								}
							}
						}
					}
					// Stops early once every requested identifier has been found.
					if (pendingIdentifiers.isEmpty())
					{
						break;
					}
				}
				position += 34;
			}
		}

		/// <summary>
		/// Appends one row to both files and updates the unique sets and cached indexes. The UNIQUE
		/// check runs before any write, so a violation leaves the files untouched.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void insertRowImpl(Row row)
		{
			int column;
			if (doesAtLeastOneColumnHaveUniqueConstraint)
			{
				for (column = 0; column < uniqueSets.Length; column++)
				{
					if ((uniqueSets[column] != null) && (uniqueSets[column].get(row.getField(column)) != null))
					{
						throw new Exception("Constraint violation (UNIQUE) encountered while inserting a row: table=" + tableDefinition.name + "column=" + tableDefinition.getColumnDefinition(column).name);
					}
				}
			}
			long identifier = row.getIdentifier();
			// The header is written first with identifier + 1, unless nextIdentifier is already
			// higher. For example, inserting row 7 stores at least 8 as the next identifier.
			writeIndexHeader((1 + identifier > nextIdentifier) ? (1 + identifier) : nextIdentifier);
			// The record data is appended before the index record that stores its offset and
			// length.
			sbyte[] rowBytes = row.toByteArray(false);
			long recordOffset = recordFile.length();
			recordFile.write(recordOffset, new RecordPrefix(identifier, rowBytes.Length).toByteArray());
			recordFile.write(recordOffset + 18, rowBytes);
			IndexRecord indexRecord = new IndexRecord(identifier, recordOffset, rowBytes.Length, 0);
			sbyte[] indexBytes = indexRecord.toByteArray();
			long indexOffset = indexFile.length();
			indexFile.write(indexOffset, indexBytes);
			if (doesAtLeastOneColumnHaveUniqueConstraint)
			{
				column = 0;
				while (column < uniqueSets.Length)
				{
					if (uniqueSets[column] != null)
					{
						object field = row.getField(column);
						uniqueSets[column].put(field);
					}
					column++;
				}
			}
			// Each index that is still cached gets the new index record's position; an index that
			// has been dropped will include the row when it is rebuilt.
			column = 0;
			while (column < indexReferences.Length)
			{
				Index index = ((indexReferences[column] != null) ? ((Index)indexReferences[column].getReferent()) : null);
				if (index != null)
				{
					index.addPostIndexRecordIndex(indexOffset);
				}
				column++;
			}
		}

		/// <summary>
		/// Decodes the 40-byte header at offset 0.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private IndexHeader readIndexHeader()
		{
			sbyte[] headerBytes = new sbyte[40];
			indexFile.read(0L, headerBytes);
			IndexHeader result = new IndexHeader(headerBytes);

			return result;
		}

		/// <summary>
		/// Replaces the live record that has the row's identifier. It checks UNIQUE columns, flags
		/// the old index record, appends the new bytes and index record, and moves unique values
		/// from the old row to the new one. If no live record has the identifier, nothing is
		/// written.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void udpateRowImpl(Row row)
		{
			long identifier = row.getIdentifier();
			sbyte[] indexBuffer = new sbyte[34];
			long position = FIRST_INDEX_AT;
			while (indexFile.read(position, indexBuffer) != -1)
			{
				IndexRecord indexRecord = new IndexRecord(indexBuffer);
				if (indexRecord.identifier == identifier && (indexRecord.status & 1) == 0)
				{
					Row oldRow = null;
					if (doesAtLeastOneColumnHaveUniqueConstraint)
					{
						recordFile.read(indexRecord.offset, sharedPrefixBuffer);
						RecordPrefix recordPrefix = new RecordPrefix(sharedPrefixBuffer);
						if (recordPrefix.identifier != indexRecord.identifier || recordPrefix.length != indexRecord.length)
						{
							throw new Exception("FileTableManager.udpateRowImpl: corrupt table detected");
						}
						sbyte[] oldRecordBytes = new sbyte[indexRecord.length];
						recordFile.read(indexRecord.offset + 18, oldRecordBytes);
						oldRow = new Row(tableDefinition, oldRecordBytes, indexRecord.identifier);
						for (int i = 0; i < uniqueSets.Length; i++)
						{
							if (uniqueSets[i] != null)
							{
								object oldField = oldRow.getField(i);
								object newField = row.getField(i);
								// A column whose value is unchanged passes even though that value
								// is already in the set; for example, changing only column 2
								// leaves unique column 0 matching its own old entry.
								if (!newField.Equals(oldField) && uniqueSets[i].get(newField) != null)
								{
									throw new Exception("Constraint violation (UNIQUE) encountered while updating a row: table=" + tableDefinition.name + "column=" + tableDefinition.getColumnDefinition(i).name);
								}
							}
						}
					}
					// The old entry is only flagged; its record bytes stay in the record file.
					indexRecord = new IndexRecord(indexRecord.identifier, indexRecord.offset, indexRecord.length, status: 1);
					indexFile.write(position, indexRecord.toByteArray());
					if (doesAtLeastOneColumnHaveUniqueConstraint)
					{
						for (int j = 0; j < uniqueSets.Length; j++)
						{
							if (uniqueSets[j] != null)
							{
								object oldField = oldRow.getField(j);
								if (uniqueSets[j].remove(oldField) == 0)
								{
									ApplicationContext.debug("TableManager.udpateRowImpl: WARNING unique value not found in set");
								}
							}
						}
					}

					// The new version goes at the end of both files with status 0, so scans reach
					// it after rows that were written earlier.
					sbyte[] rowBytes = row.toByteArray(false);
					long recordOffset = recordFile.length();
					recordFile.write(recordOffset, new RecordPrefix(identifier, rowBytes.Length).toByteArray());
					recordFile.write(recordOffset + 18, rowBytes);
					long indexOffset = indexFile.length();
					indexFile.write(indexOffset, new IndexRecord(identifier, recordOffset, rowBytes.Length, 0).toByteArray());
					if (doesAtLeastOneColumnHaveUniqueConstraint)
					{
						for (int k = 0; k < uniqueSets.Length; k++)
						{
							if (uniqueSets[k] != null)
							{
								object newField = row.getField(k);
								uniqueSets[k].put(newField);
							}
						}
					}
					for (int l = 0; l < indexReferences.Length; l++)
					{
						Index index = ((indexReferences[l] != null) ? ((Index)indexReferences[l].getReferent()) : null);
						if (index != null)
						{
							index.addPostIndexRecordIndex(indexOffset);
						}
					}
					// Stops after the first live match.
					break;
				}
				position += 34;
			}
		}

		/// <summary>
		/// Writes the header and updates the in-memory copy, so the two agree.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private void writeIndexHeader(long nextIdentifier)
		{
			indexFile.write(0L, new IndexHeader(nextIdentifier).toByteArray());
			this.nextIdentifier = nextIdentifier;
		}

		/// <summary>
		/// Header at offset 0 of the index file: an 8-byte next identifier plus 32 reserved bytes,
		/// 40 bytes in all.
		/// </summary>
		[JavaFlags(42)]
		private class IndexHeader : Record
		{
			[JavaFlags(24)]
			public const int RESERVED = 32;

			[JavaFlags(24)]
			public new const int SIZEOF = 40;

			[JavaFlags(16)]
			public readonly long nextIdentifier;

			[JavaFlags(0)]
			public IndexHeader(long nextIdentifier)
				: base(40)
			{
				this.nextIdentifier = nextIdentifier;
			}

			[JavaFlags(0)]
			public IndexHeader(sbyte[] buffer)
				: base(40, buffer)
			{
				this.nextIdentifier = readLong();
			}

			[JavaFlags(4)]
			public override void serialize()
			{
				writeLong(nextIdentifier);
			}
		}

		/// <summary>
		/// One 34-byte index entry: identifier, record offset, record length, a reserved long and a
		/// status byte, 8+8+2+8+1 = 27 bytes plus 7 reserved. Status bit 1 marks a deleted entry.
		/// </summary>
		[JavaFlags(42)]
		private class IndexRecord : Record
		{
			[JavaFlags(24)]
			public const int RESERVED = 7;

			[JavaFlags(24)]
			public new const int SIZEOF = 34;

			[JavaFlags(24)]
			public const int STATUS_DELETED = 1;

			[JavaFlags(24)]
			public const int STATUS_RESERVED = 2;

			[JavaFlags(16)]
			public readonly long identifier;

			[JavaFlags(16)]
			public readonly long offset;

			[JavaFlags(16)]
			public readonly int length;

			[JavaFlags(16)]
			public readonly long reserved;

			[JavaFlags(16)]
			public readonly int status;

			[JavaFlags(0)]
			public IndexRecord(long identifier, long offset, int length, int status)
				: base(34)
			{
				this.identifier = identifier;
				this.offset = offset;
				this.length = length;
				this.reserved = 0L;
				this.status = status;
			}

			[JavaFlags(0)]
			public IndexRecord(sbyte[] buffer)
				: base(34, buffer)
			{
				this.identifier = readLong();
				this.offset = readLong();
				this.length = readShort();
				this.reserved = readLong();
				this.status = readByte();
			}

			public override string ToString()
			{
				string description = "identifier=" + identifier.ToString()
					+ ",offset=" + offset.ToString()
					+ ",length=" + length.ToString()
					+ ",reserved=" + reserved.ToString()
					+ ",status=" + status.ToString();

				return description;
			}

			[JavaFlags(4)]
			public override void serialize()
			{
				writeLong(identifier);
				writeLong(offset);
				writeShort(length);
				writeLong(reserved);
				writeByte(status);
			}
		}

		/// <summary>
		/// Header in front of each row in the record file: identifier and length (8+2 bytes) plus 8
		/// reserved, 18 bytes in all. Readers compare it with the index record to detect
		/// corruption.
		/// </summary>
		[JavaFlags(42)]
		private class RecordPrefix : Record
		{
			[JavaFlags(24)]
			public const int RESERVED = 8;

			[JavaFlags(24)]
			public new const int SIZEOF = 18;

			[JavaFlags(16)]
			public readonly long identifier;

			[JavaFlags(16)]
			public readonly int length;

			[JavaFlags(0)]
			public RecordPrefix(long identifier, int length)
				: base(18)
			{
				this.identifier = identifier;
				this.length = length;
			}

			[JavaFlags(0)]
			public RecordPrefix(sbyte[] buffer)
				: base(18, buffer)
			{
				this.identifier = readLong();
				this.length = readShort();
			}

			[JavaFlags(4)]
			public override void serialize()
			{
				writeLong(identifier);
				writeShort(length);
			}
		}

		/// <summary>
		/// Per-client queue of one table's pending changes, stored as serialized operations in an
		/// IndexedFileBuffer on a temp file. updatedIdentifierMap lets scans hide committed rows
		/// that the transaction deletes or replaces, and lets getNextRow return only the latest
		/// queued version of each row.
		/// </summary>
		[Inner]
		[JavaFlags(34)]
		private class TransactionManager
		{
			private readonly IndexedFileBuffer operations;

			/// <summary>
			/// Maps a Long identifier to DELETED or to the position of its latest UpdateOperation;
			/// inserts are not entered, and a later put replaces an earlier one.
			/// </summary>
			private readonly HashMap updatedIdentifierMap;

			/// <summary>
			/// Read cursor for getNextRow; moveFirst resets it to 0.
			/// </summary>
			private int currentPosition;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private TableManager tableManager;

			[JavaFlags(0)]
			[JavaThrownExceptions("1;java/lang/Exception;")]
			public TransactionManager(TableManager tableManager, java.io.File transactionFile)
			{
				this.tableManager = tableManager;
				this.updatedIdentifierMap = new HashMap();
				this.operations = new IndexedFileBuffer(transactionFile);
			}

			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(0)]
			public virtual void addOperation(TransactionOperation operation)
			{
				// count is taken before the write and recorded as the position of an update;
				// getNextRow later compares it with the position it reads from.
				int count = operations.getCount();
				if (operation is DeleteOperation)
				{
					DeleteOperation deleteOperation = (DeleteOperation)operation;
					java.util.Enumeration enumeration = deleteOperation.identifiers.elements();
					while (enumeration.hasMoreElements())
					{
						updatedIdentifierMap.put(enumeration.nextElement(), DELETED);
					}
				}
				else if (operation is UpdateOperation)
				{
					UpdateOperation updateOperation = (UpdateOperation)operation;
					updatedIdentifierMap.put(new Long(updateOperation.row.getIdentifier()), new Integer(count));
				}
				sbyte[] operationBytes = operation.toByteArray();
				operations.write(operationBytes);
			}

			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(0)]
			public virtual void commitTransaction()
			{
				try
				{
					for (int i = 0; i < operations.getCount(); i++)
					{
						sbyte[] buffer;
						TransactionOperation transactionOperation = null;
						// The first byte of each stored operation is its type tag.
						switch ((buffer = operations.read(i))[0])
						{
							case 1:
								transactionOperation = new InsertOperation(tableManager, buffer);
								break;
							case 2:
								transactionOperation = new DeleteOperation(tableManager, buffer);
								break;
							case 3:
								transactionOperation = new UpdateOperation(tableManager, buffer);
								break;
							default:
								throw new Exception("Corrupt transaction file");
						}
						transactionOperation.execute();
					}
				}
				finally
				{
					operations.clear();
				}
			}

			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(0)]
			public virtual Row getNextRow()
			{
				while (currentPosition < operations.getCount())
				{
					int position = currentPosition++;
					sbyte[] buffer = operations.read(position);
					TransactionOperation transactionOperation = null;
					switch (buffer[0])
					{
						case 1:
							transactionOperation = new InsertOperation(tableManager, buffer);
							break;
						case 2:
							transactionOperation = new DeleteOperation(tableManager, buffer);
							break;
						case 3:
							transactionOperation = new UpdateOperation(tableManager, buffer);
							break;
						default:
							throw new Exception("Corrupt transaction file");
					}
					Row result = null;
					if (transactionOperation is InsertOperation)
					{
						result = ((InsertOperation)transactionOperation).row;
					}
					else if (transactionOperation is UpdateOperation)
					{
						result = ((UpdateOperation)transactionOperation).row;
					}
					if (result != null)
					{
						Integer latestPosition = (Integer)updatedIdentifierMap.get(new Long(result.getIdentifier()));
						if (latestPosition == null || latestPosition.intValue() == position)
						{
							return result;
						}
					}
				}
				return null;
			}

			/// <summary>
			/// True for identifiers deleted or updated in this transaction; committed scans skip
			/// those rows.
			/// </summary>
			[JavaFlags(0)]
			public virtual bool hasBeenUpdatedInTransaction(long identifier)
			{
				return updatedIdentifierMap.get(new Long(identifier)) != null;
			}

			[JavaFlags(0)]
			public virtual void moveFirst()
			{
				currentPosition = 0;
			}

			[JavaFlags(0)]
			public virtual void terminate()
			{
				operations.close();
			}
		}

		/// <summary>
		/// A queued change: toByteArray gives its stored form with a leading type byte, and execute
		/// applies it to the table through the matching Impl method.
		/// </summary>
		[Inner]
		[JavaFlags(1058)]
		private abstract class TransactionOperation
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private TableManager tableManager;

			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(1024)]
			public abstract void execute();

			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(1024)]
			public abstract sbyte[] toByteArray();

			[JavaFlags(2)]
			public TransactionOperation(TableManager tableManager)
			{
				this.tableManager = tableManager;
			}
		}

		/// <summary>
		/// Delete of a set of identifiers, serialized as tag byte 2 followed by each identifier as
		/// 8 big-endian bytes.
		/// </summary>
		[Inner]
		[JavaFlags(34)]
		private class DeleteOperation : TransactionOperation
		{
			[JavaFlags(16)]
			public readonly Sequence identifiers;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private TableManager tableManager;

			[JavaFlags(0)]
			public DeleteOperation(TableManager tableManager, Sequence identifiers)
				: base(tableManager)
			{
				this.tableManager = tableManager;
				this.identifiers = (Sequence)identifiers.MemberwiseClone();
			}

			/// <summary>
			/// Decodes identifiers from byte 1 onward, 8 bytes each, so the payload length must be
			/// a multiple of 8. The &amp; 0xFF turns a negative sbyte such as -1 into 255 before
			/// the shift, so higher bits are not filled with ones.
			/// </summary>
			[JavaFlags(0)]
			public DeleteOperation(TableManager tableManager, sbyte[] buffer)
				: base(tableManager)
			{
				this.tableManager = tableManager;
				int position = 1;
				identifiers = new Array();
				while (position < buffer.Length)
				{
					long value = 0L;
					for (int shift = 56; shift >= 0; shift -= 8)
					{
						value |= (long)(buffer[position++] & 0xFF) << shift;
					}
					identifiers.add(new Long(value));
				}
			}

			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(0)]
			public override void execute()
			{
				tableManager.deleteRowsImpl(identifiers);
			}

			[JavaFlags(0)]
			[JavaThrownExceptions("1;java/lang/Exception;")]
			public override sbyte[] toByteArray()
			{
				// Example: three identifiers take 1 + 3 × 8 = 25 bytes.
				int size = 1 + identifiers.size() * 8;
				sbyte[] result = new sbyte[size];
				int position = 0;
				result[position++] = 2;
				for (int i = 0; i < identifiers.size(); i++)
				{
					// Elements must be Long objects, or the cast throws.
					long value = ((Long)identifiers.at(i)).longValue();
					for (int shift = 56; shift >= 0; shift -= 8)
					{
						result[position++] = (sbyte)((value >> shift) & 0xFF);
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Replacement row, stored as tag byte 3 followed by row.toByteArray(true) and read back
		/// with the two-argument Row constructor. On-disk records instead use toByteArray(false)
		/// and keep the identifier in the prefix and index record.
		/// </summary>
		[Inner]
		[JavaFlags(34)]
		private class UpdateOperation : TransactionOperation
		{
			[JavaFlags(16)]
			public readonly Row row;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private TableManager tableManager;

			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(0)]
			public UpdateOperation(TableManager tableManager, Row row)
				: base(tableManager)
			{
				this.tableManager = tableManager;
				this.row = row;
				row.prepareForReading();
			}

			[JavaFlags(0)]
			public UpdateOperation(TableManager tableManager, sbyte[] buffer)
				: base(tableManager)
			{
				this.tableManager = tableManager;
				int position = 1;
				// Everything after the tag byte is row data.
				sbyte[] rowBytes = new sbyte[buffer.Length - 1];
				for (int i = 0; i < rowBytes.Length; i++)
				{
					rowBytes[i] = buffer[position++];
				}
				row = new Row(tableManager.tableDefinition, rowBytes);
			}

			[JavaFlags(0)]
			[JavaThrownExceptions("1;java/lang/Exception;")]
			public override void execute()
			{
				tableManager.udpateRowImpl(row);
			}

			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(0)]
			public override sbyte[] toByteArray()
			{
				sbyte[] rowBytes = row.toByteArray(true);
				int size = 1 + rowBytes.Length;
				sbyte[] result = new sbyte[size];
				int position = 0;
				result[position++] = 3;
				for (int i = 0; i < rowBytes.Length; i++)
				{
					result[position++] = rowBytes[i];
				}

				return result;
			}
		}

		/// <summary>
		/// Queued insert with the same layout as UpdateOperation but tag byte 1; the UNIQUE check
		/// in insertRowImpl runs only when execute replays it at commit.
		/// </summary>
		[Inner]
		[JavaFlags(34)]
		private class InsertOperation : TransactionOperation
		{
			[JavaFlags(16)]
			public readonly Row row;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private TableManager tableManager;

			[JavaFlags(0)]
			[JavaThrownExceptions("1;java/lang/Exception;")]
			public InsertOperation(TableManager tableManager, Row row)
				: base(tableManager)
			{
				this.tableManager = tableManager;
				this.row = row;
				row.prepareForReading();
			}

			[JavaFlags(0)]
			public InsertOperation(TableManager tableManager, sbyte[] buffer)
				: base(tableManager)
			{
				this.tableManager = tableManager;
				int position = 1;
				sbyte[] rowBytes = new sbyte[buffer.Length - 1];
				for (int i = 0; i < rowBytes.Length; i++)
				{
					rowBytes[i] = buffer[position++];
				}
				this.row = new Row(tableManager.tableDefinition, rowBytes);
			}

			[JavaFlags(0)]
			[JavaThrownExceptions("1;java/lang/Exception;")]
			public override void execute()
			{
				tableManager.insertRowImpl(row);
			}

			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(0)]
			public override sbyte[] toByteArray()
			{
				sbyte[] rowBytes = row.toByteArray(true);
				int size = 1 + rowBytes.Length;
				sbyte[] result = new sbyte[size];
				int position = 0;
				result[position++] = 1;
				for (int i = 0; i < rowBytes.Length; i++)
				{
					result[position++] = rowBytes[i];
				}

				return result;
			}
		}
	}
}
