/*
 * Downloads one HTTP or HTTPS URL into a folder through WinINet calls and returns the saved file.
 * downloadFile takes the local name from the last URL segment and writes the body into a sibling
 * temporary file. The write goes through a chain of FileOutputStream, an Adler32
 * CheckedOutputStream and DownloadProgressOutputStream, and the finished temporary file is then
 * copied over the final one. It opens three nested WinINet handles (session, server connection,
 * request), and its finally block releases them, the native read buffer, the streams and the
 * temporary file whatever the outcome. Authentication prompts are handled by sending the request
 * again until the server answers 200.
 */
#pragma warning disable 109
namespace com.renvonix.net {
    using com.renvonix.executive.locale;
    using com.renvonix.net.transport;
    using com.renvonix.utils;
    using com.ms.dll;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.wfc.ui;
    using java.io;
    using java.lang;
    using java.util.zip;
    using System.ComponentModel;
    
    
    public class NetFileDownloader {
        
        /// <summary>
        /// Suffix of the temporary file the body is written to; the finished file keeps the name
        /// without it, and the temporary one is deleted at the end of every call that gets past the
        /// protocol check.
        /// </summary>
        private const string COMPLETE_EXTENSION = ".dat";

        private const char CODE_CHARACTER = '$';

        /// <summary>
        /// Bytes fetched per InternetReadFile call; the native buffer and the managed copy array
        /// are both this size.
        /// </summary>
        private const int READ_BLOCK_SIZE = 1024;

        private const string HTTP_PROTOCOL = "http";

        /// <summary>
        /// Characters that getValidName turns into REPLACEMENT_CHAR so a URL segment can serve as a
        /// file name; filled by the static constructor.
        /// </summary>
        private static readonly char[] ILLEGAL_CHARACTERS;

        private const char REPLACEMENT_CHAR = '_';

        private readonly NetFileDownloadRequest request;
        
        public NetFileDownloader(NetFileDownloadRequest request) {
            this.request = request;
        }
        
        [JavaThrownExceptions("2;java/lang/Exception;com/renvonix/net/NetFileDownloader+DownloadException;")]
        public virtual File downloadFile() {
            NetFileDownloader vj = this;
            
            string url = this.request.url;
            // The test ignores case and looks only at the prefix, so both http and https URLs
            // pass; anything else fails here with a plain Exception, before the try block that
            // would wrap it.
            if (!StringImpl.startsWith(StringImpl.toLowerCase(url), HTTP_PROTOCOL)) {
                throw new Exception("Unsupported protocol");
            }
            
            // Handles and references start at zero or null so the finally block can tell which
            // were really acquired and release only those.
            File downloadFile = null;
            FileOutputStream fileOutStream = null;
            CheckedOutputStream checkedOutStream = null;
            NetFileDownloader.DownloadProgressOutputStream progressOutStream = null;
            int wininetSession = 0;
            int httpSession = 0;
            int httpRequest = 0;
            int readBuffer = 0;
            try {
                // 47 is the character code of '/', so the file name is everything after the last
                // slash: for a URL ending in /dir/setup.exe, outputFile is setup.exe in the
                // download folder and downloadFile is setup.exe.dat beside it.
                int indexOfNameBegin = StringImpl.lastIndexOf(url, 47);
                File outputFile = new File((((this.request.downloadDirectory.getAbsolutePath() + File.separator) 
                                + this.getValidName(StringImpl.substring(url, (indexOfNameBegin + 1)))) + ""));
                downloadFile = new File((outputFile.getAbsolutePath() + COMPLETE_EXTENSION));
                // With useCachedFile set, an existing final file is returned without any network
                // access; the finally block still runs and deletes any leftover temporary file.
                if (this.request.useCachedFile && outputFile.exists()) {
                    return outputFile;
                }
                // Removes a temporary file left by an earlier interrupted run before it is opened
                // again for writing.
                downloadFile.delete();
                try {
                    fileOutStream = new FileOutputStream(downloadFile);
                    // The checksum stream sits between the progress stream and the file, so every
                    // byte written is both added to the Adler32 sum and stored on disk.
                    checkedOutStream = new CheckedOutputStream(fileOutStream, new Adler32());
                }
                catch (global::System.Exception) {
                    // Any failure opening the temporary file is reported with its path; the outer
                    // catch then wraps this in a DownloadException.
                    throw new Exception(("Exception while creating FileOutputStream: " + downloadFile.getAbsolutePath()));
                }
                // Progress is reported from this outermost stream, so the callback sees the
                // running byte count of the body.
                progressOutStream = new NetFileDownloader.DownloadProgressOutputStream(this, checkedOutStream, this.request.progressCallBack);
                
                // The session handle is the root of the three WinINet handles; the connection and
                // request handles are opened from it and closed before it in the finally block.
                wininetSession = com.renvonix.executive.Wininet.InternetOpen("Microsoft Internet Explorer"
                            , 0, null, null, 0);
                if (wininetSession == 0) {
                    int errorCode = com.renvonix.executive.Wininet.GetLastError();
                    
                    throw new Exception(("InternetOpen failed, error code = " + errorCode));
                }
                // parse the url
                string server = null;
                int port = 0;
                string objectName = null;
                // secure decides both the default port and whether the secure-request flag is
                // added to the request flags below.
                bool secure = StringImpl.startsWith(StringImpl.toLowerCase(url), "https");
                try {
                    string doubleSlash = "//";
                    // Example: when the text after the double slash is srv:8080/a/b.zip, server is
                    // srv, port is 8080 and objectName is a/b.zip, with no leading slash; without
                    // a colon the port falls back to 443 or 80.
                    int serverBeginIndex = StringImpl.indexOf(url, doubleSlash) + StringImpl.length(doubleSlash);
                    int indexOfColon = StringImpl.indexOf(url, ':', serverBeginIndex);
                    int indexOfSlash = StringImpl.indexOf(url, '/', serverBeginIndex);
                    // A URL with no slash after the host is rejected, and so is a port that
                    // parseInt cannot read; both end as "Invalid URL" through the catch below.
                    if (indexOfSlash == -1) {
                        throw new Exception();
                    }
                    if (indexOfColon != -1) {
                        server = StringImpl.substring(url, serverBeginIndex, indexOfColon);
                        string portString = StringImpl.substring(url, (indexOfColon + 1), indexOfSlash);
                        port = Integer.parseInt(portString);
                    } else {
                        server = StringImpl.substring(url, serverBeginIndex, indexOfSlash);
                        port = secure ? 443 : 80; // use the default HTTP or HTTPS port
                    }
                    objectName = StringImpl.substring(url, (indexOfSlash + 1));
                }
                catch (global::System.Exception) {
                    throw new Exception(("Invalid URL: " + url));
                }
                #region connect http session
                httpSession = com.renvonix.executive.Wininet.InternetConnect(wininetSession, 
                        server, port, null, null, 3, 0, 0);
                // As after every WinINet call here, the error code is read right after the failing
                // call so no later call can overwrite it.
                if (httpSession == 0) {
                    int errorCode = com.renvonix.executive.Wininet.GetLastError();
                    
                    throw new Exception(("InternetConnect failed, error code = " + errorCode));
                }
                // HttpQueryInfo writes the numeric status into httpStatusCode[0], and
                // httpStatusSize tells it the buffer holds four bytes, one int. The code starts at
                // 0, so the loop runs at least once.
                int[] httpStatusCode = new int[1];
                int[] httpStatusSize = new int[] { 4 };
                // Each pass opens and sends a fresh request. The loop repeats only when the
                // credentials dialog returns 12032, and it ends once the status is 200 or the
                // dialog returns 0.
                while (httpStatusCode[0] != 200) {
                    // ignore invalid certificate date and common name
                    int ignoreCertificateErrors = this.request.ignoreCertificateErrors 
                                        ? 12288 
                                        : 0;
                    // ignore redirects to http/https, no cache write, pragma no-cache, keep connection
                    int httpRequestFlags = ignoreCertificateErrors 
                                    | 32768 
                                    | 16384 
                                    | 67108864 
                                    | 256
                                    | 4194304
                                    | (secure ? 8388608 : 0);
                    
                    httpRequest = com.renvonix.executive.Wininet.HttpOpenRequest(httpSession, 
                                "GET", objectName, null, null, 0, 
                                httpRequestFlags, 0);
                    if (httpRequest == 0) {
                        int errorCode = com.renvonix.executive.Wininet.GetLastError();
                        
                        throw new Exception(("HttpOpenRequest failed, error code = " + errorCode));
                    }

                    bool success = com.renvonix.executive.Wininet.HttpSendRequest(httpRequest, null, 0, 0, 0);
                    if (!success) {
                        int errorCode = com.renvonix.executive.Wininet.GetLastError();
                        // These three send error codes become DownloadNoConnectionException, which
                        // the outer catch rethrows unchanged so callers can tell a missing
                        // connection from other failures.
                        if ((errorCode == 12029) || 
                            (errorCode == 12002) || 
                            (errorCode == 12004)) {
                            throw new NetFileDownloader.DownloadNoConnectionException();
                        }
                        throw new Exception(("HttpSendRequest failed, error code = " + errorCode));
                    }
                    // query the status code as a number
                    success = com.renvonix.executive.Wininet.HttpQueryInfo(httpRequest, 536870931, httpStatusCode, httpStatusSize, null);
                    if (!success) {
                        int errorCode = com.renvonix.executive.Wininet.GetLastError();
                        
                        throw new Exception(("HttpQueryInfo failed, error code = " + errorCode));
                    }
                    // 200 leaves the loop; 401 and 407 go to the credentials dialog; any other
                    // status ends the download with that status in the message.
                    switch (httpStatusCode[0]) {
                        case 200:
                            // success
                            break;
                        case 401:
                        case 407:
                            // credential required: authenticating either to the proxy server (407) or host server (401), 
                            // give the user a chance to input the userName/password/domainName using the system UI
                            int errorCode = com.renvonix.executive.Wininet.GetLastError();
                            // Fix for bug ID: VALREVO-540, we need to pass a non null parent handle else the operation will timeout!
                            Form parentForm = new Form(); 
                            // The dialog is parented to a temporary Form whose handle is used only
                            // for this call, and the Form is closed as soon as the dialog returns.
                            int status = com.renvonix.executive.Wininet.InternetErrorDlg(parentForm.getHandle(), httpRequest, 
                                errorCode, 7, 0);
                            parentForm.close();
                            
                            // 0 sets the status to 200 so the loop stops and the body is read;
                            // 1223 throws the message under the cancelled resource key; 12032
                            // leaves the status unchanged so the loop sends again; any other value
                            // throws with the value placed in the failed message.
                            switch (status) {
                                case 0:
                                    // Fix for VALREVO-229: Wininet 5.x and above returns a status code 
                                    // instead of error dialogs repetitively (unlike older wininet versions), 
                                    // so catch this error and proceed with the actual download.
                                    httpStatusCode[0] = 200;
                                    break;
                                case 1223:
                                    throw new Exception(LString.getLocalizedString("CORE_PROXY_AUTHENTICA_CANCELLED"));
                                case 12032:
                                    break;
                                default:
                                    throw new Exception(LString.getLocalizedString("CORE_PROXY_AUTHENTICA_FAILED", new Integer(status)));
                            }
                            break;
                        default:
                            throw new Exception(("HTTP request failed, error = " + httpStatusCode[0]));
                    }
                }
                #endregion

                // When the request does not ask for the body, the call stops after a 200 answer
                // and returns null, so it serves as a connection and credentials check.
                if (this.request.downloadFile) {
                    #region download the file
                    // Native memory for InternetReadFile; the finally block frees it only when
                    // this allocation gave a non-zero pointer.
                    readBuffer = DllLib.allocHGlobal(READ_BLOCK_SIZE);
                    sbyte[] readBytes = new sbyte[READ_BLOCK_SIZE];
                    
                    // Starts at 1 only so the loop is entered; after each read it holds the number
                    // of bytes InternetReadFile delivered.
                    int[] actualSize = new int[] { 1 };
                    int errorCount = 0;
                    // The loop ends on the first read that delivers zero bytes, which marks the
                    // end of the body; a failed read throws at once.
                    while ((actualSize[0] != 0) && (errorCount < 3)) {
                        // read from the stream using a WinINet call
                        bool success = com.renvonix.executive.Wininet.InternetReadFile(httpRequest, 
                                readBuffer, READ_BLOCK_SIZE, actualSize);
                        if (!success) {
                            int errorCode = com.renvonix.executive.Wininet.GetLastError();
                            
                            throw new Exception(("InternetReadFile returned false, error code = " + errorCode));
                        }
                        int actualReadBytes = actualSize[0];
                        if (actualReadBytes == 0) {
                            errorCount++;
                        } else {
                            errorCount = 0;
                        }
                        // copy the native memory into the pristine managed memory
                        DllLib.copy(readBuffer, readBytes, 0, actualReadBytes);
                        // write the actual read bytes to the output stream (stream specific)
                        progressOutStream.write(readBytes, 0, actualReadBytes);
                    }
                    // delete any existing earlier downloads
                    outputFile.delete();
                    // replace cached file with the downloaded file
                    com.ms.wfc.io.File.copyOver(downloadFile.getAbsolutePath(), outputFile.getAbsolutePath());
                    return outputFile;
                    #endregion
                }
                return null;
            } catch (NetFileDownloader.DownloadException de) {
				{
					// Rethrows with the original type, so DownloadNoConnectionException and other
					// DownloadException subclasses reach the caller unchanged.
					throw;
				}
            } catch (global::System.Exception e) {
                // Every other exception, including the plain Exceptions thrown above, is turned
                // into a Throwable and carried inside a DownloadException.
                Throwable wrapped = ThrowableWrapper.wrapThrowable(e);
                {
                    throw new NetFileDownloader.DownloadException(wrapped);
                }
            } finally {
                // Cleanup runs on success, early return and failure alike: first the native
                // buffer, then the request, connection and session handles in reverse order of
                // opening.
                if (readBuffer != 0) {
                    DllLib.freeHGlobal(readBuffer);
                }
                if (httpRequest != 0) {
                    com.renvonix.executive.Wininet.InternetCloseHandle(httpRequest);
                }
                if (httpSession != 0) {
                    com.renvonix.executive.Wininet.InternetCloseHandle(httpSession);
                }
                if (wininetSession != 0) {
                    com.renvonix.executive.Wininet.InternetCloseHandle(wininetSession);
                }
                // The streams are closed outermost first; closeStream swallows any failure, so one
                // bad close cannot stop the remaining cleanup or the deletion of the temporary
                // file.
                vj.closeStream(progressOutStream);
                vj.closeStream(checkedOutStream);
                vj.closeStream(fileOutStream);
                // On success the data has already been copied to outputFile, so this removes only
                // the temporary copy; on failure it discards the partial download.
                if (downloadFile != null) {
                    downloadFile.delete();
                }
            }
        }
        
        /// <summary>
        /// Both closeStream overloads accept null and ignore any exception from close, so they can
        /// be called on streams that were never opened.
        /// </summary>
        private void closeStream(InputStream stream) {
            try {
                if (stream != null) {
                    stream.close();
                }
            } catch (global::System.Exception) {
                // closing is best effort
            }
        }
        
        private void closeStream(OutputStream stream) {
            try {
                if (stream != null) {
                    stream.close();
                }
            } catch (global::System.Exception) {
                // closing is best effort
            }
        }
        
        /// <summary>
        /// Replaces each character of ILLEGAL_CHARACTERS in turn, so a name like a?b*c.exe becomes
        /// a_b_c.exe; other characters and the length of the name are unchanged.
        /// </summary>
        private string getValidName(string fileName) {
            string validName = fileName;
            for (int i = 0; i < ILLEGAL_CHARACTERS.Length; i++) {
                validName = StringImpl.replace(validName, ILLEGAL_CHARACTERS[i], REPLACEMENT_CHAR);
            }
            return validName;
        }
        
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            // Calls ObjectImpl.clone on this object before base.MemberwiseClone returns a shallow
            // field-by-field copy.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
        
        [JavaFlags(34)]
        [InnerAttribute()]
        private class DownloadProgressOutputStream : OutputStream {
            
            private readonly OutputStream stream;
            
            private readonly INetDownloadProgress progressCallBack;
            
            /// <summary>
            /// Bytes written so far across all write overloads; it is a long, so totals beyond
            /// about 2 GB do not overflow.
            /// </summary>
            private long totalWriteCount;
            
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private NetFileDownloader owner;
            
            public DownloadProgressOutputStream(NetFileDownloader owner, OutputStream stream, INetDownloadProgress progressCallBack) {
                this.owner = owner;
                if ((owner) == null) {
                    ObjectImpl.getClass(owner);
                }
                this.stream = stream;
                this.progressCallBack = progressCallBack;
            }
            
            [JavaThrownExceptions("1;java/io/IOException;")]
            public override void close() {
                // Closing also closes the wrapped stream, which in downloadFile is the
                // CheckedOutputStream over the file stream.
                this.stream.close();
            }
            
            [JavaThrownExceptions("1;java/io/IOException;")]
            public override void flush() {
                this.stream.flush();
            }
            
            [JavaThrownExceptions("1;java/io/IOException;")]
            public override void write(int b) {
                NetFileDownloader.DownloadProgressOutputStream vj = this;
                this.stream.write(b);
                vj.updateProgress(1);
            }
            
            [JavaThrownExceptions("1;java/io/IOException;")]
            public override void write(sbyte[] b) {
                NetFileDownloader.DownloadProgressOutputStream vj = this;
                this.stream.write(b);
                vj.updateProgress(b.Length);
            }
            
            [JavaThrownExceptions("1;java/io/IOException;")]
            public override void write(sbyte[] b, int off, int len) {
                NetFileDownloader.DownloadProgressOutputStream vj = this;
                this.stream.write(b, off, len);
                vj.updateProgress(len);
            }
            
            /// <summary>
            /// Example: writes of 1024 and then 300 bytes make the callback receive 1024 and then
            /// 1324; with no callback the total is still kept.
            /// </summary>
            private void updateProgress(int writeCount) {
                this.totalWriteCount = (this.totalWriteCount + writeCount);
                if ((this.progressCallBack) != null) {
                    this.progressCallBack.updateCurrentProgress(this.totalWriteCount);
                }
            }
            
            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
        
        [JavaFlags(41)]
        public class DownloadException : LException {
            
            [JavaFlags(0)]
            public DownloadException(string messageOrResourceID, bool isResourceID) : 
                    base(messageOrResourceID, isResourceID) {
            }
            
            [JavaFlags(0)]
            public DownloadException(Throwable exception) : 
                    base(exception) {
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }
        
        [JavaFlags(41)]
        public class DownloadNoConnectionException : DownloadException {
            
            [JavaFlags(0)]
            public DownloadNoConnectionException() : 
                    base("CORE_COULD_NOT_ESTABLISH", true) {
            }
        }
        /// <summary>
        /// Lists path separators, control characters, wildcard and quoting characters; getValidName
        /// maps each of them to '_'.
        /// </summary>
        static NetFileDownloader() {
            ILLEGAL_CHARACTERS = new char[] {'/', '\n', '\r', '\t', '\0', '\f', '`', '?', '*', '\\', '<', '>', '|', '\"', 
                    '!', '$', '#', '%', '&', '?'};
        }
    }
}
