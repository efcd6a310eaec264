// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	/// <summary>java.util.zip.CRC32: the CRC-32 checksum of zip and gzip.</summary>
	public class CRC32 : Checksum
	{
		private static readonly uint[] table = makeTable();

		private uint crc;

		private static uint[] makeTable()
		{
			uint[] t = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
				{
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				}
				t[n] = c;
			}
			return t;
		}

		public void update(int value)
		{
			uint c = ~crc;
			c = table[(c ^ (uint)value) & 0xff] ^ (c >> 8);
			crc = ~c;
		}

		public void update(sbyte[] buf, int off, int len)
		{
			uint c = ~crc;
			for (int i = 0; i < len; i++)
			{
				c = table[(c ^ (uint)buf[off + i]) & 0xff] ^ (c >> 8);
			}
			crc = ~c;
		}

		public void update(sbyte[] buf) => update(buf, 0, buf.Length);

		public long getValue() => crc;

		public void reset() => crc = 0;
	}
}
