/*
 * Converts PointAxisPlaneProducer as a point proxy, an axis proxy and an isNormal flag. Export
 * writes all three under fixed attribute names. Import reads them back in the same order,
 * constructs the producer and then binds it to the workspace currently being imported.
 */
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
   public class PointAxisPlaneProducerSponsor : ConversionSponsor
   {

      public PointAxisPlaneProducerSponsor(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(PointAxisPlaneProducer)), "PointAxisPlaneProducer")
      {
      } //PointAxisPlaneProducerSponsor 


      public override void exportObject(RoseObject entity, object source)
      {
         PointAxisPlaneProducer pointAxisPlaneProducer = (PointAxisPlaneProducer) source;
         
         OperationTargetProxy pointProxy = pointAxisPlaneProducer.getPointProxy();
         OperationTargetProxy axisProxy = pointAxisPlaneProducer.getAxisProxy();
         // The flag is stored as a plain boolean on the entity, while the proxies are written by
         // their own sponsors.
         bool isNormal = pointAxisPlaneProducer.isNormal();
         
         entity.putObject(getExportObject(pointProxy), "pointProxy");
         entity.putObject(getExportObject(axisProxy), "axisProxy");
         entity.putBoolean(isNormal, "isNormal");
      } //exportObject 


      public sealed override object importObject(RoseObject entity)
      {
         DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
         DesignWorkspace workspace = designWorkspaceSponsor.getCurrentImportWorkspace();
         
         OperationTargetProxy pointProxy = (OperationTargetProxy) getImportObject(entity.getObject("pointProxy"));
         OperationTargetProxy axisProxy = (OperationTargetProxy) getImportObject(entity.getObject("axisProxy"));
         // Read from the same attribute name that exportObject writes, so the two names must stay
         // in step.
         bool isNormal = entity.getBoolean("isNormal");
         ReferenceGeometryProducer producer = new PointAxisPlaneProducer(pointProxy, axisProxy, isNormal);
         // The workspace is set after construction, since the constructor takes only the proxies
         // and the flag.
         producer.setWorkspace(workspace);
         
         return producer;
      } //importObject 

   } //PointAxisPlaneProducerSponsor 
}
