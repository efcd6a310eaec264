// Stand-in for WFC (com.ms.wfc.data), written for this project: an ADO connection. ADO's OLE DB providers
// (the database engines behind it) are not here: this plain stand-in keeps the connection's state and its
// transaction level, and a command run on it gives an empty recordset.
namespace com.ms.wfc.data
{
	public class Connection
	{
		private readonly AdoProperties properties = new AdoProperties();

		private string connectionString;

		private int isolationLevel;

		private bool isOpen;

		private int transactionLevel;

		public virtual void setConnectionString(string value)
		{
			connectionString = value;
		}

		public virtual void setIsolationLevel(int value)
		{
			isolationLevel = value;
		}

		public virtual void open()
		{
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
		}

		/// <summary>Starts a transaction; returns its nesting level.</summary>
		public virtual int beginTrans()
		{
			assertOpen();
			return ++transactionLevel;
		}

		public virtual void commitTrans()
		{
			endTrans();
		}

		public virtual void rollbackTrans()
		{
			endTrans();
		}

		/// <summary>Runs the command text; with no provider here, the result holds no records.</summary>
		public virtual Recordset execute(string commandText, int options)
		{
			assertOpen();
			return new Recordset();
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
