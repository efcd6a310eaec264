using System;

namespace com.renvonix.collaboration.ui
{
	/// <summary>
	/// Declaring public final variables here ensures they will be duplicated (compiled in separately) for each classes called
	/// by the Microsoft JVM since interfaces are currently not initialized by MS.
	/// </summary>

	public interface ICollaborationConstants
	{
		/// <summary>
		/// Property names shared between collaboration browsers. The strings act as keys, so their
		/// spelling must not change, including "Partitipant".
		/// </summary>
		const String PROPERTY_CHANNEL_PRIMARY_EDITOR        = "ChannelPrimaryEditor";
		const String PROPERTY_CURRENTLY_FOLLOWING_PARTICIPANT = "CurrentlyFollowingPartitipant";
		/// <summary>
		/// Baton properties track who holds and who requests editing control.
		/// </summary>
		const String PROPERTY_BATON_HOLDER                  = "BatonHolder";
		const String PROPERTY_BATON_REQUESTOR               = "BatonRequestor";
		const String PROPERTY_LEADER_DIALOG                 = "LeaderDialog";
		const String PROPERTY_IS_TAKING_BATON               = "IsTakingBaton";
		const String PROPERTY_BATON_HOLDER_FORM_REGISTRAR   = "BatonHolderFormRegistrar";

		/// <summary>
		/// Group names and member names for arrows, orientation and chat properties.
		/// </summary>
		const String PROPERTY_GROUP_ARROW                   = "Arrow";
		const String PROPERTY_ARROW_BASE                    = "ArrowBase";
		const String PROPERTY_ARROW_UPDATE                  = "ArrowUpdate";
		const String PROPERTY_SET_ALL_ORIENTATION           = "SetAllOrientation";
		const String PROPERTY_GROUP_ORIENTATION             = "Orientation";
		const String PROPERTY_PARTICIPANT_ORIENTATION       = "ParticipantOrientation";
		const String PROPERTY_ALL_FOLLOW_BATON_HOLDER       = "AllFollowBatonHolder";

		/// <summary>
		/// Chat group and its typing indicator property.
		/// </summary>
		const String PROPERTY_GROUP_CHAT                    = "Chat";
		const String PROPERTY_CHAT_TYPING                   = "Typing";
	}
}
