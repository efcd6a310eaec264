/*
 * Declares a collaboration moderator for engineering sessions. It gives its publishing policy and
 * finds the root session either through an output channel or through a collaboration channel.
 */
namespace com.renvonix.engineering{
    /// <summary>
    /// Description for the collaboration sessions.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/ICollaborationModerator;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IEngineeringSessionModerator:com.renvonix.net.collaboration.ICollaborationModerator
    {
        com.renvonix.admin.PublishingPolicy getPublishingPolicy();

        /// <summary>
        /// The attribute records CollaborationException as thrown by both lookups, but C# callers
        /// are not forced to catch it.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
        IEngineeringSession getRootSession(com.renvonix.net.Out channelOut);

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/net/collaboration/CollaborationException;")]
        IEngineeringSession getRootSession(com.renvonix.net.collaboration.CollaborationChannel channel);

    }
}
