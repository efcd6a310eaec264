/*
 * Holds the inputs for a plane tangent to a curved face at a point: the face, the point and the
 * member whose transform places each one. canCommit checks that the face can give a tangent plane
 * at that point. The angle and distance options are hidden.
 */
namespace  com.renvonix.design
{
	#region //Using List directives...
	using lang = com.ms.vjsharp.lang;
	#endregion
	
	public class TangentPlaneInfoHolder:PlaneInfoHolder
	{
		public TangentPlaneInfoHolder(IMember curvedSurfaceMember, com.renvonix.topology.IFace curvedSurface, IMember pointMember, com.renvonix.net.IRemote point)
		{
			this.curvedSurface = curvedSurface;
			this.point = point;
			this.curvedSurfaceMember = curvedSurfaceMember;
			this.pointMember = pointMember;
		}
		
		public override bool canCommit()
		{
			// When a member is missing, the object is used as it is, through the identity
			// transform.
			com.renvonix.geometry.TransformXYZ pt_trans = (pointMember == null)?com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM:pointMember.getTransform();
			com.renvonix.geometry.PointXYZ pt = pt_trans.transform(makePoint(point));
			com.renvonix.geometry.TransformXYZ cs_trans = (curvedSurfaceMember == null)?com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM:curvedSurfaceMember.getTransform();
			// The world-space point is moved into the face's local frame with the inverse of the
			// face's member transform before the tangent query.
			com.renvonix.geometry.PlaneXYZ plane = curvedSurface.getSurfaceTangentPlane(cs_trans.invert().transform(pt));
			plane = cs_trans.transform(plane);
			return !(plane == null);
		}

		public virtual com.renvonix.topology.IFace getCurvedSurface()
		{
			return curvedSurface;
		}
		
		public virtual com.renvonix.net.IRemote getPoint()
		{
			return point;
		}
		
		public virtual IMember getCurvedSurfaceMember()
		{
			return curvedSurfaceMember;
		}
		
		public virtual IMember getPointMember()
		{
			return pointMember;
		}

		public override bool isAngleVisible()
		{
			return false;
		}
		
		public override bool isDistanceVisible()
		{
			return false;
		}

		private IMember curvedSurfaceMember;
		private IMember pointMember;
		private com.renvonix.topology.IFace curvedSurface;
		private com.renvonix.net.IRemote point;
	}
}
