namespace com.renvonix.net.collaboration
{
	/// <summary>
	/// A participant's collaboration context, as the moderator sees it: it names the caller of each moderator call.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface ICollaborationContext : com.renvonix.net.IRemote
	{
	}
}
