/*
 * Evaluates a SQL IN test on one column of one table, against either a literal value list or the
 * results of a SELECT subquery. The constructor sorts out the token list. An alternating literal,
 * comma, literal sequence becomes a deduplicated ordered set of column-typed ValueBytes straight
 * away. A list led by the SELECT keyword is instead replayed into a SelectCommand, whose rows fill
 * the same set when prepare runs. test checks a row's field bytes against that set, and
 * prepareIteratorForIndex passes the values' hash codes to an index scan, so both need the set to
 * be built first.
 */
namespace com.renvonix.database {
    public class InCondition : Condition {
        /// <summary>
        /// Column type codes compared with the column definition's type; each one selects the
        /// Literal conversion, so list values and row bytes share one encoding.
        /// </summary>
        private const int TYPE_STRING = 1;
        private const int TYPE_INT = 2;
        private const int TYPE_DOUBLE = 3;
        /// <summary>
        /// Token enum values used to recognise the comma between list values and the SELECT keyword
        /// that opens a subquery.
        /// </summary>
        private const int SEPARATOR_COMMA = 3;
        private const int KEYWORD_SELECT = 9;
        private readonly string tableName;
        private readonly string tableColumn;
        private readonly int type;
        private readonly int rowIndex;
        private readonly int columnIndex;
        /// <summary>
        /// Scratch buffer that every test call reuses to receive the row's field bytes, so each
        /// call overwrites the last one's contents.
        /// </summary>
        private readonly ValueBytes testValueBytes;
        /// <summary>
        /// Deduplicated values in the column's encoding, built by the constructor for a literal
        /// list or by prepare for a subquery, and null until then.
        /// </summary>
        private com.renvonix.utils.OrderedSequence literalValues;
        private SQLCommand subquery;
        private Condition parent;
        /// <summary>
        /// Gets the column's type and position from the table manager, then walks contents with
        /// first toggling between expecting a literal and expecting a comma; any other token clears
        /// ok. The list form is used only when ok holds and the last token was a literal. For
        /// example, ('a', 'b') gives a two-value set, while ('a',) ends expecting a literal, so it
        /// fails the list test and, not starting with SELECT, reaches throwInvalid("IN").
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public InCondition(DatabaseConnection connection, TableFactory tableFactory, string commandText, string tableName, bool not, string tableColumn, com.fenvovio.jgl.Array contents) : base(connection, tableFactory, commandText, not) {
            this.testValueBytes = new ValueBytes();
            this.tableName = tableName;
            this.tableColumn = tableColumn;
            TableManager tableManager = tableFactory.getTableManager(tableName);
            // One-element out array that getColumnDefinition fills with the column's position in
            // the row.
            int[] columnIndices = new int[1];
            this.type = tableManager.tableDefinition.getColumnDefinition(tableColumn, columnIndices).type;
            this.rowIndex = 0;
            this.columnIndex = columnIndices[0];
            com.fenvovio.jgl.Array valueBytesSet = new com.fenvovio.jgl.Array();
            bool first = true;
            bool ok = true;
            for (int i = 0; ok && i < contents.size(); i++) {
                if (first) {
                    if (contents.at(i) is Literal) {
                        Literal literal = (Literal)contents.at(i);
                        ValueBytes literalValues = null;
                        switch (this.type) {
                            case TYPE_STRING:
                                literalValues = literal.toStringValueBytes();
                                break;
                            case TYPE_INT:
                                literalValues = literal.toLongValueBytes();
                                break;
                            case TYPE_DOUBLE:
                                literalValues = literal.toDoubleValueBytes();
                                break;
                        }
                        // A repeated literal is stored once, so (1, 2, 1) leaves two entries.
                        if (!valueBytesSet.contains(literalValues)) {
                            valueBytesSet.add(literalValues);
                        }
                    } else {
                        ok = false;
                    }
                    first = false;
                } else {
                    if (!(contents.at(i) is Separator) || ((Separator)contents.at(i)).enumValue != SEPARATOR_COMMA) {
                        ok = false;
                    }
                    first = true;
                }
            }
            if (ok && !first) {
                this.literalValues = new com.renvonix.utils.OrderedSequence(valueBytesSet);
            } else {
                // A SELECT keyword at position 0 has already failed the literal check there, so a
                // subquery always arrives on this branch.
                if (contents.at(0) is Keyword && ((Keyword)contents.at(0)).enumValue == KEYWORD_SELECT) {
                    // The tokens are fed back by type between onBeginParsing and onEndParsing, so
                    // SelectCommand parses them as if it read them itself; tokens of any other
                    // type are skipped.
                    this.subquery = new SelectCommand(connection, tableFactory, commandText);
                    this.subquery.onBeginParsing();
                    for (int i = 0; i < contents.size(); i++) {
                        object content = contents.at(i);
                        if (content is Keyword) {
                            this.subquery.onKeyword((Keyword)content);
                        } else {
                            if (content is Identifier) {
                                this.subquery.onIdentifier((Identifier)content);
                            } else {
                                if (content is Literal) {
                                    this.subquery.onLiteral((Literal)content);
                                } else {
                                    if (content is Operator) {
                                        this.subquery.onOperator((Operator)content);
                                    } else {
                                        if (content is Separator) {
                                            this.subquery.onSeparator((Separator)content);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this.subquery.onEndParsing();
                } else {
                    throwInvalid("IN");
                }
            }
        }
        /// <summary>
        /// Always throws, because an IN condition is a leaf; addTerminalCondition, beginGroup and
        /// replaceChild below do the same.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void addChild(Condition child) {
            throw new java.lang.RuntimeException("InCondition.addChild");
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override Condition addTerminalCondition(Condition condition) {
            throw new java.lang.RuntimeException("InCondition.addTerminalCondition");
        }
        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public override Condition beginGroup(bool not) {
            throw new java.lang.RuntimeException("InCondition.beginGroup");
        }
        /// <summary>
        /// Returns the inverse of not: true for IN and false for NOT IN.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override bool canUseIndex() {
            bool useNotIndex = true;
            return @not ^ useNotIndex;
        }
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void dump(string prefix) {
            java.lang.System.@out.println(new java.lang.StringBuffer().append(prefix).append("In ").ToString());
        }
        /// <summary>
        /// Throws until setParent has supplied a parent.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override Condition getParent() {
            if (this.parent == null) {
                throw new java.lang.RuntimeException("InCondition.getParent");
            }
            return this.parent;
        }
        /// <summary>
        /// For a subquery, prepares and executes it and collects the first field of each result
        /// row, skipping nulls. Each value is rebuilt as a Literal, marked as a string when the
        /// field is a String, then converted to the column's encoding and deduplicated as in the
        /// literal list. Without this call a subquery condition has no value set.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void prepare() {
            if (this.subquery != null) {
                com.fenvovio.jgl.Array valueBytesSet = new com.fenvovio.jgl.Array();
                this.subquery.prepare();
                RowSet resultRowSet = this.subquery.execute();
                for (int i = 0; i < resultRowSet.getRowCount(); i++) {
                    Row row = resultRowSet.getRow(i);
                    object field = row.getField(0);
                    if (field != null) {
                        bool stringField = field is System.String;
                        Literal literal = new Literal(field.ToString(), stringField);
                        ValueBytes literalValues = null;
                        switch (this.type) {
                            case TYPE_STRING:
                                literalValues = literal.toStringValueBytes();
                                break;
                            case TYPE_INT:
                                literalValues = literal.toLongValueBytes();
                                break;
                            case TYPE_DOUBLE:
                                literalValues = literal.toDoubleValueBytes();
                                break;
                        }
                        if (!valueBytesSet.contains(literalValues)) {
                            valueBytesSet.add(literalValues);
                        }
                    }
                }
                this.literalValues = new com.renvonix.utils.OrderedSequence(valueBytesSet);
            }
        }
        /// <summary>
        /// Registers the hash code of every listed value for the tested column, so the index lookup
        /// covers all of them.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void prepareIteratorForIndex(RowIterator rowIterator) {
            for (int i = 0; i < this.literalValues.size(); i++) {
                ValueBytes literalValueBytes = (ValueBytes)this.literalValues.at(i);
                rowIterator.addValueHashCode(this.columnIndex, literalValueBytes.getValueHashCode());
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void replaceChild(Condition oldChild, Condition newChild) {
            throw new java.lang.RuntimeException("InCondition.replaceChild");
        }
        /// <summary>
        /// Rejects null, so getParent never hands back null once this has run.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override void setParent(Condition parent) {
            if (parent == null) {
                throw new java.lang.RuntimeException("InCondition.setParent");
            }
            this.parent = parent;
        }
        /// <summary>
        /// Looks the row's field bytes up in the value set. A field whose buffer is null counts as
        /// not found, so IN gives false and NOT IN gives true for it; otherwise not inverts the
        /// membership result.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public override bool test(Row row) {
            row.getFieldBytes(this.columnIndex, this.testValueBytes);
            bool found = false;
            if (this.testValueBytes.buffer != null) {
                found = this.literalValues.indexOf(this.testValueBytes) != -1;
            }
            return (!this.@not ? found : found ^ true) ? true : false;
        }
    }
}
