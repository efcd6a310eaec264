// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	/// <summary>java.util.zip.ZipEntry: an entry's name, sizes, time and comment.</summary>
	public class ZipEntry : java.lang.Cloneable
	{
		public const int STORED = 0;

		public const int DEFLATED = 8;

		private readonly string name;

		private long size = -1;

		private long compressedSize = -1;

		private long crc = -1;

		private long time = -1;

		private int method = -1;

		private string comment;

		public ZipEntry(string name)
		{
			if (name == null)
			{
				throw new java.lang.NullPointerException();
			}
			this.name = name;
		}

		public ZipEntry(ZipEntry e) : this(e.name)
		{
			size = e.size;
			compressedSize = e.compressedSize;
			crc = e.crc;
			time = e.time;
			method = e.method;
			comment = e.comment;
		}

		public string getName() => name;

		public bool isDirectory() => name.EndsWith("/");

		public long getSize() => size;

		public void setSize(long value) => size = value;

		public long getCompressedSize() => compressedSize;

		public void setCompressedSize(long value) => compressedSize = value;

		public long getTime() => time;

		public void setTime(long value) => time = value;

		public int getMethod() => method;

		public void setMethod(int value) => method = value;

		public string getComment() => comment;

		public void setComment(string value) => comment = value;

		public virtual object clone() => MemberwiseClone();

		public override int GetHashCode() => name.GetHashCode();

		public override string ToString() => name;
	}
}
