/*
 * Holds one team change as an immutable record: its kind, the team's name, the team object and its
 * TeamSystemInfo. The kind is one of the three TYPE_ constants, but the constructor does not check
 * it, and any field may be null.
 */
using System;
namespace com.renvonix.admin.server{
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using com.renvonix.server;
	/// <summary>
	/// All four fields are readonly and set only by the constructor, so whoever builds the event
	/// must supply every value at once.
	/// </summary>
	public sealed class TeamEvent {
		[JavaFlags(24)]
		public const int TYPE_ADD = 0;
		[JavaFlags(24)]
		public const int TYPE_REMOVE = 1;
		[JavaFlags(24)]
		public const int TYPE_UPDATE = 2;
		[JavaFlags(16)]
		public readonly int type;
		[JavaFlags(16)]
		public readonly string teamName;
		[JavaFlags(16)]
		public readonly Team3 team;
		[JavaFlags(16)]
		public readonly TeamSystemInfo teamSystemInfo;
		[JavaFlags(0)]
		public TeamEvent(int type, string teamName, Team3 team, TeamSystemInfo teamSystemInfo) {
			this.type = type;
			this.teamName = teamName;
			this.team = team;
			this.teamSystemInfo = teamSystemInfo;
		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public Object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
