/*
 * Holds a point member, its point remote and coordinate parameters for a point offset from another
 * point. It shows the coordinate option, hides the ratio option and commits once a coordinate
 * array is set.
 */
using com.renvonix.net;
using com.renvonix.geometry;
using com.renvonix.parametrics;

namespace com.renvonix.design
{
	
	public class OffsetPointInfoHolder:PointInfoHolder
	{
		private IMember pointMember;
		private IRemotePointProducerXYZ pointRemote;
		private IDoubleParameter[] coordinates;
		
		public OffsetPointInfoHolder(IMember pointMember, IRemote point, IDoubleParameter[] coordinates)
		{
			this.pointMember = pointMember;
			// Throws InvalidCastException when a non-null remote is not an
			// IRemotePointProducerXYZ.
			pointRemote = (IRemotePointProducerXYZ) point;
			this.coordinates = coordinates;
		}

		/// <summary>
		/// Only a null array blocks commit; an empty array or a null point remote still commits.
		/// </summary>
		public override bool canCommit()
		{
			return (getCoordinates() != null);
		}
		
		public virtual IDoubleParameter[] getCoordinates()
		{
			return this.coordinates;
		}
		
		public virtual IMember getPointMember()
		{
			return this.pointMember;
		}
		
		public virtual IRemotePointProducerXYZ getPointRemote()
		{
			return this.pointRemote;
		}
		
		public override bool isCoordinateOptionVisible()
		{
			return true;
		}
		
		public override bool isRatioOptionVisible()
		{
			return false;
		}
	}
}
