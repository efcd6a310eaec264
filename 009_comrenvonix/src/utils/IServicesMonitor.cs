/*
 * Remote observable that can be asked to refresh its observers.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IServicesMonitor : com.renvonix.net.IRemoteObservable
	{
		void refreshObservers();
	}
}
