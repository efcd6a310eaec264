/*
 * Remote observable that adds observers either normally or weakly, with each add returning a bool,
 * and can delete an observer.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface IRemoteObservable : IRemote
	{
		bool addObserver(IRemoteObserver observer);

		bool addWeakObserver(IRemoteObserver observer);

		void deleteObserver(IRemoteObserver observer);
	}
}
