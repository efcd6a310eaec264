using com.renvonix.net;
using com.renvonix.geometry;

namespace com.renvonix.design
{
	/// <summary>
	/// This class holds all the essential information needed to group a Point from
	/// a Plane and a Point from an Axis.  The user makes all the decisions about
	/// the plane and the axis, and this class sends the information to the server
	/// for processing.  This way, the client only has to know about this class, when
	/// a point from this combination is required.
	/// </summary>
	public class PlaneAxisPointInfoHolder : PointInfoHolder
	{
		
		/// <summary>
		/// This constructor is for OccurrenceGeometry or Components
		/// not attached to the Design but used in the Workline</summary>
		public PlaneAxisPointInfoHolder(IMember planeMember, IRemote plane, IMember axisMember, IRemote axis)
		{
			
			this.planeMember = planeMember;
			
			this.axisMember = axisMember;
			// The arguments must be plane and axis producer remotes or null, otherwise these casts
			// throw.
			planeRemote = (IRemotePlaneProducerXYZ) plane;
			axisRemote = (IRemoteAxisProducerXYZ) axis;
		}
		
		private IMember planeMember;
		
		private IMember axisMember;
		private IRemotePlaneProducerXYZ planeRemote;
		
		private IRemoteAxisProducerXYZ axisRemote;
		/// <summary>
		/// A point needs a plane and an axis that intersect, so a parallel pair cannot commit.
		/// Missing geometry also blocks the commit.
		/// </summary>
		public override bool canCommit()
		{
			// Only the remotes are queried, so a member without a remote cannot commit.
			if (planeRemote == null || axisRemote == null)
			{
				return false;
			}
			PlaneXYZ p = planeRemote.getPlane();
			AxisXYZ a = axisRemote.getAxis();
			if (p != null && a != null)
				return !(p.isParallel(a));
			return false;
		} // end of canCommit()
		
		public virtual IRemotePlaneProducerXYZ getPlane()
		{
			return this.planeRemote;
		}
		public virtual IRemoteAxisProducerXYZ getAxis()
		{
			return this.axisRemote;
		}
		
		public virtual IMember getPlaneMember()
		{
			return this.planeMember;
		}
		
		public virtual IMember getAxisMember()
		{
			return this.axisMember;
		}
		
		public override bool isCoordinateOptionVisible()
		{
			return false;
		}
		
		public override bool isRatioOptionVisible()
		{
			return false;
		}
	}
}
