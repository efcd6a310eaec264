// Stand-in for WFC (com.ms.wfc.data), written for this project: an ADO connection. ADO's OLE DB providers
// (the database engines behind it) are not here. A connection string naming Provider=MariaDB (or MySQL)
// hands on to that database server through MySqlConnector: commands run there and their rows come back
// as recordsets (the outer join "*=" of ADO's SQL Server dialect, which MariaDB lacks, goes as LEFT JOIN). Any other provider
// is refused when the connection opens, as ADO refuses a provider that is not installed.
namespace com.ms.wfc.data
{
	public class Connection
	{
		private readonly AdoProperties properties = new AdoProperties();

		private string connectionString;

		private int isolationLevel;

		private bool isOpen;

		private int transactionLevel;

		private int commandTimeout = 30;

		private System.Data.Common.DbConnection database;

		private System.Data.Common.DbTransaction transaction;

		public virtual void setConnectionString(string value)
		{
			connectionString = value;
		}

		public virtual void setIsolationLevel(int value)
		{
			isolationLevel = value;
		}

		/// <summary>Seconds a command may run before it is abandoned.</summary>
		public virtual void setCommandTimeout(int value)
		{
			commandTimeout = value;
		}

		public virtual void open()
		{
			System.Data.Common.DbConnectionStringBuilder settings = new System.Data.Common.DbConnectionStringBuilder();
			settings.ConnectionString = connectionString ?? "";
			object provider;
			if (settings.TryGetValue("Provider", out provider) && (string.Equals((string)provider, "MariaDB", System.StringComparison.OrdinalIgnoreCase) || string.Equals((string)provider, "MySQL", System.StringComparison.OrdinalIgnoreCase)))
			{
				settings.Remove("Provider");
				database = new MySqlConnector.MySqlConnection(settings.ConnectionString);
				database.Open();
				// String literals as ADO's SQL writes them: a quote is doubled, a backslash is text.
				System.Data.Common.DbCommand mode = database.CreateCommand();
				mode.CommandText = "SET SESSION sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES')";
				mode.ExecuteNonQuery();
			}
			else
			{
				throw new global::com.ms.wfc.core.WFCException("Provider cannot be found. It may not be properly installed.");
			}
			isOpen = true;
		}

		public virtual void open(string connectionString)
		{
			setConnectionString(connectionString);
			open();
		}

		public virtual void close()
		{
			assertOpen();
			isOpen = false;
			transactionLevel = 0;
			if (database != null)
			{
				database.Dispose();
				database = null;
				transaction = null;
			}
		}

		/// <summary>Starts a transaction; returns its nesting level.</summary>
		public virtual int beginTrans()
		{
			assertOpen();
			if (database != null && transactionLevel == 0)
			{
				transaction = database.BeginTransaction();
			}
			return ++transactionLevel;
		}

		/// <summary>Ends a transaction; the outermost one commits its work in the database.</summary>
		public virtual void commitTrans()
		{
			endTrans();
			if (transactionLevel == 0 && transaction != null)
			{
				transaction.Commit();
				transaction = null;
			}
		}

		public virtual void rollbackTrans()
		{
			endTrans();
			if (transactionLevel == 0 && transaction != null)
			{
				transaction.Rollback();
				transaction = null;
			}
		}

		/// <summary>Runs the command text (one statement or several): the rows of its first result.</summary>
		public virtual Recordset execute(string commandText, int options)
		{
			assertOpen();
			using (System.Data.Common.DbDataReader reader = command(commandText).ExecuteReader())
			{
				Recordset result = Recordset.read(reader);
				while (reader.NextResult())
				{
				}
				return result;
			}
		}

		public virtual Recordset execute(string commandText)
		{
			return execute(commandText, -1);
		}

		/// <summary>Runs a command that gives no rows; returns the number of records it changed.</summary>
		public virtual int executeUpdate(string commandText)
		{
			assertOpen();
			return command(commandText).ExecuteNonQuery();
		}

		/// <summary>
		/// "SELECT c FROM a,b WHERE a.x *= b.y AND d" (SQL Server's old outer join: every row of a,
		/// with b's matching ones) as "SELECT c FROM a LEFT JOIN b ON a.x = b.y WHERE d"; other text as it is.
		/// </summary>
		internal static string leftJoin(string commandText)
		{
			System.Text.RegularExpressions.Match select = System.Text.RegularExpressions.Regex.Match(commandText, @"^(SELECT .*? FROM )(\w+),(\w+) WHERE (.*?);?\s*$", System.Text.RegularExpressions.RegexOptions.Singleline);
			if (!select.Success || !commandText.Contains(" *= "))
			{
				return commandText;
			}
			System.Collections.Generic.List<string> conditions = new System.Collections.Generic.List<string>(select.Groups[4].Value.Split(new string[] { " AND " }, System.StringSplitOptions.None));
			string join = conditions.Find(condition => condition.Contains(" *= "));
			conditions.Remove(join);
			return select.Groups[1].Value + select.Groups[2].Value + " LEFT JOIN " + select.Groups[3].Value + " ON " + join.Replace(" *= ", " = ") + (conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions) : "") + ";";
		}

		private System.Data.Common.DbCommand command(string commandText)
		{
			System.Data.Common.DbCommand command = database.CreateCommand();
			command.CommandText = leftJoin(commandText);
			command.CommandTimeout = commandTimeout;
			command.Transaction = transaction;
			return command;
		}

		/// <summary>The schema rowset; with no provider here, it holds no records.</summary>
		public virtual Recordset openSchema(int schema)
		{
			assertOpen();
			return new Recordset();
		}

		public virtual AdoProperties getProperties()
		{
			return properties;
		}

		internal void assertOpen()
		{
			if (!isOpen)
			{
				throw new global::com.ms.wfc.core.WFCException("Operation is not allowed when the object is closed.");
			}
		}

		private void endTrans()
		{
			assertOpen();
			if (transactionLevel == 0)
			{
				throw new global::com.ms.wfc.core.WFCException("No transaction is active.");
			}
			transactionLevel--;
		}
	}
}
