/*
 * Converts an EdgeEndAxisProducer to and from a Rose entity through its edge and face target
 * proxies. Export hands each proxy to getExportObject and stores the result under "edgeProxy" and
 * "faceProxy". Import reverses this with getImportObject and rebuilds the producer from the two
 * proxies. Import needs the "DesignWorkspace" sponsor to have a current import workspace, because
 * that workspace is attached to the new producer.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	public class EdgeEndAxisProducerSponsor : ReferenceGeometryProducerSponsor 
	{
		/// <summary>
		/// Registers EdgeEndAxisProducer with the entity name "EdgeEndAxisProducer", which import
		/// and export lookups go by.
		/// </summary>
		public EdgeEndAxisProducerSponsor(STEPConverter converter) 
            : base( converter, java.lang.Class.FromType(typeof(EdgeEndAxisProducer)), "EdgeEndAxisProducer" )
		{
		}

		//Sponsor class has conversion 
        public override void exportObject(RoseObject entity, object source) 
        {
            EdgeEndAxisProducer producer = (EdgeEndAxisProducer) source;			
            
            //OperationTarget
            System.Object edgeProxy = producer.getEdgeProxy();
            // The attribute key must match the one read in importObject; a mismatch yields an
            // empty lookup on import.
            entity.putObject(getExportObject(edgeProxy), "edgeProxy");

            //OperationTarget
            System.Object faceProxy = producer.getFaceProxy(); 
            entity.putObject(getExportObject(faceProxy), "faceProxy"); 
            
        }

        public sealed override Object importObject(RoseObject entity)
        {
            //get workspace
            DesignWorkspaceSponsor workspaceSponsor 
                = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
            DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();

            //OperationTarget
            Object importedEdgeProxy = getImportObject(entity.getObject("edgeProxy"));
            // The cast assumes the stored object was exported from an OperationTargetProxy; any
            // other type throws InvalidCastException.
            OperationTargetProxy edgeProxy = (OperationTargetProxy) importedEdgeProxy;

            //OperationTarget
            Object importedFaceProxy = getImportObject(entity.getObject("faceProxy"));
            OperationTargetProxy faceProxy = (OperationTargetProxy)importedFaceProxy;

            EdgeEndAxisProducer producer = new EdgeEndAxisProducer(edgeProxy, faceProxy);
            // The constructor takes only the proxies, so the workspace is set afterwards and
            // before the producer is returned.
            producer.setWorkspace(workspace);

            return producer;
        }
	}
}
