/*
 * Carries a request telling the destination to subscribe to, or unsubscribe from, the termination
 * of the peer in subscribeToPeerEndPoint, with isSubscribing choosing which. After the base
 * request fields, the stream constructor reads the end point and then one boolean, the same order
 * toStream writes them, and I/O failures are rewrapped as NetException.
 */
using System;
using com.renvonix.net.core;
using com.renvonix.utils;

namespace com.renvonix.net.transport
{
	/// <summary> 
	/// Establishes or terminates a pipe between this process and a peer.  
	/// If the pipe is currently in place, it is reestablished if this is a 
	/// server process and the pipe is lost.
	/// </summary>
	public sealed class SubscribeToPeerTerminationMessage : RequestMessage, ITransportMessage
	{
		
		public readonly PeerEndPoint subscribeToPeerEndPoint;
		public readonly bool isSubscribing;
		
		public SubscribeToPeerTerminationMessage(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, PeerEndPoint subscribeToPeerEndPoint, bool isSubscribing):base(sourcePeerEndPoint, destinationPeerEndPoint)
		{
			this.subscribeToPeerEndPoint = subscribeToPeerEndPoint;
			this.isSubscribing = isSubscribing;
		}
		public SubscribeToPeerTerminationMessage(NetDataInputStream stream):base(stream)
		{
			subscribeToPeerEndPoint = new PeerEndPoint(stream);
			try
			{
				isSubscribing = stream.readBoolean();
			}
			catch (System.Exception e)
			{
				throw new NetException(e);
			}
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			subscribeToPeerEndPoint.toStream(stream);
			try
			{
				stream.writeBoolean(isSubscribing);
			}
			catch (System.Exception e)
			{
				throw new NetException(e);
			}
		}
	}
}
