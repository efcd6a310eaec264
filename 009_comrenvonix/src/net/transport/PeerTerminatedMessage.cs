/*
 * Carries, from a source peer to a destination peer, the endpoint of a third peer that has
 * terminated, plus a breadcrumb Guid. After the base Message header it writes the terminated
 * endpoint and then the breadcrumb as a UTF string. The stream constructor reads these back in the
 * same order. Failures while reading or writing the breadcrumb are rethrown as a NetException that
 * wraps the original error.
 */
namespace com.renvonix.net.transport
{
	using com.renvonix.utils;
	using NetDataInputStream = com.renvonix.net.core.NetDataInputStream;
	using NetDataOutputStream = com.renvonix.net.core.NetDataOutputStream;
	using NetComponent = com.renvonix.net.NetComponent;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using StringBuffer = java.lang.StringBuffer;

	/// 
	/// <summary>*
	/// This message is sent to inform a peer that the specified peer has terminated.
	/// *</summary>
	/// 
	[JavaInterfaces("1;com/renvonix/net/transport/ITransportMessage;")] public sealed class PeerTerminatedMessage : com.renvonix.net.core.Message, ITransportMessage
	{
		public readonly PeerEndPoint terminatedPeerEndPoint;

		public readonly Guid breadcrumb;

		public PeerTerminatedMessage(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, PeerEndPoint terminatedPeerEndPoint, Guid breadcrumb) : base(sourcePeerEndPoint, destinationPeerEndPoint)
		{
			this.terminatedPeerEndPoint = terminatedPeerEndPoint;
			this.breadcrumb = breadcrumb;
		}

		public PeerTerminatedMessage(NetDataInputStream stream) : base(stream)
		{
			// This read must come before the breadcrumb to match the order used by toStream. It
			// sits outside the try, so its errors pass through without being wrapped.
			terminatedPeerEndPoint = new PeerEndPoint(stream);
			try
			{
				System.String breadcrumbString = stream.readUTF();
				// A string that does not parse as a Guid throws here and is rewrapped below as a
				// NetException.
				breadcrumb = new Guid(breadcrumbString);
			}
			catch (System.Exception e)
			{
				{
					java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new NetException(exception);
				}
			}
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			terminatedPeerEndPoint.toStream(stream);
			try
			{
				// Written as the Guid's string form so the reading constructor can parse it back
				// with new Guid(string).
				stream.writeUTF(breadcrumb.ToString());
			}
			catch (System.Exception e)
			{
				{
					java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					throw new NetException(exception);
				}
			}
		}
	}
}
