/*
 * Serializable named value owned by a collaboration member and filed under a group. Two properties
 * are equal when their owner, group and name match; value is ignored, so a property with a changed
 * value still equals the old one.
 */
#define TRACE
#define DEBUG

using System;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.win32;
using com.ms.com;
using System.Drawing.Imaging;

namespace com.renvonix.net.collaboration
{
	[Serializable]
	public class MemberProperty
	{
		public readonly CollaborationMember owner;
		public readonly string name;
		public readonly string group;
		public readonly Object value;

		public MemberProperty(CollaborationMember owner, string group, string name, Object value)
		{
			this.owner = owner; 
			this.group = group; 
			this.name = name; 
			this.value = value;
		}

		public override bool Equals(Object that)
		{
			return
				that is MemberProperty &&
				((MemberProperty)that).owner.Equals(owner) &&
				((MemberProperty)that).group.Equals(group) &&
				((MemberProperty)that).name.Equals(name);
		}

		/// <summary>
		/// A hash of the name alone stays consistent with Equals, since equal properties share a
		/// name.
		/// </summary>
		public override int GetHashCode() { return name.GetHashCode(); }
	}
}
