/*
 * Remote observer told of a change through the source observable and an argument.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface IRemoteObserver : IRemote
	{
		void update(IRemoteObservable observable, object argument);
	}
}
