using com.renvonix.geometry;
using com.renvonix.net;
using System;

namespace com.renvonix.design {
/**
* This class holds the qualified input required for an AxisPlaneAxisInfo object
*/
public class AxisPlaneAxisInfoHolder : AxisInfoHolder {

   /**
    * Geometry publisher object.
    */
   private IRemote axis;

   /**
    * Geometry publisher object.
    */
   private IRemote plane;

   /**
    * Member publisher object.
    */
   private IMember axisMember;

   /**
    * Member publisher object.
    */
   private IMember planeMember;

   /**
    * Console Ready Constructor
    *
    * @param	axisMember	IMember Proxy for Axis refenced by IRemote axis
    * @param	axis		IRemote Proxy for Axis Geometry
    * @param	planeMember	IMember Proxy for Plane refenced by IRemote plane
    * @param	plane		IRemote Proxy for Plane Geometry
    */
   public AxisPlaneAxisInfoHolder(IMember axisMember,
                                   IRemote axis,
                                   IMember planeMember, 
                                   IRemote plane) {
      this.axis = axis;
      this.plane = plane;
      this.axisMember = axisMember;
      this.planeMember = planeMember;
   }
    
   /**
    * Returns true if the holder has sufficient data to produce a valid
    * FromAxisLyingOnPlaneInfo
    *
    * <p>Resolves geometry remotes to geometry and member proxies to 
    * member transforms for checking perpendicularity under the
    * transforms.  The input must not be perpendicular under the
    * consequential transforms.
    * <p>
    *
    * @return	the can commit
    */
   public override bool canCommit() {
      bool invert = true;
      PlaneXYZ myPlane = makePlane(plane);
      AxisXYZ myAxis = makeAxis(axis);
      // Unresolvable geometry blocks the commit before any transform is looked up.
      if(myPlane == null || myAxis == null) {
	 return false;
      }
      // A missing member means the geometry is already in its final frame, so identity is used.
      TransformXYZ planeMemberTransform = (planeMember == null) ? TransformXYZ.IDENTITY_TRANSFORM : planeMember.getTransform();
      PlaneXYZ planeTransformed = planeMemberTransform.transform(myPlane);
      TransformXYZ axisMemberTransform = (axisMember == null) ? TransformXYZ.IDENTITY_TRANSFORM : axisMember.getTransform();
      AxisXYZ axisTransformed = axisMemberTransform.transform(myAxis);
      // Commits only when the transformed axis is not perpendicular to the transformed plane;
      // invert flips the perpendicular test.
      return axisTransformed.isPerpendicular(planeTransformed) != invert;
   }

   /**
    * Returns the plane.
    *
    * @return	the plane
    */
   public virtual IRemote getPlane() {
      return (plane);
   }

   /**
    * Returns the axis.
    *
    * @return	the axis
    */
   public virtual IRemote getAxis() {
      return (axis);
   }

   /**
    * Returns the plane member.
    *
    * @return	the plane member
    */
   public virtual IMember getPlaneMember() {
      return (planeMember);
   }

   /**
    * Returns the axis member.
    *
    * @return	the axis member
    */
   public virtual IMember getAxisMember() {
      return (axisMember);
   }

   /**
    * Always false.
    *
    * @return	false
    */
   public override bool isAngleVisible() {
      return (false);
   }

   /**
    * Only true if the commit can be completed.
    *
    * @return	the can commit
    */
   public override bool isDistanceVisible() {
      return (canCommit());
   }

}
}
