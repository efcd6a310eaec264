using com.renvonix.rose;
using TangentPlaneProducer = com.renvonix.design.server.TangentPlaneProducer;
using ReferenceGeometryProducer = com.renvonix.design.server.ReferenceGeometryProducer;
using DesignWorkspace = com.renvonix.design.server.DesignWorkspace;
using OperationTargetProxy = com.renvonix.design.ops.OperationTargetProxy;

namespace com.renvonix.design.rose
{
    /** TangentPlaneProducerSponsor.cs <br>
    Serialization sponsor for class com.renvonix.design.server.TangentPlaneProducer
    */
    public class TangentPlaneProducerSponsor : com.renvonix.rose.ConversionSponsor
    {
        public TangentPlaneProducerSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TangentPlaneProducer)),"TangentPlaneProducer")
        {
        } //TangentPlaneProducerSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            TangentPlaneProducer sourceCast=(TangentPlaneProducer)source; //Cast

            //export all data
            entity.putObject(getExportObject(sourceCast.getFaceProxy()),"faceProxy");
            // Both proxies are references; nothing else about the plane is saved.
            entity.putObject(getExportObject(sourceCast.getPointProxy()),"pointProxy");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public sealed override object importObject(RoseObject entity)
        {
            //Get the current workspace
            DesignWorkspaceSponsor designWorkspaceSponsor=(DesignWorkspaceSponsor)(object)getConversionSponsor("DesignWorkspace");
            // The plane is bound to the workspace being imported, so the DesignWorkspace sponsor
            // must be active.
            DesignWorkspace workspace=designWorkspaceSponsor.getCurrentImportWorkspace();

            //Get  proxies
            OperationTargetProxy faceProxy=(OperationTargetProxy)getImportObject(entity.getObject("faceProxy"));
            // Either proxy may import as null if its record is missing; the producer is built
            // regardless.
            OperationTargetProxy pointProxy=(OperationTargetProxy)getImportObject(entity.getObject("pointProxy"));

            //Get instance
            ReferenceGeometryProducer receptor = new TangentPlaneProducer(faceProxy,pointProxy);
            // The workspace is set after construction because the constructor does not take it.
            receptor.setWorkspace(workspace);

            return receptor;
        }//end of importObject()
    }//end of class definition
}
