/*
 * Busy-body-aware archive of files and directories that are addressed by name, with pushDirectory
 * and popDirectory calls. Creating a file takes its size up front and returns an output stream,
 * while opening a file returns an input stream. close is told whether the work was canceled, and
 * every other call declares IOException.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IBackupArchive : IBusyBodyContextObject
	{
		void close(bool wasCanceled);

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		void createDirectory(string dirName);

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		java.io.OutputStream createFileStream(string fileName, long size);

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		void deleteFile(string fileName);

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		bool doesDirectoryExist(string dirName);

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		bool doesFileExist(string fileName);

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		string[] getFileNames();

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		java.io.InputStream openFileStream(string fileName);

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		void popDirectory();

		[ComExtensions.JavaThrownExceptions("1;java/io/IOException;")]
		void pushDirectory(string dirName);
	}
}
