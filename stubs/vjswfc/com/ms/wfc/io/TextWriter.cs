// Stand-in for WFC (com.ms.wfc.io), written for this project: writes text to a byte stream in a code page.
namespace com.ms.wfc.io
{
	public class TextWriter
	{
		private readonly IByteStream stream;
		private readonly System.Text.Encoder encoder;

		/// <summary>Writes in the code page <paramref name="codePage"/> (0: the system's ANSI code page).</summary>
		public TextWriter(IByteStream stream, int codePage)
		{
			this.stream = stream;
			encoder = System.Text.Encoding.GetEncoding(codePage == 0 ? global::com.ms.wfc.win32.Windows.GetACP() : codePage).GetEncoder();
		}

		public virtual void write(string text)
		{
			char[] chars = text.ToCharArray();
			writeEncoded(chars, false);
		}

		/// <summary>Writes what the encoder still holds, then flushes the stream.</summary>
		public virtual void flush()
		{
			writeEncoded(new char[0], true);
			stream.flush();
		}

		private void writeEncoded(char[] chars, bool last)
		{
			byte[] bytes = new byte[encoder.GetByteCount(chars, 0, chars.Length, last)];
			int count = encoder.GetBytes(chars, 0, chars.Length, bytes, 0, last);
			sbyte[] buffer = new sbyte[count];
			System.Buffer.BlockCopy(bytes, 0, buffer, 0, count);
			stream.write(buffer, 0, count);
		}
	}
}
