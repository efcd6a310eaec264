/*
 * Network event reporting that a peer endpoint has terminated, carrying the endpoint and an
 * integer reason; ToString appends both to the base event's text.
 */
namespace com.renvonix.net
{
	/// <summary>
	/// Describes a Peer EndPoint terminated event.
	/// </summary>
	public sealed class PeerEndPointTerminatedEvent : NetEvent
	{
		public readonly PeerEndPoint peerEndPoint;
		public readonly int reason;

		public PeerEndPointTerminatedEvent(PeerEndPoint peerEndPoint, int reason)
		{
			this.peerEndPoint = peerEndPoint;
			this.reason = reason;
		}

		public override string ToString()
		{
			return new java.lang.StringBuffer().append(base.ToString()).append(": peerEndPoint=").append(peerEndPoint).append(" reason=").append(reason).ToString();
		}
	}
}
