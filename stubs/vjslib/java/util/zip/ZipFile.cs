// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	/// <summary>java.util.zip.ZipFile over a System.IO.Compression.ZipArchive.</summary>
	public class ZipFile
	{
		private readonly string name;

		private readonly global::System.IO.Compression.ZipArchive archive;

		public ZipFile(string name)
		{
			this.name = name;
			try
			{
				archive = new global::System.IO.Compression.ZipArchive(new global::System.IO.FileStream(name, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read, global::System.IO.FileShare.Read), global::System.IO.Compression.ZipArchiveMode.Read);
			}
			catch (global::System.IO.FileNotFoundException e)
			{
				throw new java.io.FileNotFoundException(e.Message);
			}
			catch (global::System.IO.InvalidDataException e)
			{
				throw new ZipException(e.Message);
			}
		}

		public ZipFile(java.io.File file) : this(file.getPath()) { }

		internal static ZipEntry toEntry(global::System.IO.Compression.ZipArchiveEntry e)
		{
			ZipEntry z = new ZipEntry(e.FullName);
			z.setSize(e.Length);
			z.setCompressedSize(e.CompressedLength);
			z.setTime(e.LastWriteTime.ToUnixTimeMilliseconds());
			return z;
		}

		public string getName() => name;

		public int size() => archive.Entries.Count;

		public ZipEntry getEntry(string entryName)
		{
			global::System.IO.Compression.ZipArchiveEntry e = archive.GetEntry(entryName);
			return e == null ? null : toEntry(e);
		}

		public Enumeration entries()
		{
			Vector v = new Vector();
			foreach (global::System.IO.Compression.ZipArchiveEntry e in archive.Entries)
			{
				v.addElement(toEntry(e));
			}
			return v.elements();
		}

		public java.io.InputStream getInputStream(ZipEntry entry)
		{
			global::System.IO.Compression.ZipArchiveEntry e = archive.GetEntry(entry.getName());
			return e == null ? null : new java.io.InputStream.NetStream(e.Open());
		}

		public void close() => archive.Dispose();
	}
}
