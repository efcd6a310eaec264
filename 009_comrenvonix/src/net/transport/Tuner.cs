/*
 * Holds fixed timeouts, delays and connection limits for the transport layer, with times in
 * milliseconds as the SECONDS and MINUTES units show.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.net.transport
{
	public sealed class Tuner
	{
		public Tuner()
		{
		}

		/// <summary>
		/// One second is 1000, so MINUTES equals 60 * SECONDS.
		/// </summary>
		public const int SECONDS = 1000;

		public const int MINUTES = 60000;
	
		public const int TIMEOUT_PROTOCOL = 20000;

		public const int TIMEOUT_INACTIVITY = 15000;
	
		public const int TIMEOUT_RECONNECT = 45000;
	
		public const int TIMEOUT_READONLY = 15000;
	
		/// <summary>
		/// 300000 is 5 * MINUTES.
		/// </summary>
		public const int TIMEOUT_PEER_TO_PEER = 300000;
	
		public const int TIMEOUT_BREADCRUMB = 300000;

		public const int RECONNECT_DELAY = 5000;
	
		public const int HTTP_MAX_CONNECTIONS_CLIENT = 8;
	
		public const int HTTP_MAX_CONNECTIONS_SERVER = 20;
	
		public const int HTTP_MAX_WRITE_ATTEMPTS = 5;
	
		public const int STREAM_MAX_CONNECTION_ATTEMPTS = 5;

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public new object MemberwiseClone()
		{
			// ObjectImpl.clone runs first, its result is discarded, and base.MemberwiseClone
			// supplies the returned copy.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
