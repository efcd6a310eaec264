namespace com.renvonix.net.collaboration
{
	/// <summary>
	/// Watches a collaboration moderator; it is told of each change of the moderator's state.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface ICollaborationMonitor : com.renvonix.net.IRemoteObserver
	{
	}
}
