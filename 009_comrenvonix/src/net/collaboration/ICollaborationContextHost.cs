/*
 * Exposes a CollaborationContextHolder through a single getter.
 */
namespace com.renvonix.net.collaboration
{
	[ComExtensions.JavaInterface]
	public interface ICollaborationContextHost
	{
		CollaborationContextHolder getCollaborationContextHolder();
	}
}
