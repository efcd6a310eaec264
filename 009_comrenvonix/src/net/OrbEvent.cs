/*
 * Immutable record of one ORB event: its type, origin endpoint and URL, flags, orb, marker,
 * service and argument, all fixed by the constructor. The type constants are distinct bit values,
 * so they can also be combined into masks. The only mutable state is a travel log of peer
 * endpoints: addUrlToTravelLog adds to it, and getTravelLog hands back a clone rather than the
 * live set.
 */
namespace com.renvonix.net
{
	/// <summary>
	/// Data class describing core ORB events.
	/// </summary>
	[System.Serializable]
	public class OrbEvent
	{
		/// <summary>
		/// Each type is its own power of two, so a mask can hold several types with bitwise OR.
		/// </summary>
		public const int TYPE_URL_CONNECT       =   1;
		public const int TYPE_URL_DISCONNECT    =   2;
		public const int TYPE_ADD_SERVICE       =   4;
		public const int TYPE_REMOVE_SERVICE    =   8;
		public const int TYPE_MODE_CHANGE       =  16;
		public const int TYPE_RECONNECT_FAILURE =  32;
		public const int TYPE_CONNECT_FAILURE   =  64;
		/// <summary>
		/// -1 has every bit set in two's complement, so as a mask it matches every type bit.
		/// </summary>
		public const int TYPE_ALL_EVENTS        =  -1;

		/// <summary>
		/// 115 is 1 + 2 + 16 + 32 + 64, the OR of URL_CONNECT, URL_DISCONNECT, MODE_CHANGE,
		/// RECONNECT_FAILURE and CONNECT_FAILURE; the ADD_SERVICE (4) and REMOVE_SERVICE (8) bits
		/// are not set.
		/// </summary>
		public const int LOCAL_EVENTS = 115;

		private const long serialVersionUID = -8178468685498328308L;

		/// <summary>Orb event type.</summary>
		public readonly int type;

		/// <summary>The orb event's originating process endpoint.</summary>
		public readonly PeerEndPoint originPeerEndPoint;

		/// <summary>The hostname url of the orb event's originating process endpoint.</summary>
		public readonly string originHostnameUrl;

		/// <summary>Special orb flags for processing the event.</summary>
		public readonly int orbFlags;

		/// <summary>The event's orb.</summary>
		public readonly IOrb orb;

		/// <summary>Event filtering marker or null.</summary>
		public readonly string marker;

		/// <summary>Service information associated with certain events (may be null).</summary>
		public readonly IServiceAdapter service;

		/// <summary>Miscellaneous event attributes (may be null).</summary>
		public readonly object argument;

		/// <summary>
		/// Each event starts with its own empty log, and endpoints are added after construction.
		/// </summary>
		private com.fenvovio.jgl.HashSet travelLog = new com.fenvovio.jgl.HashSet();

		/// <summary>
		/// Stores every argument as given with no checks, so any field except type and orbFlags may
		/// be null.
		/// </summary>
		public OrbEvent(int type, PeerEndPoint originPeerEndPoint, string originHostnameUrl, int orbFlags, IOrb orb, string marker, IServiceAdapter service, object argument)
		{
			this.type = type;
			this.originPeerEndPoint = originPeerEndPoint;
			this.originHostnameUrl = originHostnameUrl;
			this.orbFlags = orbFlags;
			this.orb = orb;
			this.marker = marker;
			this.service = service;
			this.argument = argument;
		}

		/// <summary>
		/// The type is printed by exact match, so a combined mask such as TYPE_ALL_EVENTS or
		/// LOCAL_EVENTS falls to the default branch.
		/// </summary>
		public override string ToString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append("OrbEvent:type=");

			switch (type)
			{
				case TYPE_URL_CONNECT: buffer.append("TYPE_URL_CONNECT"); break;
				case TYPE_URL_DISCONNECT: buffer.append("TYPE_URL_DISCONNECT"); break;
				case TYPE_ADD_SERVICE: buffer.append("TYPE_ADD_SERVICE"); break;
				case TYPE_REMOVE_SERVICE: buffer.append("TYPE_REMOVE_SERVICE"); break;
				case TYPE_MODE_CHANGE: buffer.append("TYPE_MODE_CHANGE"); break;
				case TYPE_RECONNECT_FAILURE: buffer.append("TYPE_RECONNECT_FAILURE"); break;
				case TYPE_CONNECT_FAILURE: buffer.append("TYPE_CONNECT_FAILURE"); break;
				default: buffer.append("<invalid>"); break;
			}
			buffer.append(",originHostnameUrl=");
			buffer.append(originHostnameUrl);
			buffer.append(",marker=");
			buffer.append(marker);
			buffer.append(",argument=");
			buffer.append(argument);

			return buffer.ToString();
		}

		/// <summary>
		/// Records an endpoint the event has passed through; this is the only way the event changes
		/// after construction.
		/// </summary>
		public virtual void addUrlToTravelLog(PeerEndPoint peerEndPoint)
		{
			travelLog.add(peerEndPoint);
		}

		/// <summary>
		/// Callers receive the result of the set's MemberwiseClone, not the travelLog field itself.
		/// </summary>
		public virtual com.fenvovio.jgl.HashSet getTravelLog()
		{
			return (com.fenvovio.jgl.HashSet)travelLog.MemberwiseClone();
		}

		/// <summary>
		/// Hides Object.MemberwiseClone with a public virtual method so code outside the class can
		/// clone an event; the returned value is what base.MemberwiseClone produces.
		/// </summary>
		public new virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
