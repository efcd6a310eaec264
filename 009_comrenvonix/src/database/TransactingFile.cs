/*
 * Provides a random-access data file with optional all-or-nothing transactions, using Win32 handle
 * calls for all I/O. TransactingFile keeps its own logical position and size and seeks before
 * every read or write. Writes go straight to disk, except during a transaction with a recovery
 * file, when Recovery holds them in up to 30 memory slots. Before buffered writes reach the data
 * file, Recovery saves the bytes they overwrite to a sidecar file and flushes it. Ending the
 * transaction deletes that file, and recover replays a leftover one after a crash. Calls go open,
 * then transactions and I/O, then close, with no transaction pending at close or backup.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.win32;
namespace com.renvonix.database
{
	public sealed partial class TransactingFile
	{
		/// <summary>
		/// Makes open request read-only access; write and beginTransaction then throw through
		/// assertNotReadOnly.
		/// </summary>
		public const int FLAG_READONLY = 1;

		/// <summary>
		/// Requests a recovery file; the constructor ignores it when FLAG_READONLY is also set.
		/// </summary>
		public const int FLAG_ENABLE_RECOVERY = 2;

		/// <summary>
		/// Skips the OS-level flushes of the data file in flush and at transaction end; flushes of
		/// the recovery file still happen.
		/// </summary>
		public const int FLAG_DONT_FLUSH = 4;

		/// <summary>
		/// Block size for backup's managed copy array; backup repeats the literal 10000 for its
		/// native buffer and read size, so they must change together.
		/// </summary>
		private const int COPY_BLOCK_SIZE = 10000;

		/// <summary>
		/// Number of write slots Recovery holds before it writes them out in the middle of a
		/// transaction.
		/// </summary>
		private const int WRITE_BUFFER_SIZE = 30;

		/// <summary>
		/// Appended to the data file's absolute path, so "x.db" gets "x.db.recovery" beside it.
		/// </summary>
		private const string RECOVERY_FILE_EXTENSION = ".recovery";

		private readonly java.io.File dataFile;

		private readonly int flags;

		/// <summary>
		/// The same FileIO is handed to Recovery, so both use one reusable native buffer; Recovery
		/// is only called from methods that hold this object's lock.
		/// </summary>
		private readonly FileIO fileIO = new FileIO();

		private readonly Recovery recovery;

		/// <summary>
		/// -1 marks the file closed and is also CreateFile's failure value, which open checks
		/// before storing the handle.
		/// </summary>
		private int hDataFile = -1;

		/// <summary>
		/// Set by every write and cleared by flush or endTransaction; flush does nothing while it
		/// is false.
		/// </summary>
		private bool hasChanged;

		/// <summary>
		/// Logical size. It grows as writes pass the end even while the bytes are still buffered in
		/// Recovery, and recover resets it.
		/// </summary>
		private long currentDataFileSize;

		/// <summary>
		/// Logical position, separate from the OS file pointer. Read and write seek to it before
		/// each I/O, so backup and Recovery moving the pointer does not disturb it.
		/// </summary>
		private long currentDataFilePosition;

		/// <summary>
		/// Thin pass-throughs to Kernel32; FileIO checks their results and raises exceptions.
		/// </summary>
		[JavaFlags(265)]
		public static bool CloseHandle(int hObject) => com.ms.win32.Kernel32.CloseHandle(hObject);

		[JavaFlags(265)]
		public static bool FlushFileBuffers(int hFile) => com.ms.win32.Kernel32.FlushFileBuffers(hFile);

		[JavaFlags(265)]
		public static int GetFileSize(int hFile, [In, Out] int[] lpFileSizeHigh) => com.ms.win32.Kernel32.GetFileSize(hFile, lpFileSizeHigh);

		[JavaFlags(265)]
		public static bool SetEndOfFile(int hFile) => com.ms.win32.Kernel32.SetEndOfFile(hFile);

		[JavaFlags(265)]
		public static int SetFilePointer(int hFile, int lDistanceToMove, [In, Out] int[] lpDistanceToMoveHigh, int dwMoveMethod) => com.ms.win32.Kernel32.SetFilePointer(hFile, lDistanceToMove, lpDistanceToMoveHigh, dwMoveMethod);

		[JavaFlags(33034), EditorBrowsable(EditorBrowsableState.Never)]
		private static int CreateFileNative(string lpFileName, int dwDesiredAccess, int dwShareMode, [In, Out]SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile) => com.ms.win32.Kernel32.CreateFile(lpFileName, dwDesiredAccess, dwShareMode, null, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile);

		/// <summary>
		/// Converts the optional SECURITY_ATTRIBUTES to its helper struct for the native call and
		/// copies it back afterwards. Every caller here passes null. Returns the raw handle, which
		/// is -1 on failure.
		/// </summary>
		[JavaFlags(265), PInvokeHelperName("CreateFile<PInvokeHelper>KERNEL32"), DebuggerHidden]
		public static int CreateFile(string lpFileName, int dwDesiredAccess, int dwShareMode, SECURITY_ATTRIBUTES lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile)
		{
			string lpFileName2 = lpFileName;
			int dwDesiredAccess2 = dwDesiredAccess;
			int dwShareMode2 = dwShareMode;
			SECURITY_ATTRIBUTES lpSecurityAttributes2 = lpSecurityAttributes;
			SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper lpSecurityAttributes3 = lpSecurityAttributes == null ? null : (SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper) lpSecurityAttributes2.getUrtStruct();
			int dwCreationDisposition3 = dwCreationDisposition;
			int dwFlagsAndAttributes2 = dwFlagsAndAttributes;
			int hTemplateFile2 = hTemplateFile;
			int primitive = CreateFileNative(lpFileName2, dwDesiredAccess2, dwShareMode2, lpSecurityAttributes3, dwCreationDisposition3, dwFlagsAndAttributes2, hTemplateFile2);
			if (( lpSecurityAttributes == null ) == false)
				lpSecurityAttributes.copyToJavaStruct(lpSecurityAttributes3);
			int JavaRetVal;
			
			JavaRetVal = primitive;
			return JavaRetVal;
		}

		[JavaFlags(33034), EditorBrowsable(EditorBrowsableState.Never)]
		private static bool ReadFileNative(int hFile, int pBuffer, int nNumberOfBytesToRead, [In, Out]int[] lpNumberOfBytesRead, [In, Out]OVERLAPPED.OVERLAPPEDHelper lpOverlapped) => com.ms.win32.Kernel32.ReadFile(hFile, pBuffer, nNumberOfBytesToRead, lpNumberOfBytesRead, null);

		/// <summary>
		/// pBuffer is an unmanaged address from DllLib.allocHGlobal, not a managed array, and
		/// callers copy the bytes out with DllLib.copy. The count actually read comes back in
		/// lpNumberOfBytesRead[0].
		/// </summary>
		[JavaFlags(265), PInvokeHelperName("ReadFile<PInvokeHelper>KERNEL32"), DebuggerHidden]
		public static bool ReadFile(int hFile, int pBuffer, int nNumberOfBytesToRead, [In, Out]int[] lpNumberOfBytesRead, OVERLAPPED lpOverlapped)
		{
			int hFile2 = hFile;
			int pBuffer2 = pBuffer;
			int nNumberOfBytesToRead2 = nNumberOfBytesToRead;
			int[] lpNumberOfBytesRead2 = lpNumberOfBytesRead;
			OVERLAPPED lpOverlapped2 = lpOverlapped;
			OVERLAPPED.OVERLAPPEDHelper lpOverlapped3 = lpOverlapped == null ? null : (OVERLAPPED.OVERLAPPEDHelper) lpOverlapped2.getUrtStruct();
			bool primitive = ReadFileNative(hFile2, pBuffer2, nNumberOfBytesToRead2, lpNumberOfBytesRead2, lpOverlapped3);
			if (( lpOverlapped == null ) == false)
				lpOverlapped.copyToJavaStruct(lpOverlapped3);
			bool JavaRetVal;
			
			JavaRetVal = primitive;
			return JavaRetVal;
		}

		[JavaFlags(33034), EditorBrowsable(EditorBrowsableState.Never)]
		private static bool WriteFileNative(int hFile, int pBuffer, int nNumberOfBytesToWrite, [In, Out]int[] lpNumberOfBytesWritten, [In, Out]OVERLAPPED.OVERLAPPEDHelper lpOverlapped) => com.ms.win32.Kernel32.WriteFile(hFile, pBuffer, nNumberOfBytesToWrite, lpNumberOfBytesWritten, null);

		/// <summary>
		/// Same pattern as ReadFile: the data must already be in the unmanaged buffer, and the
		/// count written comes back in lpNumberOfBytesWritten[0].
		/// </summary>
		[JavaFlags(265), PInvokeHelperName("WriteFile<PInvokeHelper>KERNEL32"), DebuggerHidden]
		public static bool WriteFile(int hFile, int pBuffer, int nNumberOfBytesToWrite, [In, Out]int[] lpNumberOfBytesWritten, OVERLAPPED lpOverlapped)
		{
			int hFile2 = hFile;
			int pBuffer2 = pBuffer;
			int nNumberOfBytesToWrite2 = nNumberOfBytesToWrite;
			int[] lpNumberOfBytesWritten2 = lpNumberOfBytesWritten;
			OVERLAPPED lpOverlapped2 = lpOverlapped;
			OVERLAPPED.OVERLAPPEDHelper lpOverlapped3 = lpOverlapped == null ? null : (OVERLAPPED.OVERLAPPEDHelper) lpOverlapped2.getUrtStruct();
			bool primitive = WriteFileNative(hFile2, pBuffer2, nNumberOfBytesToWrite2, lpNumberOfBytesWritten2, lpOverlapped3);
			if (( lpOverlapped == null ) == false)
				lpOverlapped.copyToJavaStruct(lpOverlapped3);
			bool JavaRetVal;
			
			JavaRetVal = primitive;
			return JavaRetVal;
		}

		/// <summary>
		/// Only stores settings and builds the Recovery helper; nothing touches disk until open.
		/// </summary>
		[JavaFlags(0)]
		public TransactingFile(java.io.File dataFile, int flags)
		{
			this.dataFile = dataFile;
			this.flags = flags;
			// Masks both low flags, so recovery needs ENABLE_RECOVERY without READONLY. Flags 2 or
			// 6 give 2 and get a recovery file; flags 3 gives 3 and gets none.
			int recoveryMask = 3;
			java.io.File recoveryFile = (flags & recoveryMask) != 2 ? null : new java.io.File(new java.lang.StringBuffer().append(dataFile.getAbsolutePath()).append(RECOVERY_FILE_EXTENSION).ToString());
			// A null recovery file still yields a Recovery, which then tracks transaction state
			// without buffering writes.
			this.recovery = new Recovery(recoveryFile, this.fileIO);
		}

		/// <summary>
		/// Copies the whole data file into the archive in blocks and returns true when it finishes;
		/// failures throw. Requires an open file and no transaction, and flushes first. It seeks to
		/// 0 and reads until ReadFile reports zero bytes, which moves only the OS pointer; the
		/// logical position is kept because read and write seek again.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public bool backup(com.renvonix.utils.IBackupArchive archive)
		{
			lock (this)
			{
				this.assertOpen();
				this.assertNotInTransaction("TransactingFile.backup: cannot backup while in a transaction");
				// The archive is given the logical size before any bytes are copied.
				java.io.OutputStream fileOut = archive.createFileStream(this.dataFile.getName(), this.currentDataFileSize);
				this.flush();
				var buffer = new sbyte[COPY_BLOCK_SIZE];
				// Native buffer that the Win32 read fills; each block is then copied into the
				// managed array for the stream.
				var hBuffer = com.ms.dll.DllLib.allocHGlobal(10000);
				try
				{
					this.fileIO.fileSeek(this.dataFile, this.hDataFile, 0L);
					var lpNumberOfBytesRead = new int[1];
					while (true)
					{
						if (!TransactingFile.ReadFile(this.hDataFile, hBuffer, 10000, lpNumberOfBytesRead, null))
							TransactingFile.raiseFileException(this.dataFile, "read");
						var numRead = lpNumberOfBytesRead[0];
						// Zero bytes read marks the end of the file; a failed read has already
						// thrown above.
						if (numRead == 0)
							break;
						com.ms.dll.DllLib.copy(hBuffer, buffer, 0, numRead);
                        fileOut.write(buffer, 0, numRead);
					}
				}
				finally
				{
					// Runs on success or failure, freeing the native buffer and closing the
					// archive stream.
					com.ms.dll.DllLib.freeHGlobal(hBuffer);
					com.renvonix.utils.FileHelper.closeStream(fileOut);
				}
				bool JavaRetVal;
				
				JavaRetVal = true;
				return JavaRetVal;
			}
		}

		/// <summary>
		/// Only valid on an open, writable file outside a transaction. Passes the handle and
		/// current logical size to Recovery, which records that size as the point to truncate back
		/// to. flushDataFile is false when FLAG_DONT_FLUSH is set.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void beginTransaction()
		{
			lock (this)
			{
				this.assertOpen();
				this.assertNotReadOnly();
				this.assertNotInTransaction("TransactingFile.beginTransaction: already in a transaction");
				var flushDataFile = (this.flags & 4) == 0;
				this.recovery.beginTransaction(this.dataFile, this.hDataFile, flushDataFile, this.currentDataFileSize);
			}
		}

		/// <summary>
		/// Refuses while a transaction is open. Resetting the handle to -1 lets open be called
		/// again.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void close()
		{
			lock (this)
			{
				this.assertOpen();
				this.assertNotInTransaction("TransactingFile.close: in a transaction");
				this.fileIO.fileClose(this.dataFile, this.hDataFile);
				this.hDataFile = -1;
			}
		}

		/// <summary>
		/// Recovery writes any buffered data and removes the recovery file; clearing hasChanged
		/// afterwards makes a following flush a no-op.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void endTransaction()
		{
			lock (this)
			{
				this.assertOpen();
				this.assertInTransaction("TransactingFile.endTransaction: not in a transaction");
				this.recovery.endTransaction();
				this.hasChanged = false;
			}
		}

		public bool exists()
		{
			lock (this)
			{
				return this.dataFile.exists();
			}
		}

		/// <summary>
		/// Does nothing while Recovery is buffering, because those bytes are not in the data file
		/// yet. With FLAG_DONT_FLUSH the OS flush is skipped, but hasChanged is still cleared.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void flush()
		{
			lock (this)
			{
				this.assertOpen();
				if (this.hasChanged && !this.recovery.isBuffering())
				{
					if ((this.flags & 4) == 0)
						this.fileIO.fileFlush(this.dataFile, this.hDataFile);
					this.hasChanged = false;
				}
			}
		}

		public bool isReadOnly()
		{
			return (this.flags & 1) != 0;
		}

		/// <summary>
		/// Fails if already open. Access and share mode follow isReadOnly, while the creation mode
		/// and attribute flags are the same for both. On success the size is read from the handle
		/// and the position is reset to 0; a -1 handle is reported through raiseFileException.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void open()
		{
			lock (this)
			{
				this.assertNotOpen();
				var hDataFileTemp = TransactingFile.CreateFile(this.dataFile.getAbsolutePath(), !this.isReadOnly() ? -1073741824 : -2147483648, !this.isReadOnly() ? 0 : 1, null, 4, 268435584, 0);
				if (hDataFileTemp == -1)
					TransactingFile.raiseFileException(this.dataFile, "open");
				this.hDataFile = hDataFileTemp;
				this.currentDataFileSize = this.fileIO.fileGetSize(this.dataFile, hDataFileTemp);
				this.currentDataFilePosition = 0L;
			}
		}

		/// <summary>
		/// Fills the whole buffer from the logical position and then advances the position by
		/// buffer.Length. Outside buffering it reads straight from disk, and FileIO throws unless
		/// every byte arrives, so a read past the end fails.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void read(sbyte[] buffer)
		{
			lock (this)
			{
				this.assertOpen();
				if (!this.recovery.isBuffering())
				{
					this.fileIO.fileSeek(this.dataFile, this.hDataFile, this.currentDataFilePosition);
					this.fileIO.fileRead(this.dataFile, this.hDataFile, buffer, buffer.Length);
				}
				else
				{
					var length = buffer.Length;
					var posEnd = this.currentDataFilePosition + buffer.Length;
					// In buffering mode only the part already on disk is read from the file.
					// Example: position 90, buffer 20, flushed size 100 gives posEnd 110 and
					// xLength 10, so 10 bytes come from disk and the rest must come from write
					// buffers.
					var xLength = posEnd - this.recovery.getRecoveryDataFileSize();
					if (xLength > 0L)
						length -= (int) xLength;
					// When the read starts at or past the flushed size, length drops to zero or
					// below and the disk read is skipped.
					if (length > 0)
					{
						this.fileIO.fileSeek(this.dataFile, this.hDataFile, this.currentDataFilePosition);
						this.fileIO.fileRead(this.dataFile, this.hDataFile, buffer, length);
					}
					// The overlay runs even after a full disk read, since buffered writes may
					// replace bytes inside the flushed range.
					this.recovery.read(this.currentDataFilePosition, buffer);
				}
				this.currentDataFilePosition += buffer.Length;
			}
		}

		/// <summary>
		/// Restores the data file from a leftover recovery file whose records carry oldRecoveryID,
		/// updates the logical size and flushes. It does not call assertOpen, yet it uses the
		/// handle. Returns this instance's own recoveryID, the one it writes into any recovery file
		/// it creates.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public short recover(short oldRecoveryID)
		{
			lock (this)
			{
				this.currentDataFileSize = this.recovery.recover(this.dataFile, this.hDataFile, this.currentDataFileSize, oldRecoveryID);
				this.flush();
				return this.recovery.recoveryID;
			}
		}

		/// <summary>
		/// Only records the position, and accepts any value; the OS pointer moves on the next read
		/// or write.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void seek(long position)
		{
			lock (this)
			{
				this.assertOpen();
				this.currentDataFilePosition = position;
			}
		}

		[JavaThrownExceptions("1;java/lang/Exception;")]
		public long size()
		{
			lock (this)
			{
				this.assertOpen();
				return this.currentDataFileSize;
			}
		}

		public override string ToString()
		{
			lock (this)
			{
				return this.dataFile.ToString();
			}
		}

		/// <summary>
		/// Writes the whole array; the three-argument overload re-enters the same lock.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void write(sbyte[] buffer)
		{
			lock (this)
				this.write(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Writes length bytes, starting at startAt, at the logical position. During a buffered
		/// transaction the bytes only go to Recovery's slots; otherwise they go to disk at once.
		/// Either way the position advances and the size grows to match: size 100, position 95,
		/// length 10 gives position and size 105.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public void write(sbyte[] buffer, int startAt, int length)
		{
			lock (this)
			{
				this.assertOpen();
				this.assertNotReadOnly();
				if (this.recovery.isBuffering())
					this.recovery.write(this.currentDataFilePosition, buffer, startAt, length);
				else
				{
					this.fileIO.fileSeek(this.dataFile, this.hDataFile, this.currentDataFilePosition);
					this.fileIO.fileWrite(this.dataFile, this.hDataFile, buffer, startAt, length);
				}
				this.currentDataFilePosition += length;
				if (this.currentDataFilePosition > this.currentDataFileSize)
					this.currentDataFileSize = this.currentDataFilePosition;
				this.hasChanged = true;
			}
		}

		/// <summary>
		/// These assert helpers throw unchecked RuntimeExceptions with the given message instead of
		/// returning a status.
		/// </summary>
		private void assertInTransaction(string message)
		{
			if (!this.recovery.inTransaction())
				throw new java.lang.RuntimeException(message);
		}

		private void assertNotInTransaction(string message)
		{
			if (this.recovery.inTransaction())
				throw new java.lang.RuntimeException(message);
		}

		private void assertNotOpen()
		{
			if (this.hDataFile != -1)
				throw new java.lang.RuntimeException("TransactingFile: already open");
		}

		private void assertNotReadOnly()
		{
			if (this.isReadOnly())
				throw new java.lang.RuntimeException("TransactingFile.assertNotReadOnly: is readonly");
		}

		private void assertOpen()
		{
			if (this.hDataFile == -1)
				throw new java.lang.RuntimeException("TransactingFile: not open");
		}

		/// <summary>
		/// Always throws, choosing the exception from the thread's last Win32 error. Code 32 gives
		/// SharingViolationException and 5 gives AccessDeniedException; any other code gives an
		/// IOException whose localized message carries the operation and the code. Call it right
		/// after the failing native call, before another call replaces that error.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private static void raiseFileException(java.io.File file, string operation)
		{
			var lastWin32Error = com.ms.dll.DllLib.getLastWin32Error();
			switch (lastWin32Error)
			{
				case 32:
					throw new com.renvonix.utils.SharingViolationException(file);
				case 5:
					throw new com.renvonix.utils.AccessDeniedException(file);
				default:
					throw new java.io.IOException(com.renvonix.executive.locale.LString.getLocalizedString("ERROR_ON_PARAM_OPERATION_ON_FILE", operation, new java.lang.Integer(lastWin32Error)));
			}
		}

		/// <summary>
		/// Calls ObjectImpl.clone first, but returns base.MemberwiseClone's copy, so the handle and
		/// helper references are copied as they are.
		/// </summary>
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(42)]
		private partial class Recovery
		{
			/// <summary>
			/// Set once at construction; written into every record and checked by recover against
			/// the caller's old ID.
			/// </summary>
			[JavaFlags(16)]
			public readonly short recoveryID;

			private readonly java.io.File recoveryFile;

			private readonly TransactingFile.FileIO fileIO;

			/// <summary>
			/// Parallel to writeBufferOffsets. Slots below nextWriteBuffer hold private copies of
			/// the pending writes, in write order.
			/// </summary>
			private readonly sbyte[][] writeBuffers;

			private readonly long[] writeBufferOffsets;

			private int hRecoveryFile = -1;

			/// <summary>
			/// Count of filled slots, from 0 to 30; reaching 30 triggers flushTransaction on the
			/// next write.
			/// </summary>
			private int nextWriteBuffer;

			/// <summary>
			/// Records are serialized here first and then appended in one write by
			/// writeRecoveryRecords. Both streams exist only during a transaction with a recovery
			/// file.
			/// </summary>
			private java.io.ByteArrayOutputStream byteStream;

			private java.io.DataOutputStream dataStream;

			private bool transactionActive;

			private java.io.File dataFile;

			/// <summary>
			/// Copied from the owner at begin; Recovery uses this handle but never opens or closes
			/// it.
			/// </summary>
			private int hDataFile = -1;

			private bool flushDataFile;

			/// <summary>
			/// The data file's size when the transaction began. Later writes do not update it, so
			/// the before-images and the truncation point both refer to that size.
			/// </summary>
			private long currentDataFileSize;

			/// <summary>
			/// How far the data file on disk holds this transaction's data: the size at begin, and
			/// past it once flushTransaction has written buffers beyond the old end (when the 30
			/// slots fill up). Reads take bytes from disk up to here; only what is still buffered
			/// is laid over them.
			/// </summary>
			private long flushedDataFileSize;

			/// <summary>
			/// Set once buffered data has reached the data file, and cleared at begin and end.
			/// </summary>
			private bool haveChangesBeenMadeToTheDataFile;

			/// <summary>
			/// Without a recovery file, transactions only track their state and writes go straight
			/// to the data file.
			/// </summary>
			public Recovery(java.io.File recoveryFile, TransactingFile.FileIO fileIO)
			{
				this.recoveryFile = recoveryFile;
				this.fileIO = fileIO;
				// Each Recovery, and so each TransactingFile, gets its ID once.
				this.recoveryID = assignRecoveryID();
				this.writeBuffers = new sbyte[WRITE_BUFFER_SIZE][];
				this.writeBufferOffsets = new long[WRITE_BUFFER_SIZE];
			}

			/// <summary>
			/// Starts buffering writes. The recovery file is created and begins with a record of the
			/// data file's size, which recovery cuts the file back to.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void beginTransaction(java.io.File dataFile, int hDataFile, bool flushDataFile, long currentDataFileSize)
			{
				if (this.transactionActive)
					throw new java.lang.RuntimeException("TransactingFile.Recovery.beginTransaction: already in a transaction");
				this.dataFile = dataFile;
				this.hDataFile = hDataFile;
				this.flushDataFile = flushDataFile;
				this.currentDataFileSize = currentDataFileSize;
				this.flushedDataFileSize = currentDataFileSize;
				this.nextWriteBuffer = 0;
				this.haveChangesBeenMadeToTheDataFile = false;
				this.transactionActive = true;
				// Without a recovery file only the state above is set; isBuffering stays false, so
				// writes go directly to disk.
				if ((object)this.recoveryFile == null)
					return;
				// Read and write access, no sharing, always created anew.
				this.hRecoveryFile = TransactingFile.CreateFile(this.recoveryFile.getAbsolutePath(), -1073741824, 0, null, 2, 128, 0);
				if (this.hRecoveryFile == -1)
					TransactingFile.raiseFileException(this.recoveryFile, "open");
				this.byteStream = new java.io.ByteArrayOutputStream();
				this.dataStream = new java.io.DataOutputStream(this.byteStream);
				// Header record: a null buffer, with the size at begin as its position. recover
				// requires it to come first.
				new TransactingFile.RecoveryRecord(this.recoveryID, currentDataFileSize, null).toStream(this.dataStream);
				// The header is on disk and flushed before any data write can happen.
				this.writeRecoveryRecords();
			}

			/// <summary>
			/// Writes the buffered writes to the data file. Before each one, the bytes it replaces
			/// within the size the data file had when the transaction began are saved in the
			/// recovery file, and that file is flushed, so a failed transaction can be undone.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void flushTransaction()
			{
				// No filled slots means nothing to save or write.
				if (this.nextWriteBuffer == 0)
					return;
				if ((object)this.recoveryFile != null)
				{
					for (int i = 0; i < this.nextWriteBuffer; i++)
					{
						long offset = this.writeBufferOffsets[i];
						// Bytes at or beyond the starting size need no before-image, since
						// recovery truncates the file to that size.
						if (offset >= this.currentDataFileSize)
							continue;
						// Example: begin size 100 and a buffer at 90 of 20 bytes give min(20, 10),
						// so only bytes 90 to 99 are saved.
						int length = (int) java.lang.Math.min((long) this.writeBuffers[i].Length, this.currentDataFileSize - offset);
						sbyte[] before = new sbyte[length];
						this.fileIO.fileSeek(this.dataFile, this.hDataFile, offset);
						this.fileIO.fileRead(this.dataFile, this.hDataFile, before, length);
						new TransactingFile.RecoveryRecord(this.recoveryID, offset, before).toStream(this.dataStream);
					}
					// The before-images are flushed to the recovery file before the first data
					// byte is overwritten below.
					this.writeRecoveryRecords();
				}
				// Slots go out in write order, so a later write to the same range lands last and
				// wins.
				for (int i = 0; i < this.nextWriteBuffer; i++)
				{
					this.fileIO.fileSeek(this.dataFile, this.hDataFile, this.writeBufferOffsets[i]);
					this.fileIO.fileWrite(this.dataFile, this.hDataFile, this.writeBuffers[i], 0, this.writeBuffers[i].Length);
					long end = this.writeBufferOffsets[i] + this.writeBuffers[i].Length;
					if (end > this.flushedDataFileSize)
						this.flushedDataFileSize = end;
					// Drops the reference to the copy; slots are refilled from 0.
					this.writeBuffers[i] = null;
				}
				this.nextWriteBuffer = 0;
				this.haveChangesBeenMadeToTheDataFile = true;
			}

			/// <summary>
			/// Appends the records collected in the byte stream to the recovery file and flushes it.
			/// </summary>
			private void writeRecoveryRecords()
			{
				// DataOutputStream may still hold bytes, so flushing first lets toByteArray see
				// every record.
				this.dataStream.flush();
				sbyte[] records = this.byteStream.toByteArray();
				this.byteStream.reset();
				// Seeks to the current end so each batch is appended after the earlier ones.
				this.fileIO.fileSeek(this.recoveryFile, this.hRecoveryFile, this.fileIO.fileGetSize(this.recoveryFile, this.hRecoveryFile));
				this.fileIO.fileWrite(this.recoveryFile, this.hRecoveryFile, records, 0, records.Length);
				this.fileIO.fileFlush(this.recoveryFile, this.hRecoveryFile);
			}

			/// <summary>
			/// Clears the active flag first, so later calls see no transaction even if flushing
			/// fails afterwards. With a recovery file, the remaining buffers go to the data file,
			/// then the recovery file is removed and the data file is optionally flushed.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void endTransaction()
			{
				if (!this.transactionActive)
					throw new java.lang.RuntimeException("TransactingFile.Recovery.endTransaction: not in a transaction");
				this.transactionActive = false;
				if ((object)this.recoveryFile == null)
					return;
				if (this.hRecoveryFile == -1)
					throw new java.lang.RuntimeException("TransactingFile.Recovery.endTransaction: recovery file not open");
				this.flushTransaction();
				this.deleteRecoveryFile();
				this.haveChangesBeenMadeToTheDataFile = false;
				if (this.flushDataFile)
					this.fileIO.fileFlush(this.dataFile, this.hDataFile);
			}

			[JavaFlags(0)]
			public virtual long getRecoveryDataFileSize()
			{
				// Not the size at begin: buffers flushed mid-transaction are on disk already and no
				// longer in the write buffers, so reads must take them from the file.
				return this.flushedDataFileSize;
			}

			[JavaFlags(0)]
			public virtual bool inTransaction()
			{
				return this.transactionActive;
			}

			/// <summary>
			/// True only while a transaction runs with a configured recovery file; TransactingFile
			/// uses it to choose between Recovery and direct disk I/O.
			/// </summary>
			[JavaFlags(0)]
			public virtual bool isBuffering()
			{
				return (object)this.recoveryFile != (object)null && this.transactionActive;
			}

			/// <summary>
			/// Copies every buffered write that overlaps offset up to offset plus buffer.Length
			/// into buffer and leaves other bytes untouched. Slots are scanned oldest to newest, so
			/// the latest write of a byte overwrites earlier ones.
			/// </summary>
			[JavaFlags(0)]
			public virtual void read(long offset, sbyte[] buffer)
			{
				if (!this.transactionActive)
					throw new java.lang.RuntimeException("TransactingFile.Recovery.read: not in a transaction");
				var posEnd = offset + buffer.Length;
				var thisOffset = 0;
				var otherOffset = 0;
				var i = 0;
				while (i < this.nextWriteBuffer)
				{
					var writeBufferOffset = this.writeBufferOffsets[i];
					var writeBuffer = this.writeBuffers[i];
					var writeBufferEnd = writeBufferOffset + writeBuffer.Length;
					if (offset < writeBufferEnd && posEnd > writeBufferOffset)
					{
						var copyLength = 0;
						if (offset <= writeBufferOffset)
						{
							// Here the write starts at or after the read start and lands
							// thisOffset into buffer. Example: a read at 100 of 10 and a write at
							// 104 of 20 give thisOffset 4 and copyLength min(6, 20) = 6.
							thisOffset = (int) (writeBufferOffset - offset);
							otherOffset = 0;
							copyLength = buffer.Length - thisOffset;
							if (copyLength > writeBuffer.Length)
								copyLength = writeBuffer.Length;
						}
						else
						{
							// Here the write started before the read, so copying begins
							// otherOffset into it. Example: a read at 100 of 10 and a write at 95
							// of 8 give otherOffset 5 and copyLength 3, filling buffer[0..2].
							thisOffset = 0;
							otherOffset = (int) (offset - writeBufferOffset);
							copyLength = writeBuffer.Length - otherOffset;
							if (copyLength > buffer.Length)
								copyLength = buffer.Length;
						}
						for (var j = 0; j < copyLength; ++j)
							buffer[thisOffset + j] = writeBuffer[otherOffset + j];
					}
					++i;
				}
			}

			/// <summary>
			/// Returns the given size unchanged when no recovery file is configured or none exists
			/// on disk. Otherwise it reads every record and truncates the data file to the header's
			/// size. It then writes back each before-image that falls within that size, deletes the
			/// recovery file, and returns the size the data file now has.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual long recover(java.io.File dataFile, int hDataFile, long currentDataFileSize, short oldRecoveryID)
			{
				long validDataLength = -1L;
				if (this.recoveryFile != null)
					if (this.recoveryFile.exists())
					{
						com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("Recovery started for file ").append(dataFile).ToString());
						java.io.FileInputStream stream = null;
						java.io.DataInputStream dataIn = null;
						var buffersList = new com.fenvovio.jgl.SList();
						try
						{
							stream = new java.io.FileInputStream(this.recoveryFile);
							dataIn = new java.io.DataInputStream(stream);
							// available() > 0 stops at the end of the file. A record cut short at
							// the end raises EOFException, which is caught below, so the records
							// read before it are still applied.
							while (dataIn.available() > 0)
							{
								var record = TransactingFile.RecoveryRecord.fromStream(dataIn);
								// An ID mismatch or malformed record throws out of this try, since
								// only EOFException is caught, so recover fails before touching
								// the data file.
								if (record.recoveryID != oldRecoveryID)
									throw new java.lang.Exception("TransactingFile.recover: recovery ID mismatch");
								if (validDataLength < 0L)
								{
									if (record.buffer != null)
										throw new java.lang.Exception("TransactingFile.recover: Invalid recovery file (1)");
									// The header's position is the size to truncate back to.
									validDataLength = record.position;
								}
								else
								{
									if (record.buffer == null)
										throw new java.lang.Exception("TransactingFile.recover: Invalid recovery file (2)");
									// pushFront reverses the order, so popFront below yields the
									// newest record first. The oldest before-image of any byte is
									// therefore written last, restoring its value from before the
									// transaction.
									buffersList.pushFront(record);
								}
							}
						}
						catch (java.io.EOFException)
						{
						}
						finally
						{
							com.renvonix.utils.FileHelper.closeStream(dataIn);
							com.renvonix.utils.FileHelper.closeStream(stream);
						}
						try
						{
							// An empty file has no header, so nothing is restored and the file is
							// simply deleted.
							if (validDataLength >= 0L)
							{
								this.fileIO.fileSeek(dataFile, hDataFile, validDataLength);
								this.fileIO.fileSetEndOfFile(dataFile, hDataFile);
								currentDataFileSize = validDataLength;
								while (!buffersList.isEmpty())
								{
									var record = (TransactingFile.RecoveryRecord) buffersList.popFront();
									this.fileIO.fileSeek(dataFile, hDataFile, record.position);
									// Records at or past the truncation point are skipped, and
									// records crossing it are cut. Example: size 100 and a record
									// at 95 of 10 bytes give posEnd 105 and writeLength 5.
									if (record.position < currentDataFileSize)
									{
										var writeLength = record.buffer.Length;
										var posEnd = record.position + writeLength;
										if (posEnd > currentDataFileSize)
											writeLength -= (int) (posEnd - currentDataFileSize);
										this.fileIO.fileWrite(dataFile, hDataFile, record.buffer, 0, writeLength);
									}
								}
							}
							((java.io.File)this.recoveryFile).delete();
							com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("Recovery succeeded for file ").append(dataFile).ToString());
						}
						catch (System.Exception ex)
						{
							// Failures here are logged and reported, not rethrown. The returned
							// size may already be the truncated one while the recovery file
							// remains.
							var throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
							com.renvonix.utils.ApplicationContext.logException(throwable);
							com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("Recovery failed for file ").append(dataFile).ToString());
						}
					}
				return currentDataFileSize;
			}

			/// <summary>
			/// Stores a private copy of the bytes so the caller may reuse its array. When all 30
			/// slots are full, flushTransaction first writes them out and empties them.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void write(long offset, sbyte[] buffer, int startAt, int length)
			{
				if (!this.transactionActive)
					throw new java.lang.RuntimeException("TransactingFile.Recovery.write: not in a transaction");
				if (this.nextWriteBuffer == WRITE_BUFFER_SIZE)
					this.flushTransaction();
				this.writeBufferOffsets[this.nextWriteBuffer] = offset;
				if (length < 0)
					throw new java.lang.NegativeArraySizeException();
				var bytes = new sbyte[length];
				for (int i = 0; i < length; i++)
					bytes[i] = buffer[startAt + i];
				this.writeBuffers[this.nextWriteBuffer++] = bytes;
			}

			/// <summary>
			/// Truncates the recovery file to zero before closing and deleting it, so an empty file
			/// left behind has no header and recover just deletes it. Also closes the record
			/// streams, which beginTransaction recreates.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/Exception;")]
			private void deleteRecoveryFile()
			{
				this.fileIO.fileSeek(this.recoveryFile, this.hRecoveryFile, 0L);
				this.fileIO.fileSetEndOfFile(this.recoveryFile, this.hRecoveryFile);
				this.fileIO.fileClose(this.recoveryFile, this.hRecoveryFile);
				this.hRecoveryFile = -1;
				((java.io.File)this.recoveryFile).delete();
				((java.io.FilterOutputStream)this.dataStream).close();
				((java.io.OutputStream)this.byteStream).close();
				this.dataStream = null;
				this.byteStream = null;
			}

			/// <summary>
			/// Takes the low 16 bits of the current time in milliseconds and replaces 0 with 1, so
			/// the ID is never 0.
			/// </summary>
			private static short assignRecoveryID()
			{
				var id = (short) java.lang.System.currentTimeMillis();
				return (short) (id != 0 ? id : 1);
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(42)]
		private class RecoveryRecord
		{
			[JavaFlags(16)]
			public readonly short recoveryID;

			[JavaFlags(16)]
			public readonly long position;

			[JavaFlags(16)]
			public readonly sbyte[] buffer;

			/// <summary>
			/// A null buffer marks the header record, which holds the size at begin; otherwise
			/// buffer holds the before-image bytes found at position.
			/// </summary>
			[JavaFlags(0)]
			public RecoveryRecord(short recoveryID, long position, sbyte[] buffer)
			{
				this.recoveryID = recoveryID;
				this.position = position;
				this.buffer = buffer;
			}

			/// <summary>
			/// Reads the layout toStream writes: a short ID, a long position, an int length, then
			/// the bytes. Lengths of 0 and -1 both give a null buffer. readShort, readLong, readInt
			/// and readFully throw EOFException when the stream ends mid-record.
			/// </summary>
			[JavaFlags(8), JavaThrownExceptions("1;java/io/IOException;")]
			public static TransactingFile.RecoveryRecord fromStream(java.io.DataInputStream stream)
			{
				var recoveryID = stream.readShort();
				var position = stream.readLong();
				var bufferLength = stream.readInt();
				sbyte[] buffer = null;
				if (bufferLength > 0)
				{
					buffer = new sbyte[bufferLength];
					stream.readFully(buffer);
				}
				return new TransactingFile.RecoveryRecord(recoveryID, position, buffer);
			}

			/// <summary>
			/// Writes -1 as the length for a null buffer. It does not flush; writeRecoveryRecords
			/// does that.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void toStream(java.io.DataOutputStream stream)
			{
				stream.writeShort(this.recoveryID);
				stream.writeLong(this.position);
				stream.writeInt(this.buffer != null ? this.buffer.Length : -1);
				if (this.buffer != null)
                    stream.write(this.buffer);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(42)]
		private partial class FileIO
		{
			/// <summary>
			/// Unmanaged block from allocHGlobal, grown by getBuffer and reused by every read and
			/// write; a bufferSize of 0 means none has been allocated yet.
			/// </summary>
			private int pBuffer;

			private int bufferSize;

			[JavaFlags(2)]
			public FileIO()
			{
			}

			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void fileClose(java.io.File file, int hFile)
			{
				if (!TransactingFile.CloseHandle(hFile))
					TransactingFile.raiseFileException(file, "close");
			}

			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void fileFlush(java.io.File file, int hFile)
			{
				if (!TransactingFile.FlushFileBuffers(hFile))
					TransactingFile.raiseFileException(file, "flush");
			}

			/// <summary>
			/// Joins the two 32-bit halves that GetFileSize returns. A low part of -1 can be a
			/// valid size, so it counts as an error only when GetLastError is nonzero. Example:
			/// high 1 and low -1 give 8589934591, and the mask stops the low part sign-extending.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual long fileGetSize(java.io.File file, int hFile)
			{
				var sizeHigh = new int[1];
				int sizeLow = TransactingFile.GetFileSize(hFile, sizeHigh);
				if (sizeLow == -1 && com.ms.win32.Kernel32.GetLastError() != 0)
					TransactingFile.raiseFileException(file, "getSize");
				return ((long) sizeHigh[0] << 32) | (sizeLow & 0xffffffffL);
			}

			/// <summary>
			/// Splits the position into the high and low 32-bit parts SetFilePointer takes, and
			/// checks for errors the same way as fileGetSize. Example: 5000000000 gives high 1 and
			/// low 705032704.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void fileSeek(java.io.File file, int hFile, long position)
			{
				var positionHigh = new int[] { (int) (position >> 32) };
				if (TransactingFile.SetFilePointer(hFile, (int) position, positionHigh, 0) == -1 && com.ms.win32.Kernel32.GetLastError() != 0)
					TransactingFile.raiseFileException(file, "seek");
			}

			/// <summary>
			/// Reads into the shared native buffer and copies the bytes into buffer. A short read
			/// counts as failure, so reading past the end of the file throws.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void fileRead(java.io.File file, int hFile, sbyte[] buffer, int length)
			{
				this.pBuffer = this.getBuffer(length);
				var lpNumberOfBytesRead = new int[1];
				if (!TransactingFile.ReadFile(hFile, this.pBuffer, length, lpNumberOfBytesRead, null) || lpNumberOfBytesRead[0] != length)
					TransactingFile.raiseFileException(file, "read");
				com.ms.dll.DllLib.copy(this.pBuffer, buffer, 0, length);
			}

			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void fileSetEndOfFile(java.io.File file, int hFile)
			{
				if (!TransactingFile.SetEndOfFile(hFile))
					TransactingFile.raiseFileException(file, "setEndOfFile");
			}

			/// <summary>
			/// Copies length bytes from startAt into the native buffer and then writes them;
			/// anything less than a full write raises an exception.
			/// </summary>
			[JavaFlags(0), JavaThrownExceptions("1;java/lang/Exception;")]
			public virtual void fileWrite(java.io.File file, int hFile, sbyte[] buffer, int startAt, int length)
			{
				this.pBuffer = this.getBuffer(length);
				com.ms.dll.DllLib.copy(buffer, startAt, this.pBuffer, length);
				var lpNumberOfBytesWritten = new int[1];
				if (!TransactingFile.WriteFile(hFile, this.pBuffer, length, lpNumberOfBytesWritten, null) || lpNumberOfBytesWritten[0] != length)
					TransactingFile.raiseFileException(file, "write");
			}

			/// <summary>
			/// Only grows. A request larger than the current size frees the old block and allocates
			/// exactly size bytes, while smaller requests reuse it: sizes 10, 50, 20 allocate 10,
			/// then 50, then reuse the 50.
			/// </summary>
			private int getBuffer(int size)
			{
				if (this.bufferSize < size)
				{
					if (this.bufferSize != 0)
						com.ms.dll.DllLib.freeHGlobal(this.pBuffer);
					this.pBuffer = com.ms.dll.DllLib.allocHGlobal(size);
					this.bufferSize = size;
				}
				return this.pBuffer;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
