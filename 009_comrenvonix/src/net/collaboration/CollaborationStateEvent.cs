/*
 * Immutable snapshot of a collaboration session's state: its identifier, whether it has
 * terminated, its channels, participants and session properties, and a bit set of hints. The
 * fields are readonly and set only in the private constructor, which replaces null arrays with
 * empty ones.
 */
#define TRACE
#define DEBUG

using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp;
using com.ms.win32;

namespace com.renvonix.net.collaboration
{
	public class CollaborationStateEvent : CollaborationEvent
	{
		/// <summary>
		/// Each hint is a distinct power of two, so several can be ORed into hints; for example
		/// 0x08 | 0x20 = 0x28 marks an added participant together with a baton change.
		/// </summary>
		public const int HINT_INVITEE_CHANGE = 0x01;
		public const int HINT_ADDED_APPLICANT = 0x02;
		public const int HINT_REMOVED_APPLICANT = 0x04;
		public const int HINT_ADDED_PARTICIPANT = 0x08;
		public const int HINT_REMOVED_PARTICIPANT = 0x10;
		public const int HINT_BATON_CHANGE = 0x20;
		public const int HINT_SESSION_PROPERTY_CHANGE = 0x40;

		public readonly int identifier;
		public readonly bool isTerminated;
		public readonly CollaborationChannel[] channels;
		public readonly CollaborationParticipant[] participants;
		public readonly SessionProperty[] sessionProperties;
		public readonly int hints;

		private CollaborationStateEvent(
			int identifier,
			bool isTerminated,
			CollaborationChannel[] channels,
			CollaborationParticipant[] participants,
			SessionProperty[] sessionProperties,
			int hints)
		{
			this.identifier = identifier;
			this.isTerminated = isTerminated;
			// Null becomes an empty array, so readers can take Length or loop without a null
			// check.
			this.channels = channels == null ? new CollaborationChannel[0] : channels;
			this.participants = participants == null ? new CollaborationParticipant[0] : participants;
			this.sessionProperties = sessionProperties == null ? new SessionProperty[0] : sessionProperties;
			this.hints = hints;
		}
	}
}
