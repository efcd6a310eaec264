namespace com.renvonix.net.core
{

/**
 * ResponseMessage.cs
 *
 * Root class for all release responses.
 */
public abstract class ResponseMessage : Message
{
	/**
	 * ResponseMessage constructor.
	 */
	protected ResponseMessage(RequestMessage request)
		: base(request.destinationPeerEndPoint, request.sourcePeerEndPoint, request.sequenceNumber, request.travelLog)
	{
	}

	/**
	 * ResponseMessage constructor.
	 */
	protected ResponseMessage(NetDataInputStream stream)
		: base(stream)
	{
	}
}

}
