/*
 * Stores a team's Guid and a map from role names to role Guids. The map stays null while there are
 * no roles: adding creates it, and removing the last role or setting an empty list resets it to
 * null. The TeamID and RoleToRoleIDPairs properties turn this state into XML-friendly values: the
 * map becomes an array of nested pair objects and each Guid becomes a GuidXmlWrapper. The
 * registration hook makes the nested pair class known to the XML serializer. main loads a saved
 * instance from a file and prints its contents.
 */
using System;
namespace com.renvonix.admin.server{
	using com.ms.vjsharp;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	using java.io;
	using com.fenvovio.jgl;
	using com.renvonix.os;
	using com.renvonix.utils;
	using com.renvonix.xml;
	using Guid = com.renvonix.utils.Guid;
	using Array = com.fenvovio.jgl.Array;
	[Serializable]
	[JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
	public class TeamSystemInfo : IXmlSerializable {
		[JavaInterfaces("1;com/renvonix/xml/IXmlSerializable;")]
		[JavaFlags(41)]
		public class RoleToRoleIDPair : IXmlSerializable {
			[JavaFlags(2), System.Xml.Serialization.XmlIgnore]
			public string role;
			[JavaFlags(2), System.Xml.Serialization.XmlIgnore]
			public Guid roleID;
			/// <summary>
			/// Leaves both fields null until the property setters fill them.
			/// </summary>
			public RoleToRoleIDPair() {
			}
			public RoleToRoleIDPair(string role, Guid roleID) {
				this.role = role;
				this.roleID = roleID;
			}
			public virtual string Role {
				get {
					return role;
				}
				set {
					role = value;
				}
			}
			public virtual GuidXmlWrapper RoleID {
				get {
					// Calls a method on roleID, so this getter needs roleID to be set first.
					return roleID.toXmlWrapper();
				}
				set {
					roleID = value.toWrappedObject();
				}
			}
			public virtual void onXmlSerializedClassRegistration() {
			}
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		private const long serialVersionUID = 8419839503846091547L;
		private Guid teamID;
		private HashMap roleIDMap;
		[JavaFlags(0)]
		public TeamSystemInfo(): this(OSAdapter.getSingleton().createNewGuid()) {
		}
		[JavaFlags(0)]
		public TeamSystemInfo(Guid teamID) {
			this.teamID = teamID;
		}
		/// <summary>
		/// args[0] is the path of the saved object. A missing argument, a failed read or a failed
		/// cast is caught, wrapped and printed, and cleanup runs in every case.
		/// </summary>
		public static void main(string[] args) {
			try {
				TeamSystemInfo info = ((TeamSystemInfo)FileHelper.readObjectFromFile(args[0]));
				info.dump();
			}
			catch (System.Exception e) {
				java.lang.Throwable error = ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println(error);
			}
			Utilities.cleanupAfterMainReturns();
		}
		public virtual GuidXmlWrapper TeamID {
			get {
				return teamID.toXmlWrapper();
			}
			set {
				teamID = value.toWrappedObject();
			}
		}
		public virtual RoleToRoleIDPair[] RoleToRoleIDPairs {
			get {
				// Returns an empty array instead of null, so callers never see the null map.
				if (roleIDMap == null) {
					return new RoleToRoleIDPair[0];
				}
				else {
					RoleToRoleIDPair[] returnArray = new RoleToRoleIDPair[roleIDMap.size()];
					int n = 0;
					Pair elem;
					for (ForwardIterator i = roleIDMap.start(); !i.atEnd(); i.advance()) {
						elem = ((Pair)i.get());
						// Entries come out in the map's iteration order.
						returnArray[n++] = new RoleToRoleIDPair(((string)elem.first), ((Guid)elem.second));
					}
					return returnArray;
				}
			}
			set {
				// An empty array sets the map back to null, which keeps the rule that a map is
				// never empty. A null array throws when its Length is read.
				roleIDMap = (value.Length > 0) ? new HashMap() : null;
				for (int i = 0; i < value.Length; i++) {
					roleIDMap.put(value[i].role, value[i].roleID);
				}
			}
		}
		public virtual void onXmlSerializedClassRegistration() {
			XmlSerialization.registerXmlSerializableClass(java.lang.Class.FromType(typeof(TeamSystemInfo.RoleToRoleIDPair)));
		}
		public virtual void addRole(string roleName) {
			if (roleIDMap == null) {
				roleIDMap = new HashMap();
			}
			// addRole can be repeated safely: calling addRole("Admin") twice leaves one entry, and
			// the second call keeps the Guid made by the first.
			Guid roleID = ((Guid)roleIDMap.get(roleName));
			if (roleID == null) {
				roleID = OSAdapter.getSingleton().createNewGuid();
				roleIDMap.put(roleName, roleID);
			}
		}
		public virtual void addRoleToRoleIDPair(Pair pair) {
			if (roleIDMap == null) {
				roleIDMap = new HashMap();
			}
			// The pair's values are stored without a type check. getRoleID later casts the value
			// to Guid, and that cast fails if the value is not a Guid.
			roleIDMap.put(pair.first, pair.second);
		}
		public virtual Guid getRoleID(string forRole) {
			// Returns null both when the role is unknown and when there are no roles at all.
			return ((roleIDMap != null) ? ((Guid)roleIDMap.get(forRole)) : null);
		}
		public virtual Sequence getRoleNames() {
			// Builds a new Array on each call, so changing the result leaves the map untouched.
			// With no roles it is empty.
			Array names = new Array();
			if (roleIDMap != null) {
				java.util.Enumeration _enum = roleIDMap.keys();
				while (_enum.hasMoreElements()) names.add(_enum.nextElement());
			}
			return names;
		}
		public virtual Guid getTeamID() {
			return teamID;
		}
		public virtual void removeRole(string roleName) {
			if (roleIDMap != null) {
				roleIDMap.remove(roleName);
				// Drops the map when the last role goes, so a team with no roles is back to a null
				// map.
				if (roleIDMap.isEmpty()) {
					roleIDMap = null;
				}
			}
		}
		public virtual void setRoleToRoleIDPairs(Pair[] pairs) {
			// Follows the same rules as the RoleToRoleIDPairs setter, but takes raw Pair objects.
			roleIDMap = (pairs.Length > 0) ? new HashMap() : null;
			for (int i = 0; i < pairs.Length; i++) {
				roleIDMap.put(pairs[i].first, pairs[i].second);
			}
		}
		public virtual void setTeamID(Guid teamID) {
			this.teamID = teamID;
		}
		private void dump() {
			java.lang.System.@out.println(new java.lang.StringBuffer().append("teamID = ").append(teamID).ToString());
			java.lang.System.@out.println("roleIDMap:");
			if (roleIDMap != null) {
				for (ForwardIterator i = roleIDMap.start(); !i.atEnd(); i.advance()) {
					Pair elem = ((Pair)i.get());
					java.lang.System.@out.println(new java.lang.StringBuffer().append("    ").append(elem.first).append("    ").append(elem.second).ToString());
				}
			}
		}
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override string ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
