namespace com.renvonix.net.transport
{
	/// <summary>
	/// Marks the messages that the transport itself handles rather than handing them on to a pipe.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface ITransportMessage
	{
	}
}
