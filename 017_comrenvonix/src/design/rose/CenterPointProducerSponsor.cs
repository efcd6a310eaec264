/*
 * Saves and restores a CenterPointProducer. Export stores only the proxy of the edge it is built
 * from, under the attribute edgeProxy1. Import rebuilds the producer from that proxy and attaches
 * it to the workspace currently being imported.
 */
using System;


using com.renvonix.rose;

using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose {

    public class CenterPointProducerSponsor : ReferenceGeometryProducerSponsor {

        public CenterPointProducerSponsor( STEPConverter converter ) 
            : base( converter, java.lang.Class.FromType( typeof(CenterPointProducer) ), "CenterPointProducer" )
        {
        }

        public override void exportObject( RoseObject entity, Object source ) {
            CenterPointProducer producer = (CenterPointProducer)source;
            OperationTargetProxy targetProxy = producer.getEdgeProxy();

            entity.putObject( getExportObject( targetProxy ), "edgeProxy1" );
        }

        public sealed override Object importObject( RoseObject entity ) {
            // The workspace is looked up through the sponsor registered as DesignWorkspace, which
            // reports the workspace the current import is filling.
            DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor)getConversionSponsor( "DesignWorkspace" );
            DesignWorkspace workspace = wsSponsor.getCurrentImportWorkspace();

            OperationTargetProxy edgeProxy1 = (OperationTargetProxy)getImportObject( entity.getObject("edgeProxy1") );
            ReferenceGeometryProducer producer = new CenterPointProducer( edgeProxy1 );
            producer.setWorkspace( workspace );

            return producer;
        }




    }

}
