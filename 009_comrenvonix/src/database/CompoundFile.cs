/*
 * Stores up to 32 named subfiles inside one host file, reached through a TransactingFile. The host
 * file starts with a 146-byte header, 1024 reserved bytes and a directory of 32 records of 226
 * bytes. After these come blocks appended at the end of the file, each a 152-byte header (its
 * index, its own offset, the next block's offset) followed by blockSize data bytes. Each directory
 * record keeps a subfile's length and its first and last block, so read and write walk a subfile's
 * chain from its first block and check every header on the way. Headers and records are immutable
 * objects, replaced in memory and rewritten on disk whenever a value changes. Read caches the last
 * loaded block per subfile in a ReadBuffer, which write invalidates.
 */
using System;
using System.Threading;
using com.ms.vjsharp.lang;
using com.renvonix.utils;

namespace com.renvonix.database
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/database/IDiagnostics;")]
	public sealed class CompoundFile : com.renvonix.database.IDiagnostics
	{
		/// <summary>
		/// Written into every header that writeFileHeader produces, so a writable open of a file
		/// with another version rewrites its header with this value.
		/// </summary>
		public const int VERSION = 2;
		/// <summary>
		/// Bounds the directory: createSubfile refuses a new subfile beyond this count, and the
		/// directory area is sized for exactly this many records.
		/// </summary>
		public const int MAX_SUBFILES = 32;
		public const int MAX_SUBFILE_NAME_LENGTH = 80;
		
		/// <summary>
		/// Passed to the DecayingReference that holds each subfile's cached ReadBuffer.
		/// </summary>
		private const int READ_BLOCK_TIMEOUT = 10000;
		/// <summary>
		/// Block size given to newly created files; an existing file keeps the size stored in its
		/// header.
		/// </summary>
		private const int BLOCK_SIZE = 10000;
		
		/// <summary>
		/// Bytes left zeroed between the file header and the directory; allocateReservedSpace
		/// writes the same count as a literal.
		/// </summary>
		private const int RESERVED_SPACE = 1024;
		
		/// <summary>
		/// With headers of 146 and records of 226 bytes, reserved space starts at 146 and the
		/// directory at 146 + 1024 = 1170. The first block starts at 1170 + 32 * 226 = 8402, which
		/// is also the length of a new file, so its first allocated block lands there.
		/// </summary>
		private static readonly int RESERVED_SPACE_AT = FileHeader.SIZEOF;
		private static readonly int DIRECTORY_AT = RESERVED_SPACE_AT + RESERVED_SPACE;
		private static readonly int FIRST_BLOCK_AT = DIRECTORY_AT + MAX_SUBFILES * SubfileRecord.SIZEOF;
		
		/// <summary>
		/// Process-wide tallies of disk accesses, bumped by the private read and write helpers and
		/// printed or zeroed by displayCounters and resetCounters.
		/// </summary>
		private static int readBlockCount = 0;
		private static int readBlockHeaderCount = 0;
		private static int readFileHeaderCount = 0;
		private static int writeBlockHeaderCount = 0;
		private static int writeFileHeaderCount = 0;
		private static int writeSubfileRecordCount = 0;
		
		/// <summary>
		/// Header version found when this object opened the file, read before a writable open
		/// rewrites the header with VERSION; the dump constructor sets VERSION instead.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly long originalVersion;
		
		/// <summary>
		/// All disk access goes through this file, and its current position is shared by every
		/// helper, so each helper seeks before it reads or writes.
		/// </summary>
		private readonly TransactingFile file;
		
		/// <summary>
		/// Indexed by subfile identifier: a subfile's identifier is its position here and also its
		/// directory slot.
		/// </summary>
		private Subfile[] subfiles = new Subfile[0];
		
		/// <summary>
		/// Parallel to subfiles: entry i is the latest record for subfiles[i], replaced by
		/// writeSubfileRecord whenever that subfile's length or blocks change.
		/// </summary>
		private SubfileRecord[] subfileRecords = new SubfileRecord[0];
		
		/// <summary>
		/// In-memory copy of the header. writeFileHeader copies blockSize and recoveryID from it,
		/// so it must be set before the first writeFileHeader call.
		/// </summary>
		private FileHeader fileHeader = null;
		
		//
		// Note: This class uses synchronization purposefully sparingly.  Historically, the caller had
		// also been assumed to synchronize calls. Because most objects that use subfile objects are no longer
		// synchronized, this class uses marginal
		// synchronization to assure correctness against race conditions within CompoundFile but not in calling
		// programs.
		//
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public CompoundFile(string fileName, int flags)
		{
			// Opens or creates the host file, runs recovery when it is writable, checks the header
			// length against the real file size and loads the directory; flags goes unchanged to
			// TransactingFile.
			com.renvonix.database.CompoundFile localThis = this;
			this.file = new TransactingFile(new java.io.File(fileName), flags);
			bool exists;
			long fileLength;
			short recoveryID;
			long calculatedLength;
			string message;
			sbyte[] record;
			int orig_length;
			int i;
			SubfileRecord subfileRecord;
			long subfileLength;
			
			// Existence must be known before open, so that the empty layout is written only for a
			// file that was not there.
			exists = file.exists();
			this.file.open();
			
			if (!exists)
			{
				// A new file holds only the header, reserved space and empty directory: 146 + 1024
				// + 32 * 226 = 8402 bytes.
				fileLength = FileHeader.SIZEOF + RESERVED_SPACE + MAX_SUBFILES * SubfileRecord.SIZEOF;
				// Set before writeFileHeader, which takes blockSize and recoveryID from the
				// current header.
				this.fileHeader = new FileHeader(VERSION, 0L, 0, BLOCK_SIZE, 0);
				localThis.writeFileHeader(fileLength, fileHeader.subfileCount);
				localThis.allocateReservedSpace();
				// Written right after the reserved space, so it zeroes the 32 directory slots
				// starting at 1170.
				this.file.write(new sbyte[MAX_SUBFILES * SubfileRecord.SIZEOF]);
			}
			
			// Read back in both cases, so a new file goes through the same checks as an existing
			// one.
			localThis.readFileHeader();
			this.originalVersion = fileHeader.version;
			
			// A stored block size of 0 is taken as 4096. On a writable file the header rewrite
			// below stores 4096; a read-only open keeps it in memory only.
			if (fileHeader.blockSize == 0)
			{
				this.fileHeader = new FileHeader(
					fileHeader.version,
					fileHeader.fileLength,
					fileHeader.subfileCount,
					4096,			// blockSize
					fileHeader.recoveryID);
			}
			
			if (!this.isReadOnly())
			{
				// The recovery ID stored in the header goes to the transacting file's recover, and
				// the ID it returns replaces it in the rewritten header.
				recoveryID = this.file.recover(fileHeader.recoveryID);
				this.fileHeader = new FileHeader(
					VERSION,
					fileHeader.fileLength,
					fileHeader.subfileCount,
					fileHeader.blockSize,
					recoveryID);
				// After recovery the header length is reset to the real size of the file, and the
				// rewritten header is flushed before the directory is read.
				localThis.writeFileHeader(this.file.size(), fileHeader.subfileCount);
				this.file.flush();
			}
				
			// For a writable file the rewrite above has just set the header length to this size.
			calculatedLength = this.file.size();
			message = new java.lang.StringBuffer().append("CompoundFile: length of file ").append(fileName).append(
				" (").append(calculatedLength).append(") inconsistent with file header (").
				append(fileHeader.fileLength).append(")").ToString();
			
			// A header that claims more bytes than exist is fatal; a header length shorter than
			// the real size only raises a warning through ApplicationContext.advise.
			if (fileHeader.fileLength > calculatedLength)
				throw  new java.lang.Exception(new java.lang.StringBuffer().append("ERROR ").append(message).ToString());
			
			if (fileHeader.fileLength != calculatedLength)
				com.renvonix.utils.ApplicationContext.advise(new java.lang.StringBuffer().append("WARNING ").append(message).ToString());
			
			// Same offset as DIRECTORY_AT, 146 + 1024 = 1170; records are then read back to back,
			// one for each counted subfile.
			this.file.seek(FileHeader.SIZEOF + RESERVED_SPACE);
			
			record = new sbyte[SubfileRecord.SIZEOF];
			this.subfiles = new Subfile[fileHeader.subfileCount];
			this.subfileRecords = new SubfileRecord[fileHeader.subfileCount];
			
			// Errors for all subfiles are gathered into one message. A message longer than
			// orig_length means at least one error was added, which also decides when a comma
			// separator is needed.
			message = "ERROR CompoundFile: ";
			
			orig_length = message.Length;
			
			for (i = 0; i < fileHeader.subfileCount; i++)
			{
				this.file.read(record);
				
				subfileRecord = new SubfileRecord(record);
				// Reported in the message as the end of the subfile's last block, header included.
				subfileLength = subfileRecord.lastBlockAt + BlockHeader.SIZEOF + fileHeader.blockSize;
				
				// A last block whose data would end past the header length is recorded, but
				// loading continues so every bad subfile is named before the single throw.
				// Example: blockSize 10000, lastBlockAt 20000 and file length 25000 give 30000 >
				// 25000.
				if (subfileRecord.lastBlockAt + fileHeader.blockSize > fileHeader.fileLength)
				{
				  if (message.Length > orig_length)
					message = new java.lang.StringBuffer().append(message).append(", ").ToString();
					
				  message = new java.lang.StringBuffer().append(message).append("subfile ").append(subfileRecord.name).
					append(" length (").append(subfileLength).append(") extends beyond file length (").
					append(fileHeader.fileLength).append(")").ToString();
				}
				
				// The identifier i ties the Subfile to slot i of both arrays and of the on-disk
				// directory.
				this.subfiles[i] = new Subfile(this, subfileRecord.name, i);
				this.subfileRecords[i] = subfileRecord;
			}
			
			if (message.Length > orig_length)
			throw new java.lang.Exception(message);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public CompoundFile(string fileName)
		{
			com.renvonix.database.CompoundFile localThis = this;
			this.file = new TransactingFile(new java.io.File(fileName), 1);
			
			// This constructor opens an existing file read-only for a dump: it reads the header and
			// the directory, so subfiles are found by name, and checks nothing.
			if (!this.file.exists())
				throw new java.lang.Exception(new java.lang.StringBuffer().append("File does not exist: ").append(this.file).ToString());
			
			this.originalVersion = VERSION;
			
			this.file.open();
			localThis.readFileHeader();
			// A stored block size of 0 stays 0 here; dump substitutes 4096 after printing it.
			this.file.seek(DIRECTORY_AT);
			sbyte[] record = new sbyte[SubfileRecord.SIZEOF];
			this.subfiles = new Subfile[fileHeader.subfileCount];
			this.subfileRecords = new SubfileRecord[fileHeader.subfileCount];
			for (int i = 0; i < fileHeader.subfileCount; i++)
			{
				this.file.read(record);
				this.subfileRecords[i] = new SubfileRecord(record);
				this.subfiles[i] = new Subfile(this, subfileRecords[i].name, i);
			}
		}
		
		/// <summary>
		/// Prints the six static access tallies, which accumulate across all CompoundFile instances
		/// until resetCounters zeroes them.
		/// </summary>
		public static void displayCounters()
		{
			java.lang.System.@out.println(new java.lang.StringBuffer().append("readBlockCount = ").append(
				com.renvonix.database.CompoundFile.readBlockCount).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("readBlockHeaderCount = ").append(
				com.renvonix.database.CompoundFile.readBlockHeaderCount).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("readFileHeaderCount = ").append(
				com.renvonix.database.CompoundFile.readFileHeaderCount).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("writeBlockHeaderCount = ").append(
				com.renvonix.database.CompoundFile.writeBlockHeaderCount).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("writeFileHeaderCount = ").append(
				com.renvonix.database.CompoundFile.writeFileHeaderCount).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("writeSubfileRecordCount = ").append(
				com.renvonix.database.CompoundFile.writeSubfileRecordCount).ToString());
		}
		
		/// <summary>
		/// Self-test: opens a file at a fixed path and creates 10 subfiles. For each subfile it
		/// appends 1000 buffers of 123 bytes holding 0..122, then reads them back twice and throws
		/// on any byte that differs.
		/// </summary>
		public static void main(string[] arguments)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
			java.io.PrintStream @out = java.lang.System.@out;
			com.renvonix.utils.ApplicationContext.initializeClass(new com.renvonix.utils.ProblemReporter(), false);
			try
			{
				string fileName = "c:\\alibredb\\CompoundFile.test";
				bool write = true;
				int subfileCount = 10;
				int writeCount = 123;
				int loopCount = 1000;
				int displayCount = 41;
				int displayLevel = 0;
				com.renvonix.database.Subfile[] subfiles;
				com.renvonix.database.CompoundFile compoundFile;
				int i;
				int j;
				long l;
				sbyte[] buffer;
				int k;
				try
				{
					// createSubfile returns an existing subfile of the same name, so a rerun on an
					// existing test file reuses the 10 subfiles and the writes start again at
					// offset 0.
					compoundFile = new com.renvonix.database.CompoundFile(fileName, 0);
					subfiles = new com.renvonix.database.Subfile[subfileCount];
					for (i = 0; i < subfiles.Length; i++)
					{
						string subfileName;
						
						subfileName = new java.lang.StringBuffer().append("Subfile ").append(i).ToString();
						@out.print(new java.lang.StringBuffer().append("Creating subfile ").append(subfileName).append(
							"          \r").ToString());
						subfiles[i] = compoundFile.createSubfile(subfileName);
					}
					for (i = 0; write && i < subfiles.Length; i++)
					{
						l = 0L;
						for (j = 0; j < loopCount; j++)
						{
							buffer = new sbyte[writeCount];
							for (k = 0; k < buffer.Length; k++)
								buffer[k] = (sbyte) k;
							@out.print(new java.lang.StringBuffer().append("Writing buffer, subfile = ").
								append(i).append(", count = ").append(j).append("         \r").ToString());
							// Offsets advance by 123 per call, so with 10000-byte blocks a buffer
							// now and then straddles a block boundary. For example, the 82nd
							// buffer covers bytes 9963 to 10085 and crosses into block 1.
							subfiles[i].write(l, buffer);
							l += buffer.Length;
						}
					}
					for (i = 0; i < subfiles.Length; i++)
					{
						l = 0L;
						for (j = 0; j < loopCount; j++)
						{
							// displayLevel is compared before it is incremented, so the 3-second
							// pause comes on every 42nd read, when it was 41, and the counter
							// restarts at 0. The count carries over between passes.
							if (displayLevel++ == displayCount)
							{
								try
								{
									java.lang.Thread.sleep(3000L);
								}
								catch (System.Exception timeout)
								{
								}
								displayLevel = 0;
							}
							
							buffer = new sbyte[writeCount];
							@out.print(new java.lang.StringBuffer().append("Reading buffer forward, subfile = ").append(
								i).append(", count = ").append(j).append("          \r").ToString());
							subfiles[i].read(l, buffer);
							for (k = 0; k < buffer.Length; k++)
							{
								if (buffer[k] != (sbyte) k)
									throw new java.lang.Exception("Data corruption");
							}
							l += buffer.Length;
						}
					}
					// Although j counts down, l still starts at 0 and grows, so this pass reads
					// the same offsets in the same order as the forward pass.
					for (i = 0; i < subfiles.Length; i++)
					{
						l = 0L;
						for (j = loopCount - 1; j >= 0; j--)
						{
							if (displayLevel++ == displayCount)
							{
								try
								{
									java.lang.Thread.sleep(3000L);
								}
								catch (System.Exception timeout)
								{
								}
								
								displayLevel = 0;
							}
							
							buffer = new sbyte[writeCount];
							@out.print(new java.lang.StringBuffer().append("Reading buffer backward, subfile = ").
								append(i).append(", count = ").append(j).append("          \r").ToString());
							subfiles[i].read(l, buffer);
							for (k = 0; k < buffer.Length; k++)
							{
								if (buffer[k] != (sbyte) k)
									throw new java.lang.Exception("Data corruption");
							}
							
							l += buffer.Length;
						}
					}
					compoundFile.close();
				}
				catch (System.Exception throwable)
				{
					// Any failure, a data-corruption throw included, ends the test with only its
					// message printed; ApplicationContext.terminate runs either way.
					@out.println(throwable.Message);
				}
			}
			finally
			{
				com.renvonix.utils.ApplicationContext.terminate();
			}
			com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
			return ;
		}
		
		/// <summary>
		/// Zeroes the six tallies shown by displayCounters.
		/// </summary>
		public static void resetCounters()
		{
			com.renvonix.database.CompoundFile.readBlockCount = 0;
			com.renvonix.database.CompoundFile.readBlockHeaderCount = 0;
			com.renvonix.database.CompoundFile.readFileHeaderCount = 0;
			com.renvonix.database.CompoundFile.writeBlockHeaderCount = 0;
			com.renvonix.database.CompoundFile.writeFileHeaderCount = 0;
			com.renvonix.database.CompoundFile.writeSubfileRecordCount = 0;
		}
		
		/// <summary>
		/// Prints the file name, real length and freshly re-read header values, with a warning when
		/// the stored length differs from the real one. Rereading replaces the in-memory header,
		/// and a stored block size of 0 is then replaced in memory by 4096; the directory is not
		/// printed.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public void dump()
		{
			com.renvonix.database.CompoundFile localThis = this;
			java.lang.System.@out.println("=======================================================");
			java.lang.System.@out.println("Compound File");
			java.lang.System.@out.println("=======================================================");
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Filename: ").append(this.file).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("File length: ").append(this.file.size()).
				ToString());
			localThis.readFileHeader();
			java.lang.System.@out.println("File header contents:");
			java.lang.System.@out.println(new java.lang.StringBuffer().append("  version             = ").append(
				fileHeader.version).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("  file length         = ").append(
				fileHeader.fileLength).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("  subfile count       = ").append(
				fileHeader.subfileCount).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("  block size          = ").append(
				fileHeader.blockSize).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("  reserved1           = ").append(
				fileHeader.reserved1).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("  reserved2           = ").append(
				fileHeader.reserved2).ToString());
			if (this.file.size() != fileHeader.fileLength)
				java.lang.System.@out.println(new java.lang.StringBuffer().append("  WARNING: file header file length (").append(fileHeader.fileLength).append(") not equal to actual file length (").append(this.file.size()).append(")").ToString());
			if (fileHeader.blockSize == 0)
			{
				java.lang.System.@out.println("  ADVISORY: file header block size 0, assuming 4096");
				this.fileHeader = new FileHeader(fileHeader.version, fileHeader.fileLength, fileHeader.subfileCount, 4096, fileHeader.recoveryID);
			}
		}
		
		/// <summary>
		/// Exceptions from closing are swallowed, so a failed close is not reported to the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void close()
		{
			try
			{
				this.file.close();
			}
			catch (System.Exception throwable)
			{
			}
		}
		
		/// <summary>
		/// Returns the existing subfile whose name matches ignoring case. Otherwise it appends a
		/// new one in the next directory slot, writes an empty record for it and raises the
		/// header's subfile count.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public Subfile createSubfile(string name)
		{
			com.renvonix.database.CompoundFile localThis = this;
			int i;
			for (i = 0; i < subfiles.Length; i++)
			{
				if (string.Equals(subfiles[i].name, name, StringComparison.OrdinalIgnoreCase))
					return subfiles[i];
			}

			// Only reached for a new name: once 32 subfiles exist, any new name throws while
			// existing names are still returned.
			if (subfiles.Length >= MAX_SUBFILES)
				throw new java.lang.Exception("CompoundFile.createSubfile: cannot create subfile, maximum number of subfiles already exist");
			
			int length = subfiles.Length;
			// The identifier is the new subfile's position, so the first subfile gets 0 and
			// directory slot 1170 + 0 * 226.
			Subfile newSubfile = new Subfile(this, name, length);
			
			// Both arrays grow by copying into arrays one longer; the new record slot stays null
			// until writeSubfileRecord fills it.
			Subfile[] newSubfiles = new Subfile[length + 1];
			Array.Copy(subfiles, 0, newSubfiles, 0, length);
			subfiles = newSubfiles;
			
			subfiles[length] = newSubfile;

			SubfileRecord[] newSubfileRecords = new SubfileRecord[length + 1];
			Array.Copy(subfileRecords, 0, newSubfileRecords, 0, length);
			subfileRecords = newSubfileRecords;

			// Must come after subfiles holds newSubfile, because writeSubfileRecord finds the
			// in-memory slot to update by searching subfiles for this object. Length 0 and block
			// offsets 0 mark a subfile with no blocks yet.
			localThis.writeSubfileRecord(newSubfile, 0L, 0L, 0L);
			// The count written is the new array length, keeping the header count equal to the
			// number of directory records loaded on the next open.
			localThis.writeFileHeader(fileHeader.fileLength, subfiles.Length);

			return newSubfile;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public bool backup(IBackupArchive archive)
		{
			return this.file.backup(archive);
		}
		
		/// <summary>
		/// beginTransaction, endTransaction and flush only forward to the transacting file while
		/// holding this object's lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void beginTransaction()
		{
			this.file.beginTransaction();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void endTransaction()
		{
			this.file.endTransaction();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void flush()
		{
			this.file.flush();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public bool isReadOnly()
		{
			return this.file.isReadOnly();
		}
		
		/// <summary>
		/// Reads the cached record, so it reflects the latest write without touching the disk.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public long length(Subfile subfile)
		{
			return this.subfileRecords[subfile.identifier].length;
		}
		
		/// <summary>
		/// Copies dataBuffer.Length bytes starting at position and returns that count, or returns
		/// -1 without reading when the range runs past the subfile's end. The bytes come from the
		/// block holding position and at most the next one, so the buffer must fit in the rest of
		/// that block plus one full block.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public int read(Subfile subfile, long position, sbyte[] dataBuffer)
		{
			com.renvonix.database.CompoundFile localThis = this;
			//
			// Locate the record for the given subfile
			//			
			SubfileRecord record = this.subfileRecords[subfile.identifier];
			
			//
			// If the requested data is beyond the end of the subfile return -1
			//
			if (position + dataBuffer.Length > record.length)
				return -1;
			
			//
			// It is assumed that this member function is called sequentially, to
			// reading or writing of smaller units than a block can be the greatest
			// factor in the overall performance of compound file operation.
			// The variables below will be synchronized with requested read operations
			// and only changed when required (for example, when readBlockHeader
			// is called to synchronize a new block, when read is called when either
			// the position or the subfile has changed).
			//
			// NOTE - it is *assumed* that individual subfiles will be only
			// read or written by a single thread at once (as per the current
			// Renvonix architecture)
			//
			long blockAt = record.firstBlockAt;
			// A position on a block boundary belongs to the block before it. With blockSize 10000,
			// positions 0 and 10000 both give index 0 while 10001 gives index 1, matching write,
			// which fills a block completely before linking the next.
			long index = position == 0 ? 0 : (position - 1) / fileHeader.blockSize;
			
			//
			// Get the read buffer cached with the subfile record
			//
			
			ReadBuffer readBuffer = record.getReadBuffer(fileHeader.blockSize);

			// The cached block is reused only when it is still valid and holds exactly the needed
			// index, which is the common case for sequential reads.
			if (!readBuffer.isValid() || readBuffer.header.index != index)
			{
				//
				// In case the buffer is invalid because of a timeout
				// or because the file has been written to, we can still
				// check whether we need to synchronize by skipping forward
				// blocks to get to the desired buffer.  
				//
				long syncIndex = 0L;
				
				// A valid buffer behind the target lets the walk start at the block after it. A
				// buffer ahead of the target, or an invalid one, restarts the walk from index 0 at
				// firstBlockAt.
				if (readBuffer.isValid() && readBuffer.header.index < index)
				{
					syncIndex = readBuffer.header.index + 1;
					
					blockAt = readBuffer.header.nextBlockAt;
				}
				
				for (long i = syncIndex; i <= index; i++)
				{
					//
					// Reached the end of the valid blocks before reaching the end
					// of the data buffer - must have been corrupted
					//
					if (blockAt == 0L)
						throw new java.lang.Exception("CompoundFile.read: corrupt file detected (read 1)");

					//
					// Read the next block header			
					//
					BlockHeader blockHeader = localThis.readBlockHeader(blockAt);
					
					// Every header on the chain must carry the index expected at this step and its
					// own offset; either mismatch means the chain is broken and the read aborts.
					if (blockHeader.index != i || blockHeader.offset != blockAt)
						throw new java.lang.Exception(new java.lang.StringBuffer().append("CompoundFile.read: corrupt file detected (read 2) offset=").append(blockAt).ToString());
					
					blockAt = blockHeader.nextBlockAt;
					
					// Only the target block's data is loaded; blocks before it are visited just
					// for their nextBlockAt links.
					if (i == index)
					{
						readBuffer.setHeader(blockHeader);
						localThis.readBlock(readBuffer);
					}
				}
			}
			
			// Offset within the block, with a boundary mapped to the end of the previous block.
			// Example: blockSize 10000 and position 20000 give index 1, relativeBlockAt 10000 and
			// bytesLeft 0, so all bytes come from the next block; position 20050 gives index 2,
			// relativeBlockAt 50 and 9950 bytes left.
			int relativeBlockAt = (int) (position % fileHeader.blockSize);
			
			if (relativeBlockAt == 0 && position > 0)
				relativeBlockAt = fileHeader.blockSize;
			
			int bytesLeft = fileHeader.blockSize - relativeBlockAt;
			
			// Splits the request between the current block and the next; for example, 123 bytes at
			// relativeBlockAt 9950 give 50 now and 73 from the next block.
			int fromCurrentBlock = bytesLeft >= dataBuffer.Length ? dataBuffer.Length : bytesLeft;
			int fromNextBlock = dataBuffer.Length - fromCurrentBlock;
			
			if (fromCurrentBlock > 0)
			{
				for (int i = 0, j = relativeBlockAt; i < fromCurrentBlock; i++, j++)
					dataBuffer[i]= readBuffer.block[j];
			}
			if (fromNextBlock > 0)
			{
				// The range check against record.length has already passed, so a missing next
				// block here means the chain is shorter than the length claims.
				if (readBuffer.header.nextBlockAt == 0L)
					throw new java.lang.Exception("CompoundFile.read: corrupt file detected (read 3)");
				
				BlockHeader blockHeader = localThis.readBlockHeader(readBuffer.header.nextBlockAt);
				
				if (blockHeader.index != index + 1 || blockHeader.offset != readBuffer.header.nextBlockAt)
					throw new java.lang.Exception(new java.lang.StringBuffer().append("CompoundFile.read: corrupt file detected (read 4) offset=").append(readBuffer.header.nextBlockAt).ToString());
				
				// The next block replaces the cached one, so a following sequential read that
				// starts in it hits the cache instead of walking the chain.
				readBuffer.setHeader(blockHeader);
				localThis.readBlock(readBuffer);
				
				int k = fromCurrentBlock;
				
				for (int i = 0; i < fromNextBlock; i++)
					dataBuffer[k++] = readBuffer.block[i];
			}
			
			return dataBuffer.Length;
		}
		
		/// <summary>
		/// Writes dataBuffer at position, which may be anywhere up to the current length,
		/// overwriting existing bytes and extending the subfile when the data runs past its end. It
		/// finds the block holding position, or creates the first block of an empty subfile. It
		/// then writes into that block and at most one more, allocating and linking a new block
		/// when none follows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public void write(Subfile subfile, long position, sbyte[] dataBuffer)
		{
			com.renvonix.database.CompoundFile localThis = this;
			//
			// Locate the record for the given subfile and invalidate
			// the current read buffer (since the underlying file is
			// being changed)
			//
			SubfileRecord record = this.subfileRecords[subfile.identifier];
			
			// Done before any check, so a cached block read before this call is never served
			// afterwards, even if the write then throws.
			record.invalidateReadBuffer();
			
			//
			// The requested position must not lie beyond the end of the subfile
			//
			if (position > record.length)
				throw new java.lang.Exception("CompundFile.write: attempt to seek beyond file length");
				
			// Capping the buffer at one block size means it touches at most two blocks, which the
			// split below relies on.
			if (dataBuffer.Length > fileHeader.blockSize)
				throw new java.lang.Exception("CompundFile.write: buffer exceeds maximum length");
			
			//
			// If the requested position is mid-file, retrieve the appropriate
			// block header and locate the file pointer.  If the requested
			// position is at the end of the file, the new data can be
			// appended to the current last block or to the beginning of
			// a new block, depending upon whether the current data will fit
			// within the appended data.
			//
			BlockHeader blockHeader = null;
			
			//
			// Note: this computation of the block index is redundanly repeated within
			// the logic blocks below; this is in part to avoid actually keeping track
			// of the block index in the subfile and block header records, in terms of
			// both storage and garbage collection overhead.
			//
			long index = 0;
			
			// An append to a subfile that has blocks needs only its last block, read directly from
			// lastBlockAt instead of walking the chain; its index must match the one computed from
			// position.
			if (position == record.length && record.lastBlockAt != 0L)
			{
				blockHeader = localThis.readBlockHeader(record.lastBlockAt);
				
				index = position == 0 ? 0 : (position - 1) / fileHeader.blockSize;
				
				if (blockHeader.index != index || blockHeader.offset != record.lastBlockAt)
					throw new java.lang.Exception("CompoundFile.write: corrupt file detected (write 1)");
			}
			else if (record.firstBlockAt == 0L)
			{
				//
				// Allocate first block
				//
				blockHeader = localThis.allocateBlock(index);

				// A subfile without blocks has length 0, so position is 0 and index keeps its
				// initial 0. The record variable now holds the new record, so firstBlockAt in the
				// final update names this block; the length stays 0 until then.
				record = localThis.writeSubfileRecord(subfile, 0L, blockHeader.offset, blockHeader.offset);
			}
			else
			{
				// A mid-file write walks the chain from the first block to the one holding
				// position, checking each header as read does; blockHeader ends as the block with
				// the computed index.
				long blockAt = record.firstBlockAt;

				index = position == 0 ? 0 : (position - 1) / fileHeader.blockSize;

				for (long i = 0; i <= index; i++)
				{
					//
					// Reached the end of the valid blocks before reaching
					// the end of the data buffer - must have been corrupted
					//
					if (blockAt == 0L)
						throw new java.lang.Exception("CompoundFile.write: corrupt file detected (write 2)");
				
					blockHeader = localThis.readBlockHeader(blockAt);
					
					if (blockHeader.index != i || blockHeader.offset != blockAt)
						throw new java.lang.Exception("CompoundFile.write: corrupt file detected (write 3)");
				
					blockAt = blockHeader.nextBlockAt;
				}
			}
			
			// Same boundary rule as read: after position 0, relativeBlockAt runs from 1 to
			// blockSize, so a write exactly at the end of a full block puts all its bytes in the
			// next block.
			int relativeBlockAt = (int) (position % fileHeader.blockSize);

			if (relativeBlockAt == 0 && position > 0)
				relativeBlockAt = fileHeader.blockSize;
			
			int bytesLeft = fileHeader.blockSize - relativeBlockAt;
			
			int fromCurrentBlock = java.lang.Math.min(bytesLeft, dataBuffer.Length);
			int fromNextBlock = dataBuffer.Length - fromCurrentBlock;
			
			if (fromCurrentBlock > 0)
			{
				// Skips the block header to reach the byte for position; for example, a block at
				// 8402 with relativeBlockAt 50 gives 8402 + 152 + 50 = 8604.
				file.seek(blockHeader.offset + BlockHeader.SIZEOF + relativeBlockAt);
				file.write(dataBuffer, 0, fromCurrentBlock);
			}
			if (fromNextBlock > 0)
			{
				// An existing next block is only overwritten, after its header is checked to be
				// the next one in sequence.
				if (blockHeader.nextBlockAt != 0L)
				{
					// No seek follows in this branch: the write below uses the file position where
					// readBlockHeader finished reading this header.
					BlockHeader nextBlockHeader = localThis.readBlockHeader(blockHeader.nextBlockAt);
					
					if (nextBlockHeader.index != index + 1 || nextBlockHeader.offset != blockHeader.nextBlockAt)
						throw new java.lang.Exception("CompoundFile.write: corrupt file detected (write 4)");
					
					blockHeader = nextBlockHeader;
				}
				else
				{
					// The new block goes at the current end of the file with index + 1 and no
					// successor; allocateBlock also grows the header length.
					BlockHeader nextBlockHeader = localThis.allocateBlock(index + 1);
					
					// The current block's header is rebuilt with the new offset as its nextBlockAt
					// and rewritten, linking the new block into the chain.
					blockHeader = new BlockHeader(blockHeader.index, blockHeader.offset, nextBlockHeader.offset);
					
					localThis.writeBlockHeader(blockHeader);
					
					blockHeader = nextBlockHeader;
					
					// Writing the header moved the file position, so the code seeks to the new
					// block's data area.
					file.seek(nextBlockHeader.offset + BlockHeader.SIZEOF);
				}
				
				file.write(dataBuffer, fromCurrentBlock, fromNextBlock);
			}

			// The record is rewritten only when the subfile grows, with lastBlockAt set to the
			// block that received the final byte. Example: at length 9950, 123 bytes written at
			// 9950 give length 10073 and lastBlockAt at the newly allocated block of index 1.
			if (position + dataBuffer.Length > record.length)
				localThis.writeSubfileRecord(subfile, position + dataBuffer.Length, record.firstBlockAt, blockHeader.offset);
		}
		
		/// <summary>
		/// Appends a block at the offset given by the header's file length: a header with no
		/// successor followed by blockSize zero bytes. The header length then grows by 152 +
		/// blockSize, for example 10152 bytes for 10000-byte blocks. The caller must link the
		/// returned header's offset into a chain.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private BlockHeader allocateBlock(long index)
		{
			com.renvonix.database.CompoundFile localThis = this;
			BlockHeader blockHeader = new BlockHeader(index, fileHeader.fileLength, 0L);
			
			this.file.seek(blockHeader.offset);
			this.file.write(blockHeader.toByteArray());
			this.file.write(new sbyte[fileHeader.blockSize]);
			long length = fileHeader.fileLength + BlockHeader.SIZEOF + fileHeader.blockSize;
			localThis.writeFileHeader(length, fileHeader.subfileCount);
			
			return blockHeader;
		}
		
		/// <summary>
		/// Zero-fills the 1024 bytes right after the file header.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private void allocateReservedSpace()
		{
			this.file.seek(FileHeader.SIZEOF);
			this.file.write(new sbyte[1024]);
		}
		
		/// <summary>
		/// Loads the data of the block named by readBuffer.header into readBuffer.block, so
		/// setHeader must come first; the buffer's length, set from the block size, decides how
		/// much is read.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private void readBlock(ReadBuffer readBuffer)
		{
			readBlockCount++;
			this.file.seek(readBuffer.header.offset + BlockHeader.SIZEOF);
			this.file.read(readBuffer.block);
		}
		
		/// <summary>
		/// Reads the 152 bytes at offset and parses them without checking them; callers compare the
		/// parsed index and offset with what they expect.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private BlockHeader readBlockHeader(long offset)
		{
			readBlockHeaderCount++;
			
			sbyte[] buffer = new sbyte[BlockHeader.SIZEOF];
			
			this.file.seek(offset);
			this.file.read(buffer);

			return new BlockHeader(buffer);
		}
		
		/// <summary>
		/// Replaces the in-memory header with the one stored at offset 0.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private void readFileHeader()
		{
			readFileHeaderCount++;
			
			sbyte[] buffer = new sbyte[FileHeader.SIZEOF];
			
			this.file.seek(0L);
			this.file.read(buffer);
			
			this.fileHeader = new FileHeader(buffer);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private void writeBlockHeader(BlockHeader header)
		{
			writeBlockHeaderCount++;
			
			this.file.seek(header.offset);
			this.file.write(header.toByteArray());
		}
		
		/// <summary>
		/// Builds a header from VERSION, the given length and count, and the current header's block
		/// size and recovery ID, writes it at offset 0 and keeps it as the in-memory copy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private void writeFileHeader(long fileLength, int subfileCount)
		{
			writeFileHeaderCount++;
			
			this.fileHeader
				= new FileHeader(VERSION, fileLength, subfileCount, fileHeader.blockSize, fileHeader.recoveryID);
			
			this.file.seek(0L);
			this.file.write(this.fileHeader.toByteArray());
		}
		
		/// <summary>
		/// Writes a fresh record into the subfile's directory slot at 1170 + identifier * 226 (slot
		/// 3 is at 1848) and stores it in subfileRecords where subfiles holds this same object. The
		/// new record has no cached ReadBuffer, so replacing it also drops the subfile's read
		/// cache.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private SubfileRecord writeSubfileRecord(Subfile subfile, long length, long firstBlockAt, long lastBlockAt)
		{
			writeSubfileRecordCount++;
			
			SubfileRecord record = new SubfileRecord(subfile.name, length, firstBlockAt, lastBlockAt);

			this.file.seek(DIRECTORY_AT + subfile.identifier * SubfileRecord.SIZEOF);

			sbyte[] bytes = record.toByteArray();

			this.file.write(bytes);
			
			for (int i = 0; i < subfiles.Length; i++)
			{
				if (subfiles[i] == subfile)
				{
					subfileRecords[i] = record;
					break;
				}
			}
			
			return record;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Fixed 146-byte file header. The byte constructor reads the fields in the order serialize
		/// writes them, so the two must change together. If longs take 8 bytes and shorts 2, the
		/// fields fill 38 bytes, and 38 + RESERVED 108 = 146.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class FileHeader : com.renvonix.database.Record
		{
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public const int RESERVED = 108;
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public new const int SIZEOF = 146;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long version;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long fileLength;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int subfileCount;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int blockSize;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long reserved1;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long reserved2;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly short recoveryID;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public FileHeader(long version, long fileLength, int subfileCount, int blockSize, short recoveryID)
				: base(146)
			{
				this.version = version;
				this.fileLength = fileLength;
				this.subfileCount = subfileCount;
				this.blockSize = blockSize;
				this.reserved1 = this.reserved2 = 0L;
				this.recoveryID = recoveryID;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public FileHeader(sbyte[] buffer)
				: base(146, buffer)
			{
				this.version = this.readLong();
				this.fileLength = this.readLong();
				// The count and block size travel through readShort and writeShort; the default
				// BLOCK_SIZE of 10000 goes through the same path.
				this.subfileCount = this.readShort();
				this.blockSize = this.readShort();
				this.reserved1 = this.readLong();
				this.reserved2 = this.readLong();
				this.recoveryID = this.readShort();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void serialize()
			{
				this.writeLong(this.version);
				this.writeLong(this.fileLength);
				this.writeShort(this.subfileCount);
				this.writeShort(this.blockSize);
				this.writeLong(this.reserved1);
				this.writeLong(this.reserved2);
				this.writeShort(this.recoveryID);
			}
		}

		/// <summary>
		/// Directory entry: name, length in bytes, and the offsets of the first and last blocks (0
		/// when the subfile has none), plus four reserved longs. Its serialize order must match the
		/// byte constructor. The cached ReadBuffer it also holds is not written.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class SubfileRecord : com.renvonix.database.Record
		{
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public const int RESERVED = 88;
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public new const int SIZEOF = 226;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly string name;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long length;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long firstBlockAt;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long lastBlockAt;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long reserved1;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long reserved2;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long reserved3;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long reserved4;
			
			private DecayingReference readBufferReference;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public SubfileRecord(string name, long length, long firstBlockAt, long lastBlockAt)
				: base(226)
			{
				this.name = name;
				this.length = length;
				this.firstBlockAt = firstBlockAt;
				this.lastBlockAt = lastBlockAt;
				this.reserved1 = this.reserved2 = this.reserved3 = this.reserved4 = 0L;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public SubfileRecord(sbyte[] buffer)
				: base(226, buffer)
			{
				this.name = this.readString();
				this.length = this.readLong();
				this.firstBlockAt = this.readLong();
				this.lastBlockAt = this.readLong();
				this.reserved1 = this.readLong();
				this.reserved2 = this.readLong();
				this.reserved3 = this.readLong();
				this.reserved4 = this.readLong();
			}
			
			/// <summary>
			/// Returns the cached buffer while the DecayingReference still yields it. Otherwise it
			/// makes a new, invalid buffer of blockSize bytes and wraps that instead, so callers
			/// check isValid before using its contents.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public virtual ReadBuffer getReadBuffer(int blockSize)
			{
				ReadBuffer readBuffer = readBufferReference != null ? (ReadBuffer) readBufferReference.getReferent() : null;
				
				if (readBuffer == null)
				{
					readBuffer = new ReadBuffer(blockSize);
					
					readBufferReference = new DecayingReference(readBuffer, READ_BLOCK_TIMEOUT);
				}
				
				return readBuffer;
			}
			
			/// <summary>
			/// Only an existing buffer needs marking; when none is cached, the next getReadBuffer
			/// returns a new invalid one anyway.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public virtual void invalidateReadBuffer()
			{
				ReadBuffer readBuffer = readBufferReference != null ? (ReadBuffer) readBufferReference.getReferent() : null;
				
				if (readBuffer != null)
					readBuffer.invalidate();
			}

			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void serialize()
			{
				this.writeString(this.name);
				this.writeLong(this.length);
				this.writeLong(this.firstBlockAt);
				this.writeLong(this.lastBlockAt);
				this.writeLong(this.reserved1);
				this.writeLong(this.reserved2);
				this.writeLong(this.reserved3);
				this.writeLong(this.reserved4);
			}
		}
		
		/// <summary>
		/// One block's data plus the header it came from; a new buffer starts invalid, and it is
		/// valid from setHeader until invalidate.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class ReadBuffer
		{
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public BlockHeader header;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly sbyte[] block;
			private bool valid = false;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ReadBuffer(int blockSize)
			{
				this.block = new sbyte[blockSize];
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public virtual void invalidate()
			{
				this.valid = false;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public virtual bool isValid()
			{
				return this.valid;
			}
			
			/// <summary>
			/// Marks the buffer valid; read calls readBlock right after, so block then holds this
			/// header's data.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public virtual void setHeader(BlockHeader header)
			{
				this.header = header;
				this.valid = true;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Header in front of each block: its position in the subfile's chain counting from 0, its
		/// own file offset, which read and write compare with where it was found, and the next
		/// block's offset, or 0 for the last block. If longs take 8 bytes, the fields fill 24
		/// bytes, and 24 + RESERVED 128 = 152.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class BlockHeader : com.renvonix.database.Record
		{
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public const int RESERVED = 128;
			[com.ms.vjsharp.cor.JavaFlags(24)]
			public new const int SIZEOF = 152;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long index;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long offset;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly long nextBlockAt;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public BlockHeader(long index, long offset, long nextBlockAt)
				: base(152)
			{
				this.index = index;
				this.offset = offset;
				this.nextBlockAt = nextBlockAt;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public BlockHeader(sbyte[] buffer)
				: base(152, buffer)
			{
				this.index = this.readLong();
				this.offset = this.readLong();
				this.nextBlockAt = this.readLong();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void serialize()
			{
				this.writeLong(this.index);
				this.writeLong(this.offset);
				this.writeLong(this.nextBlockAt);
			}
		}
	}
}
