/*
 * Request message that carries two peer endpoints after the usual source and destination. The
 * stream constructor must read the fields in the order toStream writes them: base fields, then
 * peerEndPoint1, then peerEndPoint2.
 */
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.net;
using com.renvonix.net.core;
using java.lang;

namespace com.renvonix.net.transport
{
	[JavaInterfaces("1;com/renvonix/net/transport/ITransportMessage;")]
	public sealed class ConnectTypeRequest : RequestMessage, ITransportMessage
	{
		public readonly PeerEndPoint peerEndPoint1;

		public readonly PeerEndPoint peerEndPoint2;

		public ConnectTypeRequest(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, PeerEndPoint peerEndPoint1, PeerEndPoint peerEndPoint2) : base(sourcePeerEndPoint, destinationPeerEndPoint)
		{
			this.peerEndPoint1 = peerEndPoint1;
			this.peerEndPoint2 = peerEndPoint2;
		}

		public ConnectTypeRequest(NetDataInputStream stream) : base(stream)
		{
			this.peerEndPoint1 = new PeerEndPoint(stream);
			this.peerEndPoint2 = new PeerEndPoint(stream);
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			this.peerEndPoint1.toStream(stream);
			this.peerEndPoint2.toStream(stream);
		}
	}
}
