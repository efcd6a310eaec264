/*
 * Parses and runs a single-table SELECT. Token callbacks drive a state machine through SELECT, an
 * optional DISTINCT or one function with a parenthesised column, a comma-separated column list,
 * FROM one table, an optional WHERE whose tokens go to the inherited Where, and a closing
 * semicolon. execute builds a result table definition and source-column map. It then fills a
 * temp-file RowSet either with one maximum value or with every row that passes the WHERE test,
 * scanning index candidates when allowed, and finally removes duplicates if DISTINCT was seen.
 */
using com.ms.vjsharp.cor;
using java.lang;
using com.fenvovio.jgl;
using com.renvonix.database;

namespace com.renvonix.database
{
	public class SelectCommand : SQLCommand
	{
		[JavaFlags(42)]
		private class SelectColumn
		{
			[JavaFlags(16)]
			public readonly string columnName;

			[JavaFlags(16)]
			public readonly Keyword function;

			[JavaFlags(0)]
			public SelectColumn(string columnName, Keyword function)
			{
				this.columnName = columnName;
				this.function = function;
			}
		}

		/// <summary>
		/// Parser states; transitions live in the on* methods, and any token not accepted in the
		/// current state throws through throwInvalid.
		/// </summary>
		private const int STATE_NULL = 0;

		private const int STATE_SELECT = 1;

		private const int STATE_COLUMNS_COLUMN = 2;

		private const int STATE_COLUMNS_SEPARATOR = 3;

		private const int STATE_FROM = 4;

		private const int STATE_TABLES_TABLE = 5;

		private const int STATE_TABLES_SEPARATOR = 6;

		private const int STATE_ON = 7;

		private const int STATE_WHERE = 8;

		private const int STATE_TERMINATED = 9;

		private const int STATE_FUNCTION = 10;

		private const int STATE_FUNCTION_LEFT = 11;

		private const int STATE_FUNCTION_COLUMN = 12;

		private const int STATE_FUNCTION_RIGHT = 13;

		/// <summary>
		/// Starts at STATE_NULL and is reset there by onBeginParsing before each parse.
		/// </summary>
		private int state;

		/// <summary>
		/// Set when a function keyword follows SELECT; execute treats any non-null value as a
		/// request for the column's maximum.
		/// </summary>
		private Keyword functionKeyword;

		/// <summary>
		/// Column name read inside the parentheses, held until the closing parenthesis commits it
		/// as a SelectColumn.
		/// </summary>
		private string functionColumn;

		/// <summary>
		/// SelectColumn entries in query order; execute treats a single entry named "*" as all
		/// columns.
		/// </summary>
		private Array selectColumns;

		private bool distinct;

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public SelectCommand(DatabaseConnection connection, TableFactory tableFactory, string commandText) : base(connection, tableFactory, commandText, true)
		{
			this.selectColumns = new Array();
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public override RowSet execute()
		{
			TableManager tableManager = this.tableFactory.getTableManager(this.getTableName());
			ColumnDefinition[] columnDefinitions = null;
			int[] sourceColumnMap = null;
			int[] destinationColumnMap = null;
			// All-columns case: every definition is copied and both maps are identities, e.g. a
			// three-column table gives sourceColumnMap {0, 1, 2}.
			bool selectsAllColumns = this.selectColumns.size() == 1 && ((SelectCommand.SelectColumn)this.selectColumns.at(0)).columnName.Equals("*");
			if (selectsAllColumns)
			{
				columnDefinitions = new ColumnDefinition[tableManager.tableDefinition.getColumnCount()];
				sourceColumnMap = new int[columnDefinitions.Length];
				destinationColumnMap = new int[columnDefinitions.Length];
				for (int i = 0; i < columnDefinitions.Length; i++)
				{
					ColumnDefinition columnDefinition = tableManager.tableDefinition.getColumnDefinition(i);
					ColumnDefinition[] array = columnDefinitions;
					int num = i;
					ColumnDefinition columnDefinition2 = new ColumnDefinition(columnDefinition.name, columnDefinition.type, columnDefinition.attributes);
					array[num] = columnDefinition2;
					sourceColumnMap[i] = (destinationColumnMap[i] = i);
				}
			}
			else
			{
				// A single function column produces one unnamed result column; getColumnDefinition
				// writes the source column's position into sourceColumnMap[0] through the
				// one-element array.
				bool isSingleFunction = this.selectColumns.size() == 1 && ((SelectCommand.SelectColumn)this.selectColumns.at(0)).function != null;
				if (isSingleFunction)
				{
					ColumnDefinition[] resultColumns = new ColumnDefinition[1];
					resultColumns[0] = new ColumnDefinition("", 2, 1);
					columnDefinitions = resultColumns;
					SelectCommand.SelectColumn selectColumn = (SelectCommand.SelectColumn)this.selectColumns.at(0);
					sourceColumnMap = new int[1];
					tableManager.tableDefinition.getColumnDefinition(selectColumn.columnName, sourceColumnMap);
					destinationColumnMap = new[]
					{
						0
					};
				}
				else
				{
					// Each named column is looked up by name; e.g. SELECT b, a over columns (a, b,
					// c) gives sourceColumnMap {1, 0} and destinationColumnMap {0, 1}.
					columnDefinitions = new ColumnDefinition[this.selectColumns.size()];
					sourceColumnMap = new int[columnDefinitions.Length];
					destinationColumnMap = new int[columnDefinitions.Length];
					for (int j = 0; j < this.selectColumns.size(); j++)
					{
						SelectCommand.SelectColumn selectColumn2 = (SelectCommand.SelectColumn)this.selectColumns.at(j);
						int[] index = new int[1];
						ColumnDefinition columnDefinition3 = tableManager.tableDefinition.getColumnDefinition(selectColumn2.columnName, index);
						sourceColumnMap[j] = index[0];
						columnDefinitions[j] = columnDefinition3;
						destinationColumnMap[j] = j;
					}
				}
			}
			// The result gets an unnamed definition and its own temporary file from the
			// connection.
			TableDefinition tableDefinition = new TableDefinition("", columnDefinitions);
			RowSet rowSet = new RowSet(tableDefinition, this.connection.allocateTempFile("Select"));
			bool hasFunction = this.functionKeyword != null;
			if (hasFunction)
			{
				// A cached maximum of -1 means none is cached, so the whole table is scanned and
				// the result stored for later calls. The scan starts from 0, so an empty table
				// yields 0.
				long max = tableManager.getMaxFieldValue(sourceColumnMap[0]);
				bool noCachedMax = max == -1L;
				if (noCachedMax)
				{
					max = 0L;
					RowIterator rowIterator = tableManager.newRowIterator(this.connection, true);
					Row row = rowIterator.getNextRow();
					while (row != null)
					{
						// The function column's values are cast to Long, so the column must hold
						// long values.
						Long longValue = (Long)row.getField(sourceColumnMap[0]);
						max = System.Math.Max(max, longValue.longValue());
						row = rowIterator.getNextRow();
					}
					tableManager.setMaxFieldValue(sourceColumnMap[0], max);
				}
				Row maxRow = new Row(tableDefinition);
				maxRow.setField(0, new Long(max));
				rowSet.add(maxRow);
			}
			else
			{
				// The index only narrows which rows are read; each candidate still goes through
				// where.test. prepareIteratorForIndex must record the hash codes before
				// prepareForIndexing reads them. where is never null here, because the constructor
				// always passes true for canHaveWhere.
				RowIterator scanIterator = tableManager.newRowIterator(this.connection, true);
				bool useIndex = Database.useIndexing && this.where.canUseIndex();
				if (useIndex)
				{
					this.where.prepareIteratorForIndex(scanIterator);
					scanIterator.prepareForIndexing();
					Database.log("+++ Using index");
				}
				else
				{
					Database.log("+++ NOT using index");
				}
				Row candidateRow = scanIterator.getNextRow();
				while (candidateRow != null)
				{
					bool rowMatches = this.where.test(candidateRow);
					if (rowMatches)
					{
						// The new Row copies the selected fields from the candidate, using
						// sourceColumnMap to pick them.
						rowSet.add(new Row(tableDefinition, candidateRow, sourceColumnMap));
					}
					candidateRow = scanIterator.getNextRow();
				}
				Database.log("Found " + rowSet.getRowCount() + " matches");
			}
			bool isDistinct = this.distinct;
			if (isDistinct)
			{
				// Duplicates are removed by putting every stored row into a HashSet, clearing the
				// file and writing the set back. This depends on Row's equality and hashing, and
				// the output order follows the set's enumeration, not the scan order.
				HashSet hashSet = new HashSet();
				for (int k = 0; k < rowSet.getRowCount(); k++)
				{
					hashSet.put(rowSet.getRow(k));
				}
				rowSet.clear();
				java.util.Enumeration enumeration = hashSet.elements();
				while (enumeration.hasMoreElements())
				{
					rowSet.add((Row)enumeration.nextElement());
				}
			}
			return rowSet;
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public override void onBeginParsing()
		{
			base.onBeginParsing();
			// The base call goes first so the Where clause resets too, then the state returns to
			// the start.
			this.state = STATE_NULL;
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public override void onIdentifier(Identifier identifier)
		{
			int currentState = this.state;
			switch (currentState)
			{
			// An identifier after SELECT, DISTINCT or a comma becomes a result column.
			case STATE_SELECT:
			case STATE_COLUMNS_SEPARATOR:
				this.selectColumns.add(new SelectCommand.SelectColumn(identifier.ToString(), null));
				this.state = STATE_COLUMNS_COLUMN;
				break;
			// A table name after FROM; a second name after a comma finds the table already set and
			// throws.
			case STATE_FROM:
			case STATE_TABLES_SEPARATOR:
				bool hasTable = this.getTableName() != null;
				if (hasTable)
				{
					this.throwInvalid("Joins are not currently supported");
				}
				this.setTableName(identifier.ToString());
				this.state = STATE_TABLES_TABLE;
				break;
			default:
				switch (currentState)
				{
				case STATE_WHERE:
					this.where.onIdentifier(identifier);
					break;
				// Inside the function's parentheses the identifier is held until the closing
				// parenthesis.
				case STATE_FUNCTION_LEFT:
					this.functionColumn = identifier.ToString();
					this.state = STATE_FUNCTION_COLUMN;
					break;
				default:
					this.throwInvalid(identifier);
					break;
				}
				break;
			}
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public override void onKeyword(Keyword keyword)
		{
			int currentState = this.state;
			switch (currentState)
			{
			// Only the keyword with value 9 can open a statement.
			case STATE_NULL:
			{
				int enumValue = keyword.enumValue;
				bool isSelect = enumValue == 9;
				if (isSelect)
				{
					this.state = STATE_SELECT;
				}
				else
				{
					this.throwInvalid(keyword);
				}
				break;
			}
			case STATE_SELECT:
			{
				int enumValue = keyword.enumValue;
				switch (enumValue)
				{
				// Value 14 stores the keyword and expects an opening parenthesis next. Value 30
				// sets distinct and stays in STATE_SELECT, so the column list can still follow.
				case 14:
					this.functionKeyword = keyword;
					this.state = STATE_FUNCTION;
					break;
				default:
					if (enumValue != 30)
					{
						this.throwInvalid(keyword);
					}
					else
					{
						this.distinct = true;
					}
					break;
				}
				break;
			}
			// FROM (value 5) is accepted after a column name or after a function's closing
			// parenthesis.
			case STATE_COLUMNS_COLUMN:
			case STATE_FUNCTION_RIGHT:
			{
				int enumValue = keyword.enumValue;
				bool isFrom = enumValue == 5;
				if (isFrom)
				{
					this.state = STATE_FROM;
				}
				else
				{
					this.throwInvalid(keyword);
				}
				break;
			}
			default:
				switch (currentState)
				{
				// After the table name the only keyword accepted is value 6, which starts the
				// WHERE clause.
				case STATE_TABLES_TABLE:
				{
					int enumValue = keyword.enumValue;
					bool isWhere = enumValue == 6;
					if (isWhere)
					{
						this.state = STATE_WHERE;
					}
					else
					{
						this.throwInvalid(keyword);
					}
					break;
				}
				case STATE_WHERE:
					this.where.onKeyword(keyword);
					break;
				default:
					this.throwInvalid(keyword);
					break;
				}
				break;
			}
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public override void onLiteral(Literal literal)
		{
			int currentState = this.state;
			switch (currentState)
			{
			// Literals are valid only inside the WHERE clause; anywhere else they throw.
			case STATE_WHERE:
				this.where.onLiteral(literal);
				break;
			default:
				this.throwInvalid(literal);
				break;
			}
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public override void onOperator(Operator @operator)
		{
			int currentState = this.state;
			switch (currentState)
			{
			// Operators are valid only inside the WHERE clause; anywhere else they throw.
			case STATE_WHERE:
				this.where.onOperator(@operator);
				break;
			default:
				this.throwInvalid(@operator);
				break;
			}
		}

		[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
		public override void onSeparator(Separator separator)
		{
			int currentState = this.state;
			switch (currentState)
			{
			// A comma after a column expects another column; any other separator there throws.
			case STATE_COLUMNS_COLUMN:
			{
				int enumValue = separator.enumValue;
				bool isComma = enumValue == Separator.COMMA;
				if (isComma)
				{
					this.state = STATE_COLUMNS_SEPARATOR;
				}
				else
				{
					this.throwInvalid(separator);
				}
				break;
			}
			// A semicolon after the table ends a statement without WHERE. A comma moves to
			// STATE_TABLES_SEPARATOR, whose next identifier is rejected as a join.
			case STATE_TABLES_TABLE:
			{
				int enumValue = separator.enumValue;
				bool isComma = enumValue == Separator.COMMA;
				if (isComma)
				{
					this.state = STATE_TABLES_SEPARATOR;
				}
				else if (enumValue == Separator.SEMICOLON)
				{
					this.state = STATE_TERMINATED;
				}
				else
				{
					this.throwInvalid(separator);
				}
				break;
			}
			default:
				switch (currentState)
				{
				// A semicolon ends the statement; any other separator, such as a parenthesis or
				// comma, belongs to the WHERE expression and is forwarded.
				case STATE_WHERE:
				{
					int enumValue = separator.enumValue;
					bool isSemicolon = enumValue == Separator.SEMICOLON;
					if (isSemicolon)
					{
						this.state = STATE_TERMINATED;
					}
					else
					{
						this.where.onSeparator(separator);
					}
					break;
				}
				case STATE_FUNCTION:
				{
					int enumValue = separator.enumValue;
					bool isLeftParen = enumValue == Separator.LEFT_PAREN;
					if (isLeftParen)
					{
						this.state = STATE_FUNCTION_LEFT;
					}
					else
					{
						this.throwInvalid(separator);
					}
					break;
				}
				// The closing parenthesis commits the function column together with its keyword as
				// one SelectColumn.
				case STATE_FUNCTION_COLUMN:
				{
					int enumValue = separator.enumValue;
					bool isRightParen = enumValue == Separator.RIGHT_PAREN;
					if (isRightParen)
					{
						this.selectColumns.add(new SelectCommand.SelectColumn(this.functionColumn, this.functionKeyword));
						this.state = STATE_FUNCTION_RIGHT;
					}
					else
					{
						this.throwInvalid(separator);
					}
					break;
				}
				default:
					this.throwInvalid(separator);
					break;
				}
				break;
			}
		}
	}
}
