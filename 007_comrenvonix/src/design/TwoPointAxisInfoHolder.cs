/*
 * Holds two points as input for an axis through them, each a remote reference with an optional
 * member. canCommit refuses only the case of one member used twice at a single location. Angle and
 * distance options stay hidden.
 */
namespace com.renvonix.design
{
	public class TwoPointAxisInfoHolder:AxisInfoHolder
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public IMember point1Member;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public IMember point2Member;
		private com.renvonix.net.IRemote point1;
		private com.renvonix.net.IRemote point2;
		
		public TwoPointAxisInfoHolder(IMember point1Member, com.renvonix.net.IRemote point1, IMember point2Member, com.renvonix.net.IRemote point2)
		{
			this.point1 = point1;
			this.point2 = point2;
			this.point1Member = point1Member;
			this.point2Member = point2Member;
		}
		public override bool canCommit()
		{
			// sameMember stays false unless both members are set and equal, so with either member
			// null the result is true even for coincident points. With equal members and equal
			// points, for example one vertex picked twice, the result is false.
			bool sameMember = false;
			// Cannot commit only when both members are set and equal and the points coincide
			if (point1Member != null && point2Member != null)
			{
				sameMember = point1Member.Equals(point2Member);
			}
			bool samePoint = makePoint(point1).Equals(makePoint(point2));
			return !(samePoint && sameMember);
		}
		public  virtual com.renvonix.net.IRemote getPoint1()
		{
			return point1;
		}
		/// <returns>
		/// com.renvonix.net.IRemote
		/// </returns>
		public  virtual com.renvonix.net.IRemote getPoint2()
		{
			return point2;
		}
		/// <returns>
		/// IMember
		/// </returns>
		public  virtual IMember getPoint1Member()
		{
			return point1Member;
		}
		/// <returns>
		/// IMember
		/// </returns>
		public  virtual IMember getPoint2Member()
		{
			return point2Member;
		}
		public override bool isAngleVisible()
		{
			return false;
		}
		public override bool isDistanceVisible()
		{
			return false;
		}
	}
}
