// Stand-in for the structured storage functions of ole32.dll (StgCreateDocfile, StgOpenStorage, StgIsStorageFile),
// which Mono lacks: compound files are read and written by the OpenMcdf package, and the storages are handed to the
// caller as COM objects that its own ComImport IStorage takes. Answers are ole32's HRESULTs.
using System;
using System.IO;

namespace Ole32
{
	public static class StructuredStorage
	{
		public const int S_OK = 0;
		public const int S_FALSE = 1;
		public const int STG_E_INVALIDFUNCTION = unchecked((int) 0x80030001);
		public const int STG_E_FILENOTFOUND = unchecked((int) 0x80030002);
		public const int STG_E_INVALIDPARAMETER = unchecked((int) 0x80030057);
		public const int STG_E_FILEALREADYEXISTS = unchecked((int) 0x80030050);
		public const int STG_E_DOCFILECORRUPT = unchecked((int) 0x80030109);
		private const int E_FAIL = unchecked((int) 0x80004005);

		// The STGM modes that the stand-in reads.
		internal const uint STGM_WRITE = 0x1;
		internal const uint STGM_READWRITE = 0x2;
		internal const uint STGM_SHARE_DENY_WRITE = 0x20;
		internal const uint STGM_SHARE_DENY_READ = 0x30;
		internal const uint STGM_SHARE_DENY_NONE = 0x40;
		internal const uint STGM_CREATE = 0x1000;
		internal const uint STGM_TRANSACTED = 0x10000;

		private static readonly byte[] signature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

		/// <summary>Creates the compound file pwcsName (replacing one there only with STGM_CREATE); its root storage is ppstgOpen.</summary>
		public static int StgCreateDocfile(string pwcsName, uint grfMode, out object ppstgOpen)
		{
			ppstgOpen = null;
			try
			{
				ppstgOpen = newStorage(DocFile.open(pwcsName, grfMode, true), grfMode);
				return S_OK;
			}
			catch (Exception e)
			{
				return errorCode(e);
			}
		}

		/// <summary>Opens the compound file pwcsName; its root storage is ppstgOpen. A file that is no compound file gives STG_E_FILEALREADYEXISTS, as in ole32.</summary>
		public static int StgOpenStorage(string pwcsName, uint grfMode, out object ppstgOpen)
		{
			ppstgOpen = null;
			int status = StgIsStorageFile(pwcsName);
			if (status != S_OK)
			{
				return status == S_FALSE ? STG_E_FILEALREADYEXISTS : status;
			}
			try
			{
				ppstgOpen = newStorage(DocFile.open(pwcsName, grfMode, false), grfMode);
				return S_OK;
			}
			catch (Exception e)
			{
				return errorCode(e);
			}
		}

		/// <summary>S_OK when pwcsName is a compound file, S_FALSE when it is another file, an error code when it can't be read.</summary>
		public static int StgIsStorageFile(string pwcsName)
		{
			try
			{
				byte[] header = new byte[signature.Length];
				int count;
				using (FileStream file = new FileStream(pwcsName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
				{
					count = file.Read(header, 0, header.Length);
				}
				for (int i = 0; i < signature.Length; i++)
				{
					if (count < signature.Length || header[i] != signature[i])
					{
						return S_FALSE;
					}
				}
				return S_OK;
			}
			catch (Exception e)
			{
				return errorCode(e);
			}
		}

		private static object newStorage(DocFile file, uint grfMode)
		{
			Storage storage = new Storage(file, file.getRoot(), grfMode);
			return ComObject.NewObject(storage, typeof(IStorage));
		}

		/// <summary>The ole32 error for an exception: file system errors keep their code in the storage facility (STG_E_FILENOTFOUND, STG_E_SHAREVIOLATION, ...).</summary>
		internal static int errorCode(Exception e)
		{
			if (e is OpenMcdf.FileFormatException)
			{
				return STG_E_DOCFILECORRUPT;
			}
			if ((e is IOException || e is UnauthorizedAccessException) && (e.HResult & 0xFFFF0000) == 0x80070000)
			{
				return unchecked((int) 0x80030000) | (e.HResult & 0xFFFF);
			}
			return E_FAIL;
		}
	}
}
