/*
 * Holds three planes and their members as the inputs for a point defined by three planes, and
 * decides whether the planes meet in a single point. canCommit needs all three plane producers. It
 * then rules out planes that are parallel in pairs and an intersection line that is parallel to
 * the remaining plane. The coordinate and ratio options are hidden.
 */
namespace  com.renvonix.design
{
	#region //Using List directives...
	using lang = com.ms.vjsharp.lang;
	using IRemote = com.renvonix.net.IRemote;
	using geometry = com.renvonix.geometry;
	#endregion
	
	public class ThreePlanePointInfoHolder:PointInfoHolder
	{
		public ThreePlanePointInfoHolder(IMember plane1Member, IRemote plane1, IMember plane2Member, IRemote plane2, IMember plane3Member, IRemote plane3)
		: base()
		{
			this.plane1Member = plane1Member;
			this.plane2Member = plane2Member;
			this.plane3Member = plane3Member;
			// Each cast needs the remote to be an IRemotePlaneProducerXYZ, and a remote of another
			// type throws InvalidCastException. A null remote stays null and is caught in
			// canCommit.
			plane1Remote = (com.renvonix.geometry.IRemotePlaneProducerXYZ)plane1;
			plane2Remote = (com.renvonix.geometry.IRemotePlaneProducerXYZ)plane2;
			plane3Remote = (com.renvonix.geometry.IRemotePlaneProducerXYZ)plane3;
		}
		
		public override bool canCommit()
		{
			// Commit fails when a plane has no remote, since the parallel checks read the remotes.
			if (plane1Remote == null || plane2Remote == null || plane3Remote == null)
				return false;
			// && short-circuits, so the intersection test runs only when no pair of planes is
			// parallel, which means every intersect call gets non-parallel inputs.
			return noTwoPlanesAreParallel() && !intersectionAxisParallelToThirdPlane();
		}

		public virtual com.renvonix.geometry.IRemotePlaneProducerXYZ getPlane1()
		{
			return plane1Remote;
		}
		
		public virtual com.renvonix.geometry.IRemotePlaneProducerXYZ getPlane2()
		{
			return plane2Remote;
		}
		
		public virtual com.renvonix.geometry.IRemotePlaneProducerXYZ getPlane3()
		{
			return plane3Remote;
		}
		
		public virtual IMember getMember1()
		{
			return plane1Member;
		}
		
		public virtual IMember getMember2()
		{
			return plane2Member;
		}
		
		public virtual IMember getMember3()
		{
			return plane3Member;
		}
		
		public override bool isCoordinateOptionVisible()
		{
			return false;
		}
		
		public override bool isRatioOptionVisible()
		{
			return false;
		}

		private bool noTwoPlanesAreParallel()
		{
			geometry.PlaneXYZ p1 = plane1Remote.getPlane();
			geometry.PlaneXYZ p2 = plane2Remote.getPlane();
			geometry.PlaneXYZ p3 = plane3Remote.getPlane();
			return !p1.isParallel(p2) && !p1.isParallel(p3) && !p2.isParallel(p3);
		}
		
		private bool intersectionAxisParallelToThirdPlane()
		{
			geometry.PlaneXYZ p1 = plane1Remote.getPlane();
			geometry.PlaneXYZ p2 = plane2Remote.getPlane();
			geometry.PlaneXYZ p3 = plane3Remote.getPlane();
			// Example: the planes x=0, y=0 and x+y=1 are not parallel in any pair, but x=0 and y=0
			// meet in the z axis, which runs parallel to x+y=1, so canCommit returns false.
			return p1.intersect(p2).isParallel(p3) || p2.intersect(p3).isParallel(p1);
		}

		
		private IMember plane1Member;
		private IMember plane2Member;
		private IMember plane3Member;
		private com.renvonix.geometry.IRemotePlaneProducerXYZ plane1Remote;
		private com.renvonix.geometry.IRemotePlaneProducerXYZ plane2Remote;
		private com.renvonix.geometry.IRemotePlaneProducerXYZ plane3Remote;
	}
}
