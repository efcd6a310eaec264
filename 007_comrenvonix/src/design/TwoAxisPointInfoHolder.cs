namespace com.renvonix.design
{
	/// <summary>
	/// Holds two picked axes for a point at their intersection; coordinate and ratio options are
	/// hidden.
	/// </summary>
	public class TwoAxisPointInfoHolder:PointInfoHolder
	{
		private IMember axis1Member;
		private IMember axis2Member;
		private com.renvonix.geometry.IRemoteAxisProducerXYZ axis1Remote;
		private com.renvonix.geometry.IRemoteAxisProducerXYZ axis2Remote;
		
		public TwoAxisPointInfoHolder(IMember axis1Member, com.renvonix.net.IRemote axis1, IMember axis2Member, com.renvonix.net.IRemote axis2)
		{
			this.axis1Member = axis1Member;
			this.axis2Member = axis2Member;
			// The casts require every non-null remote to be an axis producer; any other remote
			// throws here, not in canCommit.
			axis1Remote = (com.renvonix.geometry.IRemoteAxisProducerXYZ) axis1;
			axis2Remote = (com.renvonix.geometry.IRemoteAxisProducerXYZ) axis2;
		}
		public override bool canCommit()
		{
			// 1. Neither of the axes can be null
			// 2. They shouldnt be nonintersecting, parallel or non-planar
			if ((axis1Remote == null && axis1Member == null) || ((axis2Remote == null) && (axis2Member == null)))
				return false;
			else
			{
				// Unlike the plane holder, member transforms are not applied, so both axes are
				// compared as the producers return them.
				com.renvonix.geometry.AxisXYZ ax = axis1Remote.getAxis();
				com.renvonix.geometry.AxisXYZ ax2 = axis2Remote.getAxis();
				// Check both axes for parallel, nonplanar and intersecting
				return ax != null && ax2 != null && !((ax.direction.isParallel(ax2.direction))) && ax.isPlanarWith(ax2);
			}
		}
		/// <returns> com.renvonix.geometry.IRemoteAxisProducerXYZ
		/// </returns>
		public  virtual com.renvonix.geometry.IRemoteAxisProducerXYZ getAxis1()
		{
			return axis1Remote;
		}
		/// <returns> com.renvonix.geometry.IRemoteAxisProducerXYZ
		/// </returns>
		public  virtual com.renvonix.geometry.IRemoteAxisProducerXYZ getAxis2()
		{
			return axis2Remote;
		}
		/// <returns> IMember
		/// </returns>
		public  virtual IMember getMember1()
		{
			return axis1Member;
		}
		/// <returns> IMember
		/// </returns>
		public  virtual IMember getMember2()
		{
			return axis2Member;
		}
		/// <returns> boolean - true if this pointHolder is compatible with the widget
		/// that cares about this. false otherwise.
		/// </returns>
		public override bool isCoordinateOptionVisible()
		{
			return false;
		}
		/// <returns> boolean - true if this pointHolder is compatible with the widget
		/// that cares about this. false otherwise.
		/// </returns>
		public override bool isRatioOptionVisible()
		{
			return false;
		}
	}
}
