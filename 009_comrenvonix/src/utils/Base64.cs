using System;
using java.lang;
using System.Runtime.CompilerServices;

        using com.ms.vjsharp.lang;
namespace com.renvonix.utils{
	
	/// <summary> This is a base64 encoding/decoding class.<p>
	/// 
	/// Base64 encoding is an algorithm which converts 6 bits of data
	/// (0-63) into a single character (0-9, A-Z, a-z, +, /).<p>
	/// 
	/// 
	/// </summary>
	public partial class Base64{
		
		private const int fillchar = '=';
		private const System.String alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
		
		/// <summary> Encodes the value of data.
		/// 
		/// </summary>
		/// <param name="data">data</param>
		/// 
		/// <returns>The Base64-encoded value of data
		/// </returns>
		public static System.String encode(System.String data)
		{
			// Converts the string to bytes with the J# runtime's string conversion and encodes
			// those bytes, so the result depends on that conversion rather than on the .NET
			// string's UTF-16 code units.
			return encode(com.ms.vjsharp.lang.StringImpl.getBytes(data));
		}
		
		/// <summary> Decodes the value of data.
		/// 
		/// </summary>
		/// <param name="data">data</param>
		/// 
		/// <returns>The Base64-decoded value of data
		/// </returns>
		public static sbyte[] decode(System.String data)
		{
			// Decodes the bytes of the Base64 text and returns raw signed bytes; callers turn them
			// back into text themselves.
			return decode(com.ms.vjsharp.lang.StringImpl.getBytes(data));
		}
		
		/// <summary> Encodes the bytes, three to four characters, padding the last group with '='.
		/// </summary>
		public static System.String encode(sbyte[] data)
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder((data.Length + 2) / 3 * 4);
			for (int i = 0; i < data.Length; i += 3)
			{
				int b0 = data[i] & 0xff;
				int b1 = i + 1 < data.Length ? data[i + 1] & 0xff : 0;
				int b2 = i + 2 < data.Length ? data[i + 2] & 0xff : 0;
				ret.Append(alphabet[b0 >> 2]);
				ret.Append(alphabet[((b0 & 0x03) << 4) | (b1 >> 4)]);
				ret.Append(i + 1 < data.Length ? alphabet[((b1 & 0x0f) << 2) | (b2 >> 6)] : (char)fillchar);
				ret.Append(i + 2 < data.Length ? alphabet[b2 & 0x3f] : (char)fillchar);
			}
			return ret.ToString();
		}
		
		/// <summary> Decodes Base64 text given as bytes; characters outside the alphabet, such as
		/// line breaks, are skipped, and decoding stops at the first '='.
		/// </summary>
		public static sbyte[] decode(sbyte[] data)
		{
			System.IO.MemoryStream ret = new System.IO.MemoryStream(data.Length * 3 / 4);
			int bits = 0;
			int count = 0;
			for (int i = 0; i < data.Length && data[i] != fillchar; i++)
			{
				int value = alphabet.IndexOf((char)(data[i] & 0xff));
				if (value < 0)
				{
					continue;
				}
				bits = (bits << 6) | value;
				count += 6;
				if (count >= 8)
				{
					count -= 8;
					ret.WriteByte((byte)(bits >> count));
				}
			}
			return (sbyte[])(System.Array)ret.ToArray();
		}
		
		/// <summary> Tester
		/// 
		/// </summary>
		/// <param name="args">args</param>
		/// 
		public static void  main(System.String[] args)
		{
			// Runs the J# ObjectImpl class constructor first so the runtime is ready before any
			// java.lang output is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			// Each argument is handled on its own: it is encoded, decoded, compared and printed as
			// one SUCCESS or FAILURE line.
			for (int i = 0; i < args.Length; i++)
			{
				System.String data = args[i];
				System.String encoded = encode(data);
				sbyte[] decodedBytes = decode(encoded);
				System.String decoded = com.ms.vjsharp.lang.StringImpl.createString(decodedBytes);
				if (com.ms.vjsharp.lang.StringImpl.equals(data, decoded))
					java.lang.System.@out.print("SUCCESS: ");
				else
					java.lang.System.@out.print("FAILURE: ");
				java.lang.System.@out.println(new java.lang.StringBuffer().append(data).append(" ").append(encoded).append(" ").append(decoded).ToString());
			}
			/* Perform VJ cleanup */ GC.WaitForPendingFinalizers(); com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
		}
	}
}
