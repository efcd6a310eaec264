/*
 * Fetches a file named by an http, https or file URL into a local download directory and keeps it
 * there as a cache. downloadFile picks the web or disk path from the URL prefix. Both paths build
 * the local name with encodeToFileName and return an existing copy when its empty ".ok" marker
 * file is also present. Otherwise they write the data through a progress stream and an Adler-32
 * checksum stream into the file. The marker is created only after the checksum matches or none was
 * given, so a partial or failed transfer is fetched again next time. getTempOrAppDirectoryPath is
 * a separate static helper that finds a local folder.
 */
namespace com.renvonix.executive
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	public class Downloader
	{
		/// <summary>
		/// Suffix of the empty marker file that records a finished, verified transfer of the file
		/// with the same name minus this suffix.
		/// </summary>
		public const string COMPLETE_EXTENSION = ".ok";
		/// <summary>
		/// Characters that encodeToFileName copies unchanged, alongside letters and digits; every
		/// other character is escaped.
		/// </summary>
		public const string SPECIAL_CHARACTERS = "%`-_@{}~`!#().";
		/// <summary>
		/// Starts each escape sequence in an encoded file name, so it must not appear in
		/// SPECIAL_CHARACTERS.
		/// </summary>
		public const char CODE_CHARACTER = '$';
		public const string FILE_PROTOCOL = "file://";
		/// <summary>
		/// Size in bytes of each read on both paths, and of the native buffer on the web path.
		/// </summary>
		public const int READ_BLOCK_SIZE = 1024;
		public const string HTTP_PROTOCOL = "http://";
		public const string HTTPS_PROTOCOL = "https://";
		
		/// <summary>
		/// Creates the download directory and any missing parents at once; mkdirs does nothing when
		/// the directory already exists.
		/// </summary>
		public Downloader(java.io.File downloadDir)
		{
			this.downloadDir = downloadDir;
			downloadDir.mkdirs();
		}
		
		/// <summary>
		/// Deletes every regular file in the download directory, which includes the ".ok" markers,
		/// but leaves subdirectories. All errors are swallowed, and a null listing, as for a
		/// missing directory, deletes nothing.
		/// </summary>
		public virtual void  deleteAllDownloadedFiles()
		{
			try
			{
				System.String[] files = downloadDir.list();
				for (int i = 0; files != null && i < files.Length; i++)
				{
					java.io.File file = new java.io.File(downloadDir.getAbsolutePath() + java.io.File.separator + files[i]);
					if (file.isFile())
						file.delete();
				}
			}
			catch (System.Exception ex)
			{
			}
		}
		
		/// <summary>
		/// Removes a cached file and its marker; deleting the marker means the file would be
		/// fetched again even if its data remained.
		/// </summary>
		public virtual void  deleteDownloadedFile(java.io.File file)
		{
			try
			{
				java.io.File completeFile = new java.io.File(file.getAbsolutePath() + COMPLETE_EXTENSION);
				file.delete();
				completeFile.delete();
			}
			catch (System.Exception ex)
			{
			}
		}
		
		[JavaThrownExceptions("1;com/renvonix/executive/Downloader+DownloadException;")]
		public virtual java.io.File downloadFile(System.String url, long size, long checksum, IUserInterface ui)
		{
			Downloader enclosingInstance = this;
			try
			{
				System.String lowerCaseUrl = StringImpl.toLowerCase(url);
				if (StringImpl.startsWith(lowerCaseUrl, HTTP_PROTOCOL) || StringImpl.startsWith(lowerCaseUrl, HTTPS_PROTOCOL))
					return enclosingInstance.downloadFileFromWeb(url, size, checksum, ui);
				else if (StringImpl.startsWith(lowerCaseUrl, FILE_PROTOCOL))
					return enclosingInstance.downloadFileFromDisk(url, size, checksum, ui);
				else
					throw new java.lang.Exception("Unsupported protocol");
			}
			catch (Downloader.DownloadException e)
			{
				// A DownloadException, including the cancelled and no-connection subclasses, is
				// rethrown as is, so it is not wrapped a second time by the general handler below.
				throw ;
			}
			catch (System.Exception ex)
			{
				// Every other failure becomes a DownloadException whose message is the original
				// message followed by the URL in parentheses.
				throw new Downloader.DownloadException(ThrowableWrapper.wrapThrowable(ex), url);
			}
		}
		
		/// <summary>
		/// Closes a stream if present and swallows any error, so cleanup in finally blocks can
		/// neither throw nor hide the exception that is already propagating.
		/// </summary>
		private void  closeStream(java.io.InputStream stream)
		{
			try
			{
				if (stream != null)
					stream.close();
			}
			catch (System.Exception ex)
			{
			}
		}
		
		private void  closeStream(java.io.OutputStream stream)
		{
			try
			{
				if (stream != null)
					stream.close();
			}
			catch (System.Exception ex)
			{
			}
		}
		
		/// <summary>
		/// Writes a zero-length file; any failure is ignored, and then no marker exists and the
		/// next request downloads the file again.
		/// </summary>
		private void  createEmptyFile(java.io.File file)
		{
			try
			{
				new java.io.FileOutputStream(file).close();
			}
			catch (System.Exception ex)
			{
			}
		}
		
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private java.io.File downloadFileFromDisk(System.String url, long size, long checksum, IUserInterface ui)
		{
			Downloader enclosingInstance = this;
			java.io.File srcFile = new java.io.File(StringImpl.substring(url, StringImpl.length(FILE_PROTOCOL)));
			java.io.File destFile = new java.io.File(enclosingInstance.encodeToFileName(url));
			java.io.File completeFile = new java.io.File(destFile.getAbsolutePath() + COMPLETE_EXTENSION);
			// A cached copy counts only when both the data file and its marker exist; otherwise
			// both are removed so that stale partial data never sits beside a marker.
			if (destFile.exists() && completeFile.exists())
				return destFile;
			
			destFile.delete();
			completeFile.delete();
			
			java.io.FileInputStream fileIn = null;
			java.util.zip.CheckedOutputStream checkedStream = null;
			ProgressOutputStream progressOut = null;
			java.io.FileOutputStream fileOut = null;
			try
			{
				fileIn = new java.io.FileInputStream(srcFile);
				fileOut = new java.io.FileOutputStream(destFile);
				// Bytes written here update an Adler-32 sum that is later compared with the
				// expected checksum.
				checkedStream = new java.util.zip.CheckedOutputStream(fileOut, new java.util.zip.Adler32());
				
				System.String shortenUrl = url;
				// Builds a shorter label for the progress message from the text before the first
				// backslash plus "..." and the part from the last slash on. The tail is added only
				// when a slash follows that backslash, or when there is no backslash and the URL
				// has a slash. URLs of 10 characters or fewer are shown in full.
				if (url != null && StringImpl.length(url) > 10)
				{
					int index = StringImpl.indexOf(url, '\\');
					if (index != - 1)
						shortenUrl = StringImpl.substring(url, 0, index);
					if (StringImpl.lastIndexOf(url, '/') > index)
						shortenUrl += "..." + StringImpl.substring(url, StringImpl.lastIndexOf(url, '/'));
				}
				else
					shortenUrl = url;
				
				// Progress is measured against the source file's length; each write goes progress
				// stream, then checksum stream, then file.
				progressOut = new ProgressOutputStream(ExecutiveStrings.getLocalizedString("EXECUTIVE_DOWNLOADING", shortenUrl), srcFile.length(), ui, checkedStream);
				sbyte[] buffer = new sbyte[READ_BLOCK_SIZE];
				int numBytes;
				while (true)
				{
					// Cancellation is checked before every block, so a cancel takes effect within
					// one READ_BLOCK_SIZE read.
					if (ui.isCancelled())
						throw new Downloader.DownloadCancelledException();
					
					numBytes = fileIn.read(buffer);
					if (numBytes == - 1)
						break;
					
					progressOut.write(buffer, 0, numBytes);
				}
				
				// An expected checksum of 0 turns verification off. On a mismatch the data file is
				// left in place without a marker, so it is discarded on the next attempt.
				if (checksum != 0 && checksum != checkedStream.getChecksum().getValue())
					throw new Downloader.DownloadException(ExecutiveStrings.getLocalizedString("EXECUTIVE_CHECKSUM_MISMATCH", destFile));
				else
					enclosingInstance.createEmptyFile(completeFile);
			}
			finally
			{
				// Closing the outer streams before fileOut flushes anything they buffer; the later
				// closes of already closed streams are harmless because errors are swallowed.
				enclosingInstance.closeStream(fileIn);
				enclosingInstance.closeStream(progressOut);
				enclosingInstance.closeStream(checkedStream);
				enclosingInstance.closeStream(fileOut);
			}
			return destFile;
		}
		
		/// <summary>
		/// Downloads over HTTP or HTTPS through WinInet into the cache, using the same marker rule
		/// as the disk path.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private java.io.File downloadFileFromWeb(System.String url, long size, long checksum, IUserInterface ui)
		{
			Downloader enclosingInstance = this;
			java.io.File destFile = new java.io.File(enclosingInstance.encodeToFileName(url));
			java.io.File completeFile = new java.io.File(destFile.getAbsolutePath() + COMPLETE_EXTENSION);
			if (destFile.exists() && completeFile.exists())
				return destFile;
			
			destFile.delete();
			completeFile.delete();
			
			java.io.FileOutputStream fileOut = null;
			java.util.zip.CheckedOutputStream checkedStream = null;
			ProgressOutputStream progressOut = null;
			
			int hInternetSession = 0;
			int hInternetConnection = 0;
			int hHttpRequest = 0;
			// LPVOID
			int lpBuffer = 0;
			
			try
			{
				try
				{
					fileOut = new java.io.FileOutputStream(destFile);
					checkedStream = new java.util.zip.CheckedOutputStream(fileOut, new java.util.zip.Adler32());
				}
				catch (System.Exception e)
				{
					throw new java.lang.Exception("Exception while creating FileOutputStream: " + destFile);
				}
				
				System.String shortenUrl = url;
				if (url != null && StringImpl.length(url) > 10)
				{
					// The same label shortening as the disk path, but cut at the first dot, so
					// typically the text up to the first dot in the host name is kept and then
					// "..." plus the last path segment.
					int index = StringImpl.indexOf(url, '.');
					if (index != - 1)
						shortenUrl = StringImpl.substring(url, 0, index);
					if (StringImpl.lastIndexOf(url, '/') > index)
						shortenUrl += "..." + StringImpl.substring(url, StringImpl.lastIndexOf(url, '/'));
				}
				else
					shortenUrl = url;
				
				// Here the expected size comes from the caller, since the length is unknown before
				// the response arrives.
				progressOut = new ProgressOutputStream(ExecutiveStrings.getLocalizedString("EXECUTIVE_DOWNLOADING", shortenUrl), size, ui, checkedStream);
				
				hInternetSession = Wininet.InternetOpen("Microsoft Internet Explorer", 0, null, null, 0);
				
				if (hInternetSession == 0)
				{
					int error = Wininet.GetLastError();
					throw new java.lang.Exception("InternetOpen failed, error code = " + error);
				}
				
				System.String hostName = null;
				int port = 0;
				System.String path = null;
				bool secure = StringImpl.startsWith(StringImpl.toLowerCase(url), HTTPS_PROTOCOL);
				try
				{
					// Parses the URL by hand: with a colon the text between the colon and the
					// first slash is parsed as the port, as in "host:8080/dir", which gives host
					// "host", port 8080 and path "dir". Without a colon the port is 443 for https
					// and 80 for http. A URL with no slash after the host, or a port that is not a
					// number, is reported as an invalid URL.
					int offset = StringImpl.length(secure ? HTTPS_PROTOCOL : HTTP_PROTOCOL);
					
					int indexOfColon = StringImpl.indexOf(url, ':', offset);
					int indexOfSlash = StringImpl.indexOf(url, '/', offset);
					if (indexOfSlash == - 1)
						throw new java.lang.Exception();
					
					if (indexOfColon != - 1)
					{
						hostName = StringImpl.substring(url, offset, indexOfColon);
						System.String portStr = StringImpl.substring(url, indexOfColon + 1, indexOfSlash);
						port = java.lang.Integer.parseInt(portStr);
					}
					else
					{
						hostName = StringImpl.substring(url, offset, indexOfSlash);
						port = secure ? 443 : 80;
					}
					path = StringImpl.substring(url, indexOfSlash + 1);
				}
				catch (System.Exception ex)
				{
					throw new java.lang.Exception("Invalid URL: " + url);
				}
				
				hInternetConnection = Wininet.InternetConnect(hInternetSession, hostName, port, null, null, Wininet.INTERNET_SERVICE_HTTP, 0, 0);
				if (hInternetConnection == 0)
				{
					int error = Wininet.GetLastError();
					throw new java.lang.Exception("InternetConnect failed, error code = " + error);
				}
				
				int[] lpdwStatus = new int[]{ 0 };
				int[] lpdwBufferLength = new int[]{ 4 };
				// Repeats the request until the status is OK. Any status other than OK, denied or
				// proxy authentication required ends the loop with an HttpRequestException.
				while (lpdwStatus[0] != Wininet.HTTP_STATUS_OK)
				{
					hHttpRequest = Wininet.HttpOpenRequest(hInternetConnection, "GET", path, null, null, 0, 0x04400000 | (secure ? 0x00800000 : 0), 0);
					if (hHttpRequest == 0)
					{
						int error = Wininet.GetLastError();
						throw new java.lang.Exception("HttpOpenRequest failed, error code = " + error);
					}
					
					bool httpSendRequestResult = Wininet.HttpSendRequest(hHttpRequest, null, 0, 0, 0);
					if (! httpSendRequestResult)
					{
						int error1 = Wininet.GetLastError();
						// The cannot-connect and timeout errors, and one further error code, are
						// reported as DownloadNoConnectionException.
						if (error1 == Wininet.ERROR_INTERNET_CANNOT_CONNECT || error1 == Wininet.ERROR_INTERNET_TIMEOUT || error1 == 12004)
							throw new Downloader.DownloadNoConnectionException(url);
						else
							throw new java.lang.Exception("HttpSendRequest failed, error code = " + error1);
					}
					
					httpSendRequestResult = Wininet.HttpQueryInfo(hHttpRequest, Wininet.HTTP_QUERY_STATUS_CODE | Wininet.HTTP_QUERY_FLAG_NUMBER, lpdwStatus, lpdwBufferLength, null);
					if (! httpSendRequestResult)
					{
						int error = Wininet.GetLastError();
						throw new java.lang.Exception("HttpQueryInfo failed, error code = " + error);
					}
					
					switch (lpdwStatus[0])
					{
						
						case Wininet.HTTP_STATUS_OK: 
							break;
						
						case Wininet.HTTP_STATUS_DENIED: 
						case Wininet.HTTP_STATUS_PROXY_AUTH_REQ: 
							int errorCode = Wininet.GetLastError();
							
							// InternetErrorDlg needs a window handle, so a temporary form supplies
							// one and is closed right after the dialog returns.
							com.ms.wfc.ui.Form fakeWin = new com.ms.wfc.ui.Form();
							int nextResult = Wininet.InternetErrorDlg(fakeWin.getHandle(), hHttpRequest, errorCode, Wininet.FLAGS_ERROR_UI_FILTER_FOR_ERRORS | Wininet.FLAGS_ERROR_UI_FLAGS_CHANGE_OPTIONS | Wininet.FLAGS_ERROR_UI_FLAGS_GENERATE_DATA, 0);
							fakeWin.close();
							
							switch (nextResult)
							{
								
								case Wininet.ERROR_SUCCESS: 
									// Success from the dialog forces the status to OK and leaves
									// the retry loop; FORCE_RETRY leaves the status unchanged, so
									// the loop opens and sends a fresh request.
									lpdwStatus[0] = Wininet.HTTP_STATUS_OK;
									break;
								
								case Wininet.ERROR_INTERNET_FORCE_RETRY: 
									break;
								
								case Wininet.ERROR_CANCELLED: 
									throw new HttpRequestException(ExecutiveStrings.getLocalizedString("EXECUTIVE_PROXY_AUTHENTICATION_CANCELED"));
								
								default: 
									throw new HttpRequestException(ExecutiveStrings.getLocalizedString("EXECUTIVE_PROXY_AUTHENTICATION_CANCELED", new java.lang.Integer(errorCode)));
								
							}
							break;
						
						default: 
							throw new HttpRequestException(lpdwStatus[0]);
						
					}
				}
				
				// InternetReadFile fills unmanaged memory, so each block is copied into the
				// managed array before it is written to the streams.
				lpBuffer = com.ms.dll.DllLib.allocHGlobal(READ_BLOCK_SIZE);
				// BYTE[]
				sbyte[] lpBufferCopy = new sbyte[READ_BLOCK_SIZE];
				
				//DWORD
				int[] lpdwNumberOfBytesRead = new int[]{ 1 };
				int numberOfTimesZeroRead = 0;
				// The count starts at 1 so the loop runs at least once, and the loop ends when a
				// read reports zero bytes, which marks the end of the response.
				while (lpdwNumberOfBytesRead[0] != 0 && numberOfTimesZeroRead < 3)
				{
					if (ui.isCancelled())
						throw new Downloader.DownloadCancelledException();
					
					bool internetReadFileResult = Wininet.InternetReadFile(hHttpRequest, lpBuffer, READ_BLOCK_SIZE, lpdwNumberOfBytesRead);
					
					if (! internetReadFileResult)
					{
						int error = Wininet.GetLastError();
						throw new java.lang.Exception("InternetReadFile returned false, error code = " + error);
					}
					
					int numberOfBytesRead = lpdwNumberOfBytesRead[0];
					if (numberOfBytesRead == 0)
						numberOfTimesZeroRead++;
					else
						numberOfTimesZeroRead = 0;
					
					// Copies and writes only the bytes actually read; a zero-byte read writes
					// nothing.
					com.ms.dll.DllLib.copy(lpBuffer, lpBufferCopy, 0, numberOfBytesRead);
					progressOut.write(lpBufferCopy, 0, numberOfBytesRead);
				}
				
				if (checksum != 0 && checksum != checkedStream.getChecksum().getValue())
					throw new Downloader.DownloadException(ExecutiveStrings.getLocalizedString("EXECUTIVE_CHECKSUM_MISMATCH", destFile));
				else
					enclosingInstance.createEmptyFile(completeFile);
			}
			finally
			{
				// free allocated memory
				if (lpBuffer != 0)
					com.ms.dll.DllLib.freeHGlobal(lpBuffer);
				
				// close WinInet handles
				if (hHttpRequest != 0)
					Wininet.InternetCloseHandle(hHttpRequest);
				
				// Handles are closed request first, then connection, then session, the reverse of
				// the order they were opened in.
				if (hInternetConnection != 0)
					Wininet.InternetCloseHandle(hInternetConnection);
				
				if (hInternetSession != 0)
					Wininet.InternetCloseHandle(hInternetSession);
				
				// close streams
				enclosingInstance.closeStream(progressOut);
				// Streams close from the outer progress wrapper inward to the file.
				enclosingInstance.closeStream(checkedStream);
				enclosingInstance.closeStream(fileOut);
			}
			return destFile;
		}
		
		[JavaThrownExceptions("1;java/lang/Exception;")]
		private System.String encodeToFileName(System.String url)
		{
			java.lang.StringBuffer encodedStr = new java.lang.StringBuffer();
			int i;
			for (i = 0; i < StringImpl.length(url); i++)
			{
				char c = StringImpl.charAt(url, i);
				if (java.lang.Character.isLetterOrDigit(c) || StringImpl.indexOf(SPECIAL_CHARACTERS, c) != - 1)
					encodedStr.append(c);
				else
				{
					System.String hexString = java.lang.Integer.toHexString(c);
					encodedStr.append(CODE_CHARACTER);
					encodedStr.append(System.Convert.ToString(StringImpl.length(hexString)));
					encodedStr.append(hexString);
				}
			}
			
			return downloadDir.getAbsolutePath() + java.io.File.separator + encodedStr.ToString();
		}
		
		/// <summary>
		/// Synchronized because the result is built in a shared static field. The method returns
		/// the local application data folder with a subfolder appended, or the parent of that
		/// folder, and asks the shell to create the folder when missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		public static System.String getTempOrAppDirectoryPath(bool wantAppDirectory)
		{
			java.lang.StringBuffer path;
			try
			{
				path = new java.lang.StringBuffer(260);
				if (Downloader.Win32.SHGetFolderPath(0, Downloader.Win32.CSIDL_LOCAL_APPDATA | Downloader.Win32.CSIDL_FLAG_CREATE, 0, 0, path) != 0)
					throw new java.lang.Exception();
				
				tempOrAppDirectoryPath = path.ToString();
				if (wantAppDirectory)
					tempOrAppDirectoryPath += java.io.File.separator + "Renvonix Design";
				else
					tempOrAppDirectoryPath = new java.io.File(tempOrAppDirectoryPath).getParent();
			}
			catch (System.Exception ex)
			{
				// Any failure, including a non-zero shell result, falls back to the executive's
				// home directory. This return skips the trailing-separator trim below.
				return Executive.getSingleton().homeDir.getAbsolutePath();
			}
			
			// Removes a single trailing backslash so callers can append a separator themselves.
			if (StringImpl.endsWith(tempOrAppDirectoryPath, "\\"))
			{
				tempOrAppDirectoryPath = StringImpl.substring(tempOrAppDirectoryPath, 0, StringImpl.length(tempOrAppDirectoryPath) - 1);
			}
			
			return tempOrAppDirectoryPath;
		}

		/// <summary>
		/// Base failure for downloads; the second constructor appends the URL to the wrapped
		/// exception's message.
		/// </summary>
		public class DownloadException : java.lang.Exception
		{
			public DownloadException(System.String message):base(message)
			{
			}
			public DownloadException(java.lang.Throwable exception, System.String url):base(exception.getMessage() + " (" + url + ")")
			{
			}
		}
		/// <summary>
		/// Thrown when the user interface reports cancellation during a transfer; it also
		/// implements IUserCancelled.
		/// </summary>
		public class DownloadCancelledException : Downloader.DownloadException, IUserCancelled
		{
			public DownloadCancelledException():base("Download canceled")
			{
			}
		}
		/// <summary>
		/// Raised when the server cannot be reached; it shares the IUserCancelled interface with
		/// the cancel exception.
		/// </summary>
		public class DownloadNoConnectionException : Downloader.DownloadException, IUserCancelled
		{
			public DownloadNoConnectionException(System.String url):base("Could not establish a connection to the server (" + url + ")")
			{
			}
		}
        /// <summary>
        /// Root for every cached file and marker, created by the constructor.
        /// </summary>
        private readonly java.io.File downloadDir;
		/// <summary>
		/// Shared result buffer of getTempOrAppDirectoryPath, guarded by that method's lock.
		/// </summary>
		private static System.String tempOrAppDirectoryPath;

		/// <summary>
		/// Native shell binding used to resolve the local application data folder.
		/// </summary>
		[JavaFlags(41)]
		public class Win32
		{
			public const int CSIDL_LOCAL_APPDATA = 0x001C;
			public const int CSIDL_FLAG_CREATE = 0x8000;

			[DllImport("ShFolder", EntryPoint = "SHGetFolderPath", CharSet = CharSet.Unicode)]
			[JavaFlags(33034), EditorBrowsable(EditorBrowsableState.Never)]
			private static extern int nativeSHGetFolderPath(int hwndOwner, int nFolder, int hToken, int dwFlags, System.Text.StringBuilder pszPath);
			/// <summary>
			/// Converts the caller's StringBuffer to a StringBuilder for the native call; it
			/// returns the shell's result code, where 0 means success.
			/// </summary>
			[PInvokeHelperName("SHGetFolderPath<PInvokeHelper>ShFolder"), JavaFlags(265), DebuggerHidden]
			public static int SHGetFolderPath(int hwndOwner, int nFolder, int hToken, int dwFlags, java.lang.StringBuffer pszPath)
			{
				return nativeSHGetFolderPath(hwndOwner, nFolder, hToken, dwFlags, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(pszPath));
			}
			public Win32()
			{
			}
		}
	}
}
