namespace com.renvonix.database {
	using System;

	/// <summary>
	/// This Condition implementation handles Conditional values for Relational
	/// searches.  There are four types of relational search strings:
	///   (VALUE RELATION VALUE)
	///   (VALUE RELATION COLUMN)
	///   (COLUMN RELATION VALUE)
	///   (COLUMN RELATION COLUMN)
	/// VALUE can be the keyword NULL or a literal (integer, string or floating point).
	/// RELATION can be any one of ('<', '>', '<>', '=', '<=', '>='),
	/// COLUMN is a reference to a column (case-insensitive, column-name with optional table name prefix).
	/// </summary>
	public class RelationalCondition : Condition {
		/// <summary>
		/// Scenario codes chosen once in the constructor; test() switches on them, so a
		/// literal-to-literal relation is settled at parse time and never reads the row.
		/// </summary>
		private const int LITERAL_LITERAL_TRUE = 0;
		private const int LITERAL_LITERAL_FALSE = 1;
		private const int COLUMN_LITERAL = 2;
		private const int LITERAL_COLUMN = 3;
		private const int COLUMN_COLUMN = 4;

		/// <summary>
		/// Shared empty ValueBytes used in place of a NULL literal so the null check in the compare
		/// methods treats the missing operand as NULL.
		/// </summary>
		private static readonly ValueBytes NULL_STRING_VALUE_BYTES = new ValueBytes();
		private static readonly ValueBytes NULL_LONG_VALUE_BYTES = new ValueBytes();
		private static readonly ValueBytes NULL_DOUBLE_VALUE_BYTES = new ValueBytes();

		private readonly string tableName;
		private readonly object leftOperand;
		private readonly ValueBytes leftOperandValueBytes;
		private readonly Operator relation;
		private readonly object rightOperand;
		private readonly ValueBytes rightOperandValueBytes;

		private readonly int scenario;
		private Condition parent;
		private readonly int type;
		private readonly int leftColumnIndex;
		private readonly int rightColumnIndex;
		private readonly ValueBytes leftValueBytes = new ValueBytes();
		private readonly ValueBytes rightValueBytes = new ValueBytes();

		/// <summary>
		/// Parameterized constructor for parsing relational constraints,
		/// within the SearchParser.
		/// </summary>
		/// <param name="commandText"></param>
		/// <param name="tableName"></param>
		/// <param name="not"></param>
		/// <param name="leftOperand"></param>
		/// <param name="relation"></param>
		/// <param name="rightOperand"></param>
		/// <exception cref="Exception"></exception>
		public RelationalCondition(DatabaseConnection connection, TableFactory tableFactory,
				string commandText, string tableName, bool @not, object leftOperand,
				Operator relation, object rightOperand)
			: base(connection, tableFactory, commandText, @not) {

			this.tableName = tableName;
			// The NULL keyword is turned into a plain null here, so every later check treats a
			// null operand as SQL NULL rather than as a Keyword object.
			this.leftOperand = (leftOperand is Keyword)
				&& ((Keyword) leftOperand).enumValue == Keyword.NULL ? null : leftOperand;
			this.relation = relation;
			this.rightOperand = (rightOperand is Keyword)
				&& ((Keyword) rightOperand).enumValue == Keyword.NULL ? null : rightOperand;

			// First, determine the scenario to be used, and
			// get access to the column indices.
			if (((this.leftOperand == null) || (this.leftOperand is Literal))
					&& ((this.rightOperand == null) || (this.rightOperand is Literal))) {
				// Two literals are judged only by equality, whatever the relation, so (1 < 2)
				// yields LITERAL_LITERAL_FALSE; two NULLs count as equal.
				scenario = ((this.leftOperand == null) ? (rightOperand == null) : this.leftOperand.Equals(rightOperand))
					? LITERAL_LITERAL_TRUE : LITERAL_LITERAL_FALSE;
				type = leftColumnIndex = rightColumnIndex = 0;
			}
			else if ((this.leftOperand is Identifier)
					&& ((this.rightOperand == null) || (this.rightOperand is Literal))) {
				scenario = COLUMN_LITERAL;
				rightColumnIndex = 0;
				string leftColumnName = this.leftOperand.ToString();
				int dot = leftColumnName.IndexOf('.');
				// Any table prefix is dropped before lookup: "t.name" becomes "name", and the
				// column is always resolved against tableName.
				string leftColumnNameClean = (dot != -1) ? leftColumnName.Substring(dot + 1) : leftColumnName;
				TableManager aTableManager = tableFactory.getTableManager(tableName);
				int[] leftColumnIndexOut = new int[1];
				// The column's type decides how the literal on the other side is encoded below, so
				// a literal is compared in the column's own format.
				type = aTableManager.tableDefinition.getColumnDefinition(leftColumnNameClean, leftColumnIndexOut).type;
				leftColumnIndex = leftColumnIndexOut[0];
			}
			else if (((this.leftOperand == null) || (this.leftOperand is Literal))
					&& (this.rightOperand is Identifier)) {
				scenario = LITERAL_COLUMN;
				leftColumnIndex = 0;
				string rightColumnName = this.rightOperand.ToString();
				int dot = rightColumnName.IndexOf('.');
				string rightColumnNameClean = (dot != -1) ? rightColumnName.Substring(dot + 1) : rightColumnName;
				TableManager aTableManager = tableFactory.getTableManager(tableName);
				int[] rightColumnIndexOut = new int[1];
				type = aTableManager.tableDefinition.getColumnDefinition(rightColumnNameClean, rightColumnIndexOut).type;
				rightColumnIndex = rightColumnIndexOut[0];
			}
			else {
				scenario = COLUMN_COLUMN;
				string leftColumnName = this.leftOperand.ToString();
				int dot = leftColumnName.IndexOf('.');
				string leftColumnNameClean = (dot != -1) ? leftColumnName.Substring(dot + 1) : leftColumnName;
				// Both columns are looked up in the same table, and only the left column's type is
				// kept; the right column's type is not checked against it.
				TableManager t = tableFactory.getTableManager(tableName);
				int[] leftColumnIndexOut = new int[1];
				type = t.tableDefinition.getColumnDefinition(leftColumnNameClean, leftColumnIndexOut).type;
				leftColumnIndex = leftColumnIndexOut[0];

				string rightColumnName = this.rightOperand.ToString();
				dot = rightColumnName.IndexOf('.');
				string rightColumnNameClean = (dot != -1) ? rightColumnName.Substring(dot + 1) : rightColumnName;
				int[] rightColumnIndexOut = new int[1];
				t.tableDefinition.getColumnDefinition(rightColumnNameClean, rightColumnIndexOut);
				rightColumnIndex = rightColumnIndexOut[0];
			}

			// Second, cache any Literal values.
			switch (type) {
				case ColumnDefinition.TYPE_STRING:
					leftOperandValueBytes = (leftOperand is Literal)
						? ((Literal) leftOperand).toStringValueBytes() : null;
					rightOperandValueBytes = (rightOperand is Literal)
						? ((Literal) rightOperand).toStringValueBytes() : null;
					break;
				case ColumnDefinition.TYPE_LONG:
					leftOperandValueBytes = (leftOperand is Literal)
						? ((Literal) leftOperand).toLongValueBytes() : null;
					rightOperandValueBytes = (rightOperand is Literal)
						? ((Literal) rightOperand).toLongValueBytes() : null;
					break;
				case ColumnDefinition.TYPE_DOUBLE:
					leftOperandValueBytes = (leftOperand is Literal)
						? ((Literal) leftOperand).toDoubleValueBytes() : null;
					rightOperandValueBytes = (rightOperand is Literal)
						? ((Literal) rightOperand).toDoubleValueBytes() : null;
					break;
				default:
					leftOperandValueBytes = rightOperandValueBytes = null;
					break;
			}
		}

		public override void addChild(Condition child) {
			throw new java.lang.RuntimeException("RelationalCondition.addChild");
		}

		public override Condition addTerminalCondition(Condition condition) {
			throw new java.lang.RuntimeException("RelationalCondition.addTerminalCondition");
		}

		public override Condition beginGroup(bool @not) {
			throw new java.lang.RuntimeException("RelationalCondition.beginGroup");
		}

		/// <summary>
		/// Only a plain equality against a literal can become an index lookup; negation or a second
		/// column forces a row-by-row test.
		/// </summary>
		public override bool canUseIndex() {
			return (!@not && (scenario != COLUMN_COLUMN) && (relation.enumValue == Operator.EQUAL));
		}

		public override void dump(string prefix) {
			java.lang.System.@out.println(prefix + "Relational (" + (leftOperand ?? "null") + " " + relation + " " + (rightOperand ?? "null") + ")");
		}

		public override Condition getParent() {
			if (parent == null) {
				throw new java.lang.RuntimeException("RelationalCondition.getParent");
			}
			return parent;
		}

		public override void prepare() {
			// No member fields were configured in the constructor to require
			// initialization here.  Simply implement the abstract method.
		}

		public override void prepareIteratorForIndex(RowIterator rowIterator) {
			switch (scenario) {
				case COLUMN_LITERAL:
					// A NULL literal contributes hash code 0, so the index lookup for "= NULL"
					// goes to the zero bucket.
					rowIterator.addValueHashCode(leftColumnIndex, (rightOperand != null) ? rightOperandValueBytes.getValueHashCode() : 0L);
					break;
				case LITERAL_COLUMN:
					rowIterator.addValueHashCode(rightColumnIndex, (leftOperand != null) ? leftOperandValueBytes.getValueHashCode() : 0L);
					break;
			}
		}

		public override void replaceChild(Condition oldChild, Condition newChild) {
			throw new java.lang.RuntimeException("RelationalCondition.replaceChild");
		}

		public override void setParent(Condition parent) {
			if (parent == null) {
				throw new java.lang.RuntimeException("RelationalCondition.setParent");
			}
			this.parent = parent;
		}

		/// <summary>
		/// Scenarios not listed, LITERAL_LITERAL_FALSE included, leave result false before
		/// negation.
		/// </summary>
		public override bool test(Row row) {
			bool value = true;
			bool[] equalOut = new bool[1];
			bool result = false;
			switch (scenario) {
				case LITERAL_LITERAL_TRUE:
					result = true;
					break;
				case COLUMN_LITERAL:
					// Field bytes go into the reused leftValueBytes buffer, so one instance must
					// not test rows on several threads at once.
					row.getFieldBytes(leftColumnIndex, leftValueBytes);
					switch (type) {
						case ColumnDefinition.TYPE_STRING:
							result = this.compareStringValueBytes(leftValueBytes,
									(rightOperand != null) ? rightOperandValueBytes : NULL_STRING_VALUE_BYTES, equalOut);
							break;
						case ColumnDefinition.TYPE_LONG:
							result = this.compareLongValueBytes(leftValueBytes,
									(rightOperand != null) ? rightOperandValueBytes : NULL_LONG_VALUE_BYTES, equalOut);
							break;
						case ColumnDefinition.TYPE_DOUBLE:
							result = this.compareDoubleValueBytes(leftValueBytes,
									(rightOperand != null) ? rightOperandValueBytes : NULL_DOUBLE_VALUE_BYTES,
									equalOut);
							break;
					}
					break;
				case LITERAL_COLUMN:
					row.getFieldBytes(rightColumnIndex, rightValueBytes);
					switch (type) {
						case ColumnDefinition.TYPE_STRING:
							result = this.compareStringValueBytes((leftOperand != null) ? leftOperandValueBytes : NULL_STRING_VALUE_BYTES,
									rightValueBytes, equalOut);
							break;
						case ColumnDefinition.TYPE_LONG:
							result = this.compareLongValueBytes((leftOperand != null) ? leftOperandValueBytes : NULL_LONG_VALUE_BYTES,
									rightValueBytes, equalOut);
							break;
						case ColumnDefinition.TYPE_DOUBLE:
							result = this.compareDoubleValueBytes((leftOperand != null) ? leftOperandValueBytes : NULL_DOUBLE_VALUE_BYTES,
									rightValueBytes, equalOut);
							break;
					}
					break;
				case COLUMN_COLUMN:
					row.getFieldBytes(leftColumnIndex, leftValueBytes);
					row.getFieldBytes(rightColumnIndex, rightValueBytes);
					switch (type) {
						case ColumnDefinition.TYPE_STRING:
							result = this.compareStringValueBytes(leftValueBytes, rightValueBytes, equalOut);
							break;
						case ColumnDefinition.TYPE_LONG:
							result = compareLongValueBytes(leftValueBytes, rightValueBytes, equalOut);
							break;
						case ColumnDefinition.TYPE_DOUBLE:
							result = compareDoubleValueBytes(leftValueBytes, rightValueBytes, equalOut);
							break;
					}
					break;
			}
			// XOR with true inverts the result for NOT; value is always true here.
			if (@not) {
				result ^= value;
			}
			return result;
		}

		/// <summary>
		/// This method determines if either the left or right value is the NULL value,
		/// in which case the equalOut array contains the boolean results.
		/// </summary>
		/// <param name="left">ValueBytes instance</param>
		/// <param name="right">ValueBytes instance</param>
		/// <param name="equalOut">boolean[] used to return equal result</param>
		/// <returns>A boolean indicating whether the equalOut values return is valid</returns>
		private bool checkForNullValueBytes(ValueBytes left, ValueBytes right, bool[] equalOut) {
			bool valid;
			if ((left.buffer == null) && (right.buffer == null)) {
				equalOut[0] = true;
				valid = true;
			}
			else if ((left.buffer == null) && (right.buffer != null)) {
				equalOut[0] = false;
				valid = true;
			}
			else if ((left.buffer != null) && (right.buffer == null)) {
				equalOut[0] = false;
				valid = true;
			}
			else {
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// This method compares two sbyte[] arrays in network (highest byte first) order and
		/// returns -1, 0 or 1 depending on the comparison between the two values.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="leftStartAt"></param>
		/// <param name="right"></param>
		/// <param name="rightStartAt"></param>
		/// <param name="count">Number of bytes to compare.  Must be >0.</param>
		/// <returns>-1 for 'left' less than 'right', 0 for equal and 1 for 'left' greater than 'right'</returns>
		private int compareLongBytes(sbyte[] left, int leftStartAt, sbyte[] right,
				int rightStartAt, int count) {
			sbyte leftByte, rightByte;
			for (int i = 0; i < count; i++) {
				leftByte = left[leftStartAt + i];
				rightByte = right[rightStartAt + i];
				if (i == 0) {
					if (leftByte > rightByte) {
						return 1;
					}
					else if (leftByte < rightByte) {
						return -1;
					}
				}
				else {
					// Two non-negative or two negative sbytes keep their unsigned order under
					// a signed compare, e.g. 0xFF (-1) > 0x80 (-128).
					if ((leftByte >= 0) && (rightByte >= 0)) {
						if (leftByte > rightByte) {
							return 1;
						}
						else if (leftByte < rightByte) {
							return -1;
						}
					}
					else if ((leftByte < 0) && (rightByte < 0)) {
						if (leftByte > rightByte) {
							return 1;
						}
						else if (leftByte < rightByte) {
							return -1;
						}
					}
					else {
						// Mixed signs: the negative sbyte is the larger unsigned byte, so left
						// 0x10 vs right 0x90 returns -1.
						if ((leftByte >= 0) && (rightByte <= 0)) {
							// Have to handle the case where 0x80 is the largest number.
							return -1;
						}
						else if ((leftByte <= 0) && (rightByte >= 0)) {
							// Have to handle the case where 0x80 is the largest number.
							return 1;
						}
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// This method compares two doubles and returns 'true' if 'left' compared to 'right' matches the
		/// the current comparison operator.  For example if this.relation = Operator.EQUAL and if left == right,
		/// the return value will be true.
		/// Only equality comparisons and inequality comparisons have been implemented.
		/// </summary>
		/// <param name="left">ValueBytes instance</param>
		/// <param name="right">ValueBytes instance</param>
		/// <param name="equalOut">boolean[1] where the exact match result value is stored</param>
		/// <returns>A boolean indicating whether the current relation is satisfied by the comparison</returns>
		/// <exception cref="Exception">Relation is invalid</exception>
		private bool compareDoubleValueBytes(ValueBytes left, ValueBytes right, bool[] equalOut) {
			// Doubles are compared as raw bytes, so only exact bit equality counts; ordering
			// relations throw.
			bool equal;
			// When either side is NULL the null-check result is returned even for NOT_EQUAL, so
			// NULL <> 5 yields false.
			if (this.checkForNullValueBytes(left, right, equalOut)) {
				equal = equalOut[0];
			}
			else {
				switch (relation.enumValue) {
					case Operator.EQUAL:
						equal = true;
						// Each long or double field is taken to be exactly 8 bytes starting at
						// startsAt.
						for (int i = 0; i < 8; i++) {
							if (left.buffer[left.startsAt + i] != right.buffer[right.startsAt + i]) {
								equal = false;
								break;
							}
						}
						break;
					case Operator.LESS:
					case Operator.LESS_EQUAL:
					case Operator.GREATER:
					case Operator.GREATER_EQUAL:
						throw new java.lang.RuntimeException("RelationalCondition.compareDoubleValueBytes: unsupported relationship");
					case Operator.NOT_EQUAL:
						// Inside NOT_EQUAL, "equal" means the relation holds, i.e. some byte
						// differs.
						equal = false;
						for (int i = 0; i < 8; i++) {
							if (left.buffer[left.startsAt + i] != right.buffer[right.startsAt + i]) {
								equal = true;
								break;
							}
						}
						break;
					default:
						equal = false;
						break;
				}
			}
			return equal;
		}

		/// <summary>
		/// This method compares two longs (ValueBytes) and returns 'true' if 'left' compared to 'right' matches the
		/// the current comparison operator.  For example if this.relation = Operator.EQUAL and if left == right,
		/// the return value will be true.
		/// </summary>
		/// <param name="left">ValueBytes instance</param>
		/// <param name="right">ValueBytes instance</param>
		/// <param name="equalOut">boolean[1] where the exact match result value is stored</param>
		/// <returns>A boolean indicating whether the current relation is satisfied by the comparison</returns>
		/// <exception cref="Exception">Relation is invalid</exception>
		private bool compareLongValueBytes(ValueBytes left, ValueBytes right, bool[] equalOut) {
			bool equal;
			if (this.checkForNullValueBytes(left, right, equalOut)) {
				equal = equalOut[0];
			}
			else {
				switch (relation.enumValue) {
					case Operator.EQUAL:
						equal = true;
						for (int i = 0; i < 8; i++) {
							if (left.buffer[left.startsAt + i] != right.buffer[right.startsAt + i]) {
								equal = false;
								break;
							}
						}
						break;
					case Operator.LESS:
						equal = (this.compareLongBytes(left.buffer, left.startsAt,
								right.buffer, right.startsAt, 8) < 0);
						break;
					case Operator.LESS_EQUAL:
						equal = (this.compareLongBytes(left.buffer, left.startsAt,
								right.buffer, right.startsAt, 8) <= 0);
						break;
					case Operator.GREATER:
						equal = (this.compareLongBytes(left.buffer, left.startsAt,
								right.buffer, right.startsAt, 8) > 0);
						break;
					case Operator.GREATER_EQUAL:
						equal = (this.compareLongBytes(left.buffer, left.startsAt,
								right.buffer, right.startsAt, 8) >= 0);
						break;
					case Operator.NOT_EQUAL:
						equal = false;
						for (int i = 0; i < 8; i++) {
							if (left.buffer[left.startsAt + i] != right.buffer[right.startsAt + i]) {
								equal = true;
								break;
							}
						}
						break;
					default:
						equal = false;
						break;
				}
			}
			return equal;
		}

		/// <summary>
		/// This method compares two strings and returns 'true' if 'left' compared to 'right' matches the
		/// the comparison operator.  For example if this.relation = Operator.EQUAL and if left == right,
		/// the return value will be true.
		/// Only equality comparisons and inequality comparisons have been implemented.
		/// </summary>
		/// <param name="left">ValueBytes instance</param>
		/// <param name="right">ValueBytes instance</param>
		/// <param name="equalOut">boolean[1] where the exact match result value is stored</param>
		/// <returns>A boolean indicating whether the current relation is satisfied by the comparison</returns>
		/// <exception cref="Exception">Relation is invalid</exception>
		private bool compareStringValueBytes(ValueBytes left, ValueBytes right, bool[] equalOut) {
			bool equal;
			if (this.checkForNullValueBytes(left, right, equalOut)) {
				equal = equalOut[0];
			}
			else {
				switch (relation.enumValue) {
					case Operator.EQUAL:
						// Different lengths mean different strings, so the byte loop below never
						// runs past the shorter buffer.
						if (left.length != right.length) {
							equal = false;
							break;
						}
						equal = true;
						for (int i = 0; i < left.length; i++) {
							if (left.buffer[left.startsAt + i] != right.buffer[right.startsAt + i]) {
								equal = false;
								break;
							}
						}
						break;
					case Operator.LESS:
					case Operator.LESS_EQUAL:
					case Operator.GREATER:
					case Operator.GREATER_EQUAL:
						throw new java.lang.RuntimeException("RelationalCondition.compareStringValueBytes: unsupported relationship");
					case Operator.NOT_EQUAL:
						if (left.length != right.length) {
							equal = true;
							break;
						}
						equal = false;
						for (int i = 0; i < left.length; i++) {
							if (left.buffer[left.startsAt + i] != right.buffer[right.startsAt + i]) {
								equal = true;
								break;
							}
						}
						break;
					default:
						equal = false;
						break;
				}
			}
			return equal;
		}
	}
}
