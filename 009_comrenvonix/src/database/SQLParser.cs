/*
 * Holds the connection, table factory and raw command text shared by every command, and builds
 * exceptions whose message ends with the full command text. For example, throwInvalid on the token
 * FROM yields: Unsupported syntax (problem near "FROM"): followed by the statement.
 */
using com.ms.vjsharp.cor;
using java.lang;
using com.renvonix.database;

namespace com.renvonix.database
{
	public abstract class SQLParser
	{
		[JavaFlags(20)]
		public readonly DatabaseConnection connection;

		[JavaFlags(20)]
		public readonly TableFactory tableFactory;

		[JavaFlags(20)]
		public readonly string commandText;

		[JavaFlags(4), JavaThrownExceptions("1;java/lang/Exception;")]
		public SQLParser(DatabaseConnection connection, TableFactory tableFactory, string commandText)
		{
			this.connection = connection;
			this.tableFactory = tableFactory;
			this.commandText = commandText;
		}

		[JavaFlags(20), JavaThrownExceptions("1;java/lang/Exception;")]
		public void throwIncomplete()
		{
			// Always throws, so control never returns to the caller.
			SQLParser.throwException("Incomplete statement: " + this.commandText);
		}

		[JavaFlags(20), JavaThrownExceptions("1;java/lang/Exception;")]
		public void throwInvalid(object near)
		{
			// The object's string form is placed inside the quotes, so tokens print through their
			// ToString.
			SQLParser.throwException("Unsupported syntax (problem near \"" + near + "\"): " + this.commandText);
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		private static void throwException(string message)
		{
			// Every parse error surfaces as a plain java.lang.Exception carrying only the message.
			throw new Exception(message);
		}
	}
}
