// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	/// <summary>java.util.zip.ZipInputStream: reads the whole archive, then hands out its entries one by one.</summary>
	public class ZipInputStream : java.io.InputStream
	{
		private readonly java.io.InputStream source;

		private global::System.IO.Compression.ZipArchive archive;

		private int next;

		private global::System.IO.Stream entryStream;

		public ZipInputStream(java.io.InputStream @in) => source = @in;

		private void open()
		{
			if (archive == null)
			{
				global::System.IO.MemoryStream all = new global::System.IO.MemoryStream();
				sbyte[] buf = new sbyte[8192];
				int n;
				while ((n = source.read(buf, 0, buf.Length)) > 0)
				{
					all.Write((byte[])(global::System.Array)buf, 0, n);
				}
				all.Position = 0;
				try
				{
					archive = new global::System.IO.Compression.ZipArchive(all, global::System.IO.Compression.ZipArchiveMode.Read);
				}
				catch (global::System.IO.InvalidDataException e)
				{
					throw new ZipException(e.Message);
				}
			}
		}

		public ZipEntry getNextEntry()
		{
			open();
			closeEntry();
			if (next >= archive.Entries.Count)
			{
				return null;
			}
			global::System.IO.Compression.ZipArchiveEntry e = archive.Entries[next++];
			ZipEntry z = ZipFile.toEntry(e);
			entryStream = e.Open();
			return z;
		}

		public void closeEntry()
		{
			if (entryStream != null)
			{
				entryStream.Dispose();
				entryStream = null;
			}
		}

		public override int read()
		{
			return entryStream == null ? -1 : entryStream.ReadByte();
		}

		public override int read(sbyte[] b, int off, int len)
		{
			if (entryStream == null)
			{
				return -1;
			}
			if (len == 0)
			{
				return 0;
			}
			int n = entryStream.Read((byte[])(global::System.Array)b, off, len);
			return n <= 0 ? -1 : n;
		}

		public override int available() => entryStream == null ? 0 : 1;

		public override void close()
		{
			closeEntry();
			archive?.Dispose();
			source.close();
		}
	}
}
