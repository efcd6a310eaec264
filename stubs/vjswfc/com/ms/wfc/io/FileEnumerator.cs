// Stand-in for WFC (com.ms.wfc.io), written for this project: the files and folders that match a
// search path with wildcards ("c:\dir\*.txt"), one at a time, with "." and ".." first as Win32 gives them.
namespace com.ms.wfc.io
{
	public class FileEnumerator
	{
		private readonly System.Collections.Generic.List<System.IO.FileSystemInfo> entries = new System.Collections.Generic.List<System.IO.FileSystemInfo>();

		private readonly System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();

		private int index;

		public FileEnumerator(string searchPath)
		{
			string directory = System.IO.Path.GetDirectoryName(searchPath);
			System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(string.IsNullOrEmpty(directory) ? "." : directory);
			if (!dir.Exists)
			{
				return;
			}
			entries.Add(dir);
			names.Add(".");
			entries.Add(dir.Parent ?? dir);
			names.Add("..");
			foreach (System.IO.FileSystemInfo info in dir.GetFileSystemInfos(System.IO.Path.GetFileName(searchPath)))
			{
				entries.Add(info);
				names.Add(info.Name);
			}
		}

		public virtual bool hasMoreFiles()
		{
			return index < entries.Count;
		}

		public virtual void getNextFile()
		{
			index++;
		}

		public virtual string getName()
		{
			return names[index];
		}

		public virtual long getSize()
		{
			System.IO.FileInfo file = entries[index] as System.IO.FileInfo;
			return file == null ? 0 : file.Length;
		}

		public virtual global::com.ms.wfc.app.Time getLastWriteTime()
		{
			return new global::com.ms.wfc.app.Time(entries[index].LastWriteTime);
		}

		/// <summary>The Win32 file attribute bits (READONLY 1, HIDDEN 2, SYSTEM 4, DIRECTORY 16, ARCHIVE 32).</summary>
		public virtual int getAttributes()
		{
			return (int)entries[index].Attributes & 0xFFFF;
		}
	}
}
