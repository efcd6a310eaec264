/*
 * Converts PlaneAxisPointProducer as two target proxies, one for a plane and one for an axis.
 * Import rebuilds both proxies through their sponsors, constructs the producer and then binds it
 * to the workspace being imported.
 */
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
   public class PlaneAxisPointProducerSponsor : ReferenceGeometryProducerSponsor
   {

      public PlaneAxisPointProducerSponsor(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(PlaneAxisPointProducer)), "PlaneAxisPointProducer")
      {
      } //PlaneAxisPointProducerSponsor 


      public override void exportObject(RoseObject entity, object source)
      {
         PlaneAxisPointProducer planeAxisPointProducer = (PlaneAxisPointProducer) source;
         
         OperationTargetProxy planeProxy = planeAxisPointProducer.getPlaneProxy();
         OperationTargetProxy axisProxy = planeAxisPointProducer.getAxisProxy();
         
         // Each proxy is written by its own sponsor and linked under its attribute name.
         entity.putObject(getExportObject(planeProxy), "planeProxy");
         entity.putObject(getExportObject(axisProxy), "axisProxy");
      } //exportObject 


      public sealed override object importObject(RoseObject entity)
      {
         DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
         DesignWorkspace workspace = designWorkspaceSponsor.getCurrentImportWorkspace();
         
         // The proxy entities are rebuilt in the same order as on export, plane first and then
         // axis.
         OperationTargetProxy planeProxy = (OperationTargetProxy) getImportObject(entity.getObject("planeProxy"));
         OperationTargetProxy axisProxy = (OperationTargetProxy) getImportObject(entity.getObject("axisProxy"));
         
         ReferenceGeometryProducer producer = new PlaneAxisPointProducer(planeProxy, axisProxy);
         // The workspace is set after construction, because the constructor takes only the
         // proxies.
         producer.setWorkspace(workspace);
         
         return producer;
      } //importObject 

   } //PlaneAxisPointProducerSponsor 
}
