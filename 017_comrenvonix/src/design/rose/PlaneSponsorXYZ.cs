/*
 * Converts PlaneXYZ to a "plane" entity whose "position" is an axis2_placement_3d. The plane's
 * normal becomes the placement's "axis", its u vector becomes "ref_direction" and its origin
 * becomes "location". Import reads the first three direction ratios of axis and ref_direction back
 * into vectors and passes them, with the origin point, to the PlaneXYZ constructor.
 */
using com.renvonix.rose;
using com.renvonix.geometry;

namespace com.renvonix.design.rose
{
   public sealed class PlaneSponsorXYZ : ConversionSponsor
   {

      public PlaneSponsorXYZ(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(PlaneXYZ)), "plane")
      {
      } //PlaneSponsorXYZ 


      public override void exportObject(RoseObject entity, object source)
      {
         PlaneXYZ plane = (PlaneXYZ) source;

         // The normal is exported by its own sponsor, and only its "orientation" object is reused
         // as the placement axis.
         RoseObject normalDirectionRatios = getExportObject(plane.normal);
         RoseObject axisDirectionRatios = normalDirectionRatios.getObject("orientation");

         // The u vector is handled the same way; its orientation becomes ref_direction.
         RoseObject uDirectionRatios = getExportObject(plane.getUvector());
         RoseObject refDirectionRatios = uDirectionRatios.getObject("orientation");
         
         // The placement is created in the design that owns the entity.
         RoseObject axis2 = entity.getOwnerRoseDesign().newInstance("axis2_placement_3d", null);
         axis2.putObject(axisDirectionRatios, "axis");
         axis2.putObject(refDirectionRatios, "ref_direction");
         axis2.putObject(getExportObject(plane.origin), "location");
         
         entity.putObject(axis2, "position");
      } //exportObject 


      public override object importObject(RoseObject entity)
      {
         RoseObject axis2Placement3D = entity.getObject("position");
         RoseObject axis = axis2Placement3D.getObject("axis");
         RoseObject refDirection = axis2Placement3D.getObject("ref_direction");
         RoseAggregate directionRatios = axis.getAggregate("direction_ratios");
         // The ratios are taken as x, y, z by index; for example, ratios (0, 0, 1) give a normal
         // along +z.
         VectorXYZ normalVector = new VectorXYZ(directionRatios.getDouble(0), directionRatios.getDouble(1), directionRatios.getDouble(2));
         
         directionRatios = refDirection.getAggregate("direction_ratios");
         VectorXYZ uVector = new VectorXYZ(directionRatios.getDouble(0), directionRatios.getDouble(1), directionRatios.getDouble(2));

         PointXYZ point = (PointXYZ) getImportObject(axis2Placement3D.getObject("location"));

         // The arguments are passed in the order point, normal, u vector.
         return new PlaneXYZ(point, normalVector, uVector);
      } //importObject 

   } //PlaneSponsorXYZ 
}
