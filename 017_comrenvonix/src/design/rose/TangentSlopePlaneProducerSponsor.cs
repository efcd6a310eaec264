/*
 * Stores a tangent slope reference plane as two target proxies, two flags and a version number. On
 * import it builds a TangentSlopePlaneProducer attached to the workspace currently being imported.
 * importObject is sealed, so a subclass can change export but not how the producer is rebuilt.
 */
using com.renvonix.rose;
using TangentSlopePlaneProducer = com.renvonix.design.server.TangentSlopePlaneProducer;
using ReferenceGeometryProducer = com.renvonix.design.server.ReferenceGeometryProducer;
using DesignWorkspace = com.renvonix.design.server.DesignWorkspace;
using OperationTargetProxy = com.renvonix.design.ops.OperationTargetProxy;

namespace com.renvonix.design.rose
{
    /** TangentSlopePlaneProducerSponsor.cs <br>
    Serialization sponsor for class com.renvonix.design.server.TangentSlopePlaneProducer
    */
    public class TangentSlopePlaneProducerSponsor : com.renvonix.rose.ConversionSponsor
    {
        public TangentSlopePlaneProducerSponsor(STEPConverter converter)
            : base(converter,java.lang.Class.FromType(typeof(TangentSlopePlaneProducer)),"TangentSlopePlaneProducer")
        {
        } //TangentSlopePlaneProducerSponsor constructor

        /** Export Obect Data
        @param entity
        @param source
        */
        public override void exportObject(RoseObject entity, object source)
        {
            TangentSlopePlaneProducer sourceCast=(TangentSlopePlaneProducer)source; //Cast

            //export all data
            entity.putObject(getExportObject(sourceCast.getPlaneProxy()),"planeProxy");
            entity.putObject(getExportObject(sourceCast.getFaceProxy()),"faceProxy");
            entity.putBoolean(sourceCast.getIsAxis(),"isAxis");
            entity.putBoolean(sourceCast.getIsReversed(),"isReverse");
            // Import clamps this version to at least zero. A stored -3 becomes 0, while a stored 2
            // stays 2.
            entity.putInteger(sourceCast.getVersionID(),"version");
        }//end of exportObject()

        /** Import Object Data
        @param entity
        @return ConversionSponsor
        */
        public sealed override object importObject(RoseObject entity)
        {
            //Get the current workspace
            DesignWorkspaceSponsor designWorkspaceSponsor=(DesignWorkspaceSponsor)(object)getConversionSponsor("DesignWorkspace");
            // The workspace is fetched first and set on the producer after construction.
            DesignWorkspace workspace=designWorkspaceSponsor.getCurrentImportWorkspace();

            //Get  proxies
            OperationTargetProxy planeProxy=(OperationTargetProxy)getImportObject(entity.getObject("planeProxy"));
            // Export writes planeProxy before faceProxy, but the constructor takes faceProxy
            // first.
            OperationTargetProxy faceProxy=(OperationTargetProxy)getImportObject(entity.getObject("faceProxy"));

            bool isAxis=entity.getBoolean("isAxis");
            // getIsReversed is stored under the key "isReverse", so that is the key read back
            // here.
            bool isReverse=entity.getBoolean("isReverse");

            // safety
            int versionID = System.Math.Max(0, entity.getInteger("version"));

            //Get instance
            ReferenceGeometryProducer receptor = new TangentSlopePlaneProducer(faceProxy,planeProxy,isAxis,isReverse,versionID);
            // setWorkspace is called through the ReferenceGeometryProducer reference once the
            // producer exists.
            receptor.setWorkspace(workspace);

            return receptor;
        }//end of importObject()
    }//end of class definition
}
