/*
 * Maps repository versions to workspaces and workspaces to their sessions, so callers can find the
 * session working on a given version. registerSessionForWorkspace fills both maps, filing the
 * workspace under its original and current versions, and unregisterSessionForWorkspace clears them
 * again. The first session passed to registerSession becomes the root session. The root session is
 * the fallback source of the user context and is left out of the sub-session list. The broker also
 * hands out temporary version IDs from a counter and holds collaboration context data, which
 * setContextData sets and onStopCollaborating clears.
 */
namespace com.renvonix.engineering.server
{
	
	using com.fenvovio.jgl;
	using com.renvonix.admin;
	using com.renvonix.net.collaboration;
	using System;
	using com.ms.vjsharp.lang;
	using com.renvonix.repository;
	using com.renvonix.utils;
	
	public sealed class EngineeringSessionBroker : CollaborationSessionAgent, IEngineeringSessionBroker
	{
		public EngineeringSessionBroker(int targetObjectType, int replicationFlags) : base(targetObjectType, replicationFlags)
		{
			versionToWorkspaceMap = new HashMap();
			workspaceToSessionMap = new HashMap();
		}
		
		
		public int allocateTemporaryVersionID()
		{
			
			// Post-increment returns the current value and then advances it: if the counter is 5,
			// this call returns 5 and the next returns 6. The counter starts at 0 unless
			// setNextTemporaryVersionID moves it.
			return nextTemporaryVersionID++;
		}
		
		
		public IEngineeringSession findSessionForVersion(RepositoryVersionReference version)
		{
			
			IEngineeringWorkspace workspace = findWorkspaceForVersion(version);
			// Two-step lookup that yields null when the version was never registered, and so never
			// queries the session map with a null key.
			return (workspace == null)?(null):((IEngineeringSession) workspaceToSessionMap.get(workspace));
		}
		
		
		public IEngineeringSession findSessionForWorkspace(IEngineeringWorkspace workspace)
		{
			
			return (workspace == null)?(null):((IEngineeringSession) workspaceToSessionMap.get(workspace));
		}
		
		
		public IEngineeringWorkspace findWorkspaceForVersion(RepositoryVersionReference version)
		{
			
			return (IEngineeringWorkspace) versionToWorkspaceMap.get(version);
		}
		
		
		public IEngineeringSession getRootSession()
		{
			
			return this.rootSession;
		}
		
		
		public UserContext getRepositoryUserContext(RepositoryIdentifier repositoryIdentifier)
		{
			UserContext rsltUserContext;
			// Context data set through setContextData wins when it is a UserContext, and
			// repositoryIdentifier does not affect the choice. The fallback needs a root session
			// already registered.
			if (contextData is UserContext)
			{
				rsltUserContext = (UserContext) contextData;
			}
			else
			{
				rsltUserContext = rootSession.getUserContext();
			}
			return rsltUserContext;
		}
		
		
		public Sequence getSubSessions()
		{
			
			com.fenvovio.jgl.Array subSessions = new com.fenvovio.jgl.Array();
			// Walks the values of the workspace map, so the result follows the map's enumeration
			// order rather than registration order. The root session is dropped by reference
			// comparison.
			for (java.util.Enumeration e = workspaceToSessionMap.elements(); e.hasMoreElements(); )
			{
				IEngineeringSession session = (IEngineeringSession) e.nextElement();
				if (session != rootSession)
				{
					subSessions.add(session);
				}
			}
			return subSessions;
		}
		
		
		public void registerWorkspaceForVersion(RepositoryVersionReference version, IEngineeringWorkspace workspace)
		{
			if (version != null)
			{
				// Re-registering the same pairing passes the assert, but pointing a known version
				// at a different workspace does not. A null version is skipped silently.
				ErrorHandling.assert(versionToWorkspaceMap.get(version) == null || versionToWorkspaceMap.get(version) == workspace);
				versionToWorkspaceMap.add(version, workspace);
			}
		}
		
		
		public void registerSession(IReplicatingSession session)
		{
			if (rootSession == null)
			{
				// Only the first call has an effect, and later sessions are ignored. The cast
				// requires an EngineeringSession.
				rootSession = (EngineeringSession) session;
			}
		}
		
		
		public void registerSessionForWorkspace(IEngineeringSession session)
		{
			IEngineeringWorkspace workspace = session.getEngineeringWorkspace();
			
			// Unlike the unregister path, this assumes the session has a non-null workspace.
			workspaceToSessionMap.add(workspace, session);
			// When the original and current versions are the same object, the second call re-adds
			// the identical pair, which the assert allows.
			registerWorkspaceForVersion(workspace.getOriginalVersion(), workspace);
			registerWorkspaceForVersion(workspace.getCurrentVersion(), workspace);
		}
		
		
		public void unregisterSessionForWorkspace(IEngineeringSession session)
		{
			IEngineeringWorkspace workspace = session.getEngineeringWorkspace();
			if (workspace != null)
			{
				workspaceToSessionMap.remove(workspace);
				RepositoryVersionReference originalVersion = workspace.getOriginalVersion();
				if (originalVersion != null)
				{
					versionToWorkspaceMap.remove(originalVersion);
				}
				RepositoryVersionReference currentVersion = workspace.getCurrentVersion();
				// Only the workspace's present versions are removed here; any other version entry
				// for it needs removeVersionFromVersionMap. The identity check avoids a second
				// remove of the same key.
				if (currentVersion != null && currentVersion != originalVersion)
				{
					versionToWorkspaceMap.remove(currentVersion);
				}
			}
		}
		
		
		public void removeVersionFromVersionMap(RepositoryVersionReference version)
		{
			
			versionToWorkspaceMap.remove(version);
		}
		
		
		public void setNextTemporaryVersionID(int id)
		{
			
			this.nextTemporaryVersionID = id;
		}
		
		
		public IBusyBodyContextObject getBusyBodyKey()
		{
			
			return this.busyBodyKey;
		}
		
		
		public override ICollaborationModerator hostCollaborationModerator(ICollaborationContext leaderCollaborationContext, User leaderUser, System.String name, HashMap properties, Sequence chatHistory)
		{
			// Each call builds a new moderator, and that moderator later casts its leader session
			// agent to IEngineeringSessionBroker.
			return new EngineeringSessionModerator(leaderCollaborationContext, leaderUser, name, properties, chatHistory);
		}
		
		
		public void setBusyBodyContext(IBusyBodyContextObject busyBodyKey)
		{
			
			this.busyBodyKey = busyBodyKey;
		}
		
		
		public override void  setContextData(System.Object contextData)
		{
			
			this.contextData = contextData;
		}
		
		
		public override void  onStopCollaborating()
		{
			// With the data cleared, getRepositoryUserContext falls back to the root session's
			// context.
			this.contextData = null;
		}
		
		
		private readonly HashMap versionToWorkspaceMap;
		
		private readonly HashMap workspaceToSessionMap;
		
		private EngineeringSession rootSession;
		
		private int nextTemporaryVersionID;
		
		private System.Object contextData;
		
		private IBusyBodyContextObject busyBodyKey;
	}
}
