/*
 * Decides whether a user may log on by reading a status column from an auxiliary table in the
 * admin database. The table and column names come from the local machine registry. Logon is
 * allowed whenever the check can't run: when there is no database, when registry values are
 * missing or unreadable, or when no row matches. A matching row allows logon only if its first
 * field is nonzero.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.renvonix.admin.server
{
	[JavaInterfaces("1;com/renvonix/admin/server/IAuxiliaryAuthenticationProvider;")]
	public class RenvonixAuthenticationProvider : IAuxiliaryAuthenticationProvider
	{
		public RenvonixAuthenticationProvider(Admin admin)
		{
			this.admin = admin;
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual bool allowLogon(string userName, string password)
		{
			IAdminDatabase database = this.admin.getAdminDatabase();
			if (database == null)
			{
				// Without a database there is nothing to check, so logon passes.
				return true;
			}
			string table = null;
			string column = null;
			string usernameColumn = null;
			try
			{
				com.renvonix.utils.ApplicationContext.getSingleton();
				com.ms.wfc.app.RegistryKey key = com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
				table = (string)key.getValue("AuxiliaryAuthenticationTable", null);
				usernameColumn = (string)key.getValue("AuxiliaryAuthenticationUsernameColumn", null);
				column = (string)key.getValue("AuxiliaryAuthenticationStatusColumn", null);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				// The flag makes each provider instance log a registry failure only once, even
				// across repeated logons.
				if (!haveLoggedRegistryException)
				{
					com.renvonix.utils.ApplicationContext.logException(t);
					haveLoggedRegistryException = true;
				}
			}
			if (table == null || column == null || usernameColumn == null)
			{
				// Correct registry data to query database not present
				return true;
			}
			// The N prefix goes before the quoted user name, so in SQL Server syntax the
			// comparison uses a Unicode string literal.
			string query = new java.lang.StringBuffer().append("SELECT ").append(column).append(" FROM ").append(table).append(" WHERE ").append(usernameColumn).append("=").append(UNICODE_IDENTIFIER).append(com.renvonix.utils.SQLHelper.quoteString(userName)).ToString();
			IAdminDatabaseRecordset rs = database.execute(query);
			if (!rs.getEOF())
			{
				IAdminDatabaseField field = rs.getField(0);
				int xvalue;
				// Any nonzero status, such as 2, allows logon, while 0 refuses it.
				if (field.getInt() == 0)
				{
					xvalue = 0;
				}
				else
				{
					xvalue = 1;
				}
				return xvalue != 0;
			}
			else
			{
				return true;
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private const string UNICODE_IDENTIFIER = "N";
		private readonly Admin admin;
		private bool haveLoggedRegistryException = false;
	}
}
