/*
 * A handle naming one stream inside a CompoundFile; reads, writes, length and flush all delegate
 * to that compound file, passing this handle where a stream is needed. Two handles are equal when
 * they hold the same CompoundFile instance and the same identifier, whatever their names, and the
 * hash code is the identifier, which keeps it consistent with Equals. The short helpers store
 * 16-bit values most significant byte first.
 */
using System;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.database
{
	public sealed class Subfile
	{
		public readonly string name;

		[JavaFlags(16)]
		public readonly CompoundFile compoundFile;

		[JavaFlags(16)]
		public readonly int identifier;

		[JavaFlags(0)]
		public Subfile(CompoundFile compoundFile, string name, int identifier)
		{
			this.compoundFile = compoundFile;
			this.name = name;
			this.identifier = identifier;
		}

		public override bool Equals(object that)
		{
			bool notSubfile = !(that is Subfile);
			bool result;
			if (notSubfile)
			{
				result = false;
			}
			else
			{
				Subfile subfile = (Subfile)that;
				// compoundFile is compared by reference, so handles from two separately opened
				// compound files are never equal.
				result = (subfile.compoundFile == this.compoundFile && subfile.identifier == this.identifier);
			}
			return result;
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void flush()
		{
			this.compoundFile.flush();
		}

		public long getOriginalFileVersion()
		{
			return this.compoundFile.originalVersion;
		}

		public override int GetHashCode()
		{
			return this.identifier;
		}

		public bool isReadOnly()
		{
			return this.compoundFile.isReadOnly();
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public long length()
		{
			return this.compoundFile.length(this);
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public int read(long position, sbyte[] buffer)
		{
			// The return value is passed through unchanged from the compound file's read.
			return this.compoundFile.read(this, position, buffer);
		}

		/// <summary>
		/// Reads a short stored most significant byte first.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public short readShort(long position)
		{
			sbyte[] buffer = new sbyte[2];
			// The count returned by read is not checked. For example, bytes 0x12 0x34 give 0x1234,
			// and 0xFF 0xFE give -2 after the cast to short.
			this.read(position, buffer);
			return (short)(((buffer[0] & 0xff) << 8) | (buffer[1] & 0xff));
		}

		public override string ToString()
		{
			return this.name;
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void write(long position, sbyte[] buffer)
		{
			this.compoundFile.write(this, position, buffer);
		}

		/// <summary>
		/// Writes the low 16 bits of the value, most significant byte first.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void writeShort(long position, int value)
		{
			// For example, 0x1234 is written as 0x12, 0x34, while 70000 (0x11170) becomes 0x11,
			// 0x70 because the higher bits are dropped.
			this.write(position, new sbyte[] { (sbyte)(value >> 8), (sbyte)value });
		}
	}
}
