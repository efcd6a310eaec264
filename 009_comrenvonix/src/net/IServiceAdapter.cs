/*
 * Remote observable that describes a service through its marker, allocation mode, hostname URL,
 * peer endpoint and public flag, and takes a request to notify all monitored properties.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface IServiceAdapter : IRemoteObservable
	{
		/// <summary>
		/// The int codes 0, 1 and 2 and the three strings below name the same three allocation
		/// modes in the same order, so a mode can be switched between its int form and its string
		/// form.
		/// </summary>
		public const int ALLOCATION_NONE = 0;

		public const int ALLOCATION_LOCAL = 1;

		public const int ALLOCATION_FREE = 2;

		public const string ALLOCATION_NONE_STRING = "AllocationNone";

		public const string ALLOCATION_LOCAL_STRING = "AllocationLocal";

		public const string ALLOCATION_FREE_STRING = "AllocationFree";

		string getMarker();

		int getAllocationMode();

		string getHostnameUrl();

		PeerEndPoint getServicePeerEndPoint();

		void notifyAllMonitoredProperties();

		bool getPublic();
	}
}
