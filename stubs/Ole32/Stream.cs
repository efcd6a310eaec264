// Part of the ole32 structured storage stand-in: a stream of a compound file, doing ole32's IStream work. Its bytes
// are held here and written to the OpenMcdf stream on Commit and on the last Release: an OpenMcdf stream kept open
// while other streams are created writes its old directory entry back and drops them.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Ole32
{
	[ComVisible(true)]
	public class Stream : IStream, IDisposable
	{
		private readonly DocFile file;
		private readonly OpenMcdf.Storage parent;
		private readonly string name;
		private readonly uint grfMode;
		private readonly MemoryStream data = new MemoryStream();
		private bool written;

		internal Stream(DocFile file, OpenMcdf.Storage parent, string name, uint grfMode)
		{
			this.file = file;
			this.parent = parent;
			this.name = name;
			this.grfMode = grfMode;
			using (OpenMcdf.CfbStream stream = parent.OpenStream(name))
			{
				stream.CopyTo(data);
			}
			data.Position = 0;
			file.use();
		}

		/// <summary>Reads up to cb bytes into pv; fewer at the end of the stream, still S_OK as ole32 answers.</summary>
		public int Read(IntPtr pv, uint cb, IntPtr pcbRead)
		{
			byte[] buffer = new byte[cb];
			int count = data.Read(buffer, 0, buffer.Length);
			Marshal.Copy(buffer, 0, pv, count);
			if (pcbRead != IntPtr.Zero)
			{
				Marshal.WriteInt32(pcbRead, count);
			}
			return StructuredStorage.S_OK;
		}

		public int Write(IntPtr pv, uint cb, IntPtr pcbWritten)
		{
			byte[] buffer = new byte[cb];
			Marshal.Copy(pv, buffer, 0, buffer.Length);
			data.Write(buffer, 0, buffer.Length);
			written = true;
			if (pcbWritten != IntPtr.Zero)
			{
				Marshal.WriteInt32(pcbWritten, buffer.Length);
			}
			return StructuredStorage.S_OK;
		}

		/// <summary>Moves the stream's position from its start (0), the position (1) or its end (2); the new position goes to plibNewPosition.</summary>
		public int Seek(long dlibMove, uint dwOrigin, IntPtr plibNewPosition)
		{
			if (dwOrigin > 2)
			{
				return StructuredStorage.STG_E_INVALIDFUNCTION;
			}
			long position = data.Seek(dlibMove, (SeekOrigin) dwOrigin);
			if (plibNewPosition != IntPtr.Zero)
			{
				Marshal.WriteInt64(plibNewPosition, position);
			}
			return StructuredStorage.S_OK;
		}

		public int SetSize(long libNewSize)
		{
			data.SetLength(libNewSize);
			written = true;
			return StructuredStorage.S_OK;
		}

		// No caller copies, reverts or locks a stream: these slots keep ole32's vtable order.
		public int CopyTo(IntPtr pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
		{
			return StructuredStorage.STG_E_INVALIDFUNCTION;
		}

		/// <summary>Writes what was written into the compound file's stream.</summary>
		public int Commit(uint grfCommitFlags)
		{
			try
			{
				if (written)
				{
					using (OpenMcdf.CfbStream stream = parent.OpenStream(name))
					{
						stream.SetLength(0);
						stream.Write(data.GetBuffer(), 0, (int) data.Length);
					}
					written = false;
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

		public int LockRegion(long libOffset, long cb, uint dwLockType)
		{
			return StructuredStorage.STG_E_INVALIDFUNCTION;
		}

		public int UnlockRegion(long libOffset, long cb, uint dwLockType)
		{
			return StructuredStorage.STG_E_INVALIDFUNCTION;
		}

		public int Stat(IntPtr pstatstg, uint grfStatFlag)
		{
			StatStg.Write(pstatstg, name, StatStg.STGTY_STREAM, data.Length, grfMode, grfStatFlag);
			return StructuredStorage.S_OK;
		}

		/// <summary>The last Release: what was written reaches the file's stream, as ole32 writes a direct stream.</summary>
		public void Dispose()
		{
			try
			{
				Commit(0);
			}
			finally
			{
				file.unuse();
			}
		}
	}
}
