using System;
using com.renvonix.net.collaboration;
using java.io;
using com.renvonix.ui;
using com.renvonix.utils;
using Point = com.ms.wfc.ui.Point;

namespace com.renvonix.collaboration.ui
{
	/// <summary>
	/// Declaring public final variables here ensures they will be duplicated (compiled in separately) for each classes called
	/// by the Microsoft JVM since interfaces are currently not initialized by MS.
	/// This interface allows collaboration browsers to operate across Sketch and Part models.
	/// </summary>

	public interface ICollaborationBrowser : ICollaborationConstants
	{
		/// <summary>
		/// Chat report interval: 15 * 1000 = 15000, a value of type long.
		/// </summary>
		const long   CHAT_REPORT_INTERVAL = 15 * 1000;

		/// <summary>
		/// Hands out the index used for the next snapshot.
		/// </summary>
		int assignSnapshotIndex();

		IBusyBodyContextObject getBusyBodyContextObject();

		Alerter getCollaborationAlerter();

		CollaborationChannel getCollaborationChannel();

		CollaborationContext getCollaborationContext();

		CollaborationContextHolder getCollaborationContextHolder();

		IReplicatingSession getCollaborationTarget();

		StandardBrowser getStandardBrowser();

		String getTitle();

		bool isChatSession();

		/// <summary>
		/// True when this browser is tracking the view orientation of that participant.
		/// </summary>
		bool isFollowingOrientationOf( CollaborationParticipant participant );

		/// <summary>
		/// Writes a JPG snapshot; the overload below also takes an output size.
		/// </summary>
		void saveJPGSnapshot( File file );

		void saveJPGSnapshot( File file, Point size );
	}
}
