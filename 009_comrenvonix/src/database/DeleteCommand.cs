/*
 * Parses and runs a DELETE statement. The SQLCommand base delivers tokens to the on… callbacks,
 * and state moves from NULL to DELETE on the DELETE keyword, to TABLE on the table name, to WHERE
 * on WHERE, and to TERMINATED on a semicolon. Tokens after WHERE go to the base's where clause,
 * except a semicolon. execute scans the table, tests each row against that clause and deletes the
 * matches.
 */
namespace com.renvonix.database
{
	
	using com.fenvovio.jgl;
	
	public class DeleteCommand:SQLCommand
	{
		private const int STATE_NULL = 0;
		private const int STATE_DELETE = 1;
		private const int STATE_TABLE = 2;
		private const int STATE_WHERE = 3;
		private const int STATE_TERMINATED = 4;
		
		/// <summary>
		/// Current parse position, one of the STATE_ constants; onBeginParsing resets it.
		/// </summary>
		private int state;
		private System.String tableName;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public DeleteCommand(DatabaseConnection connection, TableFactory tableFactory, System.String commandText):base(connection, tableFactory, commandText, true)
		{
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override RowSet execute()
		{
			TableManager rawTable = tableFactory.getTableManager(tableName);
			Array rowsToDelete = new Array();
			RowIterator iterator = rawTable.newRowIterator(connection, true);
			where.prepareIteratorForIndex(iterator);
			Row row = iterator.getNextRow();
			while (row != null)
			{
				if (where.test(row))
				{
					// Identifiers are boxed as Long because Array holds objects.
					rowsToDelete.add(new java.lang.Long(row.getIdentifier()));
				}
				row = iterator.getNextRow();
			}
			rawTable.deleteRows(connection, rowsToDelete);
			// DELETE yields no row set.
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override void  onBeginParsing()
		{
			// The base state is reset first, then this command's own state.
			base.onBeginParsing();
			state = STATE_NULL;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override void  onIdentifier(Identifier identifier)
		{
			switch (state)
			{
				
				case STATE_DELETE: 
					// The identifier right after DELETE, or after DELETE FROM, is the table name;
					// setTableName also hands it to the base.
					tableName = identifier.ToString();
					setTableName(tableName);
					state = STATE_TABLE;
					break;
				
				case STATE_WHERE: 
					where.onIdentifier(identifier);
					break;
				
				default: 
					// An identifier anywhere else, such as a second name after the table or any
					// token after the semicolon, is rejected.
					throwInvalid(identifier);
					break;
				
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override void  onKeyword(Keyword keyword)
		{
			switch (state)
			{
				
				case STATE_NULL: 
					switch (keyword.enumValue)
					{
						
						case Keyword.DELETE: 
							state = STATE_DELETE;
							break;
						
						default: 
							throwInvalid(keyword);
							break;
						
					}
					break;
				
				
				case STATE_DELETE: 
					switch (keyword.enumValue)
					{
						
						// FROM leaves the state at DELETE, so both "DELETE t" and "DELETE FROM t"
						// parse.
						case Keyword.FROM: 
							break;
						
						default: 
							throwInvalid(keyword);
							break;
						
					}
					break;
				
				
				case STATE_TABLE: 
					switch (keyword.enumValue)
					{
						
						case Keyword.WHERE: 
							state = STATE_WHERE;
							break;
						
						default: 
							throwInvalid(keyword);
							break;
						
					}
					break;
				
				
				case STATE_WHERE: 
					where.onKeyword(keyword);
					break;
				
				default: 
					throwInvalid(keyword);
					break;
				
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public override void  onLiteral(Literal literal)
		{
			switch (state)
			{
				
				case STATE_WHERE: 
					where.onLiteral(literal);
					break;
				
				default: 
					throwInvalid(literal);
					break;
				
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public override void  onOperator(Operator operator_Renamed)
		{
			switch (state)
			{
				
				case STATE_WHERE: 
					where.onOperator(operator_Renamed);
					break;
				
				default: 
					throwInvalid(operator_Renamed);
					break;
				
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public override void  onSeparator(Separator separator)
		{
			switch (state)
			{
				
				case STATE_WHERE: 
					
					switch (separator.enumValue)
					{
						
						case Separator.SEMICOLON: 
							// The semicolon ends the statement, and any later token falls into a
							// default branch and throws.
							state = STATE_TERMINATED;
							break;
						
						default: 
							where.onSeparator(separator);
							break;
						
					}
					break;
				
				case STATE_TABLE: 
					switch (separator.enumValue)
					{
						
						case Separator.SEMICOLON: 
							// A semicolon right after the table name gives a statement without
							// WHERE.
							state = STATE_TERMINATED;
							break;
						
						default: 
							throwInvalid(separator);
							break;
						
					}
					break;
				
				default: 
					throwInvalid(separator);
					break;
				
			}
		}
	}
}
