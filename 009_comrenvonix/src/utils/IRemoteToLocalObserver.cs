namespace com.renvonix.utils
{
	/// <summary>
	/// A local observer that a remote observable reports to.
	/// </summary>
	[ComExtensions.JavaInterface]
	public interface IRemoteToLocalObserver : com.renvonix.net.IRemoteObserver
	{
	}
}
