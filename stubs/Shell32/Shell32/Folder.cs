// Stand-in for the Windows shell's COM interop library (Shell32), written for this project.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Shell32
{
	/// <summary>A shell folder: a directory, or a folder inside a zip file.</summary>
	public class Folder
	{
		private readonly string path;
		internal readonly string zipFile;
		internal readonly string zipPrefix;

		internal Folder(string path, string zipFile, string zipPrefix)
		{
			this.path = path;
			this.zipFile = zipFile;
			this.zipPrefix = zipPrefix;
		}

		public FolderItems Items()
		{
			List<FolderItem> items = new List<FolderItem>();
			if (zipFile == null)
			{
				foreach (string directory in Directory.GetDirectories(path))
					items.Add(new FolderItem(this, Path.GetFileName(directory), true, directory));
				foreach (string file in Directory.GetFiles(path))
					items.Add(new FolderItem(this, Path.GetFileName(file), false, file));
				return new FolderItems(items);
			}
			List<string> seen = new List<string>();
			using (ZipArchive archive = ZipFile.OpenRead(zipFile))
			{
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					string name = entry.FullName.Replace('\\', '/');
					if (!name.StartsWith(zipPrefix) || name.Length == zipPrefix.Length)
						continue;
					string rest = name.Substring(zipPrefix.Length);
					int slash = rest.IndexOf('/');
					string first = slash < 0 ? rest : rest.Substring(0, slash);
					if (seen.Contains(first))
						continue;
					seen.Add(first);
					items.Add(new FolderItem(this, first, slash >= 0, zipPrefix + first));
				}
			}
			return new FolderItems(items);
		}

		/// <summary>Copies the item (a file, or a folder with all it holds) into this folder. The options are the shell's dialog flags; no dialog is shown here.</summary>
		public void CopyHere(object vItem, object vOptions)
		{
			FolderItem item = (FolderItem)vItem;
			string target = Path.Combine(path, item.Name);
			if (item.folder.zipFile == null)
			{
				if (item.IsFolder)
					copyDirectory(item.source, target);
				else
					File.Copy(item.source, target, true);
				return;
			}
			using (ZipArchive archive = ZipFile.OpenRead(item.folder.zipFile))
			{
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					string name = entry.FullName.Replace('\\', '/');
					if (name != item.source && !name.StartsWith(item.source + "/"))
						continue;
					string destination = Path.Combine(path, name.Substring(item.folder.zipPrefix.Length));
					if (name.EndsWith("/"))
					{
						Directory.CreateDirectory(destination);
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(destination));
					entry.ExtractToFile(destination, true);
				}
			}
		}

		private static void copyDirectory(string source, string target)
		{
			Directory.CreateDirectory(target);
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
			foreach (string directory in Directory.GetDirectories(source))
				copyDirectory(directory, Path.Combine(target, Path.GetFileName(directory)));
		}
	}
}
