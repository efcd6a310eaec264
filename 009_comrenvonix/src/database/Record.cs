// manages records
namespace com.renvonix.database {

/// <summary>
/// Base for fixed-size binary records. The subclass's serialize writes fields through the write
/// methods into a buffer of the declared length. The read methods take fields back in the same
/// order, starting from the current position next.
/// </summary>
public abstract class Record {
	private readonly int length;
	private sbyte[] buffer;
	private int next;
	
	public abstract void serialize();
	
	public Record(int length, sbyte[] buffer) {
		this.length = length;
		this.buffer = buffer;
	}
	
	public Record(int length)
		: this(length, null) {
	}
	
	/// <summary>
	/// Each call allocates a fresh buffer and resets the position before serialize runs. serialize
	/// must write no more than length bytes or the array index goes out of range, and any bytes it
	/// leaves unwritten stay zero.
	/// </summary>
	public sbyte[] toByteArray() {
		this.buffer = new sbyte[length];
		next = 0;
		serialize();
		sbyte[] retval = buffer;
		return(retval);
	}
	
	/// <summary>
	/// Returns the byte as a signed value, so 0xFF reads back as -1.
	/// </summary>
	public virtual int readByte() {
		int retval = this.buffer[next++];
		return (retval);
	}
	
	public virtual long readLong() {
		long retval = 0;
		for (int position = 56; (position >= 0); position -= 8) {
			retval |= ((this.buffer[next++] & 0xffL) << position);
		}
		return (retval);
	}
	
	/// <summary>
	/// Reads two bytes, high byte first, so 01 2C gives 300.
	/// </summary>
	public virtual short readShort() {
		int intValue = 0;
		for (int position = 8; (position >= 0); position -= 8) {
			intValue |= ((this.buffer[next++] & 0xff) << position);
		}
		return((short)intValue);
	}
	
	public virtual string readString() {
		try {
			int length = readShort();
			sbyte[] characters = new sbyte[length];
			java.lang.System.arraycopy(this.buffer, next, characters, 0, characters.Length);
			next += characters.Length;
			return(com.ms.vjsharp.lang.StringImpl.createString(characters, "UTF8"));
		} catch (System.Exception e) {
			throw new java.lang.RuntimeException(e.Message);
		}
	}
	
	public virtual void writeByte(int byteValue) {
		this.buffer[next++] = (sbyte)byteValue;
	}
	
	public virtual void writeLong(long longValue) {
		for (int position = 56; (position >= 0); position -= 8) {
			this.buffer[next++] = (sbyte)((longValue >> position) & 0xff);
		}
	}
	
	public virtual void writeShort(int intValue) {
		for (int position = 8; (position >= 0); position -= 8) {
			this.buffer[next++] = (sbyte)((intValue >> position) & 0xff);
		}
	}
	
	/// <summary>
	/// A string is stored as a two-byte length followed by its UTF-8 bytes, the layout readString
	/// expects. The length counts bytes, not characters.
	/// </summary>
	public virtual void writeString(string @string) {
		try {
			sbyte[] characters = com.ms.vjsharp.lang.StringImpl.getBytes(@string, "UTF8");
			writeShort(characters.Length);
			java.lang.System.arraycopy(characters, 0, this.buffer, next, characters.Length);
			next += characters.Length;
		} catch (System.Exception e) {
			throw new java.lang.RuntimeException(e.Message);
		}
	}
	
	public new virtual object MemberwiseClone() {
		object copy = base.MemberwiseClone();
		return (copy);
	}
	
	public override string ToString() {
		return(com.ms.vjsharp.lang.ObjectImpl.jloToString(this));
	}
}
}
