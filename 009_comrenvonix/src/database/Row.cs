namespace com.renvonix.database {
	using System;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Instances of Row represent actual records (a.k.a. rows) in
	/// a Table.  Rows contain an array of Objects containing the
	/// fields in the row.
	/// </summary>
	public sealed partial class Row {
		// Internal representations.
		private const sbyte STRING = 1;
		/// <summary>
		/// NULL markers are negative type codes: a type tag with the sign bit set (1 becomes -127,
		/// 2 becomes -126, 4 becomes -124).
		/// </summary>
		private const sbyte STRING_NULL = -127;
		private const sbyte LONG = 2;
		private const sbyte LONG_NULL = -126;
		private const sbyte DOUBLE = 4;
		private const sbyte DOUBLE_NULL = -124;

		/// <summary>
		/// Marks a row built without a buffer that has not yet been given an identifier.
		/// </summary>
		private const long UNASSIGNED = -1L;

		private readonly TableDefinition tableDefinition;
		private readonly object[] fields;
		private sbyte[] recordBuffer;
		private long identifier;
		private bool identifierInBuffer;

		public Row(TableDefinition tableDefinition, sbyte[] recordBuffer, long identifier) {
			this.tableDefinition = tableDefinition;
			this.fields = new object[tableDefinition.getColumnCount()];
			this.identifier = identifier;
			this.recordBuffer = recordBuffer;
		}

		public Row(TableDefinition tableDefinition, sbyte[] recordBuffer) {
			this.tableDefinition = tableDefinition;
			this.recordBuffer = recordBuffer;
			this.fields = new object[tableDefinition.getColumnCount()];
			// The identifier is read from the buffer's last 8 bytes, most significant first; the
			// buffer must hold at least 8 bytes.
			int recordOffset = recordBuffer.Length - 8;
			// The identifier is stored in the last eight (highest Address) bytes.
			for (int i = 56; i >= 0; i -= 8) {
				// Masking with 0xff stops sign extension; byte 0x80 gives 128, not -128, before
				// shifting.
				this.identifier |= ((recordBuffer[recordOffset++] & 0xffL) << i);
			}
			this.identifierInBuffer = true;
		}

		/// <summary>
		/// A row of a result: column i takes the source row's column columnMap[i].
		/// </summary>
		public Row(TableDefinition tableDefinition, Row source, int[] columnMap) {
			this.tableDefinition = tableDefinition;
			this.fields = new object[tableDefinition.getColumnCount()];
			this.identifier = source.getIdentifier();
			for (int i = 0; i < fields.Length; i++) {
				fields[i] = source.getField(columnMap[i]);
			}
		}
				public Row(TableDefinition tableDefinition) {
			this.tableDefinition = tableDefinition;
			this.fields = new object[tableDefinition.getColumnCount()];
			this.identifier = UNASSIGNED;
		}

		/**
		 * Gets the column corresponding to the specified column name.
		 *
		 * @param columnName The name of the column to get
		 * @return The specified column
		 * @exception Exception If the specified column is not found in this row
		 */
		public ColumnDefinition getColumnDefinition(string columnName) {
			// A null out-array is passed because only the definition is wanted, not the index.
			return tableDefinition.getColumnDefinition(columnName, null);
		}

		/**
		 * Gets the value of the specified column.
		 *
		 * @param columnName The name of the column to get
		 * @return The value of the specified column.  This value will be
		 * either null or an instance of one of the following Java classes:
		 * {@link java.lang.String String}, {@link java.lang.Long Long},
		 * {@link java.lang.Double Double}.
		 * @exception Exception If the specified column cannot be read from
		 */
		public object getField(string columnName) {
			int[] columnIndex = new int[1];
			tableDefinition.getColumnDefinition(columnName, columnIndex);
			return getField(columnIndex[0]);
		}

		public string getTableName() {
			return tableDefinition.name;
		}

		/**
		 * Sets the value of the specified column.
		 *
		 * @param columnName The name of the column to set
		 * @param value The value to set.  This value must be null or an
		 * instance of one of the following Java classes: {@link java.lang.String
		 * String}, {@link java.lang.Long Long}, {@link java.lang.Double Double}.
		 * @exception Exception If the specified column cannot be written to or
		 * the specified value is of the wrong type.
		 */
		public void setField(string columnName, object value) {
			int[] columnIndex = new int[1];
			tableDefinition.getColumnDefinition(columnName, columnIndex);
			setField(columnIndex[0], value);
		}

		/**
		 * Sets the value of the specified column.
		 *
		 * @param column The index of the column to set
		 * @param value The value to set.  This value must be null or an
		 * instance of one of the following Java classes: {@link java.lang.String
		 * String}, {@link java.lang.Long Long}, {@link java.lang.Double Double}.
		 * @exception Exception If the specified column cannot be written to or
		 * the specified value is of the wrong type.
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setField(int column, object value) {
			// Read all of the fields first because they won't be available after
			// this method succeeds
			for (int i = 0; i < fields.Length; i++) {
				// Every field is decoded before the buffer is dropped below, since the buffer is
				// the only source for fields not yet read.
				getField(i);
			}
			// Validation runs before the assignment, so a rejected value leaves the row unchanged.
			checkFieldValue(column, value);
			fields[column] = value;
			// Clearing the buffer marks the row as changed; fields now hold the values.
			recordBuffer = null;
		}

		/**
		 * Returns a String representation of this row, which is a comma
		 * separated list of the column values in this row.
		 *
		 * @return A String representation of this row
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override string ToString() {
			java.lang.StringBuffer strBuf = new java.lang.StringBuffer();
			for (int i = 0; i < fields.Length; i++) {
				if (i > 0) {
					strBuf.append(',');
				}
				// A field that fails to decode shows its error message in place, so ToString never
				// throws for a single bad field.
				try {
					object value = getField(i);
					if (value == null) {
						strBuf.append("NULL");
					}
					else {
						strBuf.append(value.ToString());
					}
				}
				catch (Exception e) {
					strBuf.append(e.Message);
				}
			}
			return strBuf.ToString();
		}

		/**
		 * Gets the identifier of this row.
		 *
		 * @return The identifier of this row.
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public long getIdentifier() {
			return identifier;
		}

		/**
		 * Prepares this row for reading.
		 *
		 * @exception Exception If a problem occurs
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void prepareForReading() {
			toByteArray(false);
		}

		/**
		 * Sets the identifier of this row.
		 *
		 * @param identifier The identifier to set
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setIdentifier(long identifier) {
			this.identifier = identifier;
		}

		/// <summary>
		/// NULL is allowed only in nullable columns; other values must match the column type
		/// (string, java.lang.Long, java.lang.Double).
		/// </summary>
		private void checkFieldValue(int column, object value) {
			ColumnDefinition columnDefinition = tableDefinition.getColumnDefinition(column);
			if (value == null) {
				if (!columnDefinition.canBeNull()) {
					throw new java.lang.RuntimeException("Row.checkFieldValue: invalid NULL");
				}
			}
			else {
				switch (columnDefinition.type) {
					case ColumnDefinition.TYPE_STRING:
						if (!(value is string)) {
							throw new java.lang.RuntimeException("Row.checkFieldValue: type mismatch");
						}
						break;
					case ColumnDefinition.TYPE_LONG:
						if (!(value is java.lang.Long)) {
							throw new java.lang.RuntimeException("Row.checkFieldValue: type mismatch");
						}
						break;
					case ColumnDefinition.TYPE_DOUBLE:
						if (!(value is java.lang.Double)) {
							throw new java.lang.RuntimeException("Row.checkFieldValue: type mismatch");
						}
						break;
				}
			}
		}

		/// <summary>
		/// Checks a stored type code against the column: a NULL code also needs a nullable column;
		/// unknown codes pass unchecked.
		/// </summary>
		private void checkFieldValue(int column, sbyte type) {
			ColumnDefinition columnDefinition = tableDefinition.getColumnDefinition(column);
			switch (type) {
				case STRING:
					if (columnDefinition.type != ColumnDefinition.TYPE_STRING) {
						throw new java.lang.RuntimeException("Row.checkFieldValue: type mismatch");
					}
					break;
				case LONG:
					if (columnDefinition.type != ColumnDefinition.TYPE_LONG) {
						throw new java.lang.RuntimeException("Row.checkFieldValue: type mismatch");
					}
					break;
				case DOUBLE:
					if (columnDefinition.type != ColumnDefinition.TYPE_DOUBLE) {
						throw new java.lang.RuntimeException("Row.checkFieldValue: type mismatch");
					}
					break;
				case STRING_NULL:
					if (!columnDefinition.canBeNull()) {
						throw new java.lang.RuntimeException("Row.checkFieldValue (STRING_NULL): invalid NULL");
					}
					if (columnDefinition.type != ColumnDefinition.TYPE_STRING) {
						throw new java.lang.RuntimeException("Row.checkFieldValue: type mismatch");
					}
					break;
				case LONG_NULL:
					if (!columnDefinition.canBeNull()) {
						throw new java.lang.RuntimeException("Row.checkFieldValue (LONG_NULL): invalid NULL");
					}
					if (columnDefinition.type != ColumnDefinition.TYPE_LONG) {
						throw new java.lang.RuntimeException("Row.checkFieldValue: type mismatch");
					}
					break;
				case DOUBLE_NULL:
					if (!columnDefinition.canBeNull()) {
						throw new java.lang.RuntimeException("Row.checkFieldValue (DOUBLE_NULL): invalid NULL");
					}
					if (columnDefinition.type != ColumnDefinition.TYPE_DOUBLE) {
						throw new java.lang.RuntimeException("Row.checkFieldValue: type mismatch");
					}
					break;
			}
		}

		/// <summary>
		/// The value of the column: null, a string, a java.lang.Long or a java.lang.Double. A row
		/// read from a record decodes it from the record bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public object getField(int column) {
			if (recordBuffer == null) {
				return fields[column];
			}
			int offset = findField(column);
			sbyte type = recordBuffer[offset];
			checkFieldValue(column, type);
			object value;
			switch (type) {
				case STRING:
					value = System.Text.Encoding.UTF8.GetString((byte[])(System.Array)recordBuffer, offset + 3, readShort(offset + 1));
					break;
				case LONG:
					value = new java.lang.Long(readLong(offset + 1));
					break;
				case DOUBLE:
					value = new java.lang.Double(java.lang.Double.longBitsToDouble(readLong(offset + 1)));
					break;
				default:
					value = null;
					break;
			}
			fields[column] = value;
			return value;
		}

		/// <summary>
		/// Points the value bytes at the column's stored value, in the form Literal makes: UTF-8
		/// for a string, eight bytes most significant first for a long or a double's bits. A NULL
		/// field gives a null buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void getFieldBytes(int column, ValueBytes valueBytes) {
			if (recordBuffer == null) {
				toByteArray(false);
			}
			int offset = findField(column);
			sbyte type = recordBuffer[offset];
			valueBytes.type = tableDefinition.getColumnDefinition(column).type;
			switch (type) {
				case STRING:
					valueBytes.buffer = recordBuffer;
					valueBytes.startsAt = offset + 3;
					valueBytes.length = readShort(offset + 1);
					break;
				case LONG:
				case DOUBLE:
					valueBytes.buffer = recordBuffer;
					valueBytes.startsAt = offset + 1;
					valueBytes.length = 8;
					break;
				default:
					valueBytes.buffer = null;
					valueBytes.startsAt = 0;
					valueBytes.length = 0;
					break;
			}
		}

		/// <summary>
		/// The record bytes: per column a type code (negative for NULL), then a string as a two
		/// byte length and its UTF-8 bytes, or a long or a double's bits as eight bytes, most
		/// significant first. With includeIdentifier the row's identifier follows in eight bytes,
		/// where the constructor that takes only a buffer reads it.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte[] toByteArray(bool includeIdentifier) {
			if (recordBuffer == null) {
				java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
				java.io.DataOutputStream stream = new java.io.DataOutputStream(bytes);
				for (int i = 0; i < fields.Length; i++) {
					object value = fields[i];
					int type = tableDefinition.getColumnDefinition(i).type;
					switch (type) {
						case ColumnDefinition.TYPE_STRING:
							if (value == null) {
								stream.writeByte(STRING_NULL);
							}
							else {
								byte[] utf8 = System.Text.Encoding.UTF8.GetBytes((string)value);
								stream.writeByte(STRING);
								stream.writeShort(utf8.Length);
								stream.write((sbyte[])(System.Array)utf8, 0, utf8.Length);
							}
							break;
						case ColumnDefinition.TYPE_LONG:
							if (value == null) {
								stream.writeByte(LONG_NULL);
							}
							else {
								stream.writeByte(LONG);
								stream.writeLong(((java.lang.Long)value).longValue());
							}
							break;
						default:
							if (value == null) {
								stream.writeByte(DOUBLE_NULL);
							}
							else {
								stream.writeByte(DOUBLE);
								stream.writeLong(java.lang.Double.doubleToLongBits(((java.lang.Double)value).doubleValue()));
							}
							break;
					}
				}
				stream.flush();
				recordBuffer = bytes.toByteArray();
				identifierInBuffer = false;
			}
			int length = recordBuffer.Length - (identifierInBuffer ? 8 : 0);
			sbyte[] result = new sbyte[length + (includeIdentifier ? 8 : 0)];
			System.Array.Copy(recordBuffer, result, length);
			if (includeIdentifier) {
				for (int i = 0; i < 8; i++) {
					result[length + i] = (sbyte)(identifier >> (56 - 8 * i));
				}
			}
			return result;
		}

		/// <summary>
		/// The offset of the column's type code in the record bytes.
		/// </summary>
		private int findField(int column) {
			int offset = 0;
			for (int i = 0; i < column; i++) {
				switch (recordBuffer[offset]) {
					case STRING:
						offset += 3 + readShort(offset + 1);
						break;
					case LONG:
					case DOUBLE:
						offset += 9;
						break;
					default:
						offset += 1;
						break;
				}
			}
			return offset;
		}

		private int readShort(int offset) {
			return ((recordBuffer[offset] & 0xff) << 8) | (recordBuffer[offset + 1] & 0xff);
		}

		private long readLong(int offset) {
			long value = 0;
			for (int i = 0; i < 8; i++) {
				value = (value << 8) | (recordBuffer[offset + i] & 0xffL);
			}
			return value;
		}

		/// <summary>
		/// Shallow copy: the clone shares the fields array and record buffer with this row.
		/// </summary>
		public new object MemberwiseClone() {
			return base.MemberwiseClone();
		}
	}
}
