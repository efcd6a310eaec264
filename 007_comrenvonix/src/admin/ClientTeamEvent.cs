/*
 * Client event for a team change: a type code from the TYPE_ constants plus the team's
 * TeamThumbnail.
 */
namespace com.renvonix.admin
{
	public class ClientTeamEvent : ClientEvent
	{
		public const int TYPE_ADD_TEAM = 0;
		public const int TYPE_REMOVE_TEAM = 1;
		public const int TYPE_UPDATE_TEAM = 2;
		public readonly int type;
		public readonly TeamThumbnail thumbnail;

		public ClientTeamEvent(int type, TeamThumbnail thumbnail, bool isInitializationEvent) : base(isInitializationEvent)
		{
			this.type = type;
			this.thumbnail = thumbnail;
		}
	}
}
