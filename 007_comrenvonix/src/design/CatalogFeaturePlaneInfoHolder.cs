using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using System;
namespace com.renvonix.design {
/**
* Subclass of PlaneInfoHolder for CatalogFeature PlaneInfo types like
* CatalogFeatureOffsetPlaneInfo
*/
public class CatalogFeaturePlaneInfoHolder : PlaneInfoHolder {

   /**
    * Console Ready Constructor
    *
    * @param	planeMember	IMember Proxy for Plane refenced by IRemote plane
    * @param	plane		IRemote Proxy for Plane Geometry
    * @param	axisMember	IMember Proxy for Axis refenced by IRemote axis
    * @param	axis		IRemote Proxy for Axis Geometry
    */

   /**
    * Geometry publisher.
    */
   private IRemote axis;

   /**
    * Geometry publisher.
    */
   private IRemote plane;

   /**
    * Member publisher.
    */
   private IMember axisMember;

   /**
    * Member publisher.
    */
   private IMember planeMember;

   /**
    * PointXYZ Origin Offset.
    */
   private VectorXYZ originOffset;
    
   public CatalogFeaturePlaneInfoHolder(IMember planeMember, 
                                        IRemote plane,
                                        IMember axisMember,
                                        IRemote axis, 
                                        IAngleParameter angleOffset,
                                        VectorXYZ originOffset)  {
      this.plane =  plane;
      this.axis = axis;
      this.planeMember = planeMember;
      this.axisMember = axisMember;
      setAngle(angleOffset);
      this.originOffset = originOffset;
   }

   /**
    * Returns true if the holder has sufficient data to produce a valid
    * AxialOffsetPlaneInfo
    *
    * @return	the can commit
    */

   public override bool canCommit() {
      // Unresolved geometry cannot commit, and no member transform is applied, so
      // parallelism is judged in the geometry's own frame.
      var planeGeometry = makePlane(plane);
      var axisGeometry = makeAxis(axis);
      if (planeGeometry == null || axisGeometry == null) {
         return false;
      }
      return !(planeGeometry.normal.isParallel(axisGeometry.direction));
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

   /**
    * Returns the plane Member.
    *
    * @return	the plane Member
    */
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

   /**
    * Returns the OriginOffset.
    *
    * @return	the OriginOffset
    */
   public virtual VectorXYZ getOriginOffset() {
      return (originOffset);
   }
}
}
