/*
 * Collects two axes as input for a plane, each given as a remote reference plus an optional
 * member. canCommit rebuilds both axes through the inherited makeAxis and moves them by their
 * members' transforms. It accepts them only when they lie in one plane and are not collinear.
 * Angle and distance options stay hidden.
 */
namespace com.renvonix.design
{
	public class TwoAxesPlaneInfoHolder:PlaneInfoHolder
	{
		private IMember axis1Member;
		private IMember axis2Member;
		private com.renvonix.net.IRemote axis1Remote;
		private com.renvonix.net.IRemote axis2Remote;
		
		public TwoAxesPlaneInfoHolder(IMember axis1Member, com.renvonix.net.IRemote axis1, IMember axis2Member, com.renvonix.net.IRemote axis2)
		{
			this.axis1Member = axis1Member;
			this.axis2Member = axis2Member;
			axis1Remote = axis1;
			axis2Remote = axis2;
		}
		public override bool canCommit()
		{
			// Each axis is moved by its own member's transform only when that member is set; a
			// null member keeps the axis exactly as makeAxis built it.
			com.renvonix.geometry.AxisXYZ a1 = makeAxis(axis1Remote);
			com.renvonix.geometry.AxisXYZ a2 = makeAxis(axis2Remote);
			//Transform the axis with member transformation
			if (axis1Member != null)
			{
				a1 = axis1Member.getTransform().transform(a1);
			}
			if (axis2Member != null)
			{
				a2 = axis2Member.getTransform().transform(a2);
			}
			// Can commit a TwoAxesPlane only if the axes are planar and non collinear
			return a1 != null && a2 != null && a1.isPlanarWith(a2) && !a1.isCollinear(a2);
		}
		/// <returns>
		/// com.renvonix.net.IRemote
		/// </returns>
		public  virtual com.renvonix.net.IRemote getAxis1()
		{
			return axis1Remote;
		}
		/// <returns>
		/// com.renvonix.net.IRemote
		/// </returns>
		public  virtual com.renvonix.net.IRemote getAxis2()
		{
			return axis2Remote;
		}
		/// <returns>
		/// IMember
		/// </returns>
		public  virtual IMember getMember1()
		{
			return axis1Member;
		}
		/// <returns>
		/// IMember
		/// </returns>
		public  virtual IMember getMember2()
		{
			return axis2Member;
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
