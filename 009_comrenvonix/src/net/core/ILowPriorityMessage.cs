namespace com.renvonix.net.core
{
	/// <summary>
	/// Marks a message that may wait behind other traffic: sending it does not hurry the pipe.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface ILowPriorityMessage
	{
	}
}
