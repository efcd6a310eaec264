/*
 * Replays a recorded session file. The constructor reads the file into three things: an ordered
 * list of updates and session messages, the position of a marker, and a keyed data map. setSession
 * attaches the session's agent and plays the events before the marker. After that, each
 * executeNextUpdate call plays one more event, appends a ReplayEvent and notifies observers, while
 * getRecordedData returns data saved with the recording.
 */
#define TRACE
#define DEBUG

using System;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.net.collaboration
{
	public sealed partial class EventPlayer : ExtendedObservable
	{
		/// <summary>
		/// Read first from the file; getTargetObjectType returns its targetObjectType.
		/// </summary>
		private readonly EventRecorder.Identification identification;
		private readonly com.fenvovio.jgl.Array events;

		private CollaborationSessionAgent agent;
		private int updateCount;
		/// <summary>
		/// eventIndex counts every played event, while updateIndex counts only played updates, so a
		/// session message is tagged with the index of the update that follows it.
		/// </summary>
		private int eventIndex;
		private int updateIndex;
		/// <summary>
		/// Number of events read before the initialized marker, or -1 when the file has none.
		/// </summary>
		private int initializedMarkerIndex;
		private com.fenvovio.jgl.Array replayEvents;
		private com.fenvovio.jgl.HashMap dataMap;

		public EventPlayer(string fileName)
		{
			events = new com.fenvovio.jgl.Array();
			replayEvents = new com.fenvovio.jgl.Array();
			dataMap = new com.fenvovio.jgl.HashMap();
			initializedMarkerIndex = -1;

			java.io.FileInputStream fileStream = null;
			java.io.ObjectInputStream objectStream = null;
			try
			{
				fileStream = new java.io.FileInputStream(fileName);
				objectStream = new java.io.ObjectInputStream(fileStream);

				identification = (EventRecorder.Identification)objectStream.readObject();
				// Reads until end of file; any other read error is reported and ends the loop,
				// keeping the objects already read.
				for (;;)
				{
					try
					{
						Object o = objectStream.readObject();
						if (o is ReplicationUpdate)
						{
							updateCount++;
							events.add(o);
						}
						else if (o is EventRecorder.InitializedMarker)
						{
							// The marker itself is not stored; only its position is kept, for
							// setSession.
							initializedMarkerIndex = events.size();
						}
						else if (o is EventRecorder.SessionMessage)
						{
							events.add(o);
						}
						else if (o is EventRecorder.Data)
						{
							EventRecorder.Data data = (EventRecorder.Data)o;
							dataMap.put(new EventRecorder.DataKey(data.key1, data.key2), data.data);
						}
					}
					catch (java.io.EOFException) { break; }
					catch (Exception exception)
					{
						ApplicationContext.report(exception, false, false);
						break;
					}
				}
			}
			finally
			{
				FileHelper.closeStream(objectStream);
				FileHelper.closeStream(fileStream);
			}
		}

		/// <summary>
		/// Plays the next recorded event: an update is applied through the session's agent and
		/// logged as an invocation, or as an exception when it fails; a session message is logged.
		/// Returns the index of the next update.
		/// </summary>
		public int executeNextUpdate()
		{
			if (eventIndex < events.size())
			{
				Object recorded = events.at(eventIndex++);
				if (recorded is ReplicationUpdate)
				{
					try
					{
						// agent is assigned in setSession, which must run first. A failing update
						// is logged as TYPE_EXCEPTION and still advances updateIndex.
						agent.update(null, new ReplicationUpdate[] { (ReplicationUpdate)recorded });
						replayEvents.add(new ReplayEvent(ReplayEvent.TYPE_INVOCATION, updateIndex, recorded.ToString()));
					}
					catch (Exception exception)
					{
						replayEvents.add(new ReplayEvent(ReplayEvent.TYPE_EXCEPTION, updateIndex, com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception).ToString()));
					}
					updateIndex++;
				}
				else if (recorded is EventRecorder.SessionMessage)
				{
					replayEvents.add(new ReplayEvent(ReplayEvent.TYPE_SESSION, updateIndex, ((EventRecorder.SessionMessage)recorded).message.ToString()));
				}
				// Observers are notified once per played event; once all events are used up,
				// nothing is played or notified.
				noteChanges(null);
			}
			return updateIndex;
		}

		public Sequence getReplayEvents() { return replayEvents; }

		public int getNextUpdateIndex() { return updateIndex; }

		public Object getRecordedData(Object key1, Object key2)
		{ return dataMap.get(new EventRecorder.DataKey(key1, key2)); }

		/// <summary>Forgets the data recorded under key1, whatever its second key.</summary>
		public void resetRecordedData(Object key1)
		{
			// Matching keys are gathered first and removed after the enumeration, so the map is
			// not changed while it is being enumerated.
			com.fenvovio.jgl.Array keys = new com.fenvovio.jgl.Array();
			for (java.util.Enumeration e = dataMap.keys(); e.hasMoreElements(); )
			{
				EventRecorder.DataKey key = (EventRecorder.DataKey)e.nextElement();
				if (key.key1.Equals(key1))
					keys.add(key);
			}
			for (int i = 0; i < keys.size(); i++)
				dataMap.remove(keys.at(i));
		}

		public int getTargetObjectType() { return identification.targetObjectType; }

		public int getUpdateCount() { return updateCount; }

		public void setSession(IReplicatingSession session)
		{
			agent = (CollaborationSessionAgent)session.getCollaborationSessionAgent();
			agent.setPlayer(this);

			// Without a marker the first 2 events are played; with a marker read after 5 events,
			// events 0 to 4 are played before returning.
			int x = initializedMarkerIndex == -1 ? 2 : initializedMarkerIndex;

			while (eventIndex < x) executeNextUpdate();
		}

		public sealed class ReplayEvent
		{
			public const int TYPE_SESSION = 0;
			public const int TYPE_INVOCATION = 1;
			public const int TYPE_EXCEPTION = 2;

			public readonly int type;
			public readonly int updateIndex;
			public readonly string message;

			public ReplayEvent(int type, int updateIndex, string message)
			{
				this.type = type;
				this.updateIndex = updateIndex;
				this.message = message;
			}
		}
	}
}
