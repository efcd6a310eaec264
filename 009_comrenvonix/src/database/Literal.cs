/*
 * Holds one literal token from SQL text, its raw text and whether it was quoted. It converts the
 * literal to the byte forms used for stored field values. Each converter builds its ValueBytes
 * once and keeps it in the valueBytes field.
 */
namespace com.renvonix.database {
public sealed class Literal {
	public readonly string literal;
	public readonly bool isQuoted;

	private ValueBytes valueBytes;
	
	public Literal(string isLiteral, bool isQuoted) {
		literal = isLiteral;
		this.isQuoted = isQuoted;
	}
	
	/// <summary>
	/// Two literals are equal only when both the text and the quoted flag match, so a quoted a and
	/// an unquoted a differ.
	/// </summary>
	public override bool Equals(object that) {
		bool retval = (!(that is Literal)) ? false
		 : ((((Literal)that).literal == literal) && (((Literal)that).isQuoted == isQuoted));
		return (retval);
	}
	
	public override string ToString() {
		string retval = literal;
		return (retval);
	}
	
	/// <summary>
	/// Encodes the parsed double's IEEE 754 bits as eight bytes, most significant first. For
	/// example, 1.0 has the bits 0x3FF0000000000000, so it becomes 3F F0 followed by six zero
	/// bytes.
	/// </summary>
	public ValueBytes toDoubleValueBytes() {
		if (valueBytes == null) {
			valueBytes = new ValueBytes();
			valueBytes.type = ColumnDefinition.TYPE_DOUBLE;
			valueBytes.startsAt = 0;
			java.lang.Double doubleValue = new java.lang.Double(literal);
			valueBytes.buffer = new sbyte[8];
			valueBytes.length = valueBytes.buffer.Length;
			long longValue = java.lang.Double.doubleToLongBits(doubleValue.doubleValue());
			int position = 0;
			for (int i = 56; i >= 0; i -= 8) {
				valueBytes.buffer[position++] = (sbyte)((longValue >> i) & 0xff); 
			}
		}
		return (valueBytes);
	}
	
	/// <summary>
	/// The literal's characters as UTF-8 bytes, the form string fields are stored in. Cached like
	/// the other forms.
	/// </summary>
	public ValueBytes toStringValueBytes() {
		if (valueBytes == null) {
			valueBytes = new ValueBytes();
			valueBytes.type = ColumnDefinition.TYPE_STRING;
			valueBytes.startsAt = 0;
			valueBytes.buffer = (sbyte[])(System.Array)System.Text.Encoding.UTF8.GetBytes(literal);
			valueBytes.length = valueBytes.buffer.Length;
		}
		return (valueBytes);
	}
	
	/// <summary>
	/// Uses the same eight-byte big-endian layout for a whole number, so 258 becomes six zero bytes
	/// followed by 01 02.
	/// </summary>
	public ValueBytes toLongValueBytes() {
		if (valueBytes == null) {
			valueBytes = new ValueBytes();
			valueBytes.type = ColumnDefinition.TYPE_LONG;
			valueBytes.startsAt = 0;
			java.lang.Long longValue = new java.lang.Long(literal);
			valueBytes.buffer = new sbyte[8];
			valueBytes.length = valueBytes.buffer.Length;
			long longValue2 = longValue.longValue();
			int position = 0;
			for (int i = 56; i >= 0; i -= 8) {
				valueBytes.buffer[position++] = (sbyte)((longValue2 >> i) & 0xff); 
			}
		}
		return (valueBytes);
	}
	
	public new object MemberwiseClone() {
		object copy = base.MemberwiseClone();
		return (copy);
	}
}
} // package database
