/*
 * A handle through which one caller uses a shared Database. Most public methods are synchronized
 * on the connection, so calls through one connection run one at a time; each forwards to the
 * Database after getDatabase confirms the connection is still open. Transaction state is
 * transactionDataArray alone: null means no transaction, beginTransaction creates an empty array,
 * and commit or rollback drops it. Only commit calls the Database; rollback just discards the
 * array.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.renvonix.database
{
	using com.renvonix.utils;
	using com.fenvovio.jgl;


	public sealed class DatabaseConnection : DatabaseClient
	{
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly System.String databaseKey;
		
		private Database database;
		/// <summary>
		/// Null outside a transaction. Inside one, slot i holds what setTransactionData(i, …)
		/// stored, and the array grows on demand.
		/// </summary>
		private Array transactionDataArray;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public DatabaseConnection(Database database, System.String databaseKey)
		{
			this.database = database;
			this.databaseKey = databaseKey;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public java.io.File allocateTempFile(System.String prefix)
		{
			return getDatabase().allocateTempFile(prefix);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void backup(IBackupArchive archive, FileSet backedUpSet)
		{
			this.database.backup(archive, backedUpSet);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void  beginTransaction()
		{
			Database.log("*** beginTransaction ***");
			
			if (inTransaction())
			{
				throw new java.lang.Exception("beginTransaction was called but a transaction is already active");
			}
			// A fresh empty array starts the transaction; the database itself is not contacted.
			transactionDataArray = new Array();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void  close()
		{
			try
			{
				Database.closeConnection(this);
			}
			finally
			{
				// Cleared even if closeConnection throws, so every later call through getDatabase
				// fails with "closed".
				this.database = null;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void  commitTransaction()
		{
			Database.log("*** commitTransaction ***");
			
			if (!inTransaction())
			{
				throw new java.lang.Exception("commitTransaction was called but no transaction is active");
			}
			try
			{
				getDatabase().commitTransaction(this);
			}
			finally
			{
				// Cleared even when the commit throws, so a failed commit still leaves the
				// connection outside any transaction.
				transactionDataArray = null;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public RowSet execute(System.String commandText)
		{
			return getDatabase().execute(commandText, this);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public Sequence getTableNames()
		{
			return getDatabase().getTableNames();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public TableDefinition getTableDefinition(System.String tableName)
		{
			return getDatabase().getTableDefinition(tableName);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override System.Object getTransactionData(int identifier)
		{
			// Requires an active transaction, since the array is dereferenced. An identifier at or
			// past the size grows the array to identifier + 1; size 2 and identifier 4 give size
			// 5.
			if (transactionDataArray.size() <= identifier)
			{
				transactionDataArray.setSize(identifier + 1);
			}
			
			return transactionDataArray.at(identifier);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
        public override bool inTransaction()
		{
            // Null-ness of the array is the only transaction flag.
            return !(transactionDataArray == null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public bool isTableDefined(System.String forTableName)
		{
			return getDatabase().isTableDefined(forTableName);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void  rollbackTransaction()
		{
			Database.log("*** rollbackTransaction ***");
			
			if (!inTransaction())
			{
				throw new java.lang.Exception("rollbackTransaction was called but no transaction is active");
			}
			// Dropping the slots is the whole rollback, because the Database receives only
			// commits.
			transactionDataArray = null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override void  setTransactionData(int identifier, System.Object data)
		{
			// Grows the array the same way as getTransactionData, then stores data at the
			// identifier's slot.
			if (transactionDataArray.size() <= identifier)
			{
				transactionDataArray.setSize(identifier + 1);
			}
			transactionDataArray.put(identifier, data);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private Database getDatabase()
		{
			// close sets the field to null, so this guards every forwarded call.
			if (this.database == null)
			{
				throw new java.lang.Exception("Database connection is closed");
			}
			
			return this.database;
		}
	}
}
