#region Using directives

using System;

using com.renvonix.utils;

#endregion

namespace com.renvonix.net.collaboration
{
	// COMMENT-net_public_V2.1.1 01
	[Serializable()] public abstract partial class CollaborationMember:ICloneable {
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

		/// <summary>
		/// Bit flags that are combined in one attributes int; for example ATTRIBUTE_LEADER |
		/// ATTRIBUTE_CAN_EDIT is 0x000C.
		/// </summary>
		public const int ATTRIBUTE_ACTIVE = 0x0001;
		public const int ATTRIBUTE_FREE_PASS = 0x0002;
		public const int ATTRIBUTE_CAN_EDIT = 0x0004;
		public const int ATTRIBUTE_LEADER = 0x0008;
		public const int ATTRIBUTE_BATON_CURRENT = 0x0010;
		public const int ATTRIBUTE_BATON_PREVIOUS = 0x0020;
		public const int ATTRIBUTE_BATON_NEXT = 0x0040;
		public const int ATTRIBUTE_BATON_REQUESTOR = 0x0080;
		public const int ATTRIBUTE_CAN_SAVE = 0x0100;
		/// <summary>
		/// 0x0104: the CAN_SAVE and CAN_EDIT rights.
		/// </summary>
		public const int LEADER_MODIFY_MASK = ATTRIBUTE_CAN_SAVE | ATTRIBUTE_CAN_EDIT;
		/// <summary>
		/// 0xF0: the four baton state bits, 0x10 through 0x80.
		/// </summary>
		public const int STATE_MODIFY_MASK = (
				ATTRIBUTE_BATON_CURRENT |
				ATTRIBUTE_BATON_PREVIOUS |
				ATTRIBUTE_BATON_NEXT |
				ATTRIBUTE_BATON_REQUESTOR
			);
		public readonly PeerEndPoint peerEndPoint;
		public readonly User user; // COMMENT-net_public_V2.1.1 01B, bug fix, changed UserData to User

		private int attributes;

		//**//CollaborationMember.cm12
		public CollaborationMember(
				PeerEndPoint peerEndPoint,
				User user,
				int attributes
				) {
			this.peerEndPoint = peerEndPoint;
			this.user = user;
			this.attributes = attributes;
		}

		//**//CollaborationMember.cm25
		// COMMENT-net_public_V2.1.1 01E, renamed hasWriteAccess to canEdit
		public virtual bool canEdit() {
			return (attributes & ATTRIBUTE_CAN_EDIT) != 0;
		}

		//**//CollaborationMember.cm26
		public virtual bool canSave() {
			return (attributes & ATTRIBUTE_CAN_SAVE) != 0;
		}

		//**//CollaborationMember.cm28
		public virtual Object MemberwiseClone() {
			try {
				return base.MemberwiseClone();
			}
			catch (java.lang.CloneNotSupportedException) {
				return (null);
			}
		}

		//**//CollaborationMember.c29
		// COMMENT-net_public_V2.1.1 01A, added use of definition
		// COMMENT-net_public_V2.1.1 01B, bug fix, removed formatting codes, hardcoded text type was possibly wrong
		public override bool Equals(Object that) {
			// Identity is the peer endpoint alone, so two snapshots of the same peer with
			// different attributes count as equal; GetHashCode matches this.
			return (that is CollaborationMember) && (((CollaborationMember)that).peerEndPoint.Equals(peerEndPoint));
		}

		//**//CollaborationMember.cm29
		public virtual int getAttributes() {
			return this.attributes;
		}

		//**//CollaborationMember.c30
		// COMMENT-net_public_V2.1.1 01A, added use of definition
		public override int GetHashCode() {
			return peerEndPoint.GetHashCode();
		}

		//**//CollaborationMember.c31
		// COMMENT-net_public_V2.1.1 01B
		public virtual bool isActive() {
			return (attributes & ATTRIBUTE_ACTIVE) != 0;
		}

		//**//CollaborationMember.c32
		// COMMENT-net_public_V2.1.1 01A, added use of definition
		public override String ToString() {
			// COMMENT-net_public_V2.1.1 01B, bug fix, changed UserData to User
			return user.ToString();
		}

		//**//CollaborationMember.cm36
		public virtual void setAttributes(int attributes) {
			// Not synchronised and not checked against the masks; any bit pattern is stored as
			// given.
			this.attributes = attributes;
		}
	}
}
