// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	/// <summary>java.util.zip.Adler32: the Adler-32 checksum.</summary>
	public class Adler32 : Checksum
	{
		private uint a = 1, b;

		public void update(int value)
		{
			a = (a + (uint)(value & 0xff)) % 65521;
			b = (b + a) % 65521;
		}

		public void update(sbyte[] buf, int off, int len)
		{
			for (int i = 0; i < len; i++)
			{
				a = (a + (uint)(buf[off + i] & 0xff)) % 65521;
				b = (b + a) % 65521;
			}
		}

		public void update(sbyte[] buf) => update(buf, 0, buf.Length);

		public long getValue() => ((long)b << 16) | a;

		public void reset()
		{
			a = 1;
			b = 0;
		}
	}
}
