using com.renvonix.net.core;

namespace com.renvonix.net.dom
{
	/// <summary>
	/// Carries an Invocation to the process that holds the target object; answered by an
	/// InvocationResponse. Secured: a secure process runs it only for an authenticated peer, under
	/// that peer's identity.
	/// </summary>
	public sealed class InvocationRequest : RequestMessage, ISecuredMessage
	{
		public readonly Invocation invocation;

		public InvocationRequest(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, Invocation invocation) : base(sourcePeerEndPoint, destinationPeerEndPoint)
		{
			this.invocation = invocation;
		}

		public InvocationRequest(NetDataInputStream stream) : base(stream)
		{
			invocation = new Invocation(stream);
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			invocation.toStream(stream);
		}
	}
}
