/*
 * Activates a collaboration channel for a calling context, with an option to force it, is told
 * when a channel is ready, and reports a context's active channel.
 */
namespace com.renvonix.net.collaboration
{
	[ComExtensions.JavaInterface]
	public interface ICollaborationChannelActivator
	{
		void activateChannel(CollaborationContext callingContext, CollaborationChannel channel, bool force);

		void channelIsReady(CollaborationChannel channel);

		CollaborationChannel getActiveChannel(CollaborationContext collaborationContext);
	}
}
