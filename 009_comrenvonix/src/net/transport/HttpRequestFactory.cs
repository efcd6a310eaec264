/*
 * Holds the single process-wide WinINet session from which HTTP requests are created and released.
 * initializeClass creates it once, tuning the global per-server connection limits and opening the
 * session handle. getSingleton then returns it, and allocateRequest opens a connection to the
 * target host, applies proxy credentials and wraps the connection in an HttpRequest. freeRequest
 * closes a request and its connection; selfDestruct closes the session and clears the singleton,
 * after which initializeClass must run again.
 */
using System;
using com.ms.dll;
using com.renvonix.utils;
using com.renvonix.net.core;

namespace com.renvonix.net.transport
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IAutoSingleton;")]
	public sealed class HttpRequestFactory : com.renvonix.utils.IAutoSingleton
	{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)][com.ms.vjsharp.cor.JavaFlags(32778)]
		private static java.lang.Class hr;
		
		/// <summary>
		/// Set by initializeClass and cleared by selfDestruct; null means not initialized.
		/// </summary>
		private static com.renvonix.net.transport.HttpRequestFactory singleton;
		/// <summary>
		/// Connection limit for HTTP/1.0 servers as read back from WinINet, never below 2.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(16)]
		public readonly int maxConnections;
		/// <summary>
		/// Session handle from InternetOpen; every connection handle made in allocateRequest is
		/// opened on it.
		/// </summary>
		private readonly int handleInternet;
		
		private const System.String BROWSER_AGENT = "Microsoft Internet Explorer";
		private const int DEFAULT_MAX_CONNECTIONS = 2;
		
		/// <summary>
		/// Registers itself with ApplicationContext, sets the process-wide per-server connection
		/// limits for HTTP/1.1 and HTTP/1.0 servers, then opens the session. Option failures are
		/// only logged; only a failed InternetOpen throws.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public HttpRequestFactory(int maxConnectionsDesired)
		{
			com.renvonix.utils.ApplicationContext.getSingleton().registerAutoSingleton(this);
			int safetyBuffer = com.ms.dll.DllLib.allocHGlobal(4);
			com.ms.dll.DllLib.write4(safetyBuffer, maxConnectionsDesired);
			int[] lpdwBufferLength = new int[]{ 4 };
			if (!com.renvonix.executive.Wininet.InternetSetOption(0, com.renvonix.executive.Wininet.INTERNET_OPTION_MAX_CONNS_PER_SERVER, safetyBuffer, 4))
			{
				com.renvonix.utils.ApplicationContext.advise("HttpRequestFactory: " + "InternetSetOption(INTERNET_OPTION_MAX_CONNS_PER_SERVER) failed, error code = " + com.renvonix.executive.Wininet.GetLastError());
			}
			else if (!com.renvonix.executive.Wininet.InternetQueryOption(0, com.renvonix.executive.Wininet.INTERNET_OPTION_MAX_CONNS_PER_SERVER, safetyBuffer, lpdwBufferLength))
			{
				com.renvonix.utils.ApplicationContext.advise("HttpRequestFactory: " + "InternetGetOption(INTERNET_OPTION_MAX_CONNS_PER_SERVER) failed, error code = " + com.renvonix.executive.Wininet.GetLastError());
			}
			else if (com.ms.dll.DllLib.read4(safetyBuffer) != maxConnectionsDesired)
			{
				com.renvonix.utils.ApplicationContext.advise("HttpRequestFactory: " + "INTERNET_OPTION_MAX_CONNS_PER_SERVER value incorrect(" + com.ms.dll.DllLib.read4(safetyBuffer) + ")");
			}
			else
			{
				com.renvonix.utils.ApplicationContext.advise("HttpRequestFactory: " + "INTERNET_OPTION_MAX_CONNS_PER_SERVER value set to " + com.ms.dll.DllLib.read4(safetyBuffer));
			}
			// The buffer is rewritten because the read-back above may have replaced its contents
			// with a different value.
			com.ms.dll.DllLib.write4(safetyBuffer, maxConnectionsDesired);
			lpdwBufferLength[0] = 4;
			// The fallback of 2 is kept when the HTTP/1.0 limit cannot be set or read back.
			int maxConnections_ = 2;
			if (!com.renvonix.executive.Wininet.InternetSetOption(0, com.renvonix.executive.Wininet.INTERNET_OPTION_MAX_CONNS_PER_1_0_SERVER, safetyBuffer, 4))
			{
				com.renvonix.utils.ApplicationContext.advise("HttpRequestFactory: " + "InternetSetOption(INTERNET_OPTION_MAX_CONNS_PER_1_0_SERVER) failed, error code = " + com.renvonix.executive.Wininet.GetLastError());
			}
			else if (!com.renvonix.executive.Wininet.InternetQueryOption(0, com.renvonix.executive.Wininet.INTERNET_OPTION_MAX_CONNS_PER_1_0_SERVER, safetyBuffer, lpdwBufferLength))
			{
				com.renvonix.utils.ApplicationContext.advise("HttpRequestFactory: " + "InternetGetOption(INTERNET_OPTION_MAX_CONNS_PER_1_0_SERVER) failed, error code = " + com.renvonix.executive.Wininet.GetLastError());
			}
			else
			{
				maxConnections_ = com.ms.dll.DllLib.read4(safetyBuffer);
				if (maxConnections_ != maxConnectionsDesired)
				{
					com.renvonix.utils.ApplicationContext.advise("HttpRequestFactory: " + "INTERNET_OPTION_MAX_CONNS_PER_1_0_SERVER value incorrect(" + maxConnections_ + ")");
				}
				else
				{
					com.renvonix.utils.ApplicationContext.advise("HttpRequestFactory: " + "INTERNET_OPTION_MAX_CONNS_PER_1_0_SERVER value set to " + maxConnections_);
				}
			}
			// Example: a desired limit of 1 that reads back as 1 still gives maxConnections 2,
			// while a limit of 6 that reads back as 6 gives 6.
			this.maxConnections = java.lang.Math.max(maxConnections_, 2);
			com.ms.dll.DllLib.freeHGlobal(safetyBuffer);
			// The session names itself with BROWSER_AGENT as its user agent; a zero handle means
			// failure.
			this.handleInternet = com.renvonix.executive.Wininet.InternetOpen(BROWSER_AGENT, 0, null, null, 0);
			if (this.handleInternet == 0)
			{
				int err = com.renvonix.executive.Wininet.GetLastError();
				throw new com.renvonix.net.NetException("HttpPipe.Connector.connect: " + "InternetOpen failed, error code = " + err, false);
			}
		}
		
		/// <summary>
		/// Fails the assertion when initializeClass has not run, or when selfDestruct has since
		/// cleared the instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static com.renvonix.net.transport.HttpRequestFactory  getSingleton()
		{
			lock (typeof(com.renvonix.net.transport.HttpRequestFactory))
			{
				com.renvonix.utils.ErrorHandling.assert(com.renvonix.net.transport.HttpRequestFactory.singleton != null, "HttpRequestFactory not initialized");
				return com.renvonix.net.transport.HttpRequestFactory.singleton;
			}
		} //getSingleton/0
		
		public static bool  isInitialized()
		{
			return com.renvonix.net.transport.HttpRequestFactory.singleton != null;
		} //isInitialized/0
		
		/// <summary>
		/// Creates the instance only on the first call. Later calls, including ones with a
		/// different maxConnections, leave the existing instance unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void  initializeClass(int maxConnections)
		{
			lock (typeof(com.renvonix.net.transport.HttpRequestFactory))
			{
				if (com.renvonix.net.transport.HttpRequestFactory.singleton == null)
				{
					com.renvonix.net.transport.HttpRequestFactory.singleton = new com.renvonix.net.transport.HttpRequestFactory(maxConnections);
				}
			}
		} //initializeClass/1
		
		/// <summary>
		/// Closes the session of the current singleton, which need not be this instance, and clears
		/// it, so getSingleton fails until initializeClass runs again.
		/// </summary>
		public void  selfDestruct()
		{
			if (com.renvonix.net.transport.HttpRequestFactory.singleton != null)
			{
				com.renvonix.net.transport.HttpRequestFactory.singleton.destruct();
				com.renvonix.net.transport.HttpRequestFactory.singleton = null;
			}
		} //selfDestruct/0
		
		/// <summary>
		/// Opens a new connection handle to the host and port from processUrl for every request,
		/// then builds the HttpRequest on it, which opens the request handle. Proxy credentials are
		/// set on that connection only when a non-empty user name is given, and the password is set
		/// along with it. The unmanaged copies of both strings are freed in finally, whether
		/// construction succeeds or fails.
		/// </summary>
		public com.renvonix.net.transport.HttpRequest  allocateRequest(System.String method, com.renvonix.net.IProcessUrl processUrl, System.String targetUrl, bool noUI, bool secure, int connectTimeout, bool ignoreCertificateErrors, System.String proxyUserName, System.String proxyPassword)
		{
			int safetyBuffer = 0;
			int safetyBuffer2 = 0;
			try
			{
				int handleConnect = com.renvonix.executive.Wininet.InternetConnect(this.handleInternet, processUrl.getName(), processUrl.getPort(), null, null, com.renvonix.executive.Wininet.INTERNET_SERVICE_HTTP, 0, 0);
				if (handleConnect == 0)
				{
					int err = com.renvonix.executive.Wininet.GetLastError();
					throw new com.renvonix.net.NetException("InternetConnect failed, error code = " + err, false);
				}
				// Option failures are logged rather than thrown, so the request still goes out
				// without those credentials.
				if (proxyUserName != null && com.ms.vjsharp.lang.StringImpl.length(proxyUserName) > 0)
				{
					safetyBuffer = com.ms.dll.DllLib.stringToHGlobalAnsi(proxyUserName);
					if (!com.renvonix.executive.Wininet.InternetSetOption(handleConnect, com.renvonix.executive.Wininet.INTERNET_OPTION_PROXY_USERNAME, safetyBuffer, com.ms.vjsharp.lang.StringImpl.length(proxyUserName)))
					{
						com.renvonix.utils.ApplicationContext.advise("HttpRequest.allocateRequest: " + "InternetSetOption(INTERNET_OPTION_PROXY_USERNAME) failed, error code = " + com.renvonix.executive.Wininet.GetLastError());
					}
					safetyBuffer2 = com.ms.dll.DllLib.stringToHGlobalAnsi(proxyPassword);
					if (!com.renvonix.executive.Wininet.InternetSetOption(handleConnect, com.renvonix.executive.Wininet.INTERNET_OPTION_PROXY_PASSWORD, safetyBuffer2, com.ms.vjsharp.lang.StringImpl.length(proxyPassword)))
					{
						com.renvonix.utils.ApplicationContext.advise("HttpRequest.allocateRequest: " + "InternetSetOption(INTERNET_OPTION_PROXY_PASSWORD) failed, error code = " + com.renvonix.executive.Wininet.GetLastError());
					}
				}
				return new com.renvonix.net.transport.HttpRequest(handleConnect, method, targetUrl, noUI, secure, connectTimeout, ignoreCertificateErrors);
			}
			finally
			{
				if (safetyBuffer != 0)
				{
					com.ms.dll.DllLib.freeHGlobal(safetyBuffer);
				}
				if (safetyBuffer2 != 0)
				{
					com.ms.dll.DllLib.freeHGlobal(safetyBuffer2);
				}
			}
		} //allocateRequest/9
		
		/// <summary>
		/// Closes the request handle first, then the connection handle it was opened on.
		/// </summary>
		public void  freeRequest(com.renvonix.net.transport.HttpRequest request)
		{
			request.close();
			com.renvonix.executive.Wininet.InternetCloseHandle(request.handleConnect);
		} //freeRequest/1
		
		/// <summary>
		/// Closes the session handle; connection handles from allocateRequest are not closed here.
		/// </summary>
		private void  destruct()
		{
			if (this.handleInternet != 0)
			{
				com.renvonix.executive.Wininet.InternetCloseHandle(this.handleInternet);
			}
		} //destruct/0
		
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
	} //com.renvonix.net.transport.HttpRequestFactory
}
