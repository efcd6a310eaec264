/*
 * Owns the single WinINet session handle, opened with the system's preconfigured proxy settings,
 * and creates HttpRequest objects on it. getSingleton builds the factory on first use. If
 * InternetOpen fails, the constructor throws and the singleton stays null, so a later call tries
 * again. newRequest opens a connection handle for the given server and port, sets proxy
 * credentials on it when a user name is given, and hands it to the HttpRequest constructor.
 */
using java.lang;
using java.io;
using System.Runtime.CompilerServices;
using com.ms.dll;
using com.ms.wfc.core;
using com.ms.vjsharp.cor;
namespace com.renvonix.executive
{
	public sealed class HttpRequestFactory
	{
		private const string BROWSER_AGENT = "Microsoft Internet Explorer";

		private static HttpRequestFactory singleton = null;
		[JavaFlags(32778)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private static java.lang.Class classMonitor = java.lang.Class.FromType(typeof(HttpRequestFactory));

		private readonly int handleInternet;

		private HttpRequestFactory() 
		{
			handleInternet = Wininet.InternetOpen(BROWSER_AGENT, Wininet.INTERNET_OPEN_TYPE_PRECONFIG,
				null, null, 0);
			if (handleInternet == 0) 
			{
				int errCode = Wininet.GetLastError();
				throw new HttpRequestException("HttpPipe.Connector.connect: InternetOpen failed, error code = " + errCode);
			}
		}

		/**
		 * @throws HttpRequestException
		 * @return com.renvonix.executive.HttpRequestFactory
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static HttpRequestFactory getSingleton()
		{
			// Creation happens under a class-level lock, so concurrent first calls share one
			// instance.
			lock (classMonitor)
			{
				if (singleton == null)
				{
					singleton = new HttpRequestFactory();
				}
				return singleton;
			}
		}

		public HttpRequest newRequest(string method, string serverName, int serverPort, 
			string targetUrl, bool noUI, bool secure, int connectTimeout, 
			bool ignoreCertificateErrors, bool followRedirects, 
			string proxyUserName, string proxyPassword)
		{
			int proxyPwdPtr = 0;
			int proxyNamePtr = 0;

			try
			{
				int handleConnect = Wininet.InternetConnect(handleInternet, serverName, serverPort,
					null, null, Wininet.INTERNET_SERVICE_HTTP, 0, 0);

				if (handleConnect == 0)
				{
					int errCode = Wininet.GetLastError();
					throw new HttpRequestException("InternetConnect failed, error code = " + errCode);
				}

				// Credentials are set only for a non-empty user name, and proxyPassword must then
				// be non-null because its Length is read. The native copies are freed in the
				// finally block once the request has been built.
				if (proxyUserName != null && proxyUserName.Length > 0)
				{
					proxyNamePtr = DllLib.stringToHGlobalAnsi(proxyUserName);
					Wininet.InternetSetOption(handleConnect, Wininet.INTERNET_OPTION_PROXY_USERNAME, proxyNamePtr,
						proxyUserName.Length);

					proxyPwdPtr = DllLib.stringToHGlobalAnsi(proxyPassword);
					Wininet.InternetSetOption(handleConnect, Wininet.INTERNET_OPTION_PROXY_PASSWORD, proxyPwdPtr,
						proxyPassword.Length);
				}

				// The connection handle passes to the new HttpRequest, which keeps it in
				// handleConnect and opens its request on it.
				return new HttpRequest(handleConnect, method, targetUrl, noUI, secure, connectTimeout, 
					ignoreCertificateErrors, followRedirects);
			}
			finally
			{
				if (proxyNamePtr != 0)
				{
					DllLib.freeHGlobal(proxyNamePtr);
				}
				if (proxyPwdPtr != 0)
				{
					DllLib.freeHGlobal(proxyPwdPtr);
				}
			}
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
