/*
 * Parses an INSERT statement token by token and then writes one row into the named table. The on*
 * callbacks walk a state machine over INSERT [INTO] table [(column, ...)] VALUES (value, ...) [;],
 * collecting the table name, the column names and the raw value texts. onEndParsing checks the end
 * state, fills in all of the table's columns when no list was given, and requires the two counts
 * to match. execute then converts each value by its column type and hands the row to the table
 * manager.
 */
namespace com.renvonix.database {
public class InsertCommand : SQLCommand {
	private const int STATE_NULL               =  0;
	private const int STATE_INSERT             =  1;
	private const int STATE_TABLE              =  2;
	private const int STATE_COLUMNS_LEFT       =  3;
	private const int STATE_COLUMNS_COLUMN     =  4;
	private const int STATE_COLUMNS_SEPARATOR  =  5;
	private const int STATE_COLUMNS_RIGHT      =  6;
	private const int STATE_VALUES             =  7;
	private const int STATE_VALUES_LEFT        =  8;
	private const int STATE_VALUES_VALUE       =  9;
	private const int STATE_VALUES_SEPARATOR   = 10;
	private const int STATE_VALUES_RIGHT       = 11;
	private const int STATE_TERMINATED         = 12;
	private int state;
	private string tableName;
	/// <summary>
	/// Column names and raw values are parallel lists: the value at index i belongs to the column
	/// at index i, which execute relies on.
	/// </summary>
	private com.fenvovio.jgl.Array columnNames;
	private com.fenvovio.jgl.Array fieldValues;
	
	public InsertCommand(DatabaseConnection connection, TableFactory tableFactory, 
	 string commandText)
		: base(connection, tableFactory, commandText, false) {
		columnNames = new com.fenvovio.jgl.Array();
		fieldValues = new com.fenvovio.jgl.Array();
	}
	
	/// <summary>
	/// Values arrive as literal text or null. TYPE_LONG text is parsed as a Java Long and
	/// TYPE_DOUBLE text as a Java Double, so a non-numeric literal in a numeric column fails in
	/// that parse.
	/// </summary>
	public override RowSet execute() {
		TableManager tableManager = tableFactory.getTableManager(tableName);
		TableDefinition tableDefinition = tableManager.tableDefinition;
		Row row = new Row(tableDefinition);
		object convertedValue = null;
		for (int i = 0; (i < columnNames.size()); i++) {
			string columnName = (string)columnNames.at(i);
			int[] fieldIdx = new int[1];
			ColumnDefinition column = 
			 tableDefinition.getColumnDefinition(columnName, fieldIdx);
			object fieldValue = fieldValues.at(i);
			if (fieldValue == null) {
			convertedValue = null;
			} else switch (column.type) {
			case ColumnDefinition.TYPE_STRING:  
			convertedValue = (string)fieldValue; 
				break;
			case ColumnDefinition.TYPE_LONG:
			java.lang.Long longValue = new java.lang.Long((string)fieldValue); 
			convertedValue = longValue;
			// Keeps the per-field maximum current unless it is -1. With a stored maximum of 41,
			// inserting 42 sets it to 42, while inserting 7 leaves it at 41.
			long maxLongValue = tableManager.getMaxFieldValue(fieldIdx[0]); 
			if ((maxLongValue != -1) 
			 && (longValue.longValue() > maxLongValue)) {
				tableManager.setMaxFieldValue(fieldIdx[0], 
				 longValue.longValue());
			}
				break;
			case ColumnDefinition.TYPE_DOUBLE: 
			convertedValue = new java.lang.Double((string)fieldValue); 
				break;
			default:
				break;
			} // switch
			
			row.setField(columnName, convertedValue);
		}
		tableManager.insertRow(connection, row);
		return null;
	}
	
	public override void onBeginParsing() {
		base.onBeginParsing(); 	state = STATE_NULL;
	}
	
	/// <summary>
	/// Accepts the statement only if it ended right after the closing parenthesis of the value list
	/// or after a trailing semicolon. Any other final state is reported as incomplete.
	/// </summary>
	public override void onEndParsing() {
		base.onEndParsing(); 
		switch (state) {
		case STATE_VALUES_RIGHT:
		case STATE_TERMINATED: {
			TableManager tableManager = tableFactory.getTableManager(tableName);
			// With no column list, the table's columns are used in definition order. So INSERT
			// INTO t VALUES (1, 'a') on a three-column table yields three names against two
			// values, and the count check throws.
			if (columnNames.isEmpty()) {
				for (int i = 0; (i < tableManager.tableDefinition.columnDefinitions.Length); i++) {
					ColumnDefinition columnDefinition = 
					 tableManager.tableDefinition.columnDefinitions[i];
					columnNames.add(columnDefinition.name);
				}
			}
			if (columnNames.size() != fieldValues.size()) {
				throw new java.lang.Exception("Column count does not match value count");
			}
			break; 
		}
		default:
			throwIncomplete(); break;
		}
	}
	
	public override void onIdentifier(Identifier identifier) {
		switch (state) {
		case STATE_INSERT:
			tableName = identifier.ToString();
			setTableName(tableName);
			state = STATE_TABLE;
			break;
		// Column names are accepted only right after the opening parenthesis or after a comma, so
		// an empty list () or a trailing comma is rejected.
		case STATE_COLUMNS_LEFT:
		case STATE_COLUMNS_SEPARATOR:
			columnNames.add(identifier.ToString());
			state = STATE_COLUMNS_COLUMN;
			break;
		default:
			throwInvalid(identifier);
			break;
		} // switch (state)
	}
	
	public override void onKeyword(Keyword keyword) {
		switch (state) {
		case STATE_NULL:
			if (keyword.enumValue == Keyword.INSERT) { 
				state = STATE_INSERT;
			} else {
				throwInvalid(keyword);
			}
			break;
		// INTO is optional: it is accepted here without changing state, so the next identifier is
		// still read as the table name.
		case STATE_INSERT:
			if (keyword.enumValue == Keyword.INTO) {
				// accept
			} else {
				throwInvalid(keyword);
			}
			break;
		case STATE_TABLE:
		case STATE_COLUMNS_RIGHT:
			if (keyword.enumValue == Keyword.VALUES) {
				state = STATE_VALUES;
			} else {
				throwInvalid(keyword);
			}
			break;
		case STATE_VALUES_LEFT:
		case STATE_VALUES_SEPARATOR:
			// The NULL keyword stands for a value and is stored as null, which execute passes to
			// the row without conversion.
			if (keyword.enumValue == Keyword.NULL) { 
				fieldValues.add(null);
				state = STATE_VALUES_VALUE;
			} else {
				throwInvalid(keyword);
			}
			break;
		default:
			throwInvalid(keyword);
			break;
		} // switch (state)
	}
	
	public override void onLiteral(Literal literal) {
		switch (state) {
		case STATE_VALUES_LEFT:
		case STATE_VALUES_SEPARATOR:
			fieldValues.add(literal.ToString());
			state = STATE_VALUES_VALUE;
			break;
		default:
			throwInvalid(literal);
			break;
		} // switch (state)
	}
	
	public override void onOperator(Operator @operator) {
		throwInvalid(@operator);
	}
	
	public override void onSeparator(Separator separator) {
		switch (state) {
		case STATE_TABLE:
			if (separator.enumValue == Separator.LEFT_PAREN) { 
				state = STATE_COLUMNS_LEFT;
			} else {
				throwInvalid(separator);
			}
			break;
		case STATE_COLUMNS_COLUMN:
			switch (separator.enumValue) {
			case Separator.RIGHT_PAREN: 
				state = STATE_COLUMNS_RIGHT;
				break;
			case Separator.COMMA: 
				state = STATE_COLUMNS_SEPARATOR;
				break;
			default:
				throwInvalid(separator);
				break;
			} // switch (separator.enumValue)
			break;
		case STATE_VALUES:
			if (separator.enumValue == Separator.LEFT_PAREN) { 
				state = STATE_VALUES_LEFT;
			} else {
				throwInvalid(separator);
			}
			break;
		case STATE_VALUES_VALUE:
			switch (separator.enumValue) {
			case Separator.RIGHT_PAREN: 
				state = STATE_VALUES_RIGHT;
				break;
			case Separator.COMMA: 
				state = STATE_VALUES_SEPARATOR;
				break;
			default:
				throwInvalid(separator);
				break;
			} // switch (separator.enumValue)
			break;
		case STATE_VALUES_RIGHT:
			switch (separator.enumValue) {
			case Separator.SEMICOLON: 
				state = STATE_TERMINATED;
				break;
			case Separator.COMMA: 
				state = STATE_VALUES_SEPARATOR;
				break;
			default:
				throwInvalid(separator);
				break;
			} // switch (separator.enumValue)
			break;
		default:
			throwInvalid(separator);
			break;
		} // switch (state)
	}
}
} // package database
