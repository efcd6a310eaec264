using com.renvonix.net.core;

namespace com.renvonix.net.dom
{
	/// <summary>
	/// Asks a process for one of its objects: the one bound under a marker (answered as a
	/// reference) or, when no marker is given, the referenced object itself (answered by value, as
	/// when it is moved here). Answered by an ObjectResponse. Secured, as invocations are.
	/// </summary>
	public sealed class ObjectRequest : RequestMessage, ISecuredMessage
	{
		public readonly string marker;
		public readonly ObjectReference objectReference;

		public ObjectRequest(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint, string marker, ObjectReference objectReference) : base(sourcePeerEndPoint, destinationPeerEndPoint)
		{
			this.marker = marker;
			this.objectReference = objectReference;
		}

		public ObjectRequest(NetDataInputStream stream) : base(stream)
		{
			try
			{
				if (stream.readBoolean())
				{
					marker = stream.readUTF();
				}
				else
				{
					objectReference = new ObjectReference(stream);
				}
			}
			catch (System.Exception e)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		public override void toStream(NetDataOutputStream stream)
		{
			base.toStream(stream);
			try
			{
				stream.writeBoolean(marker != null);
				if (marker != null)
				{
					stream.writeUTF(marker);
				}
				else
				{
					objectReference.toStream(stream);
				}
			}
			catch (System.Exception e)
			{
				throw new NetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
	}
}
