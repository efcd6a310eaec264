// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.File: a path name and the file system operations on it, over System.IO.</summary>
	[global::System.Serializable]
	public class File : Serializable, java.lang.Comparable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public static readonly char separatorChar = global::System.IO.Path.DirectorySeparatorChar;

		public static readonly string separator = separatorChar.ToString();

		private readonly string path;

		public File(string pathname)
		{
			if (pathname == null)
			{
				throw new java.lang.NullPointerException();
			}
			path = normalize(pathname);
		}

		public File(string parent, string child)
		{
			if (child == null)
			{
				throw new java.lang.NullPointerException();
			}
			path = parent == null ? normalize(child) : join(normalize(parent), normalize(child));
		}

		public File(File parent, string child) : this(parent == null ? null : parent.path, child) { }

		private static string join(string parent, string child)
		{
			if (parent.Length == 0)
			{
				return child;
			}
			return parent[parent.Length - 1] == separatorChar ? parent + child : parent + separatorChar + child;
		}

		private static string normalize(string p)
		{
			char other = separatorChar == '/' ? '\\' : '/';
			p = p.Replace(other, separatorChar);
			while (p.Length > 1 && p[p.Length - 1] == separatorChar && !(p.Length == 3 && p[1] == ':'))
			{
				p = p.Substring(0, p.Length - 1);
			}
			return p;
		}

		public string getName()
		{
			int i = path.LastIndexOf(separatorChar);
			return i < 0 ? path : path.Substring(i + 1);
		}

		public string getPath() => path;

		public string getParent()
		{
			int i = path.LastIndexOf(separatorChar);
			if (i < 0)
			{
				return null;
			}
			if (i == 0)
			{
				return path.Length > 1 ? separator : null;
			}
			return path.Substring(0, i);
		}

		public File getParentFile()
		{
			string p = getParent();
			return p == null ? null : new File(p);
		}

		public string getAbsolutePath() => path.Length == 0 ? global::System.Environment.CurrentDirectory : global::System.IO.Path.GetFullPath(path);

		public string getCanonicalPath()
		{
			try
			{
				return global::System.IO.Path.GetFullPath(getAbsolutePath());
			}
			catch (global::System.Exception e)
			{
				throw new IOException(e.Message);
			}
		}

		public bool exists() => global::System.IO.File.Exists(path) || global::System.IO.Directory.Exists(path);

		public bool isDirectory() => global::System.IO.Directory.Exists(path);

		public bool isFile() => global::System.IO.File.Exists(path);

		public bool isHidden() => exists() && (global::System.IO.File.GetAttributes(path) & global::System.IO.FileAttributes.Hidden) != 0;

		public bool canRead() => exists();

		public bool canWrite() => isDirectory() || (isFile() && (global::System.IO.File.GetAttributes(path) & global::System.IO.FileAttributes.ReadOnly) == 0);

		public long length() => isFile() ? new global::System.IO.FileInfo(path).Length : 0L;

		public long lastModified()
		{
			if (!exists())
			{
				return 0L;
			}
			return (long)(global::System.IO.File.GetLastWriteTimeUtc(path) - new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc)).TotalMilliseconds;
		}

		public bool delete()
		{
			try
			{
				if (global::System.IO.Directory.Exists(path))
				{
					if (global::System.IO.Directory.GetFileSystemEntries(path).Length > 0)
					{
						return false;
					}
					global::System.IO.Directory.Delete(path);
					return true;
				}
				if (global::System.IO.File.Exists(path))
				{
					if ((global::System.IO.File.GetAttributes(path) & global::System.IO.FileAttributes.ReadOnly) != 0)
					{
						return false;
					}
					global::System.IO.File.Delete(path);
					return true;
				}
			}
			catch (global::System.Exception)
			{
			}
			return false;
		}

		public bool createNewFile()
		{
			try
			{
				using (new global::System.IO.FileStream(path, global::System.IO.FileMode.CreateNew))
				{
				}
				return true;
			}
			catch (global::System.IO.IOException)
			{
				if (exists())
				{
					return false;
				}
				throw new IOException("could not create " + path);
			}
		}

		public bool mkdir()
		{
			if (exists())
			{
				return false;
			}
			string parent = getParent();
			if (parent != null && !global::System.IO.Directory.Exists(parent))
			{
				return false;
			}
			try
			{
				global::System.IO.Directory.CreateDirectory(path);
				return true;
			}
			catch (global::System.Exception)
			{
				return false;
			}
		}

		public bool mkdirs()
		{
			if (exists())
			{
				return false;
			}
			try
			{
				global::System.IO.Directory.CreateDirectory(path);
				return true;
			}
			catch (global::System.Exception)
			{
				return false;
			}
		}

		public bool renameTo(File dest)
		{
			try
			{
				if (global::System.IO.Directory.Exists(path))
				{
					global::System.IO.Directory.Move(path, dest.path);
				}
				else if (global::System.IO.File.Exists(path) && !dest.exists())
				{
					global::System.IO.File.Move(path, dest.path);
				}
				else
				{
					return false;
				}
				return true;
			}
			catch (global::System.Exception)
			{
				return false;
			}
		}

		public string[] list()
		{
			if (!isDirectory())
			{
				return null;
			}
			string[] entries = global::System.IO.Directory.GetFileSystemEntries(path);
			for (int i = 0; i < entries.Length; i++)
			{
				entries[i] = global::System.IO.Path.GetFileName(entries[i]);
			}
			return entries;
		}

		public string[] list(FilenameFilter filter)
		{
			string[] all = list();
			if (all == null || filter == null)
			{
				return all;
			}
			global::System.Collections.Generic.List<string> r = new global::System.Collections.Generic.List<string>();
			foreach (string n in all)
			{
				if (filter.accept(this, n))
				{
					r.Add(n);
				}
			}
			return r.ToArray();
		}

		public static File createTempFile(string prefix, string suffix) => createTempFile(prefix, suffix, null);

		public static File createTempFile(string prefix, string suffix, File directory)
		{
			string dir = directory == null ? global::System.IO.Path.GetTempPath() : directory.path;
			global::System.Random r = new global::System.Random();
			while (true)
			{
				File f = new File(dir, prefix + r.Next(100000, 999999) + (suffix ?? ".tmp"));
				if (f.createNewFile())
				{
					return f;
				}
			}
		}

		public int compareTo(object other) => string.Compare(path, ((File)other).path, separatorChar == '\\' ? global::System.StringComparison.OrdinalIgnoreCase : global::System.StringComparison.Ordinal);

		public override bool Equals(object obj) => obj is File && compareTo(obj) == 0;

		public override int GetHashCode() => (separatorChar == '\\' ? path.ToLowerInvariant() : path).GetHashCode() ^ 1234321;

		public override string ToString() => path;
	}
}
