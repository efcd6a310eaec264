/*
 * Converts an EdgeEndPlaneProducer to and from a Rose entity. Export writes the edge proxy, the
 * face proxy and the reversed flag under "edgeProxy", "faceProxy" and "isReversed". Import reads
 * the same three keys, so the names on both sides must stay in step. It builds the producer from
 * those values and then attaches the current import workspace from the "DesignWorkspace" sponsor.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	public class EdgeEndPlaneProducerSponsor : ConversionSponsor 
	{
		public EdgeEndPlaneProducerSponsor(STEPConverter converter) 
            : base( converter, java.lang.Class.FromType(typeof(EdgeEndPlaneProducer)), "EdgeEndPlaneProducer" )
		{
		}

		//Sponsor class has conversion 
        public override void exportObject(RoseObject entity, object source) 
        {
            // The cast throws InvalidCastException if the sponsor is handed anything other than an
            // EdgeEndPlaneProducer.
            EdgeEndPlaneProducer producer = (EdgeEndPlaneProducer) source;

            //edgeProxy
            entity.putObject(getExportObject(producer.getEdgeProxy()), "edgeProxy");

            //faceProxy
            entity.putObject(getExportObject(producer.getFaceProxy()), "faceProxy");

            //isReversed boolean
            entity.putBoolean( producer.isReversed(), "isReversed");

        }

        public sealed override Object importObject(RoseObject entity)
        {
            //get workspace
            DesignWorkspaceSponsor workspaceSponsor 
                = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
            // The workspace is fetched first, but it is only attached after the producer exists.
            DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();

            //edgeProxy            
            OperationTargetProxy edgeProxy = (OperationTargetProxy)getImportObject(entity.getObject("edgeProxy"));

            //faceProxy
            OperationTargetProxy faceProxy = (OperationTargetProxy)getImportObject(entity.getObject("faceProxy"));

            //isReversed
            bool isReversed = entity.getBoolean("isReversed");

            // The reversed flag goes straight into the constructor, so the imported producer keeps
            // the orientation it was exported with.
            EdgeEndPlaneProducer producer = new EdgeEndPlaneProducer(edgeProxy, faceProxy, isReversed);			
            producer.setWorkspace(workspace);

            return producer;
        }
	}
}
