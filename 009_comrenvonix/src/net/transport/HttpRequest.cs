/*
 * Wraps one WinINet HTTP request handle, opened on a connection handle that the factory supplies,
 * and uses it to send a body and read back the status, headers and content. The constructor opens
 * the request and can set a connect timeout. send then adds Content-Length and RequestID headers
 * and repeats HttpSendRequest until the server answers 200, handling certificate errors, password
 * prompts, proxy authentication and 301/302/303 redirects on the way. After send,
 * getResponseHeaders and getResponseContent read the reply from the same handle. The synchronized
 * methods share handleRequest, where zero means no open request, and close must run before the
 * connection handle is released.
 */
using System;
using com.ms.dll;
using com.renvonix.utils;
using com.renvonix.net.core;

namespace com.renvonix.net.transport
{
	public sealed class HttpRequest
	{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)][com.ms.vjsharp.cor.JavaFlags(32778)]
		private static java.lang.Class hq;
		
		/// <summary>
		/// Current WinINet request handle. Zero means none is open: open tests it to decide whether
		/// to create one, and close sets it back after releasing the handle.
		/// </summary>
		private int handleRequest;
		/// <summary>
		/// True by default, as the constructor sets it. When true, send follows 301/302/303 replies
		/// by reopening the request at the new path; when false, send throws RedirectedException
		/// carrying the location.
		/// </summary>
		private bool followRedirects;
		/// <summary>
		/// Connection handle the request is opened on; it is public so
		/// HttpRequestFactory.freeRequest can close it after the request handle.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly int handleConnect;
		/// <summary>
		/// Verb that is reused when a redirect reopens the request.
		/// </summary>
		private readonly System.String method;
		/// <summary>
		/// Adds INTERNET_FLAG_SECURE in open and, in send, allows the certificate-error dialog to
		/// be shown.
		/// </summary>
		private readonly bool secure;
		/// <summary>
		/// When true, certificate errors from HttpSendRequest are thrown without showing the
		/// WinINet error dialog; the 401 and 407 dialogs are shown regardless.
		/// </summary>
		private readonly bool noUI;
		/// <summary>
		/// For secure requests, adds the two ignore-certificate flags in open, and allows one
		/// automatic retry after ERROR_INTERNET_INVALID_CA in send.
		/// </summary>
		private readonly bool ignoreCertificateErrors;
		/// <summary>
		/// Counter that getNextSequence reads and advances under the class lock.
		/// </summary>
		private static int sequence;
		
		public const System.String HTTP_VERSION = "HTTP/1.1";
		public const System.String METHOD_GET = "GET";
		public const System.String METHOD_POST = "POST";
		public const System.String HEADER_CONTENT_LENGTH = "Content-Length: ";
		public const System.String HEADER_REQUEST_ID = "RequestID: ";
		/// <summary>
		/// Size of the unmanaged read buffers. Response bodies are read in chunks of at most this
		/// many bytes, and the response headers must fit in one buffer of this size.
		/// </summary>
		private const int READ_BLOCK_SIZE = 4096;
		
		/// <summary>
		/// Opens the request at once, so a constructed object always holds a live handle. A
		/// connectTimeout of zero or less leaves the timeout untouched. Any failure in open or
		/// setConnectTimeout is rethrown through NetComponent.standardException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public HttpRequest(int handleConnect, System.String method, System.String targetUrl, bool noUI, bool secure, int connectTimeout, bool ignoreCertificateErrors)
		{
			this.followRedirects = true;
			this.method = method;
			this.handleConnect = handleConnect;
			this.secure = secure;
			this.noUI = noUI;
			this.ignoreCertificateErrors = ignoreCertificateErrors;
			try
			{
				this.open(method, targetUrl);
				if (connectTimeout > 0)
				{
					this.setConnectTimeout(connectTimeout);
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable je;
				// The caught exception is wrapped as a Throwable so that standardException can
				// convert it.
				je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				throw com.renvonix.net.NetComponent.standardException(je);
			}
		}
		
		/// <summary>
		/// Creates the request handle only when none is open, so a second call without an earlier
		/// close does nothing and ignores its arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void  open(System.String method, System.String targetUrl)
		{
			if (this.handleRequest == 0)
			{
				// The certificate-ignore flags are computed here but only take effect for secure
				// requests.
				int flags = this.ignoreCertificateErrors?com.renvonix.executive.Wininet.INTERNET_FLAG_IGNORE_CERT_CN_INVALID | com.renvonix.executive.Wininet.INTERNET_FLAG_IGNORE_CERT_DATE_INVALID:0;
				// The fixed flag set 71352576 is always passed. Secure requests add
				// INTERNET_FLAG_SECURE plus the flags from the line above; plain requests get the
				// fixed set alone.
				int iFlags_ = !this.secure ? 71352576 : flags | 71352576 | com.renvonix.executive.Wininet.INTERNET_FLAG_SECURE;
				// HTTP/1.1 is sent as the version, with no referrer or accept types and a context
				// of 0. A zero handle signals failure.
				this.handleRequest = com.renvonix.executive.Wininet.HttpOpenRequest(this.handleConnect, method, targetUrl, com.renvonix.net.transport.HttpRequest.HTTP_VERSION, null, 0, iFlags_, 0);
				if (this.handleRequest == 0)
				{
					// The WinINet error code travels inside the exception so callers can inspect
					// it.
					int err = com.renvonix.executive.Wininet.GetLastError();
					throw new com.renvonix.net.NetException("CORE_COULD_NOT_OPEN", true, err);
				}
			}
		} //open/2
		
		/// <summary>
		/// Releases the request handle and zeroes it, so repeated calls are harmless and a later
		/// open creates a fresh handle. The connection handle stays open.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void  close()
		{
			if (this.handleRequest != 0)
			{
				com.renvonix.executive.Wininet.InternetCloseHandle(this.handleRequest);
				this.handleRequest = 0;
			}
		} //close/0
		
		/// <summary>
		/// Reads the whole response body into a managed byte array once send has completed. If the
		/// server reports Content-Length, exactly that many bytes are read; otherwise reading goes
		/// on until WinINet returns zero bytes. On both paths a final one-byte read must return
		/// nothing. Both unmanaged buffers are freed in finally, whichever path is taken.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public com.renvonix.utils.ManagedByteArray  getResponseContent()
		{
			// Zero marks a buffer that is not yet allocated, so the finally block frees only what
			// was actually obtained.
			int contentLengthBuffer = 0;
			int contentBuffer = 0;
			try
			{
				contentLengthBuffer = com.ms.dll.DllLib.allocHGlobal(4);
				if (contentLengthBuffer == 0)
				{
					throw new com.renvonix.net.NetException("Error allocating content-length buffer", false);
				}
				com.renvonix.utils.ManagedByteArrayOutputStream data = new com.renvonix.utils.ManagedByteArrayOutputStream();
				contentBuffer = com.ms.dll.DllLib.allocHGlobal(com.renvonix.net.transport.HttpRequest.READ_BLOCK_SIZE);
				// Managed staging array: each chunk is copied here from unmanaged memory before it
				// is appended to data.
				System.SByte[] bytes = new System.SByte[com.renvonix.net.transport.HttpRequest.READ_BLOCK_SIZE];
				if (contentBuffer == 0)
				{
					throw new com.renvonix.net.NetException("Error allocating content buffer", false);
				}
				// -1 stands for an unknown length and selects the read-until-empty loop below.
				int contentLength = - 1;
				int[] bytesRead = new int[]{ 4 };
				// HTTP_QUERY_FLAG_NUMBER asks for the header as a 4-byte integer. If the header is
				// absent the query fails and contentLength stays -1.
				if (com.renvonix.executive.Wininet.HttpQueryInfo(this.handleRequest, com.renvonix.executive.Wininet.HTTP_QUERY_FLAG_NUMBER | com.renvonix.executive.Wininet.HTTP_QUERY_CONTENT_LENGTH, contentLengthBuffer, bytesRead, null))
				{
					contentLength = com.ms.dll.DllLib.read4(contentLengthBuffer);
				}
				if (contentLength != - 1)
				{
					int[] lpdwNumberOfBytesRead = new int[]{ 0 };
					// Example: a Content-Length of 10000 gives reads of 4096, 4096 and 1808 bytes.
					// A short read lowers remaining only by what arrived, and the next request is
					// sized from the new remainder. A length of 0 skips the loop.
					for (int remaining = contentLength; remaining > 0; )
					{
						int chunkSize = java.lang.Math.min(com.renvonix.net.transport.HttpRequest.READ_BLOCK_SIZE, remaining);
						if (!com.renvonix.executive.Wininet.InternetReadFile(this.handleRequest, contentBuffer, chunkSize, lpdwNumberOfBytesRead))
						{
							int err = com.renvonix.executive.Wininet.GetLastError();
							throw new com.renvonix.net.NetException(("InternetReadFile failed, error code = " + err), false, err);
						}
						if (lpdwNumberOfBytesRead[0] != 0)
						{
							com.ms.dll.DllLib.copy(contentBuffer, bytes, 0, lpdwNumberOfBytesRead[0]);
							data.write(bytes, 0, lpdwNumberOfBytesRead[0]);
							remaining -= lpdwNumberOfBytesRead[0];
						}
						else
						{
							// A zero-byte read before remaining reaches zero means the stream
							// ended early, which would leave the body cut short.
							throw new com.renvonix.net.NetException("InternetReadFile returned no data before the full content length was received", false);
						}
					}
					// Once the declared length is consumed, one more read must succeed with zero
					// bytes, confirming nothing follows the declared content. Extra data or a
					// failed read throws.
					if (!com.renvonix.executive.Wininet.InternetReadFile(this.handleRequest, contentBuffer, 1, lpdwNumberOfBytesRead) || lpdwNumberOfBytesRead[0] != 0)
					{
						int err = com.renvonix.executive.Wininet.GetLastError();
						throw new com.renvonix.net.NetException(("InternetReadFile failed (2), error code = " + err), false, err);
					}
				}
				else
				{
					int[] lpdwNumberOfBytesRead = new int[]{ 0 };
					// Without a length, blocks of up to 4096 bytes are read until a read returns
					// zero, which marks the end of the body.
					while (true)
					{
						if (!com.renvonix.executive.Wininet.InternetReadFile(this.handleRequest, contentBuffer, com.renvonix.net.transport.HttpRequest.READ_BLOCK_SIZE, lpdwNumberOfBytesRead))
						{
							int err = com.renvonix.executive.Wininet.GetLastError();
							throw new com.renvonix.net.NetException(("InternetReadFile failed, error code = " + err), false, err);
						}
						if (lpdwNumberOfBytesRead[0] == 0)
							break;
						com.ms.dll.DllLib.copy(contentBuffer, bytes, 0, lpdwNumberOfBytesRead[0]);
						data.write(bytes, 0, lpdwNumberOfBytesRead[0]);
					}
					// Same end-of-data check as on the sized path.
					if (!com.renvonix.executive.Wininet.InternetReadFile(this.handleRequest, contentBuffer, 1, lpdwNumberOfBytesRead) || lpdwNumberOfBytesRead[0] != 0)
					{
						int err = com.renvonix.executive.Wininet.GetLastError();
						throw new com.renvonix.net.NetException(("InternetReadFile failed (2), error code = " + err), false, err);
					}
				}
				com.renvonix.utils.ManagedByteArray responseContent = data.getByteArray();
		
				return responseContent;
			}
			finally
			{
				if (contentLengthBuffer != 0)
				{
					com.ms.dll.DllLib.freeHGlobal(contentLengthBuffer);
				}
				if (contentBuffer != 0)
				{
					com.ms.dll.DllLib.freeHGlobal(contentBuffer);
				}
			}
		} //getResponseContent/0
		
		/// <summary>
		/// Returns all response headers as one string with CRLF line breaks, fetched with
		/// HTTP_QUERY_RAW_HEADERS_CRLF into a fixed 4096-byte buffer. If the headers do not fit,
		/// the query fails and a NetException carrying the WinINet code is thrown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public System.String  getResponseHeaders()
		{
			int headerBuffer = 0;
			try
			{
				headerBuffer = com.ms.dll.DllLib.allocHGlobal(com.renvonix.net.transport.HttpRequest.READ_BLOCK_SIZE);
				if (headerBuffer == 0)
				{
					throw new com.renvonix.net.NetException("Error allocating content buffer", false);
				}
				int[] lpdwBufferLength = new int[]{ HttpRequest.READ_BLOCK_SIZE };
				if (!com.renvonix.executive.Wininet.HttpQueryInfo(this.handleRequest, com.renvonix.executive.Wininet.HTTP_QUERY_RAW_HEADERS_CRLF, headerBuffer, lpdwBufferLength, null))
				{
					int err = com.renvonix.executive.Wininet.GetLastError();
					throw new com.renvonix.net.NetException(("HttpQueryInfo failed (2), error code = " + err), false, err);
				}
				// On success WinINet replaces the length with the number of bytes it wrote, so
				// only that many bytes are copied and turned into the string.
				int headerLength = lpdwBufferLength[0];
				System.SByte[] bytes = new System.SByte[headerLength];
				com.ms.dll.DllLib.copy(headerBuffer, bytes, 0, headerLength);
				System.String responseHeaders = com.ms.vjsharp.lang.StringImpl.createString(bytes);
				
				return responseHeaders;
			}
			finally
			{
				if (headerBuffer != 0)
				{
					com.ms.dll.DllLib.freeHGlobal(headerBuffer);
				}
			}
		} //getResponseHeaders/0
		
		/// <summary>
		/// Sends content as the request body and repeats HttpSendRequest until the status is 200.
		/// The body is copied once into unmanaged memory, and that same buffer is resent on every
		/// pass. Each failure or non-200 status either prepares another attempt and loops, or
		/// throws. On return the handle holds a 200 response, ready for getResponseHeaders and
		/// getResponseContent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void  send(com.renvonix.utils.ManagedByteArray content)
		{
			int contentBuffer = 0;
			try
			{
				int contentLength = content.getLength();
				// Unmanaged copy of the body that HttpSendRequest reads from; it is freed in
				// finally on every exit.
				contentBuffer = com.ms.dll.DllLib.allocHGlobal(contentLength);
				if (contentBuffer == 0)
				{
					throw new com.renvonix.net.NetException("Error allocating content buffer", false);
				}
				com.ms.dll.DllLib.copy(content.getByteArray(), 0, contentBuffer, contentLength);
				// The headers are added before the first send, so every attempt on this handle
				// carries them.
				this.setContentLength(contentLength);
				this.setRequestId(System.Convert.ToInt32(java.lang.Thread.currentThread().GetHashCode()));
				// Starts at 0 so the loop runs at least once; HttpQueryInfo later writes the
				// numeric status here.
				int[] statusCode = new int[]{ 0 };
				int[] lpdwBufferLength = new int[]{ 4 };
				// Set after the one automatic retry for ERROR_INTERNET_INVALID_CA, so a second
				// such failure goes on to the dialog or to an exception instead of retrying again.
				System.Boolean invalidSSLCert_ = false;
				while (statusCode[0] != 200)
				{
					if (!com.renvonix.executive.Wininet.HttpSendRequest(this.handleRequest, null, 0, contentBuffer, contentLength))
					{
						int err_ = com.renvonix.executive.Wininet.GetLastError();
						// With ignoreCertificateErrors, the first invalid-CA failure sets option
						// 31 on the request to the value 256, then loops to resend.
						if (err_ == com.renvonix.executive.Wininet.ERROR_INTERNET_INVALID_CA && this.ignoreCertificateErrors && !invalidSSLCert_)
						{
							invalidSSLCert_ = true;
							int safetyBuff_ = com.ms.dll.DllLib.allocHGlobal(4);
							com.ms.dll.DllLib.write4(safetyBuff_, 256);
							com.renvonix.executive.Wininet.InternetSetOption(this.handleRequest, 31, safetyBuff_, 4);
							com.ms.dll.DllLib.freeHGlobal(safetyBuff_);
						}
						else
						{
							// On secure requests, certificate-type failures show the WinINet error
							// dialog when UI is allowed. The numeric codes listed next to the
							// named ones are treated the same way. Any other failure throws at
							// once.
							if (!this.noUI && this.secure && (err_ == com.renvonix.executive.Wininet.ERROR_INTERNET_SEC_CERT_DATE_INVALID || err_ == com.renvonix.executive.Wininet.ERROR_INTERNET_SEC_CERT_CN_INVALID || err_ == com.renvonix.executive.Wininet.ERROR_INTERNET_INVALID_CA || err_ == 12055 || err_ == 12056 || err_ == 12057 || err_ == 12044))
							{
								// A topmost form supplies the owner window so the dialog appears
								// above other windows; the form is disposed as soon as the dialog
								// returns.
								com.ms.wfc.ui.Form form = new com.ms.wfc.ui.Form();
								form.setTopMost(true);
								int status_ = com.renvonix.executive.Wininet.InternetErrorDlg(form.getHandle(), this.handleRequest, err_, com.renvonix.executive.Wininet.FLAGS_ERROR_UI_FILTER_FOR_ERRORS | com.renvonix.executive.Wininet.FLAGS_ERROR_UI_FLAGS_CHANGE_OPTIONS | com.renvonix.executive.Wininet.FLAGS_ERROR_UI_FLAGS_GENERATE_DATA, 0);
								form.dispose();
								// A result of ERROR_SUCCESS or 12032 resends the request,
								// ERROR_CANCELLED becomes NetCancelledException, and any other
								// result throws with the original send error.
								switch (status_)
								{
									
									case com.renvonix.executive.Wininet.ERROR_SUCCESS: 
										
									case 12032: 
										
										continue;
									
									case com.renvonix.executive.Wininet.ERROR_CANCELLED: 
										
										throw new NetCancelledException("CORE_USER_REJECTED_AN", true);
									
									default: 
										
										throw new com.renvonix.net.NetException(("HttpSendRequest failed, error code = " + err_), false, err_);
									
								}
							}
							else
							{
								throw new com.renvonix.net.NetException(("HttpSendRequest failed, error code = " + err_), false, err_);
							}
						}
					}
					else
					{
						// A successful send still has to be judged by its status code, which is
						// read as a number into statusCode.
						if (!com.renvonix.executive.Wininet.HttpQueryInfo(this.handleRequest, com.renvonix.executive.Wininet.HTTP_QUERY_FLAG_NUMBER | com.renvonix.executive.Wininet.HTTP_QUERY_STATUS_CODE, statusCode, lpdwBufferLength, null))
						{
							int err = com.renvonix.executive.Wininet.GetLastError();
							throw new com.renvonix.net.NetException(("HttpQueryInfo failed (3), error code = " + err), false, err);
						}
						switch (statusCode[0])
						{
							
							// continue re-tests the loop condition, which is now false, so a 200
							// ends the loop and send returns.
							case 200: 
								
								continue;
							
							// 401 prompts for credentials and resends. A declined prompt ends with
							// NetCancelledException.
							case 401: 
								
								if (!this.authorizeUser())
								{
									throw new com.renvonix.net.NetCancelledException("Not authorized.", false);
								}
								continue;
							
							case 301: 
							
							case 302: 
							
							// The Location header is read before the followRedirects test, so it
							// is also available for RedirectedException when following is off.
							case 303: 
								
								System.String location = this.getLocation();
								if (this.followRedirects)
								{
									System.String targetUrl;
									try
									{
										System.String[] protocolScheme = new System.String[1];
										int[] nScheme = new int[1];
										System.String[] urlPath = new System.String[1];
										// Only the path part of the Location URL is kept, so the
										// redirect is followed on the same connection handle, and
										// therefore on the same host and port.
										com.renvonix.executive.Wininet.parseURL(location, protocolScheme, nScheme, urlPath);
										targetUrl = urlPath[0];
									}
									catch (System.Exception orex)
									{
										java.lang.Throwable ex;
										ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(orex);
										throw new com.renvonix.net.NetException(ex);
									}
									// The old handle must be closed first, because open does
									// nothing while handleRequest is non-zero. The loop then
									// resends to the new path with the original method.
									this.close();
									this.open(method, targetUrl);
								}
								else
								{
									throw new com.renvonix.net.transport.RedirectedException(location);
								}
								continue;
							
							// 407 shows the proxy authentication dialog. Success zeroes statusCode
							// and 12032 leaves 407 in place; since neither value is 200, the loop
							// sends again in both cases. Cancellation and other results throw.
							case 407: 
								
							{
								int error = com.renvonix.executive.Wininet.GetLastError();
								com.ms.wfc.ui.Form form = new com.ms.wfc.ui.Form();
								int status = com.renvonix.executive.Wininet.InternetErrorDlg(form.getHandle(), this.handleRequest, error, com.renvonix.executive.Wininet.FLAGS_ERROR_UI_FILTER_FOR_ERRORS | com.renvonix.executive.Wininet.FLAGS_ERROR_UI_FLAGS_CHANGE_OPTIONS | com.renvonix.executive.Wininet.FLAGS_ERROR_UI_FLAGS_GENERATE_DATA, 0);
								form.close();
								switch (status)
								{
									
									case com.renvonix.executive.Wininet.ERROR_SUCCESS: 
										
										statusCode[0] = 0;
										break;
									
									case com.renvonix.executive.Wininet.ERROR_CANCELLED: 
										
										throw new com.renvonix.net.NetException("CORE_PROXY_AUTHENTICA_CANCELLED", true);
									
									case 12032: 
										
										break;
									
									default: 
										
										throw new com.renvonix.net.NetException("CORE_PROXY_AUTHENTICA_FAILED_2", new java.lang.Integer(error), error);
									
								}
							}
								continue;
						}
						// Any status not handled above, such as 404 or 500, ends send with
						// CORE_HTTP_REQUEST_FAILED carrying that status code.
						throw new com.renvonix.net.NetException("CORE_HTTP_REQUEST_FAILED", new java.lang.Integer(statusCode[0]), statusCode[0]);
					}
				}
			}
			finally
			{
				if (contentBuffer != 0)
				{
					com.ms.dll.DllLib.freeHGlobal(contentBuffer);
				}
			}
		} //send/1
		
		/// <summary>
		/// For a 512-byte body this adds the line "Content-Length: 512" followed by CRLF.
		/// </summary>
		public void  setContentLength(int contentLength)
		{
			System.String headerLine = "Content-Length: " + contentLength + "\r\n";
			this.addHeader(headerLine);
		} //setContentLength/1
		
		/// <summary>
		/// Adds "RequestID: " followed by the calling thread's hash code and CRLF.
		/// </summary>
		public void  setRequestId(int requestId)
		{
			System.String headerLine = "RequestID: " + java.lang.Thread.currentThread().GetHashCode() + "\r\n";
			this.addHeader(headerLine);
		} //setRequestId/1
		
		/// <summary>
		/// Sets the process-wide WinINet connect timeout on handle 0, then reads it back to
		/// confirm. A failure of either call, or a value that differs, is only reported through
		/// ApplicationContext.advise; the method never throws for these, and the buffer is freed in
		/// finally.
		/// </summary>
		public void  setConnectTimeout(int connectTimeout)
		{
			int safetyBuffer = 0;
			try
			{
				safetyBuffer = com.ms.dll.DllLib.allocHGlobal(4);
				com.ms.dll.DllLib.write4(safetyBuffer, 0, connectTimeout);
				int[] lpdwBufferLength = new int[]{ 4 };
				if (!com.renvonix.executive.Wininet.InternetSetOption(0, com.renvonix.executive.Wininet.INTERNET_OPTION_CONNECT_TIMEOUT, safetyBuffer, 4))
				{
					com.renvonix.utils.ApplicationContext.advise("HttpRequest: " + "InternetSetOption(INTERNET_OPTION_CONNECT_TIMEOUT) failed, error code = " + com.renvonix.executive.Wininet.GetLastError());
				}
				else if (!com.renvonix.executive.Wininet.InternetQueryOption(0, com.renvonix.executive.Wininet.INTERNET_OPTION_CONNECT_TIMEOUT, safetyBuffer, lpdwBufferLength))
				{
					com.renvonix.utils.ApplicationContext.advise("HttpRequest: " + "InternetGetOption(INTERNET_OPTION_CONNECT_TIMEOUT) failed, error code = " + com.renvonix.executive.Wininet.GetLastError());
				}
				else if (com.ms.dll.DllLib.read4(safetyBuffer) != connectTimeout)
				{
					com.renvonix.utils.ApplicationContext.advise("HttpRequest: " + "INTERNET_OPTION_CONNECT_TIMEOUT value incorrect(" + com.ms.dll.DllLib.read4(safetyBuffer) + ")");
				}
			}
			finally
			{
				if (safetyBuffer != 0)
				{
					com.ms.dll.DllLib.freeHGlobal(safetyBuffer);
				}
			}
		} //setConnectTimeout/1
		
		/// <summary>
		/// ADD together with REPLACE adds the header when it is absent and replaces an existing
		/// header of the same name. A failure throws WFCWin32Exception carrying the Win32 error.
		/// </summary>
		public void  addHeader(System.String header)
		{
			if (!com.renvonix.executive.Wininet.HttpAddRequestHeaders(this.handleRequest, header, com.ms.vjsharp.lang.StringImpl.length(header), com.renvonix.executive.Wininet.HTTP_ADDREQ_FLAG_ADD | com.renvonix.executive.Wininet.HTTP_ADDREQ_FLAG_REPLACE))
			{
				int error = com.renvonix.executive.Wininet.GetLastError();
				throw new com.ms.wfc.core.WFCWin32Exception(error, ("Unable to add HTTP header " + header));
			}
		} //addHeader/1
		
		/// <summary>
		/// Returns the Location header; getHeader throws if the server left it out.
		/// </summary>
		public System.String  getLocation()
		{
			System.String location = this.getHeader(com.renvonix.executive.Wininet.HTTP_QUERY_LOCATION);
			
			return location;
		} //getLocation/0
		
		/// <summary>
		/// Queries in two steps. The first call passes no buffer to learn the needed size, which
		/// WinINet reports through ERROR_INSUFFICIENT_BUFFER with the length filled in; the second
		/// call reads into a buffer of that size. A missing header throws with a redirect-specific
		/// message and other errors throw WFCWin32Exception. If the first call succeeds, null is
		/// returned.
		/// </summary>
		public System.String  getHeader(int headerNumber)
		{
			System.String header = null;
			int[] lpdwBufferLength = new int[]{ 0 };
			// Index 0 asks for the first occurrence of the header.
			int[] lpdwIndex = new int[]{ 0 };
			if (!com.renvonix.executive.Wininet.HttpQueryInfo(this.handleRequest, headerNumber, 0, lpdwBufferLength, lpdwIndex))
			{
				int err = com.renvonix.executive.Wininet.GetLastError();
				switch (err)
				{
					
					case com.renvonix.executive.Wininet.ERROR_HTTP_HEADER_NOT_FOUND: 
						
						throw new com.renvonix.net.NetException("Http request failed: the server sent a redirect response without specifying the new location.", false);
					
					case com.renvonix.executive.Wininet.ERROR_INSUFFICIENT_BUFFER: 
						
						int headerBuffer = 0;
						try
						{
							int bufferLength = lpdwBufferLength[0];
							headerBuffer = com.ms.dll.DllLib.allocHGlobal(bufferLength);
							if (headerBuffer == 0)
							{
								throw new java.lang.OutOfMemoryError("Error allocating HTTP header buffer");
							}
							if (!com.renvonix.executive.Wininet.HttpQueryInfo(this.handleRequest, headerNumber, headerBuffer, lpdwBufferLength, lpdwIndex))
							{
								int err2 = com.renvonix.executive.Wininet.GetLastError();
								throw new com.ms.wfc.core.WFCWin32Exception(err2);
							}
							System.SByte[] bytes = new System.SByte[bufferLength];
							com.ms.dll.DllLib.copy(headerBuffer, bytes, 0, bufferLength);
							header = com.ms.vjsharp.lang.StringImpl.createString(bytes);
						}
						finally
						{
							if (headerBuffer != 0)
							{
								com.ms.dll.DllLib.freeHGlobal(headerBuffer);
							}
						}
						break;
					
					default: 
						
						throw new com.ms.wfc.core.WFCWin32Exception(err);
					
				}
			}
			
			System.String location = header;
			
			return location;
		} //getHeader/1
		
		/// <summary>
		/// Takes effect for redirects handled by later calls to send.
		/// </summary>
		public void  setFollowRedirects(bool followRedirects)
		{
			this.followRedirects = followRedirects;
		} //setFollowRedirects/1
		
		/// <summary>
		/// Shows the WinINet dialog for ERROR_INTERNET_INCORRECT_PASSWORD, using a throwaway form
		/// as owner. Only the result 12032 counts as authorized and makes send resend; any other
		/// result returns false.
		/// </summary>
		private bool  authorizeUser()
		{
			com.ms.wfc.ui.Form form = new com.ms.wfc.ui.Form();
			int status_ = com.renvonix.executive.Wininet.InternetErrorDlg(form.getHandle(), this.handleRequest, com.renvonix.executive.Wininet.ERROR_INTERNET_INCORRECT_PASSWORD, com.renvonix.executive.Wininet.FLAGS_ERROR_UI_FILTER_FOR_ERRORS | com.renvonix.executive.Wininet.FLAGS_ERROR_UI_FLAGS_CHANGE_OPTIONS | com.renvonix.executive.Wininet.FLAGS_ERROR_UI_FLAGS_GENERATE_DATA, 0);
			form.close();
			switch (status_)
			{
				
				case 12032: 
					
					return true;
				
				default: 
					
					return false;
				
			}
		} //authorizeUser/0
		
		/// <summary>
		/// Returns the current counter and then increments it under the class lock, so the first
		/// call returns 0, the next 1, and so on.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static int  getNextSequence()
		{
			int next = com.renvonix.net.transport.HttpRequest.sequence;
			com.renvonix.net.transport.HttpRequest.sequence = com.renvonix.net.transport.HttpRequest.sequence + 1;
			return next;
		} //getNextSequence/0
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][com.ms.vjsharp.cor.JavaFlags(4227077L)]
		public System.Object  MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object result = base.MemberwiseClone();
			
			return result;
		} //MemberwiseClone/0
		
		[com.ms.vjsharp.cor.JavaFlags(4227073L)]
		public override System.String  ToString()
		{
			System.String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			
			return result;
		} //ToString/0
	} //com.renvonix.net.transport.HttpRequest
}
