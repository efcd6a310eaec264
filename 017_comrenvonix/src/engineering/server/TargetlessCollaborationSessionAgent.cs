/*
 * Supplies a collaboration session agent with no replicated target. Every query reports that there
 * is nothing to replicate, returning false, zero, null or an empty sequence, and every lifecycle
 * or replication callback does nothing. The one piece of real work is hostCollaborationModerator,
 * which builds an EngineeringSessionModerator from the leader's context, user, session name,
 * properties and chat history. The class keeps no fields, so its methods share no state and can be
 * called in any order.
 */
using System;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.net.dom;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
	 
	/// <summary>
	/// With no fields, an instance needs no setup before use and no teardown after
	/// stopCollaborating.
	/// </summary>
	public class TargetlessCollaborationSessionAgent : com.renvonix.net.collaboration.ICollaborationSessionAgent, com.renvonix.net.collaboration.ITargetlessAgent
	{ 
		/// <summary>
		/// Observations delivered here are discarded, whatever the observable or argument.
		/// </summary>
		public virtual void  update(com.renvonix.net.IRemoteObservable observable, System.Object argument)
		{
		}
		/// <summary>
		/// Returns false for every observer, observable and argument combination.
		/// </summary>
		public virtual bool notify(com.renvonix.net.IRemoteObserver observer, com.renvonix.net.IRemoteObservable observable, System.Object argument)
		{
			bool notify_Renamed_Field;
			
			/* This is not a context agent so tell the remote context */
			notify_Renamed_Field = false;
			return notify_Renamed_Field;
		}
		
		/// <summary>
		/// The session is not stored, so lookupSession still returns null for its ID after this
		/// call.
		/// </summary>
		public virtual int addSession(com.renvonix.net.collaboration.IReplicatingSession session)
		{
			int addSession_Renamed_Field;
			
			/* This is not a context agent so do nothing */
			addSession_Renamed_Field = 0;
			return addSession_Renamed_Field;
		}
		/// <summary>
		/// Stays false, in line with isReplicating and getReplicationLevel reporting no
		/// replication.
		/// </summary>
		public virtual bool areSessionNotificationsEnabled()
		{
			bool areSessionNotificationsEnabled_Renamed_Field;
			areSessionNotificationsEnabled_Renamed_Field = false;
			return areSessionNotificationsEnabled_Renamed_Field;
		}
		
		public  void  flushReplicationUpdates()
		{
		}
		
		/// <summary>
		/// Returns null even after setContextData, because setContextData discards its argument.
		/// </summary>
		public  System.Object getContextData()
		{
			System.Object getContextData_Renamed_Field;
			getContextData_Renamed_Field = null;
			return getContextData_Renamed_Field;
		}
		
		/// <summary>
		/// Reports zero pending updates, which matches flushReplicationUpdates having nothing to
		/// flush.
		/// </summary>
		public  int getNumberOfUpdatesRemaining()
		{
			int getNumberOfUpdatesRemaining_Renamed_Field;
			getNumberOfUpdatesRemaining_Renamed_Field = 0;
			return getNumberOfUpdatesRemaining_Renamed_Field;
		}
		
		public virtual Sequence getReplicationHistory(com.renvonix.net.Out checksumOut, com.renvonix.net.Out sizeOut)
		{
			Sequence getReplicationHistory_Renamed_Field;
			
			// This is now unused
			java.lang.Long longArg = new java.lang.Long(0);
            // Both out slots receive the same Long instance holding 0.
            checksumOut.setArgument(longArg);
            sizeOut.setArgument(longArg);
			
			// A new empty jgl Array is built on each call, so a caller can change it without
			// affecting later calls.
			getReplicationHistory_Renamed_Field = new com.fenvovio.jgl.Array();
			return getReplicationHistory_Renamed_Field;
		}
		public virtual int getReplicationLevel()
		{
			int getReplicationLevel_Renamed_Field;
			getReplicationLevel_Renamed_Field = 0;
			return getReplicationLevel_Renamed_Field;
		}
		
		public virtual ICollaborationModerator hostCollaborationModerator(ICollaborationContext leaderCollaborationContext, com.renvonix.utils.User leaderUser, System.String name, HashMap properties, Sequence chatHistory)
		{
			ICollaborationModerator hostCollaborationModerator_Renamed_Field;
			// Each call creates a new moderator and passes the arguments through unchecked, so
			// null handling is left to EngineeringSessionModerator.
			hostCollaborationModerator_Renamed_Field = new EngineeringSessionModerator(leaderCollaborationContext, leaderUser, name, properties, chatHistory);
			return hostCollaborationModerator_Renamed_Field;
		}
		public virtual bool isReplicating()
		{
			bool isReplicating_Renamed_Field;
			isReplicating_Renamed_Field = false;
			return isReplicating_Renamed_Field;
		}
		
		/// <summary>
		/// Returns null for every token, because this agent holds no replicated objects.
		/// </summary>
		public virtual ReplicatableObject lookupObjectForToken(ReplicationToken token)
		{
			ReplicatableObject lookupObjectForToken_Renamed_Field;
			lookupObjectForToken_Renamed_Field = null;
			return lookupObjectForToken_Renamed_Field;
		}
		
		public virtual ReplicatingSession lookupSession(int sessionID)
		{
			ReplicatingSession lookupSession_Renamed_Field;
			lookupSession_Renamed_Field = null;
			return lookupSession_Renamed_Field;
		}
		
		public virtual  void  noteInitialized()
		{
		}
		
		public virtual void  postReplicateInvocation(ReplicatingSession session)
		{
		}
		
		public virtual void  postSessionMessage(LStringWithArguments message)
		{
		}
		
		public virtual void  preReplicateInvocation(ReplicatingSession session, System.String methodName, java.lang.Class[] argumentClasses, object[] arguments)
		{
		}
		
		public virtual void  removeSession(int sessionID)
		{
		}
		
		public virtual void  runThreadInCurrentContext(ReplicatingSession session, System.String threadName, bool isLowPriority, java.lang.Runnable runnable)
		{
		}
		
		public virtual void  setContextData(System.Object contextData)
		{
		}
		
		/// <summary>
		/// The moderator, channel, pending updates, checksum and size are all ignored, so
		/// stopCollaborating has nothing to undo.
		/// </summary>
		public virtual void  startCollaborating(ICollaborationModerator moderator, CollaborationChannel channel, Sequence pendingUpdates, long checksum, long size)
		{
		}
		
		public virtual void  stopCollaborating()
		{
		}
		/// <summary>
		/// No remote file callback is offered, so callers get null.
		/// </summary>
		public virtual com.renvonix.net.IRemoteFileCallback getRemoteFileCallback()
		{
			com.renvonix.net.IRemoteFileCallback getRemoteFileCallback_Renamed_Field;
			getRemoteFileCallback_Renamed_Field = null;
			return getRemoteFileCallback_Renamed_Field;
		}
	}
}
