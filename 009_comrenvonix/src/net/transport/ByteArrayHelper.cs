/*
 * Converts byte arrays to and from an escaped form, and offers byte search and byte/string
 * conversion helpers. encodeToUrl writes each escaped byte as two bytes: the escape character for
 * its class, then an offset letter. decodeFromUrl reverses this, using a one-int state that
 * remembers the pending escape. The string overloads go through stringToByteArray and
 * byteArrayToString, and release the intermediate ManagedByteArray once the string is built.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.net;
using com.renvonix.net.core;
using com.renvonix.utils;
using java.lang;

namespace com.renvonix.net.transport
{
	
	
	public class ByteArrayHelper : System.Object
	{
		// Letters and digits travel as they are; every other byte becomes an escape character
		// followed by one byte of the encode range 'A'..'z', so the encoded text never holds the
		// framing characters (&, =, CR, LF, space) that the HTTP pipe separates its parts with.
		private static int MASTER_CODE_CHAR = '!';
		
		/// <summary>
		/// A byte that is itself an escape character is coded as MASTER_CODE_CHAR followed by 'A'
		/// plus its distance from '!'. For example, '(' (40) becomes "!H".
		/// </summary>
		private static int[] CODE_CHARS = { '!', '\'', '(', ')', '*', '-', '.' };
		
		/// <summary>
		/// Each entry is {first byte, last byte, escape character}. A byte inside a range is
		/// written as the escape character, then 'A' plus its offset from the first byte. LF (10)
		/// becomes "'K", and byte 200 becomes "-T" (200-181=19, 'A'+19='T'). The widest spans,
		/// 123..180 and 181..238, use offsets up to 57, ending exactly at 'z'.
		/// </summary>
		private static int[][] CODE_RANGES = { new int[] { 0, 47, '\'' }, new int[] { 58, 64, '(' }, new int[] { 91, 96, ')' }, new int[] { 123, 180, '*' }, new int[] { 181, 238, '-' }, new int[] { 239, 255, '.' } };

		private static int ENCODE_RANGE_START = 'A';

		private static int ENCODE_RANGE_END = 'z';

		private static readonly string ERROR_CORRUPT_URL_STREAM = "Corrupt URL stream";

		public ByteArrayHelper()
		{
		}

		/// <summary>
		/// decodeState 0 means no escape is pending; any other value is the escape character just
		/// seen. The byte after an escape must lie in 'A'..'z' and map back into its class,
		/// otherwise "Corrupt URL stream" is thrown. If the slice ends right after an escape,
		/// nothing is written for it.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static ManagedByteArray decodeFromUrl(ManagedByteArray managedByteArray, int offset, int length)
		{
			ManagedByteArrayOutputStream managedByteArrayOutputStream = new ManagedByteArrayOutputStream();
			sbyte[] byteArray = managedByteArray.getByteArray();
			int decodeState = 0;
			for (int i = offset; i < offset + length; i++)
			{
				int value = byteArray[i] & 0xff;
				if (decodeState != 0)
				{
					if (value < ENCODE_RANGE_START || value > ENCODE_RANGE_END)
					{
						throw new java.lang.Exception(ERROR_CORRUPT_URL_STREAM);
					}
					if (decodeState == MASTER_CODE_CHAR)
					{
						// Inverse of the master coding: 'H' gives 33+7=40, which is '('. A letter
						// that lands on a byte outside CODE_CHARS is rejected.
						int codeChar = CODE_CHARS[0] + (value - ENCODE_RANGE_START);
						bool matched = false;
						for (int j = 0; !matched && j < CODE_CHARS.Length; j++)
						{
							matched = codeChar == CODE_CHARS[j];
						}
						if (!matched)
						{
							throw new java.lang.Exception(ERROR_CORRUPT_URL_STREAM);
						}
						managedByteArrayOutputStream.write(codeChar);
					}
					else
					{
						// Every escape character other than '!' is the third element of exactly
						// one range, so this loop always finds its range.
						for (int j = 0; j < CODE_RANGES.Length; j++)
						{
							int[] codeRange = CODE_RANGES[j];
							if (decodeState == codeRange[2])
							{
								int codeCharacter = codeRange[0] + (value - ENCODE_RANGE_START);
								// For example, after ')' (range 91..96) the letter 'G' gives
								// 91+6=97, which is past 96, so the stream is treated as corrupt.
								if (codeCharacter > codeRange[1])
								{
									throw new java.lang.Exception(ERROR_CORRUPT_URL_STREAM);
								}
								managedByteArrayOutputStream.write(codeCharacter);
								break;
							}
						}
					}
					decodeState = 0;
				}
				else
				{
					// Outside an escape, a byte equal to an escape character only arms decodeState
					// and is not written. Every other byte is copied unchanged.
					bool matched = false;
					for (int j = 0; !matched && j < CODE_CHARS.Length; j++)
					{
						if (value == CODE_CHARS[j])
						{
							decodeState = value;
							matched = true;
						}
					}
					if (!matched)
					{
						managedByteArrayOutputStream.write(value);
					}
				}
			}
			return managedByteArrayOutputStream.getByteArray();
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static ManagedByteArray decodeFromUrl(ManagedByteArray managedByteArray)
		{
			return decodeFromUrl(managedByteArray, 0, managedByteArray.getLength());
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static string decodeFromUrl(string @string)
		{
			ManagedByteArray managedByteArray = decodeFromUrl(stringToByteArray(@string));
			string result = byteArrayToString(managedByteArray);
			managedByteArray.release();
			return result;
		}

		/// <summary>
		/// CODE_CHARS are checked first, so '!', '(' and the other escape characters are written in
		/// the master form even though they lie inside 0..47. Letters and digits take one output
		/// byte; every other byte takes two.
		/// </summary>
		public static ManagedByteArray encodeToUrl(ManagedByteArray managedByteArray)
		{
			ManagedByteArrayOutputStream managedByteArrayOutputStream = new ManagedByteArrayOutputStream();
			sbyte[] byteArray = managedByteArray.getByteArray();
			int length = managedByteArray.getLength();
			for (int i = 0; i < length; i++)
			{
				bool encoded = false;
				int value = byteArray[i] & 0xff;
				for (int j = 0; !encoded && j < CODE_CHARS.Length; j++)
				{
					if (value == CODE_CHARS[j])
					{
						managedByteArrayOutputStream.write(MASTER_CODE_CHAR);
						int codeCharacter = ENCODE_RANGE_START + (value - CODE_CHARS[0]);
						managedByteArrayOutputStream.write(codeCharacter);
						encoded = true;
					}
				}
				for (int j = 0; !encoded && j < CODE_RANGES.Length; j++)
				{
					int[] codeRange = CODE_RANGES[j];
					if (value >= codeRange[0] && value <= codeRange[1])
					{
						managedByteArrayOutputStream.write(codeRange[2]);
						int codeCharacter = ENCODE_RANGE_START + (value - codeRange[0]);
						managedByteArrayOutputStream.write(codeCharacter);
						encoded = true;
					}
				}
				if (!encoded)
				{
					managedByteArrayOutputStream.write(value);
				}
			}
			return managedByteArrayOutputStream.getByteArray();
		}

		public static string encodeToUrl(string @string)
		{
			ManagedByteArray managedByteArray = encodeToUrl(stringToByteArray(@string));
			string result = byteArrayToString(managedByteArray);
			managedByteArray.release();
			return result;
		}

		/// <summary>
		/// Naive search from startAt. It returns the index of the first full match, -1 if there is
		/// none, and startAt itself for an empty searchArray. Tracing "ab" in "aab": position 0
		/// matches, the mismatch at 1 moves i back to 0 and then on to 1, which matches, so the
		/// result is 3-2=1.
		/// </summary>
		public static int indexOf(ManagedByteArray managedByteArray, int startAt, sbyte[] searchArray)
		{
			sbyte[] byteArray = managedByteArray.getByteArray();
			int i = startAt;
			int state = 0;
			while (state < searchArray.Length && i < managedByteArray.getLength())
			{
				char byteChar = (char) (byteArray[i] & 0xFF);
				char searchChar;

				searchChar = (char) (searchArray[state++] & 0xFF);
                
                if (byteChar != searchChar)
				{
					// On mismatch the search restarts at 0 from the byte after the previous
					// candidate start.
					i -= state - 1;
					state = 0;
				}
				++i;
			}
			return state != searchArray.Length?-1:i - searchArray.Length;
		}

		/// <summary>
		/// Same search as indexOf, but both sides pass through Character.toUpperCase. Letters in
		/// 0x80-0xFF therefore also compare by their Unicode upper case.
		/// </summary>
		public static int indexOfIgnoreCase(ManagedByteArray managedByteArray, int startAt, sbyte[] searchArray)
		{
			sbyte[] byteArray = managedByteArray.getByteArray();
			int i = startAt;
			int state = 0;
			while (state < searchArray.Length && i < managedByteArray.getLength())
			{
				char byteChar = (char) (byteArray[i] & 0xFF);
				char searchChar;

                searchChar = (char) (searchArray[state++] & 0xFF);
				
				// Letters compare case-insensitively; on mismatch the search restarts from the
				// byte after the previous candidate start.
				if (java.lang.Character.toUpperCase(byteChar) != java.lang.Character.toUpperCase(searchChar))
				{
					i -= state - 1;
					state = 0;
				}
				++i;
			}
			return state != searchArray.Length?-1:i - searchArray.Length;
		}

		/// <summary>
		/// startAt is inclusive and endAt is exclusive; each byte becomes exactly one char.
		/// </summary>
		public static string byteArrayToString(ManagedByteArray managedByteArray, int startAt, int endAt)
		{
			sbyte[] byteArray = managedByteArray.getByteArray();
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			for (int i = startAt; i < endAt; i++)
			{
				// The byte is masked to its unsigned value, so bytes 0x80-0xFF become chars
				// 0x80-0xFF.
				stringBuffer.append((char) (byteArray[i] & 0xFF));
			}
			return stringBuffer.ToString();
		}

		public static string byteArrayToString(ManagedByteArray managedByteArray)
		{
			return byteArrayToString(managedByteArray, 0, managedByteArray.getLength());
		}

		/// <summary>
		/// Keeps only the low 8 bits of each char, so only chars 0-255 come back unchanged through
		/// byteArrayToString.
		/// </summary>
		public static ManagedByteArray stringToByteArray(string @string)
		{
			int stringLength = com.ms.vjsharp.lang.StringImpl.length(@string);
			ManagedByteArray managedByteArray = new ManagedByteArray(stringLength);
			sbyte[] byteArray = managedByteArray.getByteArray();
			for (int i = 0; i < stringLength; i++)
			{
				byteArray[i] = (sbyte) com.ms.vjsharp.lang.StringImpl.charAt(@string, i);
			}
			return managedByteArray;
		}

		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
