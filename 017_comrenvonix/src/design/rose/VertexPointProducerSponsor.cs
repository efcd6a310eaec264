/*
 * Stores a VertexPointProducer as the export of its point proxy under "point1Proxy", and rebuilds
 * the producer on import from that proxy.
 */
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.design.rose
{
    public class VertexPointProducerSponsor : ReferenceGeometryProducerSponsor
    {
        [JavaFlags(0)]
        public VertexPointProducerSponsor(STEPConverter converter)
            : base(converter, Class.FromType(typeof(VertexPointProducer)), "VertexPointProducer")
        {
        }
      
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            VertexPointProducer vertexPointProducer = (VertexPointProducer)source;
            OperationTargetProxy pt1 = vertexPointProducer.getPointProxy();
            entity.putObject(getExportObject(pt1), "point1Proxy");
        }

        /// <summary>
        /// Sealed, so subclasses cannot change how the producer is rebuilt.
        /// </summary>
        [JavaFlags(4 | 16)]
        public sealed override object importObject(RoseObject entity)
        {
            // The rebuilt producer is attached to the workspace that the DesignWorkspace sponsor
            // is currently importing. That sponsor must therefore have its current import
            // workspace set before this runs.
            DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            DesignWorkspace importWorkspace = workspaceSponsor.getCurrentImportWorkspace();
            OperationTargetProxy proxy = (OperationTargetProxy)getImportObject(entity.getObject("point1Proxy"));
            ReferenceGeometryProducer rgp = new VertexPointProducer(proxy);
            rgp.setWorkspace(importWorkspace);
            return rgp;
        }
    }
}
