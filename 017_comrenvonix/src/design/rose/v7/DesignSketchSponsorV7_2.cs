/*
 * Converts a DesignSketch to and from a "DesignSketch" record. Export writes the name, plane
 * proxy, definition, plane, and the adjust-plane flag encoded as ADJUST_TRUE or ADJUST_FALSE.
 * Import decodes that flag with ADJUST_UNDEFINED counting as true. It then builds the sketch in
 * the DesignWorkspace sponsor's current import workspace and makes the sketch the owner of its
 * block definition.
 */
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.design.ops;

namespace com.renvonix.design.rose.v7{
   public class DesignSketchSponsorV7_2 : ConversionSponsor
   {
      /// <summary>
      /// A record without "adjustPlane" reads 0, the undefined value.
      /// </summary>
      private static int ADJUST_UNDEFINED = 0;
      /// <summary>
      /// Export only ever writes ADJUST_TRUE or ADJUST_FALSE; ADJUST_UNDEFINED is never written.
      /// </summary>
      private static int ADJUST_TRUE = 1;
      private static int ADJUST_FALSE = 2;

      public DesignSketchSponsorV7_2(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DesignSketch)), "DesignSketch")
      {
      }

      public override void exportObject(RoseObject entity, object source)
      {
         var designSketch = (DesignSketch)source;
         entity.putString(designSketch.getName(), "name");
         entity.putObject(getExportObject(designSketch.getPlaneProxy()), "planeProxy");
         entity.putObject(getExportObject(designSketch.getDefinition()), "definition");
         entity.putObject(getExportObject(designSketch.getPlane()), "plane");
         entity.putInteger(designSketch.getAdjustPlane() ? ADJUST_TRUE : ADJUST_FALSE, "adjustPlane");
      }

      public override object importObject(RoseObject entity)
      {
         var opproxy = (OperationTargetProxy)getImportObject(entity.getObject("planeProxy"));
         var definition = (BlockDefinition)getImportObject(entity.getObject("definition"));
         var plane = (PlaneXYZ)getImportObject(entity.getObject("plane"));
         var adjust = entity.getInteger("adjustPlane");
         bool adjustPlane;

         // For example, 0 gives true, 1 gives true and 2 gives false. Any other stored value also
         // gives false.
         if (adjust == ADJUST_UNDEFINED || adjust == ADJUST_TRUE)
         {
            adjustPlane = true;
         }
         else
         {
            adjustPlane = false;
         }

         int mode = 0;

         var sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
         // The DesignWorkspace sponsor must already have its current import workspace set when a
         // sketch is imported.
         var designSketch = new DesignSketch(sponsor.getCurrentImportWorkspace(), plane, opproxy, definition, mode, adjustPlane);
         designSketch.setName(entity.getString("name"));
         // Ownership is set after construction, so the definition points back at the sketch that
         // was just built.
         definition.setOwner(designSketch);
         return designSketch;
      }

      public virtual bool adjustPlane()
      {
         return true;
      }

   }
}
