/*
 * Holds plane and point members with their remotes, kept uncast, for a plane built from a plane
 * and a point. It always commits and hides both the angle and distance inputs.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
	public class OffsetPointPlaneInfoHolder:PlaneInfoHolder
	{
		private IMember planeMember;
		private IMember pointMember;
		private IRemote plane;
		private IRemote point;
		public OffsetPointPlaneInfoHolder(IMember planeMember, IRemote plane, IMember pointMember, IRemote point)
		{
			this.plane = plane;
			this.point = point;
			this.planeMember = planeMember;
			this.pointMember = pointMember;
		}
		/// <summary>
		/// Commits even when a member or remote is null, since nothing is checked.
		/// </summary>
		public override bool canCommit()
		{
			return true;
		} // end of canCommit()
		
		public virtual IRemote getPlane()
		{
			return this.plane;
		}
		
		public virtual IRemote getPoint()
		{
			return this.point;
		}
		
		public virtual IMember getPlaneMember()
		{
			return this.planeMember;
		}
		
		public virtual IMember getPointMember()
		{
			return this.pointMember;
		}
		public override bool isAngleVisible()
		{
			return false;
		} // end of isAngleVisible()
		public override bool isDistanceVisible()
		{
			return false;
		} // end of isDistanceVisible()
	} // end of class OffsetPointPlaneInfoHolder  
}
