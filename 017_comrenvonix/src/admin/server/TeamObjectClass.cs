/*
 * Defines the "Team" web object class with two lookup keys, the team thumbnail and the principal
 * ID, each built by its own key producer. The constructor also subscribes to link events between
 * teams and users or roles. Every matching event goes to onTeamChanged, which raises a follow-up
 * event on the same event object.
 */
using System;
namespace com.renvonix.admin.server{
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.objectWeb;
	public sealed class TeamObjectClass : WebObjectClass {
		/// <summary>
		/// Keyed by the team thumbnail and by the principal ID. Any change of the team's links
		/// (members, owner, roles) runs onTeamChanged, which tells the clients (event 103).
		/// </summary>
		public TeamObjectClass()
			: base(OBJECT_CLASS_NAME, OBJECT_CLASS_ID, new com.renvonix.objectWeb.WebObjectComponentClass[] {
				new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_THUMBNAIL_NAME, COMPONENT_THUMBNAIL_ID, com.renvonix.objectWeb.WebObjectComponentClass.ATTRIBUTE_CAN_REPLACE, new TeamThumbnailKeyProducer()),
				new com.renvonix.objectWeb.WebObjectComponentClass(COMPONENT_PRINCIPAL_ID_NAME, COMPONENT_PRINCIPAL_ID_ID, 0, new GuidKeyProducer()) }, null)
		{
			// The handler names onTeamChanged by a string, so renaming that private method means
			// changing this string too.
			WebEventHandler handler = new WebEventHandler(this, "onTeamChanged");
			// The event path ends at this class, so each hook applies to events that reach a Team
			// object.
			WebEventPath here = new WebEventPath(this).end();
			com.fenvovio.jgl.Array hooks = new com.fenvovio.jgl.Array();
			// The bounds are inclusive, so this covers every event class ID from EVENT_SET_LINK
			// through EVENT_REMOVE_LINK. Each ID gets three hook groups: user-as-member,
			// user-as-owner and role-as-member.
			for (int eventClassID = WebEventClass.EVENT_SET_LINK; eventClassID <= WebEventClass.EVENT_REMOVE_LINK; eventClassID++)
			{
				SystemWeb.addLinkHooks(hooks, handler, eventClassID, OBJECT_CLASS_ID, SystemWeb.USER_CLASS_ID, SystemWeb.MEMBER_LINK_ID, here);
				SystemWeb.addLinkHooks(hooks, handler, eventClassID, OBJECT_CLASS_ID, SystemWeb.USER_CLASS_ID, SystemWeb.OWNER_LINK_ID, here);
				SystemWeb.addLinkHooks(hooks, handler, eventClassID, OBJECT_CLASS_ID, SystemWeb.ROLE_CLASS_ID, SystemWeb.MEMBER_LINK_ID, here);
			}
			// The hooks are collected first and installed in one call, after every loop pass has
			// added its entries.
			setEventHooks(SystemWeb.toHookArray(hooks));
		}

		[JavaFlags(24)]
		public const string OBJECT_CLASS_NAME = "Team";
		/// <summary>
		/// The component IDs 0 and 1 match the positions of the thumbnail and principal ID
		/// components in the constructor's array.
		/// </summary>
		[JavaFlags(24)]
		public const int OBJECT_CLASS_ID = 1;
		[JavaFlags(24)]
		public const string COMPONENT_THUMBNAIL_NAME = "Team Thumbnail";
		[JavaFlags(24)]
		public const int COMPONENT_THUMBNAIL_ID = 0;
		[JavaFlags(24)]
		public const string COMPONENT_PRINCIPAL_ID_NAME = "Principal ID";
		[JavaFlags(24)]
		public const int COMPONENT_PRINCIPAL_ID_ID = 1;
		private void onTeamChanged(WebEvent @event) {
			// The follow-up event carries no payload.
			@event.fireEvent(103, null);
		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
