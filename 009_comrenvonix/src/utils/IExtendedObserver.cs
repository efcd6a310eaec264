/*
 * Observer of an ExtendedObservable with an update call and a wantUpdate query that take the same
 * arguments.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IExtendedObserver
	{
		void update(ExtendedObservable observable, object argument);

		bool wantUpdate(ExtendedObservable observable, object argument);
	}
}
