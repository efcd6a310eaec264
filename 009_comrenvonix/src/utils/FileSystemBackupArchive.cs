/*
 * Exposes a directory tree as a backup archive that has a movable current directory. The current
 * directory starts at the base directory, and pushDirectory and popDirectory move it down and back
 * up. File and directory operations resolve their names against the current directory. close sets
 * it to null, after which assertOpen makes those operations throw IOException. Every public method
 * except the constructor is synchronized on the instance.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp;
using java.io;
using com.renvonix.executive.locale;
namespace com.renvonix.utils
{
	public class FileSystemBackupArchive : IBackupArchive
	{
		private readonly File baseDir;
		/// <summary>
		/// Null once closed; otherwise the base directory or a descendant reached through
		/// pushDirectory.
		/// </summary>
		private File currentDir;
		
		/// <exception> IOException
		/// </exception>
		public FileSystemBackupArchive(File baseDir)
		{
			this.baseDir = currentDir = baseDir;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  close(bool wasCanceled)
		{
			currentDir = null;
		}
		
		/// <exception> IOException
		/// </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  createDirectory(System.String dirName)
		{
			assertOpen();
			File newDir = new File(currentDir, dirName);
			// mkdirs also creates missing parent directories; a path that already exists is
			// accepted without error.
			if (!newDir.exists() && !newDir.mkdirs())
			{
				throw new IOException(LString.getLocalizedString("CORE_COULD_NOT_CREATE", newDir.getAbsolutePath()));
			}
		}
		
		/// <exception> IOException
		/// </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual OutputStream createFileStream(System.String fileName, long size)
		{
			assertOpen();
			File file = new File(currentDir, fileName);
			// Creates or truncates the file; the caller owns the returned stream and must close
			// it.
			return new FileOutputStream(file);
		}
		
		/// <exception> IOException
		/// </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  deleteFile(System.String fileName)
		{
			assertOpen();
			File file = new File(currentDir, fileName);
			// The result of delete is not checked, so a missing file raises nothing.
			file.delete();
		}
		
		/// <exception> IOException
		/// </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool doesDirectoryExist(System.String dirName)
		{
			assertOpen();
			File dirFile = new File(currentDir, dirName);
			return dirFile.exists() && dirFile.isDirectory();
		}
		
		/// <exception> IOException
		/// </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool doesFileExist(System.String fileName)
		{
			assertOpen();
			File file = new File(currentDir, fileName);
			return file.exists() && file.isFile();
		}
		
		/// <exception> IOException
		/// </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual System.String[] getFileNames()
		{
			assertOpen();
			// list returns null when the path is not a readable directory; an empty array is
			// returned instead. Entries are bare names, not paths.
			return currentDir.list() != null?currentDir.list():new System.String[0];
		}
		
		/// <exception> IOException
		/// </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual InputStream openFileStream(System.String fileName)
		{
			assertOpen();
			return new FileInputStream(new File(currentDir, fileName));
		}
		
		/// <exception> IOException
		/// </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  popDirectory()
		{
			// Keeps the cursor from moving above the base directory.
			if (currentDir.Equals(baseDir))
			{
				throw new IOException("Already at base directory");
			}
			currentDir = new File(currentDir.getParent());
		}
		
		/// <exception> IOException
		/// </exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  pushDirectory(System.String dirName)
		{
			File newDir = new File(currentDir, dirName);
			// A plain file with that name is rejected too, so the cursor is always a directory.
			if (!newDir.exists() || !newDir.isDirectory())
			{
				throw new IOException("The directory \"" + newDir + "\" does not exist");
			}
			currentDir = newDir;
		}
		
		/// <exception> IOException
		/// </exception>
		private void  assertOpen()
		{
			if (currentDir == null)
			{
				throw new IOException("The archive is closed");
			}
		}
	}
}
