namespace com.renvonix.net.collaboration
{
	/// <summary>
	/// Marks an observer inside the replicating session itself: it is told of changes at once, on
	/// the replicating thread, instead of after the replication is done.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IIntraSessionObserver
	{
	}
}
