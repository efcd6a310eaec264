namespace com.renvonix.executive
{
	/// <summary>
	/// Marks an exception whose message is meant for the user, so it is shown as it is rather than
	/// reported as a fault.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IUserException
	{
	}
}
