/*
 * Base for request messages, built either from source and destination peer endpoints or from a
 * stream; response is a plain public field.
 */
namespace com.renvonix.net.core
{

/**
 * RequestMessage.cs
 *
 * Root class for all release messages.
 */
public abstract class RequestMessage : Message
{
	public ResponseMessage response;

/**
 * RequestMessage constructor.
 */
protected RequestMessage(PeerEndPoint sourcePeerEndPoint, PeerEndPoint destinationPeerEndPoint)
	: base(sourcePeerEndPoint, destinationPeerEndPoint)
{
}

/**
 * RequestMessage constructor.
 */
protected RequestMessage(NetDataInputStream stream)
	: base(stream)
{
}
}

}
