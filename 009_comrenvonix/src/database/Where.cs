/*
 * Turns the tokens of a WHERE clause into a tree of conditions and tests rows against it. Operands
 * and operators go into symbolBuffer, and checkBuffer runs after each addition to see whether the
 * buffer now forms a comparison or an IN list. When it does, the condition is added to
 * currentCondition, and the buffer, the NOT flag and IN mode are reset. Logical operators and
 * parentheses go straight to currentCondition, whose methods return the node that gets what
 * follows. After IN, operators and separators are buffered instead, so the list keeps its
 * parentheses and commas.
 */
namespace com.renvonix.database
{
    public class Where : SQLCommand
    {
        /// <summary>
        /// Bit flags for the kind of symbol on each side of a comparison; only whether each side is
        /// nonzero is checked.
        /// </summary>
        private const int LEFT_MASK = 15;
        private const int LEFT_IDENTIFIER = 1;
        private const int LEFT_LITERAL = 2;
        private const int LEFT_NULL = 4;
        private const int RIGHT_MASK = 240;
        private const int RIGHT_IDENTIFIER = 16;
        private const int RIGHT_LITERAL = 32;
        private const int RIGHT_NULL = 64;

        /// <summary>
        /// Symbols of the comparison still being read; cleared each time a condition is built from
        /// them.
        /// </summary>
        private readonly com.fenvovio.jgl.Array symbolBuffer;
        private readonly RootCondition rootCondition;
        /// <summary>
        /// The node that receives the next comparison, logical operator or group; it starts at the
        /// root and moves as groups open and close.
        /// </summary>
        private Condition currentCondition;
        /// <summary>
        /// Set by a NOT operator and consumed by the next group or comparison.
        /// </summary>
        private bool not;
        /// <summary>
        /// True from an IN keyword until its list has been turned into a condition.
        /// </summary>
        private bool groupsDisabled;

        public Where(DatabaseConnection connection, TableFactory tableFactory, string commandText)
            : base(connection, tableFactory, commandText, false)
        {
            this.symbolBuffer = new com.fenvovio.jgl.Array();
            this.rootCondition = new RootCondition(connection, tableFactory, commandText);
            this.currentCondition = this.rootCondition;
        }

        public virtual bool canUseIndex()
        {
            return this.rootCondition.canUseIndex();
        }

        public override void dump()
        {
            this.rootCondition.dump("");
        }

        public override RowSet execute()
        {
            // The clause is evaluated through test, not executed, so no rows are returned here.
            RowSet result = null;

            return result;
        }

        public override void onBeginParsing()
        {
        }

        public override void onEndParsing()
        {
            // Symbols left at the end form an incomplete comparison, reported with the first of
            // them.
            if ( ! this.symbolBuffer.isEmpty() ) this.throwInvalid(this.symbolBuffer.at(0));

            this.currentCondition.onEndParsing();
        }

        public override void onIdentifier(Identifier identifier)
        {
            this.symbolBuffer.add(identifier);
            this.checkBuffer();
        }

        public override void onKeyword(Keyword keyword)
        {
            switch ( keyword.enumValue )
            {
                case Keyword.IN:
                    // Switched on before the keyword is buffered, so the "(" that follows goes
                    // into the buffer and does not open a group.
                    this.groupsDisabled = true;
                    break;
            }

            this.symbolBuffer.add(keyword);
            this.checkBuffer();
        }

        public override void onLiteral(Literal literal)
        {
            this.symbolBuffer.add(literal);
            this.checkBuffer();
        }

        public override void onOperator(Operator @operator)
        {
            // IN mode is checked first, so inside a list even NOT and logical operators are
            // buffered as plain symbols.
            if ( this.groupsDisabled )
            {
                this.symbolBuffer.add(@operator);
                this.checkBuffer();
            }
            else if ( @operator.enumValue == Operator.NOT )
            {
                this.not = true;
            }
            else if ( @operator.isLogical )
            {
                this.currentCondition = this.currentCondition.addLogicalOperator(@operator);
            }
            else
            {
                this.symbolBuffer.add(@operator);
                this.checkBuffer();
            }
        }

        public override void onSeparator(Separator separator)
        {
            if ( this.groupsDisabled )
            {
                this.symbolBuffer.add(separator);
                this.checkBuffer();
            }
            else
            {
                switch ( separator.enumValue )
                {
                    case Separator.LEFT_PAREN:
                        // The pending NOT is taken by the new group and then cleared. A NOT before
                        // a plain comparison is cleared when that comparison is added.
                        this.currentCondition = this.currentCondition.beginGroup(this.not);
                        this.not = false;
                        break;

                    case Separator.RIGHT_PAREN:
                        this.currentCondition = this.currentCondition.endGroup();
                        break;

                    default:
                        this.throwInvalid(separator);
                        break;
                }
            }
        }

        public override void prepare()
        {
            this.rootCondition.prepare();
        }

        public virtual void prepareIteratorForIndex(RowIterator rowIterator)
        {
            this.rootCondition.prepareIteratorForIndex(rowIterator);
        }

        public virtual bool test(Row row)
        {
            return this.rootCondition.test(row);
        }

        private void checkBuffer()
        {
            Condition newCondition = null;

            // A plain comparison is exactly three symbols with an operator in the middle; for "a =
            // 5" the left side gets LEFT_IDENTIFIER and the right RIGHT_LITERAL, so a
            // RelationalCondition is built. If either side is some other symbol, nothing is built
            // and the buffer keeps growing.
            if ( this.symbolBuffer.size() == 3 && this.symbolBuffer.at(1) is Operator )
            {
                int var_leftType = 0;
                if ( this.symbolBuffer.at(0) is Identifier )
                {
                    var_leftType = var_leftType | LEFT_IDENTIFIER;
                }
                else if ( this.symbolBuffer.at(0) is Literal )
                {
                    var_leftType = var_leftType | LEFT_LITERAL;
                }
                else if ( this.symbolBuffer.at(0) is Keyword && ( (Keyword)this.symbolBuffer.at(0) ).enumValue == Keyword.NULL )
                {
                    var_leftType = var_leftType | LEFT_NULL;
                }

                int var_rightType = 0;
                if ( this.symbolBuffer.at(2) is Identifier )
                {
                    var_rightType = var_rightType | RIGHT_IDENTIFIER;
                }
                else if ( this.symbolBuffer.at(2) is Literal )
                {
                    var_rightType = var_rightType | RIGHT_LITERAL;
                }
                else if ( this.symbolBuffer.at(2) is Keyword && ( (Keyword)this.symbolBuffer.at(2) ).enumValue == Keyword.NULL )
                {
                    var_rightType = var_rightType | RIGHT_NULL;
                }

                if ( ( var_leftType & LEFT_MASK ) != 0 && ( var_rightType & RIGHT_MASK ) != 0 )
                {
                    newCondition = new RelationalCondition(
                        this.connection,
                        this.tableFactory,
                        this.commandText,
                        this.getTableName(),
                        this.not,
                        this.symbolBuffer.at(0),
                        (Operator)this.symbolBuffer.at(1),
                        this.symbolBuffer.at(2) );
                }
            }

            // An IN list needs at least five symbols, as in "c IN ( 1 )", and is tried only while
            // the last one is a closing parenthesis.
            if ( newCondition == null && this.symbolBuffer.size() > 4 )
            {
                // COLUMN IN ( VALUE [, ... ] )
                if ( this.symbolBuffer.at(0) is Identifier &&
                    this.symbolBuffer.at(1) is Keyword &&
                    ((Keyword)this.symbolBuffer.at(1)).enumValue == Keyword.IN &&
                    this.symbolBuffer.at(2) is Separator &&
                    ((Separator)this.symbolBuffer.at(2)).enumValue == Separator.LEFT_PAREN &&
                    this.symbolBuffer.at(this.symbolBuffer.size()-1) is Separator &&
                    ((Separator)this.symbolBuffer.at(this.symbolBuffer.size()-1)).enumValue == Separator.RIGHT_PAREN )
                {
                    com.fenvovio.jgl.Array var_data = new com.fenvovio.jgl.Array();

                    // Do a parameters check
                    int var_parameterLevel = 0;
                    // Everything between the outer parentheses, commas included, is passed on; for
                    // "c IN ( 1 , 2 )" that is 1, the comma and 2.
                    for ( int var_index = 3; var_index < this.symbolBuffer.size()-1; ++var_index)
                    {
                        var_data.add(this.symbolBuffer.at(var_index));

                        if ( this.symbolBuffer.at(var_index) is Separator )
                        {
                            Separator var_separator = (Separator)this.symbolBuffer.at(var_index);
                            switch ( var_separator.enumValue )
                            {
                                case Separator.LEFT_PAREN:
                                    ++var_parameterLevel;
                                    break;

                                case Separator.RIGHT_PAREN:
                                    --var_parameterLevel;
                                    break;
                            }
                        }
                    }

                    // All parameters closed?
                    if ( var_parameterLevel == 0 )
                    {
                        // Reached only when inner parentheses balance: in "c IN ( ( 1 ) )" the
                        // first ")" leaves the level at 1, so only the second one builds the
                        // condition.
                        string var_columnName = this.symbolBuffer.at(0).ToString();

                        newCondition = new InCondition(
                            this.connection,
                            this.tableFactory,
                            this.commandText,
                            this.getTableName(),
                            this.not,
                            var_columnName,
                            var_data );
                    }
                }
            }


            if ( newCondition != null )
            {
                // The current node decides where the new condition goes and returns the node to
                // continue from; clearing the buffer and flags lets the next comparison start
                // fresh.
                this.currentCondition = this.currentCondition.addTerminalCondition(newCondition);
                this.symbolBuffer.clear();
                this.groupsDisabled = false;
                this.not = false;
            }
        }
    }
}
