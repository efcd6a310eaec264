using System.IO;
using com.renvonix.client;
using com.renvonix.design;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using Xunit;

namespace tests.p002
{
	/// <summary>
	/// Collaboration sessions with record and replay, as far as the code holds them: a leader's collaboration context starts a session on a
	/// part's session agent, and a change recorded on a part (log level 3) is replayed into a replay
	/// session as REPLAY_SESSION's EventPlayer does. Nothing in the code calls the sessions'
	/// preReplicateInvocation (README), so the tests make that one call as the session would.
	/// </summary>
	public class CollaborationTests
	{
		private static IDesignSession NewPart(ClientContext client, string name)
		{
			Profile profile = new Profile();
			com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
			return client.allocateDesignSessionFactory().newEmptyPartSession(client.getUserContext(), profile, name, false, null);
		}

		[Fact]
		public void ALeaderStartsASessionOnAPartAndAddsItsChannel()
		{
			ClientContext client = ClientRun.Ensure();
			IDesignSession session = NewPart(client, "Collab1");
			ICollaborationSessionAgent agent = ((IReplicatingSession)session).getCollaborationSessionAgent();
			CollaborationContext leader = new CollaborationContext(null, client.getUserContext().getUser(), null);

			ICollaborationModerator moderator = leader.leadCollaboration(agent, "Collab1", new com.fenvovio.jgl.HashMap(), null);
			CollaborationChannel channel = leader.addChannel(agent, "Collab1");

			Assert.Same(session, ((com.renvonix.engineering.IEngineeringSessionModerator)moderator).getRootSession(channel));
			leader.closeChannel(channel);
		}

		[Fact]
		public void AChangeRecordedOnAPartIsReplayedIntoAReplaySession()
		{
			ClientContext client = ClientRun.Ensure();
			int logLevel = ApplicationContext.getSingleton().getLogLevel();
			ApplicationContext.getSingleton().setLogLevel(3);
			// The client runs inside the executive that the start made from HomeDirectory: a
			// recorded change's origin is its instance.
			object executiveBefore = tests.p005.SplashDriver.SetExecutive(null);
			tests.p005.SplashDriver.WithHomeDirectory(Path.GetFullPath(ApplicationContext.getHomeDirectoryPath()), () => com.renvonix.executive.Executive.getSingleton());
			try
			{
				System.DateTime start = System.DateTime.Now.AddSeconds(-1);
				IDesignSession session = NewPart(client, "Recorded1");
				ReplicatingSession server = (ReplicatingSession)Orb.getSingleton().narrow((IRemote)session);
				ICollaborationSessionAgent agent = server.getCollaborationSessionAgent();
				Profile profile = new Profile();
				com.renvonix.engineering.UnitOptions.setPrototypeDefaults(profile);
				agent.preReplicateInvocation(server, "initializeEmptyPart", new java.lang.Class[] { java.lang.Class.FromType(typeof(Profile)), java.lang.Class.FromType(typeof(string)), java.lang.Class.FromType(typeof(bool)) }, new object[] { profile, "Replayed1", false });
				agent.postReplicateInvocation(server);
				agent.noteInitialized();
				string recording = null;
				foreach (string file in Directory.GetFiles(EventRecorder.getReplayDirPath(), "*.asr"))
				{
					if (File.GetLastWriteTime(file) >= start && (recording == null || File.GetLastWriteTime(file) > File.GetLastWriteTime(recording))) recording = file;
				}

				EventPlayer player = new EventPlayer(recording);
				IDesignSession replay = client.allocateDesignSessionFactory().newReplaySession(client.getUserContext());
				player.setSession((IReplicatingSession)replay);

				Assert.Equal(1, player.getUpdateCount());
				Assert.True(replay.getWorkspace() != null && replay.getWorkspace().getName() == "Replayed1");
			}
			finally
			{
				ApplicationContext.getSingleton().setLogLevel(logLevel);
				tests.p005.SplashDriver.SetExecutive(executiveBefore);
			}
		}
	}
}
