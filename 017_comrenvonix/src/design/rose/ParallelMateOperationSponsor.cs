/*
 * Converts ParallelMateOperation, which has no fields beyond the shared mate ones. Export is
 * inherited unchanged, and import only builds the operation from the decoded values.
 */
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
   public sealed class ParallelMateOperationSponsor : DesignMateOperationSponsor
   {

      public ParallelMateOperationSponsor(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(ParallelMateOperation)), "ParallelMateOperation")
      {
      } //ParallelMateOperationSponsor 


      public override DesignMateOperation newImportDesignMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
      {
         // The new operation belongs to the workspace that the "DesignWorkspace" sponsor is
         // currently importing.
         DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
         DesignWorkspace workspace = designWorkspaceSponsor.getCurrentImportWorkspace();
         
         return new ParallelMateOperation(workspace, type, firstProxy, secondProxy, aligned, oriented, unspecified, preferAxis);
      } //newImportDesignMateOperation 

   } //ParallelMateOperationSponsor 
}
