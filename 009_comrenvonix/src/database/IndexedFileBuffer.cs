/*
 * Stores variable-length byte records appended to one file and reads them back by position, using
 * the Kernel32 file calls. Record start offsets are kept in the in-memory indices array, and a
 * record's length is the gap to the next start or to fileLength. Reads and appends both go through
 * one cached window of the file. Bytes written into that window are tracked as a dirty range,
 * which checkCacheBlock writes out when a later request falls outside the window. The constructor
 * opens the file, and after close every public method fails in checkOpen.
 */
namespace com.renvonix.database {
    public partial class IndexedFileBuffer {
        /// <summary>
        /// The window grows in multiples of this many bytes, and indices grows by INDEX_BLOCK_SIZE
        /// entries at a time.
        /// </summary>
        private const int CACHE_BLOCK_SIZE = 10000;
        private const int INDEX_BLOCK_SIZE = 1000;
        private const int GENERIC_READ_WRITE = -1073741824;
        private const int OPEN_ALWAYS = 4;
        private readonly java.io.File file;
        /// <summary>
        /// Win32 file handle, or -1 when not open.
        /// </summary>
        private int hFile;
        private sbyte[] cacheBlock;
        private int cacheBlockSize;
        /// <summary>
        /// File offset of cacheBlock[0]; -1 means no window is loaded, so the next checkCacheBlock
        /// reads a fresh one.
        /// </summary>
        private long cacheBlockOffset;
        private long[] indices;
        private int count;
        /// <summary>
        /// Logical end of the stored data and the offset of the next append; it is tracked in
        /// memory and never read from the file.
        /// </summary>
        private long fileLength;
        /// <summary>
        /// Changed bytes in the window as a half-open range relative to cacheBlock; begin equal to
        /// end means nothing is pending.
        /// </summary>
        private int cacheBlockChangeBegin;
        private int cacheBlockChangeEnd;
        /// <summary>
        /// Unmanaged staging buffer for native reads and writes, reused and enlarged by getBuffer
        /// and freed by close; bufferSize holds its length.
        /// </summary>
        private int pBuffer;
        private int bufferSize;
        /// <summary>
        /// Thin static wrappers over Kernel32, whose return values the file methods check to detect
        /// failure.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(265)]
        public static bool CloseHandle(int hObject) => com.ms.win32.Kernel32.CloseHandle(hObject);
        [com.ms.vjsharp.cor.JavaFlags(265)]
        public static bool FlushFileBuffers(int hFile) => com.ms.win32.Kernel32.FlushFileBuffers(hFile);
        [com.ms.vjsharp.cor.JavaFlags(265)]
        public static int GetFileSize(int hFile, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] lpFileSizeHigh) => com.ms.win32.Kernel32.GetFileSize(hFile, lpFileSizeHigh);
        [com.ms.vjsharp.cor.JavaFlags(265)]
        public static bool SetEndOfFile(int hFile) => com.ms.win32.Kernel32.SetEndOfFile(hFile);
        [com.ms.vjsharp.cor.JavaFlags(265)]
        public static int SetFilePointer(int hFile, int lDistanceToMove, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] lpDistanceToMoveHigh, int dwMoveMethod) => com.ms.win32.Kernel32.SetFilePointer(hFile, lDistanceToMove, lpDistanceToMoveHigh, dwMoveMethod);
        [com.ms.vjsharp.cor.JavaFlags(33034)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static int CreateFileNative(string lpFileName, int dwDesiredAccess, int dwShareMode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] com.ms.win32.SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile) => com.ms.win32.Kernel32.CreateFile(lpFileName, dwDesiredAccess, dwShareMode, null, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile);
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(33034)]
        private static bool ReadFileNative(int hFile, int pBuffer, int nNumberOfBytesToRead, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] lpNumberOfBytesRead, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] com.ms.win32.OVERLAPPED.OVERLAPPEDHelper lpOverlapped) => com.ms.win32.Kernel32.ReadFile(hFile, pBuffer, nNumberOfBytesToRead, lpNumberOfBytesRead, null);
        [com.ms.vjsharp.cor.JavaFlags(33034)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static bool WriteFileNative(int hFile, int pBuffer, int nNumberOfBytesToWrite, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] lpNumberOfBytesWritten, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] com.ms.win32.OVERLAPPED.OVERLAPPEDHelper lpOverlapped) => com.ms.win32.Kernel32.WriteFile(hFile, pBuffer, nNumberOfBytesToWrite, lpNumberOfBytesWritten, null);
        /// <summary>
        /// Opens the file for reading and writing with no sharing, creating it if it is absent.
        /// count and fileLength start at zero, so existing contents are not indexed and the first
        /// write goes to offset 0. A failed open is reported through raiseFileException.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public IndexedFileBuffer(java.io.File file) {
            this.cacheBlockOffset = -1L;
            this.indices = new long[0];
            this.file = file;
            this.hFile = CreateFile(file.getAbsolutePath(), GENERIC_READ_WRITE, 0, null, OPEN_ALWAYS, 335544448, 0);
            if (this.hFile == -1) {
                this.raiseFileException("open");
            }
        }
        /// <summary>
        /// Resets the in-memory index and window, then truncates the file to zero length by moving
        /// to its start and setting the end there. Pending window changes are discarded along with
        /// the data they belonged to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void clear() {
            this.checkOpen();
            this.indices = new long[0];
            this.count = 0;
            this.fileLength = 0L;
            this.cacheBlockOffset = -1L;
            if (SetFilePointer(this.hFile, 0, null, 0) != 0) {
                this.raiseFileException("seek");
            }
            if (!SetEndOfFile(this.hFile)) {
                this.raiseFileException("set length");
            }
        }
        /// <summary>
        /// Can be called more than once; the handle and the staging buffer are each released once
        /// and then marked -1 or 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual void close() {
            if (this.hFile != -1) {
                CloseHandle(this.hFile);
                this.hFile = -1;
            }
            if (this.pBuffer != 0) {
                com.ms.dll.DllLib.freeHGlobal(this.pBuffer);
                this.pBuffer = 0;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual int getCount() {
            this.checkOpen();
            return this.count;
        }
        /// <summary>
        /// Works out the record's length from neighbouring offsets and copies it out of the window
        /// that checkCacheBlock loads. For example, with indices 0, 40 and 100, count 3 and
        /// fileLength 130, record 1 has length 60 and record 2 has length 30.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public virtual sbyte[] read(int index) {
            this.checkOpen();
            long offset = this.indices[index];
            int length = index + 1 != this.count ? (int)(this.indices[index + 1] - offset) : (int)(this.fileLength - offset);
            this.checkCacheBlock(offset, length);
            sbyte[] buffer = new sbyte[length];
            int cacheBlockOffset = (int)(offset - this.cacheBlockOffset);
            for (int i = 0; i < length; i++) {
                buffer[i] = this.cacheBlock[cacheBlockOffset + i];
            }
            return buffer;
        }
        /// <summary>
        /// Appends the bytes at fileLength through the window and widens the dirty range to cover
        /// them. For example, an empty range plus 40 bytes at window position 100 becomes 100 to
        /// 140, and a following 20-byte write extends it to 160. Returns the new count, which is
        /// one more than the index read needs for this record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual int write(sbyte[] buffer) {
            this.checkOpen();
            long writeOffset = this.fileLength;
            this.checkCacheBlock(writeOffset, buffer.Length);
            int cacheBlockOffset = (int)(writeOffset - this.cacheBlockOffset);
            for (int i = 0; i < buffer.Length; i++) {
                this.cacheBlock[cacheBlockOffset + i] = buffer[i];
            }
            int newCacheBlockChangeEnd = cacheBlockOffset + buffer.Length;
            if (this.cacheBlockChangeBegin == this.cacheBlockChangeEnd) {
                this.cacheBlockChangeBegin = cacheBlockOffset;
                this.cacheBlockChangeEnd = newCacheBlockChangeEnd;
            } else {
                if (cacheBlockOffset < this.cacheBlockChangeBegin) {
                    this.cacheBlockChangeBegin = cacheBlockOffset;
                }
                if (newCacheBlockChangeEnd > this.cacheBlockChangeEnd) {
                    this.cacheBlockChangeEnd = newCacheBlockChangeEnd;
                }
            }
            this.fileLength = writeOffset + buffer.Length;
            // When every slot is used, indices grows by 1000 slots and the old offsets are copied
            // over.
            if (this.count == this.indices.Length) {
                int newIndicesLength = this.indices.Length + INDEX_BLOCK_SIZE;
                long[] newIndices = new long[newIndicesLength];
                java.lang.System.arraycopy((object)this.indices, 0, (object)newIndices, 0, this.indices.Length);
                this.indices = newIndices;
            }
            this.indices[this.count++] = writeOffset;
            return this.count;
        }
        /// <summary>
        /// Makes sure offset to offset+length lies inside the window. If the loaded window does not
        /// cover it, the dirty range is written at its own file offset and the window is dropped;
        /// for example, a 10000-byte window at 0 cannot hold 20 bytes at 9990. A new window then
        /// starts exactly at offset, and its size is rounded up to a multiple of 10000 when length
        /// exceeds it, so 25000 becomes 30000. Only bytes below fileLength are read, so an append
        /// at the end reads nothing.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void checkCacheBlock(long offset, int length) {
            if (this.cacheBlockOffset != -1L) {
                if (offset < this.cacheBlockOffset || offset + length > this.cacheBlockOffset + this.cacheBlockSize) {
                    if (this.cacheBlockChangeBegin != this.cacheBlockChangeEnd) {
                        long filePointer = this.cacheBlockOffset + this.cacheBlockChangeBegin;
                        this.seek(filePointer);
                        int changedLength = this.cacheBlockChangeEnd - this.cacheBlockChangeBegin;
                        this.write(this.cacheBlock, this.cacheBlockChangeBegin, changedLength);
                    }
                    this.cacheBlockOffset = -1L;
                }
            }
            if (this.cacheBlockOffset == -1L) {
                if (length > this.cacheBlockSize) {
                    this.cacheBlockSize = (length + CACHE_BLOCK_SIZE - 1) / CACHE_BLOCK_SIZE * CACHE_BLOCK_SIZE;
                    this.cacheBlock = new sbyte[this.cacheBlockSize];
                }
                long remaining = this.fileLength - offset;
                long readLength = remaining >= this.cacheBlockSize ? this.cacheBlockSize : remaining;
                if (readLength > 0) {
                    this.seek(offset);
                    this.read(this.cacheBlock, (int)readLength);
                }
                this.cacheBlockChangeBegin = this.cacheBlockChangeEnd = 0;
                this.cacheBlockOffset = offset;
            }
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void checkOpen() {
            if (this.hFile == -1) {
                throw new java.io.IOException(new java.lang.StringBuffer().append("An error occurred while performing an operation on the file ").append((object)this.file).append(", the file is not open").ToString());
            }
        }
        /// <summary>
        /// Reuses the staging buffer and replaces it only with a larger one, freeing the old block
        /// first.
        /// </summary>
        private int getBuffer(int size) {
            if (this.bufferSize < size) {
                if (this.bufferSize != 0) {
                    com.ms.dll.DllLib.freeHGlobal(this.pBuffer);
                }
                this.pBuffer = com.ms.dll.DllLib.allocHGlobal(size);
                this.bufferSize = size;
            }
            return this.pBuffer;
        }
        /// <summary>
        /// Reads the last Win32 error. Code 32 becomes a SharingViolationException for this file,
        /// and any other code becomes a localized IOException naming the operation and the code.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void raiseFileException(string operation) {
            int errCode = com.ms.dll.DllLib.getLastWin32Error();
            if (errCode == 32) {
                throw new com.renvonix.utils.SharingViolationException(this.file);
            }
            throw new java.io.IOException(com.renvonix.executive.locale.LString.getLocalizedString("ERROR_ON_PARAM_OPERATION_ON_FILE", operation, new java.lang.Integer(errCode)));
        }
        /// <summary>
        /// Splits the 64-bit position into a low 32-bit argument and a high word passed in an
        /// array. SetFilePointer returns -1 both on failure and for a valid position whose low part
        /// is all ones, so an error is raised only when GetLastError is also non-zero.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void seek(long position) {
            int[] positionHigh = new int[] { (int)(position >> 32) };
            if (SetFilePointer(this.hFile, (int)position, positionHigh, 0) == -1 && com.ms.win32.Kernel32.GetLastError() != 0) {
                this.raiseFileException("seek");
            }
        }
        /// <summary>
        /// The staging buffer is sized to the whole target array, but only length bytes are read;
        /// reading fewer bytes than that counts as failure.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void read(sbyte[] buffer, int length) {
            int[] len = new int[1];
            this.pBuffer = this.getBuffer(buffer.Length);
            if (!ReadFile(this.hFile, this.pBuffer, length, len, null) || len[0] != length) {
                this.raiseFileException("read");
            }
            com.ms.dll.DllLib.copy(this.pBuffer, buffer, 0, length);
        }
        /// <summary>
        /// Copies length bytes from startAt into the staging buffer and writes them at the current
        /// file pointer; writing fewer bytes than requested raises an error.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void write(sbyte[] buffer, int startAt, int length) {
            this.pBuffer = this.getBuffer(length);
            com.ms.dll.DllLib.copy(buffer, startAt, this.pBuffer, length);
            int[] len = new int[1];
            if (!WriteFile(this.hFile, this.pBuffer, length, len, null) || len[0] != length) {
                this.raiseFileException("write");
            }
        }
        /// <summary>
        /// Converts the optional security attributes to their helper form for CreateFileNative and
        /// copies the helper back afterwards; ReadFile and WriteFile below do the same with
        /// OVERLAPPED.
        /// </summary>
        [com.ms.vjsharp.cor.PInvokeHelperNameAttribute("CreateFile<PInvokeHelper>KERNEL32")]
        [com.ms.vjsharp.cor.JavaFlags(265)]
        [System.Diagnostics.DebuggerHidden]
        public static int CreateFile(string lpFileName, int dwDesiredAccess, int dwShareMode, com.ms.win32.SECURITY_ATTRIBUTES lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile) {
            com.ms.win32.SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper securityAttributes = null;
            if (lpSecurityAttributes != null) {
                securityAttributes = (com.ms.win32.SECURITY_ATTRIBUTES.SECURITY_ATTRIBUTESHelper)lpSecurityAttributes.getUrtStruct();
            }
            int handle = CreateFileNative(lpFileName, dwDesiredAccess, dwShareMode, securityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile);
            if (lpSecurityAttributes != null) {
                lpSecurityAttributes.copyToJavaStruct(securityAttributes);
            }
            return handle;
        }
        [System.Diagnostics.DebuggerHidden]
        [com.ms.vjsharp.cor.JavaFlags(265)]
        [com.ms.vjsharp.cor.PInvokeHelperNameAttribute("ReadFile<PInvokeHelper>KERNEL32")]
        public static bool ReadFile(int hFile, int pBuffer, int nNumberOfBytesToRead, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] lpNumberOfBytesRead, com.ms.win32.OVERLAPPED lpOverlapped) {
            com.ms.win32.OVERLAPPED.OVERLAPPEDHelper overlapped = null;
            if (lpOverlapped != null) {
                overlapped = (com.ms.win32.OVERLAPPED.OVERLAPPEDHelper)lpOverlapped.getUrtStruct();
            }
            bool result = ReadFileNative(hFile, pBuffer, nNumberOfBytesToRead, lpNumberOfBytesRead, overlapped);
            if (lpOverlapped != null) {
                lpOverlapped.copyToJavaStruct(overlapped);
            }
            return result;
        }
        [com.ms.vjsharp.cor.JavaFlags(265)]
        [System.Diagnostics.DebuggerHidden]
        [com.ms.vjsharp.cor.PInvokeHelperNameAttribute("WriteFile<PInvokeHelper>KERNEL32")]
        public static bool WriteFile(int hFile, int pBuffer, int nNumberOfBytesToWrite, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] int[] lpNumberOfBytesWritten, com.ms.win32.OVERLAPPED lpOverlapped) {
            com.ms.win32.OVERLAPPED.OVERLAPPEDHelper overlapped = null;
            if (lpOverlapped != null) {
                overlapped = (com.ms.win32.OVERLAPPED.OVERLAPPEDHelper)lpOverlapped.getUrtStruct();
            }
            bool result = WriteFileNative(hFile, pBuffer, nNumberOfBytesToWrite, lpNumberOfBytesWritten, overlapped);
            if (lpOverlapped != null) {
                lpOverlapped.copyToJavaStruct(overlapped);
            }
            return result;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
