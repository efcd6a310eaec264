/*
 * Builds DesignSession instances for each way a session can start: empty assembly or part, bare
 * sub-session, imported file, replay, sub-workspace, replicated copy, repository version and light
 * part. Every builder creates the session through DesignSession.newInstance with the factory, a
 * user context, an optional parent and replication flags, which most builders copy from the parent
 * when there is one. Most builders then initialize a workspace, link the session as the parent's
 * child and register it with addSession. The builders whose initialization can leave no workspace
 * return null and neither link nor register the session. Some builders also mark the new session
 * dirty.
 */
namespace com.renvonix.design.server
{
	using System;

	using com.renvonix.admin;
	using com.renvonix.engineering;
	using com.renvonix.engineering.server;
	using com.renvonix.utils;
	using com.renvonix.net;
	using com.renvonix.net.collaboration;
	using com.renvonix.repository;

	public class DesignSessionFactory : EngineeringSessionFactory, IDesignSessionFactory
	{
		public DesignSessionFactory(System.String[] parameters) : base(parameters)
		{
		}

		/// <summary>
		/// Passes null for modelUnitsString.
		/// </summary>
		public virtual IDesignSession newEmptyAssemblySession(UserContext userContext, Profile userProfile, System.String defaultName, IEngineeringSession parentSession)
		{
			return newEmptyAssemblySession(userContext, userProfile, defaultName, parentSession, null);
		}

		public virtual IDesignSession newEmptyAssemblySession(UserContext userContext, Profile userProfile, System.String defaultName, IEngineeringSession parentSession, System.String modelUnitsString)
		{
			// Without a parent the replication flags are 0, and with one they are copied from it.
			DesignSession session = DesignSession.newInstance(this, userContext, parentSession, parentSession == null?0: parentSession.getReplicationFlags());
			// Here the session is linked to the parent before initializeEmptyAssembly runs,
			// whereas newEmptyPartSession initializes first and links afterwards.
			if (parentSession != null)
				parentSession.addChildSession(session);
			session.initializeEmptyAssembly(userProfile, defaultName, modelUnitsString);
			addSession(session);
			return session;
		}

		public virtual IDesignSession newEmptyPartSession(UserContext userContext, Profile userProfile, System.String defaultName, bool isSheetMetal, IEngineeringSession parentSession)
		{
			DesignSession session = DesignSession.newInstance(this, userContext, parentSession, parentSession == null?0: parentSession.getReplicationFlags());
			session.initializeEmptyPart(userProfile, defaultName, isSheetMetal);
			if (parentSession != null)
				parentSession.addChildSession(session);
			addSession(session);
			return session;
		}

		/// <summary>
		/// No workspace is initialized here, but the session is still linked and registered.
		/// </summary>
		public virtual IDesignSession newEmptySubSession(UserContext userContext, IEngineeringSession parentSession)
		{
			DesignSession session = DesignSession.newInstance(this, userContext, parentSession, parentSession.getReplicationFlags());
			if (parentSession != null)
				parentSession.addChildSession(session);
			addSession(session);
			return session;
		}

		public virtual IDesignSession newImportedSession(UserContext userContext, Profile userProfile, RemoteFile remoteFile, IEngineeringSession parentSession, ImportFileOperationOptions importFileOptions, Out @out, java.lang.Exception[] throwedException, IBusyBodyContextObject busyBodyKey)
		{
			DesignSession session = DesignSession.newInstance(this, userContext, parentSession, parentSession == null?0: parentSession.getReplicationFlags());
			// The new session's busy-body context is tied to the one found under busyBodyKey
			// before the import starts.
			BusyBodyManager.add(session.getBusyBodyContext(), BusyBodyManager.get(busyBodyKey));
			// throwedException works as an out array. Element 0 receives whatever
			// initializeImportedWorkspace returns, even if the session is then dropped, so the
			// array needs at least one element.
			throwedException[0] = session.initializeImportedWorkspace(userProfile, remoteFile, importFileOptions, @out);
			IDesignSession result;
			// A null workspace after import means the session is not linked or registered and null
			// is returned, and the caller can inspect throwedException[0].
			if (session.getWorkspace() == null)
				result = null;
			else
			{
				if (parentSession != null)
					parentSession.addChildSession(session);
				addSession(session);
				session.makeDirty();
				result = session;
			}
			return result;
		}

		public virtual IDesignSession newReplaySession(UserContext userContext)
		{
			// Replay sessions have no parent, fixed replication flags of 1 and no workspace set up
			// here.
			DesignSession session = DesignSession.newInstance(this, userContext, null, 1);

			addSession(session);
			return session;
		}

		public virtual IDesignSession newSubSession(IDesignWorkspace workspace, IEngineeringSession parentSession)
		{
			DesignSession session = DesignSession.newInstance(this, parentSession.getUserContext(), parentSession, parentSession.getReplicationFlags());
			if (parentSession != null)
				parentSession.addChildSession(session);
			// With a null workspace the session is linked to the parent but not initialized,
			// marked dirty or registered with addSession.
			if (workspace != null)
			{
				session.initializeImportedSubWorkspace(workspace);
				session.makeDirty();
				addSession(session);
			}
			return session;
		}

		public virtual IDesignSession newReplicatedSession(ICollaborationModerator collaborationModerator, UserContext userContext, Profile userProfile, RepositoryVersionReference copyVersion)
		{
			// Starts with no parent and replication flags 0, and this method does not register it
			// with addSession.
			DesignSession session = DesignSession.newInstance(this, userContext, null, 0);

			// Without copyVersion the session is returned with no workspace. With one, the
			// workspace for that version is fetched from its repository and loading status is set
			// before the copy is installed.
			if (copyVersion != null)
			{
				IRepository iRepository;
				ISerializedWorkspace serializedWorkspace;
				iRepository = RepositoryProviderManager.getSingleton().getRepository(userContext, copyVersion.getRepositoryIdentifier());
				serializedWorkspace = iRepository.getItemVersionWorkspace(userContext, copyVersion, copyVersion.getVersionNumber(), false);
				session.setSessionLoadingStatus(true);
				// The serialized workspace is moved local, then narrowed and cast to the concrete
				// SerializedWorkspace that setReplicationCopy takes.
				com.renvonix.net.Orb.getSingleton().moveObjectLocal(serializedWorkspace);
				session.setReplicationCopy((SerializedWorkspace)com.renvonix.net.Orb.getSingleton().narrow(serializedWorkspace));
			}
			return session;
		}

		public virtual IDesignSession newRepositorySession(UserContext userContext, RepositoryVersionReference version, ISerializedWorkspace workspace, IEngineeringSession parentSession, IBusyBodyContextObject busyBodyKey)
		{
			// The incoming workspace is moved local and cast before the session exists. Without a
			// parent the replication flags are 2.
			Orb.getSingleton().moveObjectLocal(workspace);
			SerializedWorkspace serializedWorkspace = ((SerializedWorkspace)com.renvonix.net.Orb.getSingleton().narrow(workspace));
			DesignSession session = DesignSession.newInstance(this, userContext, parentSession, parentSession == null? 2: parentSession.getReplicationFlags());
			// Loading status is set on the root session, not necessarily this one, and it is set
			// before initializeRepositoryWorkspace runs.
			session.getRootSession().setSessionLoadingStatus(true);
			session.initializeRepositoryWorkspace(version, serializedWorkspace);
			if (parentSession != null)
				parentSession.addChildSession(session);
			addSession(session);
			// After registration the broker receives the busy-body context and the session records
			// version as its current one.
			session.getSessionBroker().setBusyBodyContext(busyBodyKey);
			session.setCurrentVersion(version);
			// The session is marked dirty only when the loaded workspace reports
			// getDirtyWhenLoading.
			if (session.getWorkspaceLocal().getDirtyWhenLoading())
				session.makeDirty();
			return session;
		}

		public virtual IDesignSession newLightPartSession(UserContext userContext, RepositoryVersionReference version, ISerializedWorkspace workspace, IEngineeringSession parentSession)
		{
			com.renvonix.net.Orb.getSingleton().moveObjectLocal(workspace);
			SerializedWorkspace serializedWorkspace = ((SerializedWorkspace)com.renvonix.net.Orb.getSingleton().narrow(workspace));
			DesignSession session = DesignSession.newInstance(this, userContext, parentSession, parentSession == null? 2: parentSession.getReplicationFlags());
			session.initializeLightPartWorkspace(version, serializedWorkspace);
			IDesignSession result;
			// A null local workspace returns null without linking or registering. Unlike
			// newRepositorySession, this builder sets no loading status, busy-body context or
			// dirty state.
			if (session.getWorkspaceLocal() == null)
				result = null;
			else
			{
				if (parentSession != null)
					parentSession.addChildSession(session);
				addSession(session);
				session.setCurrentVersion(version);
				result = session;
			}
			return result;
		}
	} //end of root
} //end of namespace com.renvonix.design.server
