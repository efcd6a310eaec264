/*
 * Holds a member and a plane remote for an offset plane; it always commits, shows the distance
 * input and hides the angle input.
 */
using com.renvonix.net;

namespace com.renvonix.design
{
	public class OffsetPlaneInfoHolder : PlaneInfoHolder
	{
		private IMember member;
		private IRemote plane;
		public OffsetPlaneInfoHolder(IMember member, IRemote plane)
		{
			this.plane = plane;
			this.member = member;
		}
		/// <summary>
		/// Nothing is checked here, so null members or planes still commit.
		/// </summary>
		public override bool canCommit()
		{
			return true;
		} // end of canCommit()
		public override bool isAngleVisible()
		{
			return false;
		} // end of isAngleVisible()
		public override bool isDistanceVisible()
		{
			return true;
		} // end of isDistanceVisible()
		
		public virtual IMember getMember()
		{
			return member;
		}
		
		public virtual IRemote getPlane()
		{
			return plane;
		}
	} // end of class OffsetPlaneInfoHolder  
}
