/*
 * Base for parsed SQL statements: a subclass receives tokens through the on* callbacks and builds
 * its result in execute. An optional Where clause is created only when the subclass allows one.
 * The parsing hooks, prepare and dump forward to that clause when it exists, and setTableName
 * passes the table name down to keep the clause in step.
 */
using System;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.database
{
	public abstract class SQLCommand : SQLParser
	{
		/// <summary>
		/// Null for commands built with canHaveWhere false; every method here checks for null
		/// before using it.
		/// </summary>
		[JavaFlags(20)]
		public readonly Where where;

		/// <summary>
		/// Null until the FROM table is parsed; SelectCommand treats a non-null value as a second
		/// table and rejects it.
		/// </summary>
		private string tableName;

		[JavaFlags(4), JavaThrownExceptions("1;java/lang/Exception;")]
		public SQLCommand(DatabaseConnection connection, TableFactory tableFactory, string commandText, bool canHaveWhere) : base(connection, tableFactory, commandText)
		{
			// The clause is built from the same connection, factory and full command text as the
			// command itself.
			this.where = ((!canHaveWhere) ? null : new Where(connection, tableFactory, commandText));
		}

		[JavaFlags(1024), JavaThrownExceptions("1;java/lang/Exception;")]
		public abstract RowSet execute();

		[JavaFlags(1024), JavaThrownExceptions("1;java/lang/Exception;")]
		public abstract void onIdentifier(Identifier identifier);

		[JavaFlags(1024), JavaThrownExceptions("1;java/lang/Exception;")]
		public abstract void onKeyword(Keyword keyword);

		[JavaFlags(1024), JavaThrownExceptions("1;java/lang/Exception;")]
		public abstract void onLiteral(Literal literal);

		[JavaFlags(1024), JavaThrownExceptions("1;java/lang/Exception;")]
		public abstract void onOperator(Operator @operator);

		[JavaFlags(1024), JavaThrownExceptions("1;java/lang/Exception;")]
		public abstract void onSeparator(Separator separator);

		[JavaFlags(0)]
		public virtual void dump()
		{
			java.lang.System.@out.println("----- Begin dump --------------------------------");
			bool hasWhere = this.where != null;
			if (hasWhere)
			{
				this.where.dump();
			}
			java.lang.System.@out.println("----- End dump ----------------------------------");
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void onBeginParsing()
		{
			bool hasWhere = this.where != null;
			if (hasWhere)
			{
				this.where.onBeginParsing();
			}
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void onEndParsing()
		{
			bool hasWhere = this.where != null;
			if (hasWhere)
			{
				this.where.onEndParsing();
			}
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void prepare()
		{
			bool hasWhere = this.where != null;
			if (hasWhere)
			{
				this.where.prepare();
			}
		}

		[JavaFlags(20)]
		public string getTableName()
		{
			return this.tableName;
		}

		[JavaFlags(20)]
		public void setTableName(string tableName)
		{
			// Setting the name here also updates the Where clause, so this setter is the one place
			// both must change.
			this.tableName = tableName;
			bool hasWhere = this.where != null;
			if (hasWhere)
			{
				this.where.setTableName(tableName);
			}
		}
	}
}
