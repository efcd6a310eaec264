/*
 * Converts an EdgePlaneProducer to and from a Rose entity through its single edge proxy. The proxy
 * is stored under the key "edgeProxy1". Import reads the same key and builds the producer with the
 * current import workspace from the "DesignWorkspace" sponsor.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
	public sealed class EdgePlaneProducerSponsor : ConversionSponsor 
	{
		public EdgePlaneProducerSponsor(STEPConverter converter) 
            : base( converter, java.lang.Class.FromType(typeof(EdgePlaneProducer)), "EdgePlaneProducer" )
		{
		}

		//Sponsor class has conversion 
        public override void exportObject(RoseObject entity, object source) 
        {
            EdgePlaneProducer producer = (EdgePlaneProducer) source;			
            
            //OperationTarget
            System.Object edgeProxy = producer.getEdgeProxy();
            // The key is "edgeProxy1", not "edgeProxy" as in the other edge sponsors. Import must
            // read exactly this name.
            entity.putObject(getExportObject(edgeProxy), "edgeProxy1");
            
        }

        /// <summary>
        /// Unlike its sibling sponsors, this importObject is not sealed.
        /// </summary>
        public override Object importObject(RoseObject entity)
        {
            //OperationTarget
            Object importedEdgeProxy = getImportObject(entity.getObject("edgeProxy1"));
            OperationTargetProxy edgeProxy = (OperationTargetProxy) importedEdgeProxy;

            //get converter
            DesignWorkspaceSponsor workspaceSponsor 
                = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");

            // Here the workspace is a constructor argument, so no separate setWorkspace call
            // follows.
            EdgePlaneProducer producer
                = new EdgePlaneProducer(workspaceSponsor.getCurrentImportWorkspace(), edgeProxy);
            return producer;
        }
	}
}
