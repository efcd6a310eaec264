/*
 * Converts PlaneProjectedPointProducer as a plane proxy, a point proxy and two DoubleParameter
 * values, u and v. Export hands each part to its own sponsor and links it under a fixed attribute
 * name. Import reads the same four attributes back, builds the producer, and then binds it to the
 * workspace currently being imported.
 */
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.rose
{
   public class PlaneProjectedPointProducerSponsor : ReferenceGeometryProducerSponsor
   {

      public PlaneProjectedPointProducerSponsor(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(PlaneProjectedPointProducer)), "PlaneProjectedPointProducer")
      {
      } //PlaneProjectedPointProducerSponsor 


      public override void exportObject(RoseObject entity, object source)
      {
         PlaneProjectedPointProducer projectedPointProducer = (PlaneProjectedPointProducer) source;
         OperationTargetProxy planeProxy = projectedPointProducer.getPlaneProxy();
         OperationTargetProxy pointProxy = projectedPointProducer.getPointProxy();
         // The u and v parameters are exported like any other linked object, not as plain doubles.
         DoubleParameter u = projectedPointProducer.getUParameter();
         DoubleParameter v = projectedPointProducer.getVParameter();
         entity.putObject(getExportObject(planeProxy), "planeProxy");
         entity.putObject(getExportObject(pointProxy), "pointProxy");
         entity.putObject(getExportObject(u), "u");
         entity.putObject(getExportObject(v), "v");
      } //exportObject 


      /// <summary>
      /// Sealed import: the attribute names must match exportObject exactly, and u and v must come
      /// back as DoubleParameter.
      /// </summary>
      public sealed override object importObject(RoseObject entity)
      {
         DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
         DesignWorkspace workspace = designWorkspaceSponsor.getCurrentImportWorkspace();
         OperationTargetProxy planeProxy = (OperationTargetProxy) getImportObject(entity.getObject("planeProxy"));
         OperationTargetProxy pointProxy = (OperationTargetProxy) getImportObject(entity.getObject("pointProxy"));
         DoubleParameter u = (DoubleParameter) getImportObject(entity.getObject("u"));
         DoubleParameter v = (DoubleParameter) getImportObject(entity.getObject("v"));
         ReferenceGeometryProducer producer = new PlaneProjectedPointProducer(planeProxy, pointProxy, u, v);
         // The workspace is attached after construction, since the constructor takes only the four
         // parts.
         producer.setWorkspace(workspace);
         
         return producer;
      } //importObject 

   } //PlaneProjectedPointProducerSponsor 
}
