/*
 * Escapes names so that backslashes and colons no longer appear in them, and undoes that escaping.
 * encodeName writes '$' as "$$", '\' as "$1" and ':' as "$2", and copies every other character
 * unchanged. decodeName reads those pairs back, so "a:b\c" encodes to "a$2b$1c" and decodes to the
 * original.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;


namespace com.renvonix.admin.server{
	public sealed class NameEncoder
	{
		/*package*/
		private const char ESCAPE_CHARACTER = '$';
		/*package*/
		private const char BACKSLASH_CODE_CHARACTER = '1';
		/*package*/
		private const char COLON_CODE_CHARACTER = '2';
		/*package*/public static System.String encodeName(System.String name)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			// A null name throws as soon as its Length is read.
			for (int i = 0; i < System.Convert.ToInt32(name.Length); i++)
			{
				char c = StringImpl.charAt(name, i);
				{
					switch (c)
					{
						
						case '$': 
							
							buffer.Append('$');
							buffer.Append('$');
                            continue;
						
						case '\\': 
							
							buffer.Append('$');
							buffer.Append('1');
                            continue;
						
						case ':': 
							buffer.Append('$');
							buffer.Append('2');
                            continue;
						

						default: 
							buffer.Append(c);
							break;
						
					}
				}
			}
			return buffer.ToString();
		}
		/*package*/public static System.String decodeName(System.String name)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			bool escaped = false;
			for (int i = 0; i < System.Convert.ToInt32(name.Length); i++)
			{
				char encoded = StringImpl.charAt(name, i);
				{
					if (escaped)
					{
						{
							// After a '$', the next character decides what is written; any
							// character other than '$', '1' or '2' is dropped together with the
							// escape.
							switch (encoded)
							{
								
								case '$': 
									buffer.Append('$');
									break;
								
								case '1': 
									buffer.Append('\\');
									break;
								
								case '2': 
									buffer.Append(':');
									break;
								
							}
							escaped = false;
						}
					}
					else if (encoded == '$')
					{
						// The '$' itself is never written; it only marks the next character. A '$'
						// at the very end produces nothing.
						escaped = true;
					}
					else
					{
						buffer.Append(encoded);
					}
				}
			}
			return buffer.ToString();
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
