namespace com.renvonix.net.core
{
	/// <summary>
	/// Marks a message that may only pass over a connection that is already secured.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface ISecuredMessage
	{
	}
}
