using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using System;

namespace com.renvonix.design {
/**
* Subclass of PlaneInfoHolder for AxisAngle PlaneInfo types like
* AxialOffsetPlane, ToPlaneWithAxisPlane etc
*/
public class AxisAnglePlaneInfoHolder : PlaneInfoHolder {

   /**
    * Geometry Object publisher
    */
   private IRemote axis;

   /**
    * Geometry Object publisher
    */
   private IRemote plane;

   /**
    * Member publisher
    */
   private IMember axisMember;

   /**
    * Member publisher
    */
   private IMember planeMember;
    
   /**
    * Angle Offset Parameter
    */
   private IAngleParameter angleOffset;

   /**
    * Default Console Ready Constructor
    *
    * @param	planeMember	IMember Proxy for Plane refenced by IRemote plane
    * @param	plane		IRemote Proxy for Plane Geometry
    * @param	axisMember	IMember Proxy for Axis refenced by IRemote axis
    * @param	axis		IRemote Proxy for Axis Geometry
    */
   public AxisAnglePlaneInfoHolder(IMember planeMember, 
                                    IRemote plane,
                                    IMember axisMember,
                                    IRemote axis) {
      this.plane =  plane;
      this.axis = axis;
      this.planeMember = planeMember;
      this.axisMember = axisMember;
   }

   /**
    * Returns true if the holder has sufficient data to produce a valid
    * AxialOffsetPlaneInfo
    *
    * @return	the can commit
    */

   public override bool canCommit() {
      PlaneXYZ myPlane = makePlane(plane);
      AxisXYZ myAxis = makeAxis(axis);
      if(myPlane == null || myAxis == null) {
         return false;
      }
      if(planeMember != null) {
         // Plane and axis are compared after their member transforms, so the test holds in the
         // assembly frame.
         myPlane = planeMember.getTransform().transform(myPlane);
      }
      if(axisMember != null){
         myAxis = axisMember.getTransform().transform(myAxis);
      }
      // The axis must lie parallel to the plane; otherwise no plane can contain it at an angle.
      if(!myPlane.isParallel(myAxis.direction)) {
         return false;
      }
      // Check for a possible angle offset
      IAngleParameter angle = getAngle();
      // A missing angle is allowed; only a present but invalid one blocks the commit.
      if((angle != null) && !angle.isValid())
      {
         return false;
      }

      return true;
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
    * Returns the plane.
    *
    * @return	the plane
    */
   public virtual IRemote getPlane() {
      return (plane);
   }

   /**
    * Returns the axis Member.
    *
    * @return	the axis Member
    */
   public virtual IMember getAxisMember() {
      return (axisMember);
   }

   public virtual IMember getPlaneMember() {
      return (planeMember);
   }

   /**
    * Always true.
    *
    * @return	the boolean
    */
   public override bool isAngleVisible() {
      return (true);
   }

   /**
    * Always false.
    *
    * @return	the boolean
    */
   public override bool isDistanceVisible() {
      return (false);
   }

}
}
