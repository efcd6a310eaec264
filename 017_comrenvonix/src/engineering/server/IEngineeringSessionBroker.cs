/*
 * Declares the broker that coordinates engineering sessions under a collaboration agent. It maps
 * repository versions to workspaces, and workspaces to sessions, through register, find,
 * unregister and remove calls. It also gives out temporary version IDs and holds the busy-body
 * context key. Entries recorded by the register calls are the ones that findWorkspaceForVersion
 * and findSessionForWorkspace can return.
 */
using com.renvonix.admin;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.repository;
using com.renvonix.utils;

namespace com.renvonix.engineering.server
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/ICollaborationSessionAgent;")]
	public interface IEngineeringSessionBroker
		: com.renvonix.net.collaboration.ICollaborationSessionAgent
	{
		/// <summary>
		/// allocateTemporaryVersionID hands out an int. setNextTemporaryVersionID sets the value
		/// used next, so calling it with an ID already handed out can repeat that ID.
		/// </summary>
		System.Int32 allocateTemporaryVersionID();

		void setNextTemporaryVersionID(System.Int32 id);
		IEngineeringSession findSessionForWorkspace(IEngineeringWorkspace workspace);
		IEngineeringSession findSessionForVersion(RepositoryVersionReference version);
		IEngineeringWorkspace findWorkspaceForVersion(RepositoryVersionReference version);

		IBusyBodyContextObject getBusyBodyKey();
		IEngineeringSession getRootSession();
		UserContext getRepositoryUserContext(RepositoryIdentifier identifier);
		com.fenvovio.jgl.Sequence getSubSessions();

		void registerWorkspaceForVersion(RepositoryVersionReference version, IEngineeringWorkspace workspace);
		void registerSession(com.renvonix.net.collaboration.IReplicatingSession session);
		void registerSessionForWorkspace(IEngineeringSession session);

		void setBusyBodyContext(IBusyBodyContextObject busyBodyKey);
		void unregisterSessionForWorkspace(IEngineeringSession session);
		void removeVersionFromVersionMap(RepositoryVersionReference version);
	}
}
