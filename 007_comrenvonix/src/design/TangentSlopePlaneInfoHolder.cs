/*
 * Holds the inputs for a plane that is tangent to a curved face and defined relative to a given
 * plane: both objects, their placing members, and the isAxis, isReversed and versionID values.
 * canCommit maps the plane into the face's frame and asks the face for the matching tangent plane.
 * It returns true when such a plane exists.
 */
namespace  com.renvonix.design
{
	#region //Using List directives...
	using geometry = com.renvonix.geometry;
	using IRemote = com.renvonix.net.IRemote;
	using com.renvonix.topology;
	#endregion
	
	public class TangentSlopePlaneInfoHolder:PlaneInfoHolder
	{
		public TangentSlopePlaneInfoHolder(IMember planeMember, com.renvonix.net.IRemote plane, IMember curvedSurfaceMember, com.renvonix.topology.IFace curvedSurface, bool isAxis, bool isReversed, int versionID)
		{
			this.curvedSurface = curvedSurface;
			this.plane = plane;
			this.curvedSurfaceMember = curvedSurfaceMember;
			this.planeMember = planeMember;
			this.isAxis = isAxis;
			this.isReversed = isReversed;
			this.versionID = versionID;
		}
		
		public override bool canCommit()
		{
			geometry.PlaneXYZ plane_loc = makePlane(plane);
			geometry.TransformXYZ plane_trans = (planeMember != null)?planeMember.getTransform():geometry.TransformXYZ.IDENTITY_TRANSFORM;
			geometry.TransformXYZ cs_trans = (curvedSurfaceMember != null)?curvedSurfaceMember.getTransform():geometry.TransformXYZ.IDENTITY_TRANSFORM;
			// Order matters: the plane is first placed in world space with its own member
			// transform, then taken into the face's local frame with the inverse of the face's
			// transform.
			plane_loc = cs_trans.invert().transform(plane_trans.transform(plane_loc));
			// versionID 0 selects the plain tangent-plane query; any other value uses the
			// symmetry-axis query, which also takes isReversed. isAxis is only stored and
			// returned.
			if (versionID == 0)
				return !(curvedSurface.getTangentPlane(plane_loc) == null);
			else
				return !(curvedSurface.getSymmetryAxisTangentPlane(plane_loc, isReversed) == null);
		}

		public virtual com.renvonix.topology.IFace getCurvedSurface()
		{
			return curvedSurface;
		}
		
		public virtual IRemote getPlane()
		{
			return plane;
		}
		
		public virtual IMember getCurvedSurfaceMember()
		{
			return curvedSurfaceMember;
		}
		
		public virtual IMember getPlaneMember()
		{
			return planeMember;
		}
		
		public override bool isAngleVisible()
		{
			return false;
		}
		
		public override bool isDistanceVisible()
		{
			return false;
		}
		
		public virtual bool getIsAxis()
		{
			return isAxis;
		}
		
		public virtual bool getIsReversed()
		{
			return isReversed;
		}
		
		public virtual int getVersionID()
		{
			return versionID;
		}

		
		private IMember curvedSurfaceMember;
		private IMember planeMember;
		private com.renvonix.topology.IFace curvedSurface;
		private com.renvonix.net.IRemote plane;
		private bool isAxis;
		private bool isReversed;
		private int versionID;
	}
}
