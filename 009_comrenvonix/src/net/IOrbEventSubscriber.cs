/*
 * Remote subscriber that receives each OrbEvent through onOrbEvent.
 */
namespace com.renvonix.net
{
	[ComExtensions.JavaInterface]
	public interface IOrbEventSubscriber : IRemote
	{
		void onOrbEvent(OrbEvent @event);
	}
}
