/*
 * Moderates an engineering collaboration session and registers "addRedline" as an asynchronous
 * replicated method when it is built. The root session is found through the leader's session agent
 * on a channel, which the cast treats as an IEngineeringSessionBroker. Termination and participant
 * changes are relayed to the server admin. Failures in either relay are logged or reported rather
 * than thrown, so the collaboration callbacks complete.
 */
namespace com.renvonix.engineering.server
{
	
	using System;
	using CollaborationSessionThumbnail = com.renvonix.collaboration.CollaborationSessionThumbnail;
	using PublishingPolicy = com.renvonix.admin.PublishingPolicy;
	using CollaborationChannel = com.renvonix.net.collaboration.CollaborationChannel;
	using CollaborationModerator = com.renvonix.net.collaboration.CollaborationModerator;
	using ICollaborationContext = com.renvonix.net.collaboration.ICollaborationContext;
	using Sequence = com.fenvovio.jgl.Sequence;
	using java.lang;
	using com.renvonix.server;
	using com.renvonix.net.dom;
	using com.renvonix.net;
	using com.ms.vjsharp.lang;
	using com.renvonix.utils;
	using com.renvonix.admin;
	
	public class EngineeringSessionModerator:CollaborationModerator, IEngineeringSessionModerator
	{
		public EngineeringSessionModerator(ICollaborationContext leaderCollaborationContext, User leaderUser, string name, com.fenvovio.jgl.HashMap properties, Sequence chatHistory):base(leaderCollaborationContext, leaderUser, name, properties, chatHistory)
		{
			// Registration happens at construction, so it applies before any replicated call
			// arrives.
			registerAsynchronousReplicatedMethod("addRedline");
		}
		
		
		public virtual PublishingPolicy getPublishingPolicy()
		{
			
			return this.policy;
		}
		
		public virtual IEngineeringSession getRootSession(Out channelOut)
		{
			
			// Uses the first channel and hands it back through channelOut, so the caller knows
			// which channel the root session came from.
			CollaborationChannel channel = getFirstChannel();
			// The cast needs the leader's agent to be an engineering session broker.
			IEngineeringSessionBroker sessionBroker = (IEngineeringSessionBroker) getLeaderSessionAgent(channel);
            channelOut.setArgument(channel);
			return sessionBroker.getRootSession();
		}
		
		public virtual IEngineeringSession getRootSession(CollaborationChannel channel)
		{
			
			IEngineeringSessionBroker sessionBroker = (IEngineeringSessionBroker) getLeaderSessionAgent(channel);
			return sessionBroker.getRootSession();
		}
		
		public override void  onCollaborationTerminate()
		{
			try
			{
				// Publishing is skipped when no thumbnail is held.
				if (thumbnail != null)
				{
					ServerContext.getSingleton().getAdmin().publishCollaborationSession(leaderUserContext, thumbnail, null);
				}
			}
			catch (global::System.Exception t)
			{
				java.lang.Throwable e2;
				// The exception is wrapped as a Throwable so it can be appended to the advisory
				// text.
				java.lang.Throwable e1 = e2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
				ApplicationContext.getSingleton();
				ApplicationContext.advise(new java.lang.StringBuffer().append("EngineeringSessionModerator.onCollaborationTerminate: ").append(e1).ToString());
			}
		}
		
		public override void  onSessionParticipantsChange(User currentUser, bool wasAdded, Sequence allParticipantUsers)
		{
			try
			{
				// The cast needs currentUser to be a BoundUser; any other type throws and is
				// caught below.
				ServerContext.getSingleton().getAdmin().noteCollaborationSessionParticipantsChange(leaderUserContext, thumbnail, (BoundUser) currentUser, wasAdded, allParticipantUsers);
			}
			catch (global::System.Exception t)
			{
				java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
				// Reported without rethrowing, so a failed admin update does not interrupt the
				// participant change.
				ApplicationContext.report(thr, false, false);
			}
		}
		
		public override void  onSessionModeChange(bool haveTarget)
		{
		}
		
		private CollaborationSessionThumbnail thumbnail;
		
		private UserContext leaderUserContext;
		
		private PublishingPolicy policy;
	}
}
