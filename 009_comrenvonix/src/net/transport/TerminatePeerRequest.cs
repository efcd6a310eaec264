/*
 * Carries a request asking the destination to terminate a peer; it adds no fields, so both
 * constructors only pass through to the base request, from end points or from a stream.
 */
using com.renvonix.net.core;
using com.renvonix.utils;

namespace com.renvonix.net.transport
{
	/// <summary> 
	/// Termination of a connected or received peer currently connected to this process.  
	/// If domain process, peer process is also terminated.
	/// </summary>
	public sealed class TerminatePeerRequest : RequestMessage, ITransportMessage
	{
		public TerminatePeerRequest(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint):base(sourcePeerEndPoint, destinationPeerEndPoint)
		{
		}
		public TerminatePeerRequest(NetDataInputStream stream):base(stream)
		{
		}
	}
}
