// Part of the ole32 structured storage stand-in: a storage (the root of a compound file or a storage in it), doing
// ole32's IStorage work on an OpenMcdf storage.
using System;
using System.Runtime.InteropServices;

namespace Ole32
{
	[ComVisible(true)]
	public class Storage : IStorage, IDisposable
	{
		private readonly DocFile file;
		private readonly OpenMcdf.Storage storage;
		private readonly uint grfMode;

		internal Storage(DocFile file, OpenMcdf.Storage storage, uint grfMode)
		{
			this.file = file;
			this.storage = storage;
			this.grfMode = grfMode;
			file.use();
		}

		public int CreateStream(string pwcsName, uint grfMode, uint reserved1, uint reserved2, IntPtr ppstm)
		{
			Marshal.WriteIntPtr(ppstm, IntPtr.Zero);
			try
			{
				if (storage.ContainsEntry(pwcsName))
				{
					if ((grfMode & StructuredStorage.STGM_CREATE) == 0)
					{
						return StructuredStorage.STG_E_FILEALREADYEXISTS;
					}
					storage.Delete(pwcsName);
				}
				storage.CreateStream(pwcsName).Dispose();
				Marshal.WriteIntPtr(ppstm, ComObject.Wrap(new Stream(file, storage, pwcsName, grfMode), typeof(IStream)));
				return StructuredStorage.S_OK;
			}
			catch (Exception e)
			{
				return StructuredStorage.errorCode(e);
			}
		}

		public int OpenStream(string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, IntPtr ppstm)
		{
			Marshal.WriteIntPtr(ppstm, IntPtr.Zero);
			try
			{
				OpenMcdf.EntryInfo entry;
				if (!storage.TryGetEntryInfo(pwcsName, out entry) || entry.Type != OpenMcdf.EntryType.Stream)
				{
					return StructuredStorage.STG_E_FILENOTFOUND;
				}
				Marshal.WriteIntPtr(ppstm, ComObject.Wrap(new Stream(file, storage, pwcsName, grfMode), typeof(IStream)));
				return StructuredStorage.S_OK;
			}
			catch (Exception e)
			{
				return StructuredStorage.errorCode(e);
			}
		}

		// No caller creates or opens a storage inside a compound file, copies a whole storage or reverts one: these
		// slots keep ole32's vtable order.
		public int CreateStorage(string pwcsName, uint grfMode, uint reserved1, uint reserved2, IntPtr ppstg)
		{
			return StructuredStorage.STG_E_INVALIDFUNCTION;
		}

		public int OpenStorage(string pwcsName, IntPtr pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, IntPtr ppstg)
		{
			return StructuredStorage.STG_E_INVALIDFUNCTION;
		}

		public int CopyTo(uint ciidExclude, IntPtr rgiidExclude, IntPtr snbExclude, IntPtr pstgDest)
		{
			return StructuredStorage.STG_E_INVALIDFUNCTION;
		}

		/// <summary>Copies (grfFlags 1, STGMOVE_COPY) or moves (0) the stream pwcsName into the storage pstgDest as pwcsNewName.</summary>
		public int MoveElementTo(string pwcsName, IntPtr pstgDest, string pwcsNewName, uint grfFlags)
		{
			Storage destination = ComObject.Target(pstgDest) as Storage;
			if (destination == null)
			{
				return StructuredStorage.STG_E_INVALIDPARAMETER;
			}
			try
			{
				OpenMcdf.CfbStream source;
				if (!storage.TryOpenStream(pwcsName, out source))
				{
					return StructuredStorage.STG_E_FILENOTFOUND;
				}
				using (source)
				{
					destination.storage.Delete(pwcsNewName);
					using (OpenMcdf.CfbStream target = destination.storage.CreateStream(pwcsNewName))
					{
						source.CopyTo(target);
					}
				}
				if (grfFlags == 0)
				{
					storage.Delete(pwcsName);
				}
				return StructuredStorage.S_OK;
			}
			catch (Exception e)
			{
				return StructuredStorage.errorCode(e);
			}
		}

		/// <summary>Commits the file when this is its root storage; a storage inside the file has nothing of its own to commit here.</summary>
		public int Commit(uint grfCommitFlags)
		{
			try
			{
				if (storage == file.getRoot())
				{
					file.commit();
				}
				return StructuredStorage.S_OK;
			}
			catch (Exception e)
			{
				return StructuredStorage.errorCode(e);
			}
		}

		public int Revert()
		{
			return StructuredStorage.STG_E_INVALIDFUNCTION;
		}

		public int EnumElements(uint reserved1, IntPtr reserved2, uint reserved3, IntPtr ppenum)
		{
			Marshal.WriteIntPtr(ppenum, ComObject.Wrap(new ElementEnumerator(storage.EnumerateEntries()), typeof(IEnumSTATSTG)));
			return StructuredStorage.S_OK;
		}

		public void Dispose()
		{
			file.unuse();
		}
	}
}
