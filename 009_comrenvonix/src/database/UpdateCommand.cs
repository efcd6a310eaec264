/*
 * Parses an UPDATE statement from the token callbacks the base parser delivers, then applies it to
 * a table. Each callback moves a state field through UPDATE, the table name, SET, column = literal
 * pairs split by commas, and WHERE. After WHERE, every token except a semicolon is passed to the
 * inherited where object, which builds the row filter. Column names and literal texts are kept in
 * two lists that line up by index. execute looks up the table, gathers the rows the filter
 * accepts, converts each stored literal to its column's type and writes each changed row back.
 */
namespace com.renvonix.database
{
    public class UpdateCommand : SQLCommand
    {
        /// <summary>
        /// Parser states, in the order a well-formed statement reaches them; each handler calls
        /// throwInvalid for any token its current state does not expect.
        /// </summary>
        private const int STATE_NULL = 0;
        private const int STATE_UPDATE = 1;
        private const int STATE_TABLE = 2;
        private const int STATE_SET = 3;
        private const int STATE_SET_COLUMN = 4;
        private const int STATE_SET_ASSIGN = 5;
        private const int STATE_SET_VALUE = 6;
        private const int STATE_SET_SEPARATOR = 7;
        private const int STATE_WHERE = 8;
        private const int STATE_TERMINATED = 9;

        /// <summary>
        /// Current parser state; onBeginParsing sets it to STATE_NULL, and it reaches
        /// STATE_TERMINATED only on a semicolon inside the WHERE clause.
        /// </summary>
        private int state;
        private string tableName;
        /// <summary>
        /// Column names and their literal values from the SET list, added in step so index i of one
        /// belongs to index i of the other; for "SET a = 5, b = 7" they hold a, b and "5", "7".
        /// </summary>
        private com.fenvovio.jgl.Array columnNames;
        private com.fenvovio.jgl.Array fieldValues;

        public UpdateCommand(DatabaseConnection connection, TableFactory tableFactory, string commandText)
            : base(connection, tableFactory, commandText, true)
        {
            this.columnNames = new com.fenvovio.jgl.Array();
            this.fieldValues = new com.fenvovio.jgl.Array();
        }

        public override RowSet execute()
        {
            // The table is looked up by the name taken from the statement, so execute depends on
            // parsing having passed the table identifier.
            TableManager var_tableManager = this.tableFactory.getTableManager(this.tableName);

            com.fenvovio.jgl.Array var_affectedRows = new com.fenvovio.jgl.Array();

            // The where filter may set up the iterator to use an index before the first row is
            // read, which is why this call comes before getNextRow.
            RowIterator var_rowIterator = var_tableManager.newRowIterator(this.connection, true);
            this.where.prepareIteratorForIndex(var_rowIterator);

            // This first pass only collects matching rows; nothing is written until the whole
            // table has been walked, so no row is changed while the iterator is still reading.
            Row var_row = var_rowIterator.getNextRow();
            while ( var_row != null )
            {
                if ( this.where.test(var_row) )
                {
                    var_affectedRows.add(var_row);
                }

                var_row = var_rowIterator.getNextRow();
            }

            for ( int var_index = 0; var_index < var_affectedRows.size(); ++var_index )
            {
                var_row = (Row)var_affectedRows.at(var_index);

                for ( int var_columnIndex = 0; var_columnIndex < this.columnNames.size(); ++var_columnIndex )
                {
                    string var_columnName = (string)this.columnNames.at(var_columnIndex);
                    // The column's type decides how the stored literal text becomes a field value.
                    ColumnDefinition var_columnDescription = var_tableManager.tableDefinition.getColumnDefinition(var_columnName, null);
                    object var_columnValue = null;

                    // Text becomes a string, a java.lang.Long or a java.lang.Double; for any other
                    // type the value stays null and the field is set to null. A literal "12" for a
                    // long column becomes Long 12, while text that is not a number makes the Long
                    // or Double constructor throw a NumberFormatException.
                    switch ( var_columnDescription.type )
                    {
                        case ColumnDefinition.TYPE_STRING:
                            var_columnValue = (string)this.fieldValues.at(var_columnIndex);
                            break;

                        case ColumnDefinition.TYPE_LONG:
                            var_columnValue = new java.lang.Long((string)this.fieldValues.at(var_columnIndex));
                            break;

                        case ColumnDefinition.TYPE_DOUBLE:
                            var_columnValue = new java.lang.Double((string)this.fieldValues.at(var_columnIndex));
                            break;
                    }

                    var_row.setField(var_columnName, var_columnValue);
                }

                // Each row is written back once, after all of its SET columns have been applied.
                var_tableManager.updateRow(this.connection, var_row);
            }

            // An update yields no result rows, so null is returned.
            RowSet var_result = null;

            return var_result;
        }

        public override void onBeginParsing()
        {
            // Resets the state and the SET lists so a reused command keeps no earlier columns;
            // tableName is not cleared and is overwritten when the next table identifier arrives.
            base.onBeginParsing();

            this.state = STATE_NULL;
            this.columnNames = new com.fenvovio.jgl.Array();
            this.fieldValues = new com.fenvovio.jgl.Array();
        }

        public override void onIdentifier(Identifier identifier)
        {
            switch ( this.state )
            {
                case STATE_UPDATE:
                    // The identifier right after UPDATE is the table; it is also handed to the
                    // base class through setTableName.
                    this.tableName = identifier.ToString();
                    this.setTableName(this.tableName);
                    this.state = STATE_TABLE;
                    break;

                case STATE_SET:
                // An identifier counts as a column name both after SET and after a comma, so in "a
                // = 1, b = 2" parsing loops back through STATE_SET_COLUMN for b.
                case STATE_SET_SEPARATOR:
                    this.columnNames.add(identifier.ToString());
                    this.state = STATE_SET_COLUMN;
                    break;

                case STATE_WHERE:
                    this.where.onIdentifier(identifier);
                    break;

                default:
                    this.throwInvalid(identifier);
                    break;
            }
        }

        public override void onKeyword(Keyword keyword)
        {
            switch ( this.state )
            {
                case STATE_NULL:
                    switch ( keyword.enumValue )
                    {
                        case Keyword.UPDATE:
                            this.state = STATE_UPDATE;
                            break;

                        default:
                            this.throwInvalid(keyword);
                            break;
                    }
                    break;

                case STATE_TABLE:
                    switch ( keyword.enumValue )
                    {
                        case Keyword.SET:
                            this.state = STATE_SET;
                            break;

                        default:
                            this.throwInvalid(keyword);
                            break;
                    }
                    break;

                // WHERE is accepted once a value has been read, and also straight after a comma.
                case STATE_SET_VALUE:
                    switch ( keyword.enumValue )
                    {
                        case Keyword.WHERE:
                            this.state = STATE_WHERE;
                            break;

                        default:
                            this.throwInvalid(keyword);
                            break;
                    }
                    break;

                case STATE_SET_SEPARATOR:
                    switch ( keyword.enumValue )
                    {
                        case Keyword.WHERE:
                            this.state = STATE_WHERE;
                            break;

                        default:
                            this.throwInvalid(keyword);
                            break;
                    }
                    break;

                case STATE_WHERE:
                    this.where.onKeyword(keyword);
                    break;

                default:
                    this.throwInvalid(keyword);
                    break;
            }
        }

        public override void onLiteral(Literal literal)
        {
            switch ( this.state )
            {
                case STATE_SET_ASSIGN:
                    // Only a literal may follow "="; its text is stored as is and converted later
                    // in execute.
                    this.fieldValues.add(literal.ToString());
                    this.state = STATE_SET_VALUE;
                    break;

                case STATE_WHERE:
                    this.where.onLiteral(literal);
                    break;

                default:
                    this.throwInvalid(literal);
                    break;
            }
        }

        public override void onOperator(Operator @operator)
        {
            switch ( this.state )
            {
                // Outside WHERE, the only operator allowed is the "=" between a column and its
                // value.
                case STATE_SET_COLUMN:
                    switch ( @operator.enumValue )
                    {
                        case Operator.EQUAL:
                            this.state = STATE_SET_ASSIGN;
                            break;

                        default:
                            this.throwInvalid(@operator);
                            break;
                    }
                    break;

                case STATE_WHERE:
                    this.where.onOperator(@operator);
                    break;

                default:
                    this.throwInvalid(@operator);
                    break;
            }
        }

        public override void onSeparator(Separator separator)
        {
            switch ( this.state )
            {
                case STATE_SET_VALUE:
                    switch ( separator.enumValue )
                    {
                        case Separator.COMMA:
                            this.state = STATE_SET_SEPARATOR;
                            break;

                        default:
                            this.throwInvalid(separator.ToString());
                            break;
                    }
                    break;

                case STATE_WHERE:
                    switch ( separator.enumValue )
                    {
                        // A semicolon ends the statement and never reaches the where filter; no
                        // handler has a case for STATE_TERMINATED, so any later token is rejected.
                        case Separator.SEMICOLON:
                            this.state = STATE_TERMINATED;
                            break;

                        default:
                            this.where.onSeparator(separator);
                            break;
                    }
                    break;

                default:
                    this.throwInvalid(separator.ToString());
                    break;
            }
        }
    }
}
