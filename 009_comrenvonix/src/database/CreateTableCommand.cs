/*
 * Parses a CREATE TABLE statement one token at a time as a state machine. The parser base calls
 * onKeyword, onIdentifier, onLiteral, onOperator or onSeparator for each token, and each handler
 * switches on the current state, either moving to the next state or throwing for a token that is
 * out of place. The name, type and attribute flags of the column being read build up in the
 * current* fields. They are flushed as a ColumnDefinition into the buffer at each comma or closing
 * parenthesis. onEndParsing requires a table name and at least one column, and execute turns the
 * buffered columns into a TableDefinition and hands it to tableFactory.createTable.
 */
using System;

namespace com.renvonix.database
{

public class CreateTableCommand : SQLCommand {

    /// <summary>
    /// Each state is one more than the previous, so all are distinct; only their identity matters,
    /// not their values.
    /// </summary>
    private const int STATE_NULL                    = 0;
    private const int STATE_CREATE                  = STATE_NULL                     + 1;
    private const int STATE_TABLE                   = STATE_CREATE                   + 1;
    private const int STATE_TABLE_NAME              = STATE_TABLE                    + 1;
    /// <summary>
    /// The "(" after the table name has been read, and the first column name is expected next.
    /// </summary>
    private const int STATE_COLUMN_LEFT             = STATE_TABLE_NAME               + 1;

    private const int STATE_COLUMN_NAME             = STATE_COLUMN_LEFT              + 1;
    private const int STATE_COLUMN_TYPE             = STATE_COLUMN_NAME              + 1;

    /// <summary>
    /// Length states, in order: "(" after the type, the length literal, then ")".
    /// </summary>
    private const int STATE_COLUMN_LENGTH_LEFT      = STATE_COLUMN_TYPE              + 1;
    private const int STATE_COLUMN_LENGTH           = STATE_COLUMN_LENGTH_LEFT       + 1;
    private const int STATE_COLUMN_LENGTH_RIGHT     = STATE_COLUMN_LENGTH            + 1;

    /// <summary>
    /// A comma after a column has been read; another column name or a table-level UNIQUE or KEY
    /// clause may follow.
    /// </summary>
    private const int STATE_COLUMN_SEPARATOR       = STATE_COLUMN_LENGTH_RIGHT      + 1;
    private const int STATE_COLUMN_RIGHT            = STATE_COLUMN_SEPARATOR         + 1;

    private const int STATE_NOT                     = STATE_COLUMN_RIGHT             + 1;
    private const int STATE_NOT_NULL                = STATE_NOT                      + 1;
    private const int STATE_PRIMARY                 = STATE_NOT_NULL                 + 1;
    private const int STATE_PRIMARY_KEY             = STATE_PRIMARY                  + 1;

    /// <summary>
    /// After a table-level UNIQUE or KEY, every token is skipped except a semicolon.
    /// </summary>
    private const int STATE_IGNORE_REMAINDER        = STATE_PRIMARY_KEY              + 1;


    /// <summary>
    /// After the semicolon every handler falls to its default case, so any further token throws.
    /// </summary>
    private const int STATE_TERMINATED              = STATE_IGNORE_REMAINDER         + 1;

    public CreateTableCommand(DatabaseConnection connection, TableFactory tableFactory, String commandText) : base(connection, tableFactory, commandText, false)
            {

        // Made once here and never cleared, including by onBeginParsing.
        this.columnDefinitionBuffer = new com.fenvovio.jgl.Array();
    }

    public override RowSet execute() //throws Exception
            {
        // The array is sized to the buffer's count, so columns keep their declared order; no row
        // set is produced.
        int      i                       = columnDefinitionBuffer.size();
        ColumnDefinition[] columnDefinition      = new ColumnDefinition[i];
        columnDefinitionBuffer.copyTo(columnDefinition);
        tableFactory.createTable(new TableDefinition(tableName, columnDefinition));
        return null;
    }
    public override void onBeginParsing() //throws Exception
            {
        base.onBeginParsing();
        // Only the state is reset; the table name and the buffered columns are not.
        state = STATE_NULL;
    }
    public override void onEndParsing() //throws Exception
            {
        base.onEndParsing();
        // For example, "CREATE TABLE t" sets the table name but buffers no column, so it throws as
        // incomplete.
        if(tableName == null || columnDefinitionBuffer.isEmpty())
            throwIncomplete();
    }
    public override void onIdentifier(Identifier identifier) //throws Exception
            {
        switch(state) {
            case STATE_TABLE:
                tableName = identifier.ToString();
                state = STATE_TABLE_NAME;
                break;
            case STATE_COLUMN_LEFT:
            case STATE_COLUMN_SEPARATOR:
                // An identifier after "(" or a comma starts a new column.
                currentColumnName = identifier.ToString();
                state = STATE_COLUMN_NAME;
                break;
            case STATE_IGNORE_REMAINDER:
                break;
            default:
                throwInvalid(identifier);
                break;
            }
    }
    public override void onKeyword(Keyword keyword) //throws Exception
            {
        switch(state) {
            case STATE_NULL:
                if(keyword.enumValue == Keyword.CREATE)
                    state = STATE_CREATE;
                else
                    throwInvalid(keyword);
                break;
            case STATE_CREATE:
                if(keyword.enumValue == Keyword.TABLE)
                    state = STATE_TABLE;
                else
                    throwInvalid(keyword);
                break;
            case STATE_COLUMN_NAME:
                switch(keyword.enumValue) {
                    // VARCHAR, TEXT and UNIQUEIDENTIFIER become string columns, INT becomes long,
                    // and FLOAT and DOUBLE become double.
                    case Keyword.VARCHAR:
                    case Keyword.TEXT:
                        currentColumnType = ColumnDefinition.TYPE_STRING;
                        state = STATE_COLUMN_TYPE;
                        break;
                    case Keyword.INT:
                        currentColumnType = ColumnDefinition.TYPE_LONG;
                        state = STATE_COLUMN_TYPE;
                        break;
                    case Keyword.UNIQUEIDENTIFIER:
                        currentColumnType = ColumnDefinition.TYPE_STRING;
                        state = STATE_COLUMN_TYPE;
                        break;
                    case Keyword.FLOAT:
                    case Keyword.DOUBLE:
                        currentColumnType = ColumnDefinition.TYPE_DOUBLE;
                        state = STATE_COLUMN_TYPE;
                        break;
                    default:
                        throwInvalid(keyword);
                        break;
                    }
                break;
            case STATE_NOT:
                if(keyword.enumValue == Keyword.NULL) {
                    // Attribute flags are ORed together, so NOT NULL UNIQUE PRIMARY KEY sets all
                    // three.
                    currentColumnAttributes |= ColumnDefinition.ATTRIBUTE_NOT_NULL;
                    state = STATE_NOT_NULL;
                    }
                else
                    throwInvalid(keyword);
                break;
            case STATE_NOT_NULL:
                switch(keyword.enumValue) {
                    case Keyword.PRIMARY:
                        state = STATE_PRIMARY;
                        break;
                    case Keyword.UNIQUE:
                        // UNIQUE leaves the state at NOT_NULL, so PRIMARY KEY may still follow it.
                        currentColumnAttributes |= ColumnDefinition.ATTRIBUTE_UNIQUE;
                        break;
                    default:
                        throwInvalid(keyword);
                        break;
                    }
                break;
            case STATE_PRIMARY:
                if(keyword.enumValue == Keyword.KEY) {
                    currentColumnAttributes |= ColumnDefinition.ATTRIBUTE_PRIMARY_KEY;
                    state = STATE_PRIMARY_KEY;
                    }
                else
                    throwInvalid(keyword);
                break;
            // PRIMARY may follow the type or the length directly, without NOT NULL. PRECISION is
            // accepted only right after a double type, so FLOAT PRECISION also passes.
            case STATE_COLUMN_TYPE:
            case STATE_COLUMN_LENGTH_RIGHT:
                if(keyword.enumValue == Keyword.PRECISION && state == STATE_COLUMN_TYPE && currentColumnType == ColumnDefinition.TYPE_DOUBLE) {
                    // the second word of DOUBLE PRECISION: the type is already set
                    }
                else if(keyword.enumValue == Keyword.PRIMARY) {
                    state = STATE_PRIMARY;
                    }
                else
                    throwInvalid(keyword);
                break;
            case STATE_COLUMN_SEPARATOR:
                switch(keyword.enumValue) {
                    // A table-level clause such as "UNIQUE (a)" switches to skipping the rest of
                    // the statement; any other keyword here, PRIMARY included, throws.
                    case Keyword.UNIQUE:
                    case Keyword.KEY:
                        state = STATE_IGNORE_REMAINDER;
                        break;
                    default:
                        throwInvalid(keyword);
                        break;
                    }
                break;
            case STATE_IGNORE_REMAINDER:
                break;
            default:
                throwInvalid(keyword);
                break;
            }
        }
    public override void onLiteral(Literal literal) //throws Exception
            {
        switch(state) {
            case STATE_COLUMN_LENGTH_LEFT:
                // The length value is consumed but not stored in the column definition.
                state = STATE_COLUMN_LENGTH;
                break;
            case STATE_IGNORE_REMAINDER:
                break;
            default:
                throwInvalid(literal);
                break;
            }
    }
    public override void onOperator(Operator @operator) //throws Exception
            {
        switch(state) {
            case STATE_COLUMN_TYPE:
            case STATE_COLUMN_LENGTH_RIGHT:
                // NOT after the type or the length starts NOT NULL; any other operator there
                // throws.
                if(@operator.enumValue == Operator.NOT) {
                    state = STATE_NOT;
                    }
                else
                    throwInvalid(@operator);
                break;
            case STATE_IGNORE_REMAINDER:
                break;
            default:
                throwInvalid(@operator);
                break;
            }
    }
    /// <summary>
    /// Trace of "CREATE TABLE t (id INT NOT NULL PRIMARY KEY, name VARCHAR(20))": the comma after
    /// KEY flushes id as a long column with the not-null and primary-key flags and moves to
    /// SEPARATOR. name VARCHAR ( 20 ) passes through the length states, and the final ")" flushes
    /// name as a string column and moves to COLUMN_RIGHT.
    /// </summary>
    public override void onSeparator(Separator separator) //throws Exception
            {
        switch(state) {
            case STATE_TABLE_NAME:
                if(separator.enumValue == Separator.LEFT_PAREN)
                    state = STATE_COLUMN_LEFT;
                else
                    throwInvalid(separator);
                break;
            case STATE_COLUMN_TYPE:
                switch(separator.enumValue) {
                    case Separator.LEFT_PAREN:
                        state = STATE_COLUMN_LENGTH_LEFT;
                        break;
                    case Separator.RIGHT_PAREN:
                        columnDefinitionBuffer.add(new ColumnDefinition(currentColumnName, currentColumnType, currentColumnAttributes));
                        currentColumnName = null;
                        // Name, type and attributes are reset so the next column starts from zero;
                        // attributes are built by OR, so they would otherwise carry over.
                        currentColumnType = currentColumnAttributes = 0;
                        state = STATE_COLUMN_RIGHT;
                        break;
                    case Separator.COMMA:
                        columnDefinitionBuffer.add(new ColumnDefinition(currentColumnName, currentColumnType, currentColumnAttributes));
                        currentColumnName = null;
                        currentColumnType = currentColumnAttributes = 0;
                        state = STATE_COLUMN_SEPARATOR;
                        break;
                    default:
                        throwInvalid(separator);
                        break;
                    }
                break;
            case STATE_COLUMN_LENGTH:
                if(separator.enumValue == Separator.RIGHT_PAREN)
                    state = STATE_COLUMN_LENGTH_RIGHT;
                else
                    throwInvalid(separator);
                break;
            // Each of these states ends a complete column definition, so a comma or ")" flushes
            // it.
            case STATE_COLUMN_LENGTH_RIGHT:
            case STATE_NOT_NULL:
            case STATE_PRIMARY_KEY:
                switch(separator.enumValue) {
                    case Separator.RIGHT_PAREN:
                        state = STATE_COLUMN_RIGHT;
                        columnDefinitionBuffer.add(new ColumnDefinition(currentColumnName, currentColumnType, currentColumnAttributes));
                        currentColumnName = null;
                        currentColumnType = currentColumnAttributes = 0;
                        break;
                    case Separator.COMMA:
                        columnDefinitionBuffer.add(new ColumnDefinition(currentColumnName, currentColumnType, currentColumnAttributes));
                        currentColumnName = null;
                        currentColumnType = currentColumnAttributes = 0;
                        state = STATE_COLUMN_SEPARATOR;
                        break;
                    case Separator.SEMICOLON:
                        state = STATE_TERMINATED;
                        break;
                    default:
                        throwInvalid(separator);
                        break;
                    }
                break;
            case STATE_IGNORE_REMAINDER:
                // While skipping, even parentheses and commas are ignored; only a semicolon
                // changes the state.
                if(separator.enumValue == Separator.SEMICOLON) {
                    state = STATE_TERMINATED;
                    }
                break;
            case STATE_COLUMN_RIGHT:
                // Once the column list is closed, only a semicolon is accepted.
                if(separator.enumValue == Separator.SEMICOLON)
                    state = STATE_TERMINATED;
                else
                    throwInvalid(separator);
                break;
                  default:
                throwInvalid(separator);
                break;
            }
    }

    /// <summary>
    /// Holds the finished ColumnDefinition objects in the order they were flushed.
    /// </summary>
    private readonly com.fenvovio.jgl.Array columnDefinitionBuffer;

    private int state;

    private String tableName;
    /// <summary>
    /// Column currently being read; set by its name and cleared after each flush.
    /// </summary>
    private String currentColumnName;
    private int currentColumnType;
    private int currentColumnAttributes;
}

}
