/*
 * Converts PlaneNormalProducer, whose only stored data is the proxy of its plane. Import rebuilds
 * that proxy and creates the producer directly in the workspace being imported.
 */
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
   public sealed class PlaneNormalProducerSponsor : ConversionSponsor
   {

      public PlaneNormalProducerSponsor(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(PlaneNormalProducer)), "PlaneNormalProducer")
      {
      } //PlaneNormalProducerSponsor 


      public override void exportObject(RoseObject entity, object source)
      {
         PlaneNormalProducer producer = (PlaneNormalProducer) source;
         entity.putObject(getExportObject(producer.getPlaneProxy()), "planeProxy");
      } //exportObject 


      public override object importObject(RoseObject entity)
      {
         OperationTargetProxy planeProxy = (OperationTargetProxy) getImportObject(entity.getObject("planeProxy"));

         DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
         
         // Unlike the other producer sponsors here, the workspace goes into the constructor rather
         // than a later setWorkspace call.
         return new PlaneNormalProducer(designWorkspaceSponsor.getCurrentImportWorkspace(), planeProxy);
      } //importObject 

   } //PlaneNormalProducerSponsor 
}
