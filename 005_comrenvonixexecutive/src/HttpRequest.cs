/*
 * Wraps one WinINet HTTP request handle opened on a connection handle from the caller, such as the
 * one HttpRequestFactory.newRequest creates. The constructor stores the options and calls open,
 * which creates the request handle that every other instance method uses. addHeader can then add
 * headers. send posts the body and loops through certificate prompts, login dialogs and redirects
 * until the server answers with status OK. getResponseContent, getResponseHeader and
 * getResponseHeaders read the reply, the instance methods that touch handleRequest are
 * synchronized, and close releases the handle.
 */
using java.lang;
using java.io;
using System.Runtime.CompilerServices;
using com.ms.dll;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive
{
	public sealed class HttpRequest
	{
		public const string HTTP_VERSION = "HTTP/1.1";
		public const string METHOD_GET = "GET";
		public const string METHOD_POST = "POST";
		public const string HEADER_CONTENT_LENGTH = "Content-Length: ";

		/// <summary>
		/// Size of each unmanaged read buffer and of the fixed buffer used by getResponseHeaders; a
		/// body with a known length of 10000 bytes is read as 4096, 4096 and 1808.
		/// </summary>
		private const int READ_BLOCK_SIZE = 4096;

		/**
		 * @exclude
		 * @internalonly
		 */
		
		[JavaFlags(16)]
		public readonly int handleConnect;
		
		private readonly string method;
		private readonly bool secure;
		private readonly bool noUI;
		private readonly bool ignoreCertificateErrors;
		/// <summary>
		/// Request handle returned by HttpOpenRequest. 0 means none is open, which is what open
		/// checks before creating one and what close restores.
		/// </summary>
		private int handleRequest = 0;
		private bool followRedirects = true;

		public HttpRequest(int handleConnect, string method, string targetUrl,
				             bool noUI, bool secure, int connectTimeout, bool ignoreCertificateErrors, bool followRedirects)
		{
			// The fields are set before open is called, because open reads secure and
			// ignoreCertificateErrors when it builds the request flags.
			this.method = method;
			this.handleConnect = handleConnect;
			this.secure = secure;
			this.noUI = noUI;
			this.ignoreCertificateErrors = ignoreCertificateErrors;
		
			this.followRedirects = followRedirects;
			open(method, targetUrl);

			// A zero or negative timeout leaves WinINet's default in place. The option is set with
			// handle 0, which WinINet applies as a process-wide setting rather than to this
			// request alone.
			if (connectTimeout > 0)
			{
				int connectTimeoutPtr = 0;
				try
				{
					// The timeout goes to WinINet as a 4-byte value in unmanaged memory, which the
					// finally block frees even if setting the option throws.
					connectTimeoutPtr = DllLib.allocHGlobal(4);
		        DllLib.write4(connectTimeoutPtr, 0, connectTimeout);
					Wininet.InternetSetOption(0, Wininet.INTERNET_OPTION_CONNECT_TIMEOUT, connectTimeoutPtr, 4);
				}
				finally
				{
					if (connectTimeoutPtr != 0)
						DllLib.freeHGlobal(connectTimeoutPtr);
				}
			}
		}

		/**
		 * @exclude
		 * @internalonly
		 */
		public static void parseURL(string URL, int[] protocolOut, string[] hostOut, int[] portOut, string[] pathOut)
		{
			// Splits URL with InternetCrackUrl and writes the scheme, host, port and path into
			// element 0 of the matching arrays. protocolOut must not be null; a null hostOut,
			// portOut or pathOut skips that part. The finally block frees all three unmanaged
			// blocks whether parsing succeeds or throws.
			int URLComponentsPtr = 0;
			int hostNamePtr = 0;
			int urlPathPtr = 0;

			try
			{
				URLComponentsPtr =
					DllLib.allocHGlobal(DllLib.sizeOf(java.lang.Class.FromType(typeof(Wininet.URL_COMPONENTS))));
				// The managed struct is mapped over the unmanaged block. Field changes must be
				// pushed to native memory with propagateStructFields(false) before the call and
				// pulled back with propagateStructFields(true) after it.
				Wininet.URL_COMPONENTS urlComponents =
					(Wininet.URL_COMPONENTS)
					DllLib.ptrToStruct(java.lang.Class.FromType(typeof(Wininet.URL_COMPONENTS)), URLComponentsPtr);
				urlComponents.initialize();
				
				// The host and path buffers each get as many bytes as the URL has characters. The
				// length fields tell InternetCrackUrl how much room it has, and on return they
				// hold the lengths actually copied.
				hostNamePtr = DllLib.allocHGlobal(URL.Length);
				urlComponents.lpszHostName = hostNamePtr;
				urlComponents.dwHostNameLength = URL.Length;

				urlPathPtr = DllLib.allocHGlobal(URL.Length);
				urlComponents.lpszUrlPath = urlPathPtr;
				urlComponents.dwUrlPathLength = URL.Length;

				DllLib.propagateStructFields(urlComponents, false);

				if (!Wininet.InternetCrackUrl(URL, URL.Length, int.MinValue, URLComponentsPtr))
				{
					throw new HttpRequestException("InternetCrackUrl failed", Wininet.GetLastError());
				}

				DllLib.propagateStructFields(urlComponents, true);

				protocolOut[0] = urlComponents.nScheme;

				if (hostOut != null)
				{
					// Only dwHostNameLength bytes are copied, so the string carries no terminator;
					// a nine-character host reads exactly nine bytes.
					sbyte[] host = new sbyte[urlComponents.dwHostNameLength];
					DllLib.copy(hostNamePtr, host, 0, urlComponents.dwHostNameLength);
					hostOut[0] = com.ms.vjsharp.lang.StringImpl.createString(host);
				}

				if (portOut != null)
				{
					portOut[0] = urlComponents.nPort;
				}

				if (pathOut != null)
				{
					sbyte[] path = new sbyte[urlComponents.dwUrlPathLength];
					DllLib.copy(urlPathPtr, path, 0, urlComponents.dwUrlPathLength);
					pathOut[0] = com.ms.vjsharp.lang.StringImpl.createString(path);
				}
			}
			finally
			{
				if (URLComponentsPtr != 0)
				{
					DllLib.freeHGlobal(URLComponentsPtr);
				}
				if (hostNamePtr != 0)
				{
					DllLib.freeHGlobal(hostNamePtr);
				}
				if (urlPathPtr != 0)
				{
					DllLib.freeHGlobal(urlPathPtr);
				}
			}
		}

		/// <summary>
		/// Uses a two-call pattern. The first InternetGetCookie call passes no buffer, so WinINet
		/// reports the needed size in dwSize. A buffer of that size is then allocated and the call
		/// is repeated to fill it, and either call failing throws with the Windows error code.
		/// </summary>
		public static string getCookies(string cookiePath)
		{
			StringBuffer sbCookie = null;
			string lpszCookieName = "";
			int[] dwSize = new int[1] {0};
			if (!Wininet.InternetGetCookie(cookiePath, lpszCookieName, sbCookie, dwSize))
			{
				throw new HttpRequestException("InternetGetCookie failed", 
					Wininet.GetLastError());
			}

			sbCookie = new StringBuffer(dwSize[0]);

			if (!Wininet.InternetGetCookie(cookiePath, lpszCookieName, sbCookie, dwSize))
			{
				throw new HttpRequestException("InternetGetCookie failed",
					Wininet.GetLastError());
			}					   

			string strCookie = sbCookie.ToString();

			return strCookie;	

		}

		/// <summary>
		/// Expires cookieName for cookiePath by overwriting it with an expires attribute that has
		/// already passed and a root path, so WinINet discards it. A failure throws with the
		/// Windows error code.
		/// </summary>
		public static void removeCookie(string cookiePath, string cookieName)
		{
			if (!Wininet.InternetSetCookie(cookiePath, cookieName, ";expires=Tue, 01-Jan-1980 06:00:00 GMT; path=/"))
			{
				throw new HttpRequestException("InternetSetCookie failed",
					Wininet.GetLastError());
			}
		}

		/// <summary>
		/// Adds one header line to the open request. ADD together with REPLACE makes an existing
		/// header of the same name be replaced rather than duplicated. It needs handleRequest, so
		/// it only works between open and close.
		/// </summary>
		public void addHeader(string header)
		{
			if (!Wininet.HttpAddRequestHeaders(handleRequest, header, header.Length, Wininet.HTTP_ADDREQ_FLAG_ADD
				| Wininet.HTTP_ADDREQ_FLAG_REPLACE))
			{
				int err = Wininet.GetLastError();
				throw new HttpRequestException("Unable to add HTTP header " + header, err);
			}
		}

		/**
		 * @exclude
		 */
		 [MethodImpl(MethodImplOptions.Synchronized)]
		public void close()
		{
			// Zeroing the handle makes repeated calls harmless and lets a later open create a
			// fresh request, which the redirect path in send relies on.
			if (handleRequest != 0)
			{
				Wininet.InternetCloseHandle(handleRequest);
				handleRequest = 0;
			}
		}

		/**
		 * Get the response from an Http Request.
		 * @exception HttpRequestException
		 * @exclude
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte[] getResponseContent()
		{
			// Reads the whole response body into memory. With a Content-Length, exactly that many
			// bytes are read in blocks of at most 4096, and a read that returns nothing too early
			// is an error. Without one, blocks are read until a read returns zero bytes, and in
			// both cases a final one-byte read must succeed with no data to confirm the end.
			int intPtr = 0;
			int buffer = 0;
			try
			{
				intPtr = DllLib.allocHGlobal(4);
				if (intPtr == 0)
				{
					throw new HttpRequestException("Error allocating content-length buffer");	
				}

				ByteArrayOutputStream responseContent = new ByteArrayOutputStream();

				buffer = DllLib.allocHGlobal(READ_BLOCK_SIZE);				
				// Managed staging array: each block is copied from the unmanaged buffer into it
				// before it is appended to the output stream.
				sbyte[] contentBlock = new sbyte[READ_BLOCK_SIZE];

				if (buffer == 0)
				{
					throw new HttpRequestException("Error allocating content buffer");					
				}

				// -1 stays when HttpQueryInfo finds no Content-Length. With the NUMBER flag, a
				// successful query writes the length as a 4-byte integer into intPtr.
				int contentLength = -1;
				int[] dwLength = new int[] {4};

				if (Wininet.HttpQueryInfo(handleRequest, Wininet.HTTP_QUERY_CONTENT_LENGTH | Wininet.HTTP_QUERY_FLAG_NUMBER, intPtr, dwLength, null))
				{
					contentLength = DllLib.read4(intPtr);
				}

				if (contentLength != -1)
				{
					int[] bytesRead = new int[] {0};
					int contentRemaining = contentLength;

					while (contentRemaining > 0)
					{
						// Never asks for more than remains; with 5000 bytes left, the first read
						// asks for 4096 and the next for 904.
						int read = Math.min(READ_BLOCK_SIZE, contentRemaining);
						if (!(Wininet.InternetReadFile(handleRequest, buffer, read, bytesRead)))
						{
							int errCode = Wininet.GetLastError();
							throw new HttpRequestException("InternetReadFile failed, error code = " + errCode, errCode);
						}
						if (bytesRead[0] != 0)
						{
							DllLib.copy(buffer, contentBlock, 0, bytesRead[0]);
							responseContent.write(contentBlock, 0, bytesRead[0]);
							contentRemaining -= bytesRead[0];
						}
						else
						{
							throw new HttpRequestException("InternetReadFile returned no data before the full content length was received");
						}
					}


					if (!Wininet.InternetReadFile(handleRequest, buffer, 1, bytesRead) || bytesRead[0] != 0)
					{
						int errCode = Wininet.GetLastError();
						throw new HttpRequestException("InternetReadFile failed (2), error code = " + errCode, errCode);
					}
				}
				else
				{
					int[] dwRead = new int[] {0};
					for (;;)
					{
						if (!(Wininet.InternetReadFile(handleRequest, buffer, READ_BLOCK_SIZE, dwRead)))
						{
							int errCode = Wininet.GetLastError();
							throw new HttpRequestException("InternetReadFile failed, error code = " + errCode, errCode);
						}
						if (dwRead[0] == 0)
							break;
						DllLib.copy(buffer, contentBlock, 0, dwRead[0]);
						responseContent.write(contentBlock, 0, dwRead[0]);
					}

					if (!Wininet.InternetReadFile(handleRequest, buffer, 1, dwRead) || dwRead[0] != 0)
					{
						int errCode = Wininet.GetLastError();
						throw new HttpRequestException("InternetReadFile failed (2), error code = " + errCode, errCode);
					}				
				}

				return responseContent.toByteArray();
			}
			finally
			{
				if (intPtr != 0)
				{
					DllLib.freeHGlobal(intPtr);
				}
				if (buffer != 0)
				{
					DllLib.freeHGlobal(buffer);
				}
			}
		}

		/**
		 * Get a response header.
		 * @exception HttpRequestException
		 * @exclude
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public string getResponseHeader(int headerID)
		{
			// Fetches one header by its HttpQueryInfo id. The first query passes no buffer and a
			// length of 0, so WinINet fails with ERROR_INSUFFICIENT_BUFFER and reports the needed
			// size in lenPtr. A buffer of that size is then allocated and the query repeated; if
			// the first query already succeeds, null is returned.
			string responseHeader = null;

			int[] lenPtr = new int[] {0};
			// An index of 0 asks for the first occurrence of the header.
			int[] indexPtr = new int[] {0};
			
			if (!Wininet.HttpQueryInfo(handleRequest, headerID, 0, lenPtr , indexPtr))
			{
				int errCode = Wininet.GetLastError();
				
				switch(errCode)
				{
					// The message assumes the caller in send, which asks for the Location header
					// after a redirect status.
					case Wininet.ERROR_HTTP_HEADER_NOT_FOUND:
						throw new HttpRequestException("Http request failed: the server sent a redirect response without specifying the new location.");

					case Wininet.ERROR_INSUFFICIENT_BUFFER:
					{
						int buffer = 0;
						try
						{
							int len = lenPtr[0];
							buffer = DllLib.allocHGlobal(len);
							if (buffer == 0)
							{
								throw new OutOfMemoryError("Error allocating HTTP header buffer");
							}

							if (!Wininet.HttpQueryInfo(handleRequest, headerID, buffer, lenPtr , indexPtr))
							{
								int winError = Wininet.GetLastError();
								throw new WFCWin32Exception(winError);
							}
					
							// Copies len bytes, the size reported by the first query, not the
							// length returned by the second.
							sbyte[] bufferArray = new sbyte[len];
							DllLib.copy(buffer, bufferArray, 0, len);
							responseHeader = com.ms.vjsharp.lang.StringImpl.createString(bufferArray);
						}
						finally
						{
							if (buffer != 0)
							{
								DllLib.freeHGlobal(buffer);
							}
						}
						break;
					}

					default:
						throw new WFCWin32Exception(errCode);
				}
			}

			return responseHeader;
		}

		/** 
		 * @exclude
		 */				
		[MethodImpl(MethodImplOptions.Synchronized)]
		public string getResponseHeaders()
		{
			// Returns all response headers as one CRLF-separated string read through a fixed
			// 4096-byte buffer. Longer headers make HttpQueryInfo fail, and this method then
			// throws rather than retrying with a larger buffer.
			int buffer = 0;

			try
			{
				buffer = DllLib.allocHGlobal(READ_BLOCK_SIZE);
				if (buffer == 0)
				{
					throw new HttpRequestException("Error allocating content buffer");					
				}
				int[] headersLength = new int[] {READ_BLOCK_SIZE};
				if (!Wininet.HttpQueryInfo(handleRequest, Wininet.HTTP_QUERY_RAW_HEADERS_CRLF, buffer, 
					headersLength, null))
				{
					int errCode = Wininet.GetLastError();
					throw new HttpRequestException("HttpQueryInfo failed, error code = " + errCode, errCode);
				}
				// After the call, headersLength holds the number of bytes written, so only that
				// much is copied.
				int retLength = headersLength[0];
				sbyte[] responseHeaders = new sbyte[retLength];
				DllLib.copy(buffer, responseHeaders, 0, retLength);

				string responseContent = com.ms.vjsharp.lang.StringImpl.createString(responseHeaders);

				return responseContent;
			}
			finally
			{
				if (buffer != 0)
				{
					DllLib.freeHGlobal(buffer);
				}
			}
		}

		/** 
		 * @exclude
		 */				
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void open(string method, string targetUrl)
		{
			// Does nothing while a request handle is open, so both the constructor's call and the
			// reopening after a redirect take effect only when handleRequest is 0.
			if (handleRequest == 0)
			{
				// Certificate name and date errors are ignored only on request; an unknown
				// certificate authority is handled separately in send.
				int flagIgnoreCertErrors = ignoreCertificateErrors ? Wininet.INTERNET_FLAG_IGNORE_CERT_CN_INVALID
					|  Wininet.INTERNET_FLAG_IGNORE_CERT_DATE_INVALID : 0;

				// Both branches share the redirect, keep-alive and no-cache flags, and only secure
				// requests add INTERNET_FLAG_SECURE and the certificate flags. With secure false
				// and ignoreCertificateErrors true, the certificate flags are not applied.
				int flags = (secure) ?
					flagIgnoreCertErrors
					| Wininet.INTERNET_FLAG_IGNORE_REDIRECT_TO_HTTP
					| Wininet.INTERNET_FLAG_IGNORE_REDIRECT_TO_HTTPS
					| Wininet.INTERNET_FLAG_KEEP_CONNECTION
					| Wininet.INTERNET_FLAG_NO_CACHE_WRITE
					| Wininet.INTERNET_FLAG_PRAGMA_NOCACHE
					| Wininet.INTERNET_FLAG_SECURE
					: Wininet.INTERNET_FLAG_IGNORE_REDIRECT_TO_HTTP
					| Wininet.INTERNET_FLAG_IGNORE_REDIRECT_TO_HTTPS
					| Wininet.INTERNET_FLAG_KEEP_CONNECTION
					| Wininet.INTERNET_FLAG_NO_CACHE_WRITE
					| Wininet.INTERNET_FLAG_PRAGMA_NOCACHE;

				handleRequest = Wininet.HttpOpenRequest(handleConnect, method, targetUrl, HTTP_VERSION,
					null, 0, flags, 0);

				if (handleRequest == 0)
				{
					int errCode = Wininet.GetLastError();
					throw new HttpRequestException("Could not open an Http request.", errCode);
				}
			}
		}

		/** 
		 * @exclude
		 */				
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void send(sbyte[] content)
		{
			// Sends content as the request body and repeats until the status is OK. The body is
			// copied once into unmanaged memory and reused by every attempt, and Content-Length is
			// set before the first one. Each pass either ends the loop with status OK, throws, or
			// changes state (security flags, credentials or a reopened handle) and sends again.
			int buffer = 0;
			try
			{
				buffer = DllLib.allocHGlobal(content.Length);
				if (buffer == 0)
				{
					throw new HttpRequestException("Error allocating content buffer");	
				}

				DllLib.copy(content, 0, buffer, content.Length);

				string header = HEADER_CONTENT_LENGTH + content.Length + "\r\n";
				addHeader(header);

				int[] success = new int[] {0};
				// Passed as the buffer length for the numeric status code, so it starts at 4 bytes
				// for the int written into success[0].
				int[] index = new int[] {4};
				// Allows the unknown-CA retry only once; a second failure with that error falls
				// through to the dialog or exception below.
				bool secondAttempt = false;

				while (success[0] != Wininet.HTTP_STATUS_OK) 
				{ 

					
					if (!Wininet.HttpSendRequest(handleRequest, null, 0, 
						buffer, content.Length)) 
					{ 

						int windowsError = Wininet.GetLastError();

						// When certificate errors may be ignored, an unknown CA is handled by
						// setting the ignore-unknown-CA security flag on the request and sending
						// again.
						if (windowsError == Wininet.ERROR_INTERNET_INVALID_CA &&
							ignoreCertificateErrors && !secondAttempt) 
						{
							secondAttempt = true;
							int optionPtr = DllLib.allocHGlobal(4);
							DllLib.write4(optionPtr,Wininet.SECURITY_FLAG_IGNORE_UNKNOWN_CA);
							Wininet.InternetSetOption(handleRequest, Wininet.INTERNET_OPTION_SECURITY_FLAGS, 
								optionPtr, 4);
							DllLib.freeHGlobal(optionPtr);
							continue;
						}			


						// Certificate dialogs appear only for secure requests that allow UI. Any
						// other failure, or any failure when noUI is set, is thrown with the
						// Windows error code.
						if (!noUI && secure)
						{
							switch (windowsError) 
							{ 
								case  Wininet.ERROR_INTERNET_SEC_CERT_DATE_INVALID: 
								case  Wininet.ERROR_INTERNET_SEC_CERT_CN_INVALID: 
								case  Wininet.ERROR_INTERNET_INVALID_CA: 
								case  Wininet.ERROR_INTERNET_SEC_CERT_ERRORS: 
								case  Wininet.ERROR_INTERNET_SEC_CERT_NO_REV: 
								case  Wininet.ERROR_INTERNET_SEC_CERT_REV_FAILED:
								case  Wininet.ERROR_INTERNET_CLIENT_AUTH_CERT_NEEDED:
								{
									// A new top-most form supplies the parent window the WinINet
									// error dialog needs, and it is disposed as soon as the dialog
									// returns.
									Form form = new Form();
									form.setTopMost(true);
									int dlgRetVal = Wininet.InternetErrorDlg(form.getHandle(),
										handleRequest, windowsError, 
										Wininet.FLAGS_ERROR_UI_FILTER_FOR_ERRORS
										|Wininet.FLAGS_ERROR_UI_FLAGS_GENERATE_DATA
										|Wininet.FLAGS_ERROR_UI_FLAGS_CHANGE_OPTIONS, 0);
									form.dispose();
									 
									// Success or FORCE_RETRY means the user accepted the
									// certificate or changed options, so the request is resent;
									// cancelling throws.
									switch (dlgRetVal) 
									{
										case  Wininet.ERROR_CANCELLED:
											throw new HttpRequestException("User rejected an invalid server certificate.");
										case Wininet.ERROR_SUCCESS:
										case Wininet.ERROR_INTERNET_FORCE_RETRY: 
											continue;
										default:
											throw new HttpRequestException(windowsError);
									}
								}

								default:
									throw new HttpRequestException(windowsError);
							}
						} 
						else
							throw new HttpRequestException(windowsError);
					} 

					// Reads the status code as a number into success[0], and the while condition
					// then decides whether another attempt is needed.
					if (!Wininet.HttpQueryInfo(handleRequest, 
						Wininet.HTTP_QUERY_STATUS_CODE | Wininet.HTTP_QUERY_FLAG_NUMBER, 
						success, index, null)) 
					{ 
						int errCode = Wininet.GetLastError();
						throw new HttpRequestException("HttpQueryInfo failed, error code = " + errCode, errCode);
					} 

					switch (success[0])
					{
						case Wininet.HTTP_STATUS_OK: 
							break;
						// Breaking out of the switch after authorizeUser returns true leaves
						// success[0] at the denied status, so the loop resends with the entered
						// credentials.
						case Wininet.HTTP_STATUS_DENIED: 
							// Authorization restricted, request from user
							if (authorizeUser())
							{
								break;
							}
							else
							{
								throw new HttpRequestException("Not authorized.", HttpRequestException.ERROR_CANCEL);
							}

						case Wininet.HTTP_STATUS_MOVED:
						case Wininet.HTTP_STATUS_REDIRECT:
						case Wininet.HTTP_STATUS_REDIRECT_METHOD:
						{
							// Only the path part of Location is kept. The request is closed and
							// reopened with that path on the same connection handle, so the host
							// and port in Location are not used, and the loop sends again.
							string location = this.getResponseHeader(Wininet.HTTP_QUERY_LOCATION);
							if (followRedirects)
							{
								string[] targetUrl = new string[1];
								try
								{
									HttpRequest.parseURL(location, new int[1], new string[1], new int[1], targetUrl);
								}
								catch (System.Exception e)
								{
									// Any parsing failure is rethrown as an HttpRequestException
									// that carries the original message.
									java.lang.Throwable jle = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
									throw new HttpRequestException(jle.getMessage());
								}

								close();
								open(method,targetUrl[0]);

								continue;
							}
							else
							{
								throw new HttpRequestException("The request was redirected");
							}
						}

						case Wininet.HTTP_STATUS_PROXY_AUTH_REQ: 

							// Proxy authorization restricted - if authentication fails we
							// assume that the user has just cancelled

							int err = Wininet.GetLastError();

							Form proxyForm = new Form();
							int proxyDlgRetVal = Wininet.InternetErrorDlg(proxyForm.getHandle(),
								handleRequest, err, 
								Wininet.FLAGS_ERROR_UI_FILTER_FOR_ERRORS
								|Wininet.FLAGS_ERROR_UI_FLAGS_GENERATE_DATA
								|Wininet.FLAGS_ERROR_UI_FLAGS_CHANGE_OPTIONS, 0);
							proxyForm.close();

							// Success clears success[0], and FORCE_RETRY leaves it at the proxy
							// status; either way it is not OK, so the loop resends. Cancel and any
							// other result throw a localized message.
							switch (proxyDlgRetVal) 
							{
								case Wininet.ERROR_SUCCESS:
								{
									success[0] = 0;
									break;
								}
								
								case Wininet.ERROR_CANCELLED:
								{
									throw new HttpRequestException(ExecutiveStrings.getLocalizedString("EXECUTIVE_PROXY_AUTHENTICATION_CANCELED"));
								}
							
								case Wininet.ERROR_INTERNET_FORCE_RETRY: 
								{
									break;
								}

								default: 
								{
									throw new HttpRequestException(ExecutiveStrings.getLocalizedString("EXECUTIVE_PROXY_AUTHENTICATION_CANCELED", new Integer(err)));
								}
							}
							break;

						default:
							// Any other status is thrown with the status code as the error code,
							// and HttpRequestException(int) formats its message through
							// Wininet.formatMessage.
							throw new HttpRequestException(success[0]);
					}
				}
			}
			finally
			{
				if (buffer != 0)
				{
					DllLib.freeHGlobal(buffer);
				}
			}
		}

		/**
		 * @return True if the user wants to authorize.
		 * @exclude
		 */
		private bool authorizeUser()
		{
			// Shows WinINet's password dialog for this request. Returns true only when the dialog
			// answers FORCE_RETRY, meaning credentials were entered and the request should be
			// resent; any other result, including cancel, returns false.
			Form form = new Form();
			int dlgRetVal =  Wininet.InternetErrorDlg(
				form.getHandle(), handleRequest, Wininet.ERROR_INTERNET_INCORRECT_PASSWORD, 
				Wininet.FLAGS_ERROR_UI_FILTER_FOR_ERRORS | Wininet.FLAGS_ERROR_UI_FLAGS_GENERATE_DATA | Wininet.FLAGS_ERROR_UI_FLAGS_CHANGE_OPTIONS, 
				0);
			
			form.close();
			
			switch (dlgRetVal)
			{
				case Wininet.ERROR_INTERNET_FORCE_RETRY:
				{
					return true;
				}

				default:
				{
					break;
				}
			}
			return false;
		}

		[JavaFlags(4227077)]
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
