using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive
{
	/// <summary>
	/// The Windows Internet (wininet.dll) functions and constants that HttpRequest,
	/// HttpRequestFactory and Downloader call; handles and buffers are passed as ints, as J# did.
	/// </summary>
	public class Wininet
	{
		public const int ERROR_SUCCESS = 0;
		public const int ERROR_INSUFFICIENT_BUFFER = 122;
		public const int ERROR_CANCELLED = 1223;
		public const int ERROR_INTERNET_TIMEOUT = 12002;
		public const int ERROR_INTERNET_INCORRECT_PASSWORD = 12014;
		public const int ERROR_INTERNET_FORCE_RETRY = 12032;
		public const int ERROR_INTERNET_SEC_CERT_DATE_INVALID = 12037;
		public const int ERROR_INTERNET_SEC_CERT_CN_INVALID = 12038;
		public const int ERROR_INTERNET_CLIENT_AUTH_CERT_NEEDED = 12044;
		public const int ERROR_INTERNET_INVALID_CA = 12045;
		public const int ERROR_INTERNET_CANNOT_CONNECT = 12029;
		public const int ERROR_INTERNET_SEC_CERT_ERRORS = 12055;
		public const int ERROR_INTERNET_SEC_CERT_NO_REV = 12056;
		public const int ERROR_INTERNET_SEC_CERT_REV_FAILED = 12057;
		public const int ERROR_HTTP_HEADER_NOT_FOUND = 12150;

		public const int INTERNET_OPEN_TYPE_PRECONFIG = 0;
		public const int INTERNET_SERVICE_HTTP = 3;
		public const int INTERNET_OPTION_CONNECT_TIMEOUT = 2;
		public const int INTERNET_OPTION_SECURITY_FLAGS = 31;
		public const int INTERNET_OPTION_PROXY_USERNAME = 43;
		public const int INTERNET_OPTION_PROXY_PASSWORD = 44;
		public const int INTERNET_OPTION_MAX_CONNS_PER_SERVER = 73;
		public const int INTERNET_OPTION_MAX_CONNS_PER_1_0_SERVER = 74;

		public const int INTERNET_FLAG_SECURE = 0x00800000;
		public const int INTERNET_FLAG_KEEP_CONNECTION = 0x00400000;
		public const int INTERNET_FLAG_NO_CACHE_WRITE = 0x04000000;
		public const int INTERNET_FLAG_PRAGMA_NOCACHE = 0x00000100;
		public const int INTERNET_FLAG_IGNORE_REDIRECT_TO_HTTP = 0x00008000;
		public const int INTERNET_FLAG_IGNORE_REDIRECT_TO_HTTPS = 0x00004000;
		public const int INTERNET_FLAG_IGNORE_CERT_DATE_INVALID = 0x00002000;
		public const int INTERNET_FLAG_IGNORE_CERT_CN_INVALID = 0x00001000;
		public const int SECURITY_FLAG_IGNORE_UNKNOWN_CA = 0x00000100;

		public const int HTTP_QUERY_CONTENT_LENGTH = 5;
		public const int HTTP_QUERY_STATUS_CODE = 19;
		public const int HTTP_QUERY_RAW_HEADERS_CRLF = 22;
		public const int HTTP_QUERY_LOCATION = 33;
		public const int HTTP_QUERY_FLAG_NUMBER = 0x20000000;
		public const int HTTP_ADDREQ_FLAG_ADD = 0x20000000;
		public const int HTTP_ADDREQ_FLAG_REPLACE = unchecked((int)0x80000000);

		public const int HTTP_STATUS_OK = 200;
		public const int HTTP_STATUS_MOVED = 301;
		public const int HTTP_STATUS_REDIRECT = 302;
		public const int HTTP_STATUS_REDIRECT_METHOD = 303;
		public const int HTTP_STATUS_DENIED = 401;
		public const int HTTP_STATUS_PROXY_AUTH_REQ = 407;

		public const int FLAGS_ERROR_UI_FILTER_FOR_ERRORS = 0x01;
		public const int FLAGS_ERROR_UI_FLAGS_CHANGE_OPTIONS = 0x02;
		public const int FLAGS_ERROR_UI_FLAGS_GENERATE_DATA = 0x04;

		/// <summary>The error code of the last failed call on this thread.</summary>
		public static int GetLastError()
		{
			return Marshal.GetLastWin32Error();
		}

		/// <summary>The address that a DllLib pointer stands for; 0 stays null.</summary>
		private static System.IntPtr address(int pointer)
		{
			return pointer == 0 ? System.IntPtr.Zero : com.ms.dll.DllLib.toIntPtr(pointer);
		}

		/// <summary>The system's text for an error code.</summary>
		public static string formatMessage(int errorCode)
		{
			return new System.ComponentModel.Win32Exception(errorCode).Message;
		}

		[DllImport("wininet", EntryPoint = "InternetOpenA", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern int InternetOpen(string agent, int accessType, string proxyName, string proxyBypass, int flags);

		[DllImport("wininet", EntryPoint = "InternetConnectA", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern int InternetConnect(int hInternet, string serverName, int serverPort, string userName, string password, int service, int flags, int context);

		[DllImport("wininet", EntryPoint = "HttpOpenRequestA", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern int HttpOpenRequest(int hConnect, string verb, string objectName, string version, string referrer, int acceptTypes, int flags, int context);

		[DllImport("wininet", EntryPoint = "HttpSendRequestA", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern bool HttpSendRequest(int hRequest, string headers, int headersLength, System.IntPtr optional, int optionalLength);

		/// <summary>Sends the request with the optional data at a DllLib pointer (0 for none).</summary>
		public static bool HttpSendRequest(int hRequest, string headers, int headersLength, int optional, int optionalLength)
		{
			return HttpSendRequest(hRequest, headers, headersLength, address(optional), optionalLength);
		}

		[DllImport("wininet", EntryPoint = "HttpAddRequestHeadersA", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern bool HttpAddRequestHeaders(int hRequest, string headers, int headersLength, int modifiers);

		[DllImport("wininet", EntryPoint = "HttpQueryInfoA", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern bool HttpQueryInfo(int hRequest, int infoLevel, System.IntPtr buffer, [In, Out] int[] bufferLength, [In, Out] int[] index);

		/// <summary>Reads a header into the buffer at a DllLib pointer (0 asks only for its length).</summary>
		public static bool HttpQueryInfo(int hRequest, int infoLevel, int buffer, int[] bufferLength, int[] index)
		{
			return HttpQueryInfo(hRequest, infoLevel, address(buffer), bufferLength, index);
		}

		[DllImport("wininet", EntryPoint = "HttpQueryInfoA", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern bool HttpQueryInfo(int hRequest, int infoLevel, [In, Out] int[] buffer, [In, Out] int[] bufferLength, [In, Out] int[] index);

		[DllImport("wininet", SetLastError = true)]
		private static extern bool InternetReadFile(int hFile, System.IntPtr buffer, int numberOfBytesToRead, [In, Out] int[] numberOfBytesRead);

		/// <summary>Reads response data into the buffer at a DllLib pointer.</summary>
		public static bool InternetReadFile(int hFile, int buffer, int numberOfBytesToRead, int[] numberOfBytesRead)
		{
			return InternetReadFile(hFile, address(buffer), numberOfBytesToRead, numberOfBytesRead);
		}

		[DllImport("wininet", SetLastError = true)]
		public static extern bool InternetCloseHandle(int hInternet);

		[DllImport("wininet", EntryPoint = "InternetSetOptionA", SetLastError = true)]
		private static extern bool InternetSetOption(int hInternet, int option, System.IntPtr buffer, int bufferLength);

		/// <summary>Sets an option from the buffer at a DllLib pointer.</summary>
		public static bool InternetSetOption(int hInternet, int option, int buffer, int bufferLength)
		{
			return InternetSetOption(hInternet, option, address(buffer), bufferLength);
		}

		[DllImport("wininet", EntryPoint = "InternetQueryOptionA", SetLastError = true)]
		private static extern bool InternetQueryOption(int hInternet, int option, System.IntPtr buffer, [In, Out] int[] bufferLength);

		/// <summary>Reads an option into the buffer at a DllLib pointer; bufferLength[0] gives its size and gets the length used.</summary>
		public static bool InternetQueryOption(int hInternet, int option, int buffer, int[] bufferLength)
		{
			return InternetQueryOption(hInternet, option, address(buffer), bufferLength);
		}

		/// <summary>
		/// Whether this machine has a working network connection; flags[0] gets 0x02 (LAN) when it
		/// has, 0 otherwise.
		/// </summary>
		public static bool InternetGetConnectedState(int[] flags, int reserved)
		{
			bool connected = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
			if (flags != null)
			{
				flags[0] = connected ? 0x02 : 0;
			}
			return connected;
		}

		/// <summary>
		/// Splits a URL: scheme[0] gets its scheme name, schemeNumber[0] WinINet's number for it
		/// (1 FTP, 3 HTTP, 4 HTTPS, 0 other) and path[0] the path with its query.
		/// </summary>
		public static void parseURL(string url, string[] scheme, int[] schemeNumber, string[] path)
		{
			System.Uri uri = new System.Uri(url);
			scheme[0] = uri.Scheme;
			schemeNumber[0] = uri.Scheme == "ftp" ? 1 : (uri.Scheme == "http" ? 3 : (uri.Scheme == "https" ? 4 : 0));
			path[0] = uri.PathAndQuery;
		}

		[DllImport("wininet", SetLastError = true)]
		public static extern int InternetErrorDlg(int hWnd, int hRequest, int error, int flags, int data);

		[DllImport("wininet", EntryPoint = "InternetCrackUrlA", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern bool InternetCrackUrl(string url, int urlLength, int flags, System.IntPtr urlComponents);

		/// <summary>Splits a URL into the URL_COMPONENTS at a DllLib pointer.</summary>
		public static bool InternetCrackUrl(string url, int urlLength, int flags, int urlComponents)
		{
			return InternetCrackUrl(url, urlLength, flags, address(urlComponents));
		}

		[DllImport("wininet", EntryPoint = "InternetSetCookieA", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern bool InternetSetCookie(string url, string cookieName, string cookieData);

		[DllImport("wininet", EntryPoint = "InternetGetCookieA", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern bool InternetGetCookie(string url, string cookieName, System.Text.StringBuilder cookieData, [In, Out] int[] size);

		/// <summary>Reads the cookies of a URL into <paramref name="cookieData"/>; a null buffer asks only for the size.</summary>
		public static bool InternetGetCookie(string url, string cookieName, java.lang.StringBuffer cookieData, int[] size)
		{
			System.Text.StringBuilder builder = cookieData == null ? null : new System.Text.StringBuilder(System.Math.Max(size[0], 1));
			bool result = InternetGetCookie(url, cookieName, builder, size);
			if (result && cookieData != null)
			{
				cookieData.append(builder.ToString());
			}
			return result;
		}

		/// <summary>The parts of a URL as InternetCrackUrl fills them in (ANSI).</summary>
		[StructLayout(LayoutKind.Sequential)]
		public class URL_COMPONENTS
		{
			public int dwStructSize;
			public int lpszScheme;
			public int dwSchemeLength;
			public int nScheme;
			public int lpszHostName;
			public int dwHostNameLength;
			public int nPort;
			public int lpszUserName;
			public int dwUserNameLength;
			public int lpszPassword;
			public int dwPasswordLength;
			public int lpszUrlPath;
			public int dwUrlPathLength;
			public int lpszExtraInfo;
			public int dwExtraInfoLength;

			/// <summary>Sets the size and clears every part, so that InternetCrackUrl fills only those given buffers.</summary>
			public virtual void initialize()
			{
				dwStructSize = Marshal.SizeOf(typeof(URL_COMPONENTS));
				lpszScheme = dwSchemeLength = nScheme = 0;
				lpszHostName = dwHostNameLength = nPort = 0;
				lpszUserName = dwUserNameLength = 0;
				lpszPassword = dwPasswordLength = 0;
				lpszUrlPath = dwUrlPathLength = 0;
				lpszExtraInfo = dwExtraInfoLength = 0;
			}
		}
	}
}
