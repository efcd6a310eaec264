// Part of the ole32 structured storage stand-in: one open compound file (OpenMcdf), shared by the storages and streams
// opened in it; the file is closed when the last of them is released.
using System;
using System.IO;
using OpenMcdf;

namespace Ole32
{
	internal class DocFile
	{
		private readonly RootStorage root;
		private readonly bool transacted;
		private int users;

		private DocFile(RootStorage root, bool transacted)
		{
			this.root = root;
			this.transacted = transacted;
		}

		public RootStorage getRoot()
		{
			return root;
		}

		/// <summary>Opens (create false) or creates the file at path with the STGM access, share and create modes.</summary>
		public static DocFile open(string path, uint grfMode, bool create)
		{
			bool writable = (grfMode & (StructuredStorage.STGM_WRITE | StructuredStorage.STGM_READWRITE)) != 0;
			FileShare share;
			switch (grfMode & 0x70)
			{
				case StructuredStorage.STGM_SHARE_DENY_WRITE: share = FileShare.Read; break;
				case StructuredStorage.STGM_SHARE_DENY_READ: share = FileShare.Write; break;
				case StructuredStorage.STGM_SHARE_DENY_NONE: share = FileShare.ReadWrite; break;
				default: share = FileShare.None; break;
			}
			bool transacted = writable && (grfMode & StructuredStorage.STGM_TRANSACTED) != 0;
			StorageModeFlags flags = transacted ? StorageModeFlags.Transacted : StorageModeFlags.None;
			FileMode mode = !create ? FileMode.Open : (grfMode & StructuredStorage.STGM_CREATE) != 0 ? FileMode.Create : FileMode.CreateNew;
			FileStream file = new FileStream(path, mode, writable ? FileAccess.ReadWrite : FileAccess.Read, share);
			try
			{
				return new DocFile(create ? RootStorage.Create(file, OpenMcdf.Version.V3, flags) : RootStorage.Open(file, flags), transacted);
			}
			catch
			{
				file.Dispose();
				throw;
			}
		}

		public void use()
		{
			lock (this)
			{
				users++;
			}
		}

		/// <summary>A storage or stream of this file was released; the last one closes it (uncommitted changes of a transacted file are lost).</summary>
		public void unuse()
		{
			lock (this)
			{
				if (--users == 0)
				{
					root.Dispose();
				}
			}
		}

		/// <summary>Commits the root storage: a transacted file's changes reach the file, a direct file is flushed.</summary>
		public void commit()
		{
			if (transacted)
			{
				root.Commit();
			}
			else if (root.CanWrite)
			{
				root.Flush(false);
			}
		}

		public void revert()
		{
			if (transacted)
			{
				root.Revert();
			}
		}
	}
}
