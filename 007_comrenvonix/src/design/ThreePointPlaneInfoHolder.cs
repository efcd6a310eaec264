/*
 * Holds three points and their members as the inputs for a plane through three points. canCommit
 * allows the plane only when the points, placed in world space, do not lie on one line. The angle
 * and distance options are hidden.
 */
namespace  com.renvonix.design
{
	#region //Using List directives...
	using lang = com.ms.vjsharp.lang;
	using geometry = com.renvonix.geometry;
	using com.renvonix.topology;
	#endregion
	
	public class ThreePointPlaneInfoHolder:PlaneInfoHolder
	{
		public ThreePointPlaneInfoHolder(IMember point1Member, com.renvonix.net.IRemote point1, IMember point2Member, com.renvonix.net.IRemote point2, IMember point3Member, com.renvonix.net.IRemote point3)
		{
			this.point1 = point1;
			this.point2 = point2;
			this.point3 = point3;
			this.point1Member = point1Member;
			this.point2Member = point2Member;
			this.point3Member = point3Member;
		}
		
		public override bool canCommit()
		{
			bool success = true;
			// XOR with true negates the collinearity test, so the result is true only for points
			// that are not collinear.
			return threePointsOnSameLine() ^ success;
		}
		
		public virtual com.renvonix.net.IRemote getPoint1()
		{
			return point1;
		}
		
		public virtual com.renvonix.net.IRemote getPoint2()
		{
			return point2;
		}
		
		public virtual com.renvonix.net.IRemote getPoint3()
		{
			return point3;
		}
		
		public virtual IMember getPoint1Member()
		{
			return point1Member;
		}
		
		public virtual IMember getPoint2Member()
		{
			return point2Member;
		}
		
		public virtual IMember getPoint3Member()
		{
			return point3Member;
		}
		
		public override bool isAngleVisible()
		{
			return false;
		}
		
		public override bool isDistanceVisible()
		{
			return false;
		}

		private bool threePointsOnSameLine()
		{
			geometry.PointXYZ p1 = makePoint(point1);
			geometry.PointXYZ p2 = makePoint(point2);
			geometry.PointXYZ p3 = makePoint(point3);
			// Each point is moved by its member's transform when a member is given, so all three
			// points are compared in the same space.
			if (point1Member != null)
				p1 = point1Member.getTransform().transform(p1);
			if (point2Member != null)
				p2 = point2Member.getTransform().transform(p2);
			if (point3Member != null)
				p3 = point3Member.getTransform().transform(p3);
			// Both vectors start at p2. Example: p1=(2,0,0), p2=(0,0,0) and p3=(1,0,0) give
			// (2,0,0) and (1,0,0), which are parallel, so the points are collinear.
			return p1.subtract(p2).asVector().isParallel(p3.subtract(p2).asVector());
		}
		
		private com.renvonix.net.IRemote point1;
		private com.renvonix.net.IRemote point2;
		private com.renvonix.net.IRemote point3;
		private IMember point1Member;
		private IMember point2Member;
		private IMember point3Member;
	}
}
