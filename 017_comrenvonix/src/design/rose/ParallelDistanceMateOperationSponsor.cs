/*
 * Converts ParallelDistanceMateOperation: on export the DesignMateOperationSponsor base writes the
 * shared mate fields, and this class adds the distance parameter. On import, the factory method
 * receives the already decoded flags and proxies, reads the distance and builds the operation in
 * the workspace currently being imported.
 */
using com.renvonix.rose;
using com.renvonix.parametrics.server;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
   public class ParallelDistanceMateOperationSponsor : DesignMateOperationSponsor
   {

      public ParallelDistanceMateOperationSponsor(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(ParallelDistanceMateOperation)), "ParallelDistanceMateOperation")
      {
      } //ParallelDistanceMateOperationSponsor 


      public override void exportObject(RoseObject entity, object source)
      {
         // The base fields go first, then "distance" is added to the same entity.
         base.exportObject(entity, source);

         ParallelDistanceMateOperation mateOperation = (ParallelDistanceMateOperation) source;
         entity.putObject(getExportObject(mateOperation.getDistance()), "distance");
      } //exportObject 


      public override DesignMateOperation newImportDesignMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
      {
         // The distance entity is rebuilt by its own sponsor and must come back as a
         // DoubleParameter.
         DoubleParameter dParam = (DoubleParameter) getImportObject(entity.getObject("distance"));

         // Looked up by the name "DesignWorkspace"; that sponsor supplies the workspace currently
         // being imported.
         DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
         DesignWorkspace workspace = designWorkspaceSponsor.getCurrentImportWorkspace();
         
         return new ParallelDistanceMateOperation(workspace, type, firstProxy, secondProxy, dParam, aligned, oriented, unspecified, preferAxis);
      } //newImportDesignMateOperation 

   } //ParallelDistanceMateOperationSponsor 
}
