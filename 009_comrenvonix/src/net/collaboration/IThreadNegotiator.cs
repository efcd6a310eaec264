/*
 * Lock, unlock and handoff calls, together with a queue of observer notifications that can be
 * flushed later.
 */
namespace com.renvonix.net.collaboration
{
	[ComExtensions.JavaInterface]
	public interface IThreadNegotiator
	{
		void flushClientNotifications();

		void @lock();

		void lockAcceptHandoff(int identifier);

		void queueClientNotification(IRemoteObserver observer, IRemoteObservable observable, object argument);

		int setupHandoff();

		void unlock();
	}
}
