// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	/// <summary>java.util.zip.ZipOutputStream: collects the entries in a System.IO.Compression.ZipArchive and writes the archive on finish/close.</summary>
	public class ZipOutputStream : java.io.OutputStream
	{
		public const int STORED = ZipEntry.STORED;

		public const int DEFLATED = ZipEntry.DEFLATED;

		private readonly java.io.OutputStream target;

		private readonly global::System.IO.MemoryStream buffer = new global::System.IO.MemoryStream();

		private global::System.IO.Compression.ZipArchive archive;

		private global::System.IO.Stream entryStream;

		private int level = -1;

		private int method = DEFLATED;

		private bool finished;

		public ZipOutputStream(java.io.OutputStream @out)
		{
			target = @out;
			archive = new global::System.IO.Compression.ZipArchive(buffer, global::System.IO.Compression.ZipArchiveMode.Create, true);
		}

		public void setLevel(int level) => this.level = level;

		public void setMethod(int method) => this.method = method;

		public void setComment(string comment)
		{
		}

		public void putNextEntry(ZipEntry e)
		{
			closeEntry();
			global::System.IO.Compression.CompressionLevel cl = (e.getMethod() == STORED || (e.getMethod() == -1 && method == STORED) || level == 0)
				? global::System.IO.Compression.CompressionLevel.NoCompression
				: (level >= 1 && level <= 3 ? global::System.IO.Compression.CompressionLevel.Fastest : global::System.IO.Compression.CompressionLevel.Optimal);
			global::System.IO.Compression.ZipArchiveEntry entry = archive.CreateEntry(e.getName(), cl);
			if (e.getTime() != -1)
			{
				entry.LastWriteTime = new global::System.DateTimeOffset(new java.util.Date(e.getTime()).ToDateTime());
			}
			entryStream = entry.Open();
		}

		public void closeEntry()
		{
			if (entryStream != null)
			{
				entryStream.Dispose();
				entryStream = null;
			}
		}

		public override void write(int b)
		{
			if (entryStream == null)
			{
				throw new ZipException("no current ZIP entry");
			}
			entryStream.WriteByte((byte)b);
		}

		public override void write(sbyte[] b, int off, int len)
		{
			if (entryStream == null)
			{
				throw new ZipException("no current ZIP entry");
			}
			entryStream.Write((byte[])(global::System.Array)b, off, len);
		}

		public void finish()
		{
			if (finished)
			{
				return;
			}
			finished = true;
			closeEntry();
			archive.Dispose();
			byte[] bytes = buffer.ToArray();
			target.write((sbyte[])(global::System.Array)bytes, 0, bytes.Length);
			target.flush();
		}

		public override void flush()
		{
		}

		public override void close()
		{
			finish();
			target.close();
		}
	}
}
