/*
 * Holds two members, their point remotes, and a ratio passed to the base, for a point placed
 * between two points. It commits only when both remotes are set and give unequal points, and it
 * hides the coordinate option.
 */
using System;
using com.renvonix.net;
using com.renvonix.geometry;

namespace com.renvonix.design
{
	public class MidRatioPointInfoHolder : RatioInfoHolder
	{
		private IMember point1Member;
		private IMember point2Member;
		private IRemotePointProducerXYZ point1Remote;
		private IRemotePointProducerXYZ point2Remote;
		
		/// <summary>
		/// The casts throw InvalidCastException when a non-null remote is not an
		/// IRemotePointProducerXYZ; null remotes pass through and make canCommit return false.
		/// </summary>
		public MidRatioPointInfoHolder(IMember point1Member, IRemote point1, IMember point2Member, IRemote point2, double ratio):base(ratio)
		{
			this.point1Member = point1Member;
			this.point2Member = point2Member;
			this.point1Remote = (IRemotePointProducerXYZ) point1;
			this.point2Remote = (IRemotePointProducerXYZ) point2;
		}

		public override bool isCoordinateOptionVisible()
		{
			return false;
		}
		
		/// <summary>
		/// Needs both ends set by a remote, and two distinct points.
		/// </summary>
		public override bool canCommit()
		{
            // The points are read from the remotes, so a member without a remote cannot commit.
            if (this.point1Remote == null || this.point2Remote == null)
            {
                return false;
            }
            return !(point1Remote.getPoint().Equals(point2Remote.getPoint()));
		}
		
		public virtual IRemotePointProducerXYZ getPoint1()
		{
			return this.point1Remote;
		}
		
		public virtual IRemotePointProducerXYZ getPoint2()
		{
			return this.point2Remote;
		}

        public virtual IMember getMember1()
        {
            return point1Member;
        }

        public virtual IMember getMember2()
        {
            return point2Member;
        }
	}
}
