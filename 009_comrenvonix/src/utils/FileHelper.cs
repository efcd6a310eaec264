/*
 * Static helpers for file-system work: copying, moving and deleting directory trees, moving bytes
 * between files, Java streams, COM IStreams and memory, Adler-32 and MD5 checksums, and binary
 * serialization of objects to and from files. The serialization pair is built to match, since
 * writeObjectToFile returns the first eight bytes of the MD5 of the bytes it wrote and
 * readObjectFromFile can report the same value through a one-element array. Most copy loops move
 * data in BLOCK_SIZE chunks, and the null-tolerant closeStream overloads are used in finally
 * blocks so cleanup never throws. encodeToSafeFileName and decodeFromSafeFileName form an escape
 * scheme for characters that cannot appear in file names.
 */
using System;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32;
using System.Security.Cryptography;

using System.Drawing;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl.serialization;

using File = java.io.File;
using FileInputStream = java.io.FileInputStream;
using FileOutputStream = java.io.FileOutputStream;
using InputStream = java.io.InputStream;
using OutputStream = java.io.OutputStream;
using Writer = java.io.Writer;
using RandomAccessFile = java.io.RandomAccessFile;
using BufferedInputStream = java.io.BufferedInputStream;
using FilenameFilter = java.io.FilenameFilter;
using EOFException = java.io.EOFException;
using CheckedInputStream = java.util.zip.CheckedInputStream;
using Adler32 = java.util.zip.Adler32;
using StringBuffer = java.lang.StringBuffer;
using Integer = java.lang.Integer;
using Throwable = java.lang.Throwable;

namespace com.renvonix.utils
{
	public sealed class FileHelper
    {
		/// <summary>
		/// The forbidden characters are separated by single spaces, so validateFileName reads only
		/// the even indices: backslash, slash, colon, asterisk, question mark, double quote,
		/// less-than, greater-than and bar.
		/// </summary>
		public const string invalidFileNameCharacters = "\\ / : * ? \" < > |";
		public const string invalidPathCharacters = "/ : * ? \" < > |";
		public const string CURRENT_DIRECTORY = ".";
		public const string PARENT_DIRECTORY = "..";
		public const string ALL_FILES_WILDCARD = "*.*";
		public const string SEPARATOR = "\\";

		/// <summary>
		/// Chunk size in bytes for the copy, checksum and file-read loops; a 25000-byte file moves
		/// as 10000, 10000 and 5000.
		/// </summary>
		private const int BLOCK_SIZE = 10000;
		/// <summary>
		/// Characters encodeToSafeFileName escapes; '%' itself is included so an escaped sequence
		/// can never be confused with a literal percent sign when decoding.
		/// </summary>
		private const string CODED_OUT_SET = "%/:*?\"\\<>|";
		private const char CODE_CHARACTER = '%';

		/// <summary>
		/// Probes writability by creating and closing a fixed-name file in the directory, returning
		/// true only if that succeeds and false on any exception.
		/// </summary>
		public static bool canWriteToDir(File file)
		{
			Throwable[] temp = new Throwable[1]
			{null};
			try
			{
				File temp_file = new File(file, "~~Renvonix~~Temp~~.~~~");
				try
				{
					FileOutputStream temp_out = new FileOutputStream(temp_file);
					temp_out.close();

					return true;
				}
				finally
				{
					// Runs after the return value is chosen, so the probe file is removed on both
					// paths; a file that already had this exact name would also be truncated and
					// removed.
					temp_file.delete();
				}
			}
			catch (Exception temp_exception)
			{
				temp[0] = ThrowableWrapper.wrapThrowable(temp_exception);
				return false;
			}
		}

		/// <summary>
		/// Clears bit 0x20, the same bit isArchiveSet tests, and writes back every other attribute
		/// bit unchanged.
		/// </summary>
		public static void clearArchive(File file)
		{
			int attributes = com.ms.wfc.io.File.getAttributes(file.getAbsolutePath());
			attributes &= ~0x20;
			com.ms.wfc.io.File.setAttributes(file.getAbsolutePath(), attributes);
		}

		/// <summary>
		/// Recursively copies each entry under oldPath to the same relative path under newPath.
		/// Subdirectories are created before recursing into them, but newPath itself is not created
		/// here, so it must already exist. If oldPath is not a listable directory, list() yields
		/// null and contents.Length throws.
		/// </summary>
		public static void copyDirectoryTree(String oldPath, String newPath)
		{
			File directory = new File(oldPath);
			String[] contents = directory.list();

			for (int i = 0; i < contents.Length; ++i)
			{
				String oldFilePath = new StringBuffer().append(oldPath).append(File.separator).append(contents[i]).ToString();
				String newFilePath = new StringBuffer().append(newPath).append(File.separator).append(contents[i]).ToString();

				if (com.ms.wfc.io.File.isDirectory(oldFilePath))
				{
					com.ms.wfc.io.File.createDirectories(newFilePath);
					copyDirectoryTree(oldFilePath, newFilePath);
				}
				else
				{
					com.ms.wfc.io.File.copy(oldFilePath, newFilePath);
				}
			}
		}

		/// <summary>
		/// Closes the file if non-null and swallows any exception, so it can be called from a
		/// finally block without hiding the error that is already propagating.
		/// </summary>
		public static void closeFile(RandomAccessFile file)
		{
			try
			{
				if (file != null)
				{
					file.close();
				}
			}
			catch (Exception temp_exception)
			{
				Throwable[] temp = new Throwable[1]
				{ThrowableWrapper.wrapThrowable(temp_exception)};
			}
		}


		/// <summary>
		/// Same null-tolerant, exception-swallowing close as closeFile, for Java input streams; the
		/// overloads that follow repeat it for each stream and writer type.
		/// </summary>
		public static void closeStream(InputStream stream)
		{
			try
			{
				if (stream != null)
				{
					stream.close();
				}
			}
			catch (Exception temp_exception)
			{
				Throwable[] temp = new Throwable[1]
				{ThrowableWrapper.wrapThrowable(temp_exception)};
			}
		}

		public static void closeStream(OutputStream stream)
		{
			try
			{
				if (stream != null)
				{
					stream.close();
				}
			}
			catch (Exception temp_exception)
			{
				Throwable[] temp = new Throwable[1]
				{ThrowableWrapper.wrapThrowable(temp_exception)};
			}
		}


		public static void closeStream(Writer writer)
		{
			try
			{
				if (writer != null)
				{
					writer.close();
				}
			}
			catch (Exception temp_exception)
			{
				Throwable[] temp = new Throwable[1]
				{ThrowableWrapper.wrapThrowable(temp_exception)};
			}
		}

		/// <summary>
		/// A FileStream argument binds to this overload rather than the general Stream one below;
		/// the behaviour is the same.
		/// </summary>
		public static void closeStream(FileStream stream)
		{
			try
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
			catch (Exception temp_exception){System.Exception temp = temp_exception;}
		}

		public static void closeStream(XmlWriter xmlWriter)
		{
			try
			{
				if (xmlWriter != null)
				{
					xmlWriter.Close();
				}
			}
			catch(Exception temp_exception){System.Exception temp = temp_exception;}
		}

		public static void closeStream(Stream stream)
		{
			try
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
			catch(Exception temp_exception){System.Exception temp = temp_exception;}
		}

		public static void copyFile(File source, File destination)
		{
			com.ms.wfc.io.File.copyOver(source.getAbsolutePath(), destination.getAbsolutePath());
		}

		/// <summary>
		/// Copies everything readable from stream into file in BLOCK_SIZE chunks until read returns
		/// -1, and an EOFException also counts as a normal end. Only the file output is closed, so
		/// the input stream stays open and belongs to the caller.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static void copyFileFromStream(InputStream stream, File file)
		{
			FileOutputStream fileOutputStream = null;
			try
			{
				fileOutputStream = new FileOutputStream(file);
				sbyte[] buf = new sbyte[BLOCK_SIZE];
				int len;
				while ((len = stream.read(buf)) != -1)
				{
					fileOutputStream.write(buf, 0, len);
				}
			}
			catch (EOFException)
			{
			}
			finally
			{
				FileHelper.closeStream(fileOutputStream);
			}
		}

		/// <summary>
		/// Reverse of copyFileFromStream: streams the file into stream chunk by chunk, closing only
		/// the file input and leaving the caller's output stream open and unflushed.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static void copyFileToStream(File file, OutputStream stream)
		{
			FileInputStream fileInputStream = null;
			try
			{
				fileInputStream = new FileInputStream(file);
				sbyte[] buf = new sbyte[BLOCK_SIZE];
				int len;
				while ((len = fileInputStream.read(buf)) != -1)
				{
					stream.write(buf, 0, len);
				}
			}
			finally
			{
				FileHelper.closeStream(fileInputStream);
			}
		}

        /// <summary>
        /// Copies a file's bytes into a COM IStream and then commits it; a file that does not exist
        /// is skipped without error.
        /// </summary>
        [JavaThrownExceptions("1;System/IO/IOException;")]
        public static void copyFileToIStream(String filePath, IStream comStream)
        {
            if (System.IO.File.Exists(filePath))
            {
                byte[] buffer = new byte[BLOCK_SIZE];
                FileStream ifd = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                BufferedStream bufStream = new BufferedStream(ifd);
                int byteCount = 0;
                // The byte count is taken once from the file length and counts down as chunks
                // arrive, so each read asks for at most BLOCK_SIZE and never more than remains.
                int fileLength = (int)ifd.Length;
                int dummy = fileLength;
                while (dummy > 0)
                {
					byteCount = bufStream.Read(buffer, 0, dummy >= BLOCK_SIZE ? BLOCK_SIZE : dummy);
					if (byteCount == -1)
						throw new System.IO.IOException();
                    // Passing IntPtr.Zero means the IStream does not report back how many bytes it
                    // accepted.
                    comStream.Write(buffer, byteCount, IntPtr.Zero);
                    dummy -= byteCount;
                }
                bufStream.Close();
                ifd.Close();
                comStream.Commit(0);
            }
        }

        /// <summary>
        /// Copies the full contents of a COM IStream into the file at filePath, writing from the
        /// start of the file.
        /// </summary>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public static void copyIStreamToFile(IStream comStream, String filePath)
        {
            // The file is opened and closed at once through com.ms.wfc.io.File before the
            // existence check, and the copy below runs only if a file exists at filePath
            // afterwards.
            com.ms.wfc.io.File file = new com.ms.wfc.io.File(filePath, 2, 0x40000000, 0);
            file.close();

            if (System.IO.File.Exists(filePath))
            {
				System.Runtime.InteropServices.ComTypes.STATSTG statStg = new System.Runtime.InteropServices.ComTypes.STATSTG();
                // Stat is used only for cbSize, the total byte count to copy, which is narrowed to
                // int.
                comStream.Stat(out statStg, 1);
				int dataSize = (int)statStg.cbSize;
				byte[] buffer = new byte[BLOCK_SIZE];
				FileStream ofd = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
                BufferedStream bufStream = new BufferedStream(ofd);
                int byteCount = 0;
                IntPtr pCount = new IntPtr();

                try
                {
                    // Allocates native memory the size of a UInt64 for IStream.Read to store how
                    // many bytes it actually read; the value is read back with ReadInt64 and the
                    // memory is freed in finally.
                    int intPtrSize = Marshal.SizeOf(System.Type.GetType("System.UInt64"));
                    pCount = Marshal.AllocHGlobal(intPtrSize);

                    int dummy = dataSize;
                    while (dummy > 0)
                    {
                        comStream.Read(buffer, dummy >= BLOCK_SIZE ? BLOCK_SIZE : dummy, pCount);
                        byteCount = (int)Marshal.ReadInt64(pCount);
                        if (byteCount == -1)
                            throw new java.io.IOException();

                        // A zero count ends the loop early, so a stream shorter than its reported
                        // size cannot loop forever; otherwise the remaining count drops by the
                        // bytes actually read.
                        if (byteCount > 0) {
							bufStream.Write(buffer, 0, byteCount);
                            dummy -= byteCount;
                        }
                        else
                            break;
                    }

                    // Flushes the buffered layer before the file so its pending bytes reach the
                    // file, then closes both.
                    bufStream.Flush();
                    ofd.Flush();

                    bufStream.Close();
                    ofd.Close();
                }
                finally
                {
                    // Only a non-zero pointer is freed, so cleanup stays valid if AllocHGlobal
                    // threw before pCount was assigned.
                    if (!pCount.Equals(IntPtr.Zero) && IntPtr.Size > 0)
                    {
                        Marshal.FreeHGlobal(pCount);
                        pCount = (IntPtr)0;
                    }
                }
            }
        }

		/// <summary>
		/// Same IStream read loop as copyIStreamToFile, appending to memoryStream instead of a
		/// file; memoryStream is neither rewound nor closed.
		/// </summary>
		[JavaThrownExceptions("1;System/IO/IOException;")]
		public static void copyIStreamToMemoryStream(IStream comStream, com.ms.wfc.io.MemoryStream memoryStream)
		{
			System.Runtime.InteropServices.ComTypes.STATSTG statStg = new System.Runtime.InteropServices.ComTypes.STATSTG();
			comStream.Stat(out statStg, 1);
			int dataSize = (int)statStg.cbSize;
			byte[] buffer = new byte[BLOCK_SIZE];
			int byteCount = 0;
			IntPtr pCount = new IntPtr();

			try
			{
				int intPtrSize = Marshal.SizeOf(System.Type.GetType("System.UInt64"));
				pCount = Marshal.AllocHGlobal(intPtrSize);

				int dummy = dataSize;
				while (dummy > 0)
				{
					comStream.Read(buffer, dummy >= BLOCK_SIZE ? BLOCK_SIZE : dummy, pCount);
					byteCount = (int)Marshal.ReadInt64(pCount);
					if (byteCount == -1)
						throw new IOException();
					if (byteCount == 0)
						break;

					// ubyteToByte converts the whole buffer to signed bytes on each pass, but only
					// the first byteCount of them are written.
					memoryStream.write(ubyteToByte(buffer), 0, byteCount);
					dummy -= byteCount;
				}
			}
			finally
			{
				if (!pCount.Equals(IntPtr.Zero) && IntPtr.Size > 0)
				{
					Marshal.FreeHGlobal(pCount);
					pCount = (IntPtr)0;
				}
			}
		}

		/// <summary>
		/// Inverse of encodeToSafeFileName: each '%' must be followed by exactly four hex digits
		/// naming one character, and other characters pass through. Example: "a%003ab" decodes the
		/// '%' at index 1 via "003a" to ':' and resumes at index 6, giving "a:b". A '%' with fewer
		/// than four following characters, or non-hex digits after it, makes substring or
		/// Integer.valueOf throw.
		/// </summary>
		public static string decodeFromSafeFileName(String safeName)
		{
			StringBuffer sb = new StringBuffer();
			int i = 0;
			while (i < StringImpl.length(safeName))
			{
				char currentChar = StringImpl.charAt(safeName, i);
				if (currentChar != '%')
				{
					sb.append(currentChar);
					i = i + 1;
				}
				else
				{
					String number = StringImpl.substring(safeName, i + 1, i + 5);
					int value = Integer.valueOf(number, 16).intValue();
					char decoded = (char) value;
					sb.append(decoded);
					i = i + 5;
				}
			}
			return sb.ToString();
		}


		/// <summary>
		/// Used only for its side effect: list() calls accept for each entry, which deletes it,
		/// recursing through deleteDirectoryTree for subdirectories, and returns false so nothing
		/// is collected.
		/// </summary>
		[JavaInterfaces("1;java/io/FilenameFilter;")]
		[JavaFlags(32)]
		[InnerAttribute]
		public class DeletingFilter : FilenameFilter
		{
			public virtual bool accept(File dir, String name)
			{
				File file = new File(dir, name);
				if (file.isDirectory())
				{
					deleteDirectoryTree(file);
				}
				else
				{
					file.delete();
				}

				return (false);
			}
			public DeletingFilter()
			{}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

		/// <summary>
		/// Empties the directory through DeletingFilter's accept callbacks, then deletes the
		/// directory itself; failed deletes are not reported, so a remaining entry makes the final
		/// delete fail silently.
		/// </summary>
		public static void deleteDirectoryTree(File directory)
		{
			directory.list(new DeletingFilter());
			directory.delete();
		}

		/// <summary>
		/// Replaces each character from CODED_OUT_SET with '%' and its code as four lowercase hex
		/// digits, zero-padded, and copies all other characters. Example: ':' gives toHexString
		/// "3a", two zeros are prepended, and the output is "%003a".
		/// </summary>
		public static String encodeToSafeFileName(String name)
		{
			StringBuffer sb = new StringBuffer();
			for (int i = 0; i < StringImpl.length(name); i = i + 1)
			{
				char currentChar = StringImpl.charAt(name, i);
				if (StringImpl.indexOf(FileHelper.CODED_OUT_SET, currentChar) == -1)
				{
					sb.append(currentChar);
				}
				else
				{
					sb.append('%');
					String code = Integer.toHexString(currentChar);
					// append zeros (2 words hex number)
					for (int fillCount = 0; fillCount < 4 - StringImpl.length(code); fillCount = fillCount + 1)
					{
						sb.append('0');
					}
					sb.append(code);
				}

			}
			return sb.ToString();
		}

		/// <summary>
		/// True when bit 0x20 of the file's attributes is set; clearArchive clears the same bit.
		/// </summary>
		public static bool isArchiveSet(File file)
		{
			int attributes = com.ms.wfc.io.File.getAttributes(file.getAbsolutePath());
			return ((attributes & 0x20) != 0);
		}

		/// <summary>
		/// Computes an Adler-32 checksum of the whole file; CheckedInputStream updates the checksum
		/// as bytes pass through, so the read loop only drains the file and discards the data.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static long getFileChecksum(File file)
		{
			FileInputStream fileInputStream = null;
			BufferedInputStream bufferedInputStream = null;
			CheckedInputStream checkedInputStream = null;
			try
			{
				fileInputStream = new FileInputStream(file);
				bufferedInputStream = new BufferedInputStream(fileInputStream);
				checkedInputStream = new CheckedInputStream(bufferedInputStream, new Adler32());
				sbyte[] data = new sbyte[BLOCK_SIZE];
				while (checkedInputStream.read(data) != -1)
				{
				}
				return (checkedInputStream.getChecksum().getValue());
			}
			finally
			{
				// Closed outermost first. Closing the checked stream also closes the streams it
				// wraps, and any failure from the later calls on those closed streams is absorbed
				// by closeStream.
				FileHelper.closeStream(checkedInputStream);
				FileHelper.closeStream(bufferedInputStream);
				FileHelper.closeStream(fileInputStream);
			}
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public static long getFileChecksum(String filePath)
		{
			return FileHelper.getFileChecksum(new File(filePath));
		}

		/// <summary>
		/// Copies, then removes the source; if the copy throws, removal is never reached and the
		/// source is left in place.
		/// </summary>
		public static void moveDirectoryTree(String oldPath, String newPath)
		{
			copyDirectoryTree(oldPath, newPath);
			removeDirectoryTree(oldPath);
		}

		/// <summary>
		/// Fills the whole buffer, looping because one read may return fewer bytes than asked.
		/// Reaching end of stream first throws IOException with message "EOF", and an empty buffer
		/// returns at once.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public static void readFully(InputStream fromStream, sbyte[] buffer)
		{
			int bytesRead = 0;
			while (bytesRead != buffer.Length)
			{
				int tempBytesRead = fromStream.read(buffer, bytesRead, buffer.Length - bytesRead);
				if (tempBytesRead == -1)
				{
					throw new java.io.IOException("EOF");
				}
				bytesRead = bytesRead + tempBytesRead;
			}
		}

		/// <summary>
		/// Deserializes one object from the stream's current position with BinaryFormatter, using
		/// the given surrogate selector or, when it is null, the one from the shared
		/// SerializationContext.
		/// </summary>
		[JavaThrownExceptions("1;System/Exception;")]
		public static object readObjectFromFile(FileStream fileStream, long[] checksumOut, System.Runtime.Serialization.SurrogateSelector surrogate)
		{
			try
			{
				BinaryFormatter formatter = new BinaryFormatter();
				if (surrogate != null)
					formatter.SurrogateSelector = surrogate;
				else
					formatter.SurrogateSelector = SerializationContext.getSingleton().getSerializationSurrogateManager().getSurrogateSelector();
				// The checksum is produced only when checksumOut is a one-element array; null or
				// any other length skips it.
				long startPosition = (checksumOut != null && checksumOut.Length == 1) ? fileStream.Position : 0;
				object deserializedObj = formatter.Deserialize(fileStream);

				if (checksumOut != null && checksumOut.Length == 1)
				{
					MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
					md5.Initialize();
					// Rewinds to where deserialization began and hashes through the end of the
					// stream, so bytes after the object are included. The first eight bytes of the
					// MD5 digest become a long in the platform's byte order, matching what
					// writeObjectToFile returns for the same bytes. The stream is left at its end.
					fileStream.Position = startPosition;
					checksumOut[0] = BitConverter.ToInt64(md5.ComputeHash(fileStream), 0);
				}

				return deserializedObj;
			}
			finally
			{
			}
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public static object readObjectFromFile(File file, long[] checksumOut)
		{
			return readObjectFromFile(file, checksumOut, null);
		}

		/// <summary>
		/// Opens the file read-only, delegates to the FileStream overload and always closes the
		/// stream; the shorter overloads funnel here with null for any argument they omit.
		/// </summary>
		[JavaThrownExceptions("1;System/Exception;")]
		public static object readObjectFromFile(File file, long[] checksumOut, SurrogateSelector surrogateSelector)
		{
			FileStream fileStream = null;
			try
			{
				fileStream = new FileStream(file.getAbsolutePath(), FileMode.Open, FileAccess.Read);
				return FileHelper.readObjectFromFile(fileStream, checksumOut, surrogateSelector);
			}
			finally
			{
				FileHelper.closeStream(fileStream);
			}
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public static object readObjectFromFile(String filePath, long[] checksumOut)
		{
			return readObjectFromFile(new File(filePath), checksumOut);
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public static object readObjectFromFile(File file)
		{
			return FileHelper.readObjectFromFile(file, null, null);
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public static object readObjectFromFile(File file, System.Runtime.Serialization.SurrogateSelector surrogateSelector)
		{
			return FileHelper.readObjectFromFile(file, null, surrogateSelector);
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public static object readObjectFromFile(String filePath)
		{
			return FileHelper.readObjectFromFile(new File(filePath), null, null);
		}

		/// <summary>
		/// Deletes the tree depth-first: files are deleted, subdirectories are emptied recursively,
		/// and the directory itself is deleted last. Delete failures are ignored.
		/// </summary>
		public static void removeDirectoryTree(String directoryPath)
		{
			File directory = new File(directoryPath);
			String[] contents = directory.list();

			for (int i = 0; i < ((contents)).Length; ++i)
			{
				String filePath = new StringBuffer().append(directoryPath).append(File.separatorChar).append(contents[i]).ToString();
				File file = new File(filePath);

				if (file.isDirectory())
				{
					removeDirectoryTree(filePath);
				}
				else
				{
					file.delete();
				}
			}

			directory.delete();
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public static long writeObjectToFile(object obj, File file)
		{
			return FileHelper.writeObjectToFile(obj, file, null);
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public static long writeObjectToFile(object obj, FileStream fileStream)
		{
			return FileHelper.writeObjectToFile(obj, fileStream, null);
		}

		/// <summary>
		/// Serializes obj at the stream's current position and returns a checksum built the same
		/// way readObjectFromFile builds its own: MD5 from that start position to the end of the
		/// stream, first eight bytes as a long. The stream must be readable and seekable, and it is
		/// left open for the caller.
		/// </summary>
		[JavaThrownExceptions("1;System/Exception;")]
		public static long writeObjectToFile(object obj, FileStream fileStream, SurrogateSelector surrogateSelector)
		{
			BufferedStream bufferedStream = null;
			try
			{
				BinaryFormatter formatter = new BinaryFormatter();
				if (surrogateSelector != null)
					formatter.SurrogateSelector = surrogateSelector;
				else
					formatter.SurrogateSelector = SerializationContext.getSingleton().getSerializationSurrogateManager().getSurrogateSelector();
				long startPosition = fileStream.Position;
				formatter.Serialize(fileStream, obj);

				MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
				md5.Initialize();
				// Flushing before the seek makes sure the hash reads back everything the formatter
				// wrote.
				fileStream.Flush();
				fileStream.Position = startPosition;
				return BitConverter.ToInt64(md5.ComputeHash(fileStream), 0);
			}
			finally
			{
				closeStream(bufferedStream);
			}
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public static long writeObjectToFile(object obj, String filePath)
		{
			return FileHelper.writeObjectToFile(obj, filePath, null);
		}

		[JavaThrownExceptions("1;System/Exception;")]
		public static long writeObjectToFile(object obj, String filePath, SurrogateSelector surrogateSelector)
		{
			return FileHelper.writeObjectToFile(obj, new File(filePath), surrogateSelector);
		}

		/// <summary>
		/// Opens with ReadWrite because the checksum pass reads the written bytes back, and
		/// OpenOrCreate creates the file when it is missing; the stream is always closed.
		/// </summary>
		[JavaThrownExceptions("1;System/Exception;")]
		public static long writeObjectToFile(object obj, File file, SurrogateSelector surrogateSelector)
		{
			FileStream fileStream = null;
			try
			{
				fileStream = new FileStream(file.getAbsolutePath(), FileMode.OpenOrCreate, FileAccess.ReadWrite);
				long checkSum = 0;
				checkSum = FileHelper.writeObjectToFile(obj, fileStream, surrogateSelector);
				return checkSum;
			}
			finally
			{
				FileHelper.closeStream(fileStream);
			}
		}

		/// <summary>
		/// Throws InvalidFileNameException on the first character from invalidFileNameCharacters
		/// found in fileName; an empty name passes.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/utils/InvalidFileNameException;")]
		public static void validateFileName(String fileName)
		{
			// Steps by two to skip the spaces separating the listed characters.
			for (int i = 0; i < StringImpl.length(FileHelper.invalidFileNameCharacters); i = i + 2)
			{
				char badChar = StringImpl.charAt(FileHelper.invalidFileNameCharacters, i);
				if (StringImpl.indexOf(fileName, badChar) >= 0)
				{
					throw new InvalidFileNameException();
				}
			}
		}

		/// <summary>
		/// Splits path at backslashes and runs validateFileName on each segment, so backslashes are
		/// accepted as separators while every other forbidden character is rejected. An empty path
		/// throws at once.
		/// </summary>
		[JavaThrownExceptions("1;com/renvonix/utils/InvalidFileNameException;")]
		public static void validatePath(String path)
		{
			if (StringImpl.length(path) <= 0)
			{
				throw new InvalidFileNameException();
			}
			int begin = 0;
			int end = 0;
			int length = StringImpl.length(path);
			bool firstTime = true;

			while (begin >= 0)
			{
				begin = StringImpl.indexOf(path, '\\', begin);

				// if no \ was found and this is the first iteration then
				// begin the scanning encase the first character is part of
				// the filename and we would have entered an infiniteloop.
				if (firstTime == true && begin < 0)
				{
					begin = 0;
				}

				firstTime = false;

				// Each pass checks the text after the backslash at begin up to the next backslash
				// or the end, then moves begin there. Example: \dir\file (length 9) checks "dir"
				// (1 to 4), then "file" (5 to 9), and the next search from 9 finds nothing, which
				// ends the loop.
				if (begin >= 0)
				{
					end = StringImpl.indexOf(path, '\\', begin + 1);
					if (end < 0)
					{
						// work around for no trailing \
						end = StringImpl.length(path);
					}

					String fileName = StringImpl.substring(path, (begin + 1), end);
					validateFileName(fileName);
					begin = end;
				}
			}
		}

        /// <summary>
        /// Returns the text after the last period, or null for a null name, a name with no period,
        /// or a name ending in a period. The pre-increment inside the condition moves the index
        /// past the period: "a.txt" finds index 1, moves to 2 (not 5, the length) and returns
        /// "txt"; "name." moves to 5, equal to the length, and returns null.
        /// </summary>
        public static String getFileExtension(string fileName)
        {
            String result = null;
            if(fileName != null)
            {
                int lastPeriodIndex = StringImpl.lastIndexOf(fileName, '.');
                if(lastPeriodIndex >= 0 && ++lastPeriodIndex != StringImpl.length(fileName))
                {
                    result = StringImpl.substring(fileName, lastPeriodIndex, StringImpl.length(fileName));
                }
            }
            return result;    
        }

		/// <summary>
		/// Reads the whole file as unsigned bytes, then reinterprets them as signed bytes.
		/// </summary>
		[JavaThrownExceptions("1;System/IO/IOException;")]
		public static sbyte[] fileToByteArray(string filePath)
		{
			return ubyteToByte(FileHelper.fileToUByteArray(filePath));
		}

		/// <summary>
		/// Reads the file to its end in BLOCK_SIZE chunks into a growing MemoryStream, opened with
		/// FileShare.Read so other readers are not blocked; the file is closed in finally and close
		/// errors are swallowed.
		/// </summary>
		[JavaThrownExceptions("1;System/IO/IOException;")]
		public static byte[] fileToUByteArray(string filePath)
		{
			FileStream fs = null;
			byte[] result;
			try
			{
				fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, BLOCK_SIZE);

				byte[] buf = new byte[BLOCK_SIZE];
				int bytesRead = 0;

				using (System.IO.MemoryStream output = new System.IO.MemoryStream())
				{
					do
					{
						bytesRead = fs.Read(buf, 0, BLOCK_SIZE);
						if (bytesRead > 0)
							output.Write(buf, 0, bytesRead);
					} while (bytesRead > 0);

					result = output.ToArray();
				}
			}
			finally
			{
				// always close file
				try { if (fs != null) fs.Close(); }
				catch (Exception ex) { System.Exception temp = ex; }
			}

			return result;
		}

        /// <summary>
        /// Buffer.BlockCopy copies raw bits, so values above 127 wrap: 200 becomes -56. A null
        /// array throws.
        /// </summary>
        public static sbyte[] ubyteToByte(byte[] ubytes)
        {
            int count = ubytes.Length;
            sbyte[] dest = new sbyte[count];

            Buffer.BlockCopy(ubytes, 0, dest, 0, ubytes.Length);

            return dest;
        }

        /// <summary>
        /// Exact inverse of ubyteToByte: -56 comes back as 200.
        /// </summary>
        public static byte[] byteToUbyte(sbyte[] bytes)
        {
			int count = bytes.Length;
			byte[] dest = new byte[count];

			Buffer.BlockCopy(bytes, 0, dest, 0, bytes.Length);

			return dest;
        }

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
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
