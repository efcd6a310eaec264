/*
 * Adds TLS to NetSocket by wrapping the plain socket streams in an SslStream and running the
 * handshake on the first call to getInputStream or getOutputStream. Sockets made by the first two
 * constructors act as the TLS client, and those made by the server-side constructor act as the
 * server. The server side uses one certificate taken from the local machine store named by
 * STORE_NAME and cached in a static field for the process. Both returned streams wrap the same
 * SslStream.
 */
namespace com.renvonix.net.transport
{
	using System;
	using System.Net.Security;
	using System.Runtime.CompilerServices;
	using System.Security.Authentication;
	using System.Security.Cryptography.X509Certificates;
	using System.Threading;
	using com.renvonix.net.core;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;

	public class NetSecureSocket : NetSocket{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32778)]
		private static java.lang.Class classLock = java.lang.Class.FromType(typeof(NetSecureSocket));
		private const string STORE_NAME = "Renvonix";
		/// <summary>
		/// Server certificate shared by all instances; getCertificate sets it once under classLock
		/// and every later call reuses it.
		/// </summary>
		private static X509Certificate2 certificate;
		/// <summary>
		/// True for the two client constructors and false for the server-side one; decides which
		/// side of the handshake checkStream performs.
		/// </summary>
		private readonly bool clientMode;
		/// <summary>
		/// Both wrappers stay null until checkStream completes a handshake.
		/// </summary>
		private NetInputStreamWrapper inputStream;
		private NetOutputStreamWrapper outputStream;
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public NetSecureSocket(NetContext context, java.net.InetAddress address, int port) : base(context, address, port) {
			clientMode = true;
		}
		
		public NetSecureSocket(NetContext context) : base(context) {
			clientMode = true;
		}
		
		[JavaFlags(0)]
		public NetSecureSocket(NetContext context, NetSecureServerSocket secureServerSocket) : base(context) {
			// Server mode makes checkStream authenticate with the stored certificate instead of
			// validating the peer's.
			clientMode = false;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void close() {
			base.close();
			FileHelper.closeStream(inputStream);
			FileHelper.closeStream(outputStream);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override java.io.InputStream getInputStream() {
			NetSecureSocket netSecureSocket = this;
			// The first call runs the TLS handshake, so handshake cost and handshake errors
			// surface here.
			netSecureSocket.checkStream();
			return inputStream;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override java.io.OutputStream getOutputStream() {
			NetSecureSocket netSecureSocket = this;
			netSecureSocket.checkStream();
			return outputStream;
		}
		
		[JavaThrownExceptions("1;java/lang/Exception;")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static X509Certificate2 getCertificate() {
			object lockObject = classLock;
			Monitor.Enter(lockObject);
			X509Certificate2 x509Certificate2;
			try {
				if (NetSecureSocket.certificate == null) {
					X509Store x509Store = null;
					try {
						x509Store = new X509Store(STORE_NAME, StoreLocation.LocalMachine);
						x509Store.Open(OpenFlags.ReadOnly);
						X509Certificate2Collection certificates = x509Store.Certificates;
						// Keeps certificates whose validity period covers the current local time;
						// validOnly true also drops any that fail chain validation.
						X509Certificate2Collection x509Certificate2Collection = certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, true);
						// With no match the exception leaves the cache null, so the next call
						// searches the store again.
						if (x509Certificate2Collection.Count == 0) {
							throw new java.lang.Exception("Certificate not available");
						}
						// When several certificates are valid, the first in the collection's order
						// is taken.
						NetSecureSocket.certificate = x509Certificate2Collection[0];
					} finally {
						if (x509Store != null) {
							x509Store.Close();
						}
					}
				}
				x509Certificate2 = NetSecureSocket.certificate;
			} finally {
				Monitor.Exit(lockObject);
			}
			return x509Certificate2;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void checkStream() {
			// inputStream also marks that the handshake is done; a failed handshake leaves it
			// null, so the next call tries again.
			if (inputStream == null) {
				JavaStreamWrapper javaStreamWrapper = new JavaStreamWrapper(base.getInputStream(), base.getOutputStream());
				// leaveInnerStreamOpen is true, so disposing the SslStream does not close the
				// socket streams; close shuts the socket itself.
				SslStream sslStream = new SslStream(javaStreamWrapper, true);
				if (clientMode) {
					// The server's certificate must match this remote host name.
					string targetHost = getInetAddress().getHostName();
					// No client certificates are sent, revocation is not checked, and TLS 1.0 to
					// 1.2 are allowed.
					sslStream.AuthenticateAsClient(targetHost, null, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
				} else
					try {
						X509Certificate certificate = NetSecureSocket.getCertificate();
						// Clients are not asked for a certificate.
						sslStream.AuthenticateAsServer(certificate, false, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
					} catch (System.Exception e) {
						// Any failure, including a missing certificate, becomes an IOException
						// carrying only the message, so the original exception type is lost.
						java.lang.Throwable ioException = ThrowableWrapper.wrapThrowable(e);
						throw new java.io.IOException(ioException.getMessage());
					}
				// Reads and writes pass through the same SslStream.
				inputStream = new NetInputStreamWrapper(sslStream);
				outputStream = new NetOutputStreamWrapper(sslStream);
			}
		}
	}
}
