/*
 * Imports PointAxisPlaneConstraintOperation through InterDesignOperationSponsor, which passes in
 * the decoded flags, proxies, inclusions and the slave Guid. This class only constructs the
 * operation in the workspace being imported. Export is inherited unchanged.
 */
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
   public sealed class PointAxisPlaneConstraintOperationSponsor : InterDesignOperationSponsor
   {

      public PointAxisPlaneConstraintOperationSponsor(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(PointAxisPlaneConstraintOperation)), "PointAxisPlaneConstraintOperation")
      {
      } //PointAxisPlaneConstraintOperationSponsor 


      public override InterDesignOperation newImportInterDesignOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy, com.renvonix.design.server.DesignInclusion firstInclusion, com.renvonix.design.server.DesignInclusion secondInclusion, Guid currentSlaveGuid)
      {
         DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
         
         // The first and second inclusions and the currentSlaveGuid are passed unchanged to the
         // constructor.
         PointAxisPlaneConstraintOperation operation = new PointAxisPlaneConstraintOperation(designWorkspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, firstInclusion, secondInclusion, aligned, oriented, unspecified, preferAxis, currentSlaveGuid);
         // preferAxis goes both to the constructor and to setPreferTargetAxis, so the target-axis
         // preference is set explicitly after construction.
         operation.setPreferTargetAxis(preferAxis);
         return operation;
      } //newImportInterDesignOperation 

   } //PointAxisPlaneConstraintOperationSponsor 
}
