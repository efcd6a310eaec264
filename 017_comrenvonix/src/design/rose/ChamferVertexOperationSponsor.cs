/*
 * Saves and restores a ChamferVertexOperation on top of the topology operation sponsor, whose
 * exportObject runs first. Export adds the target proxies as an aggregate of OperationTargetProxy
 * entities, three setback parameters and a version number. Import reads them back under the same
 * names and builds the operation in the workspace the DesignWorkspace sponsor is currently
 * importing into.
 */
using System;


using com.fenvovio.jgl;

using com.renvonix.rose;
using com.renvonix.design.ops;

namespace com.renvonix.design.rose {

    public sealed class ChamferVertexOperationSponsor : TopologyOperationSponsor {

        public ChamferVertexOperationSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType( typeof( ChamferVertexOperation ) ), "ChamferVertexOperation" ) {
        }

        public override void exportObject( RoseObject entity, Object source) {
            base.exportObject( entity, source );

            ChamferVertexOperation op = (ChamferVertexOperation)source;

            entity.putAggregate ( newExportAggregate ( "OperationTargetProxy", op.getTargetProxies() ), "proxies" );

            entity.putObject( getExportObject( op.getSetback1() ), "setback1" );
            entity.putObject( getExportObject( op.getSetback2() ), "setback2" );
            entity.putObject( getExportObject( op.getSetback3() ), "setback3" );
            entity.putInteger( op.getVersion(), "version" );
        }

        public override TopologyOperation newImportTopologyOperation( RoseObject entity ) {
            DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor)getConversionSponsor( "DesignWorkspace" );
            com.renvonix.design.server.DesignWorkspace workspace = wsSponsor.getCurrentImportWorkspace();

            // getImportAggregate is handed this fresh array to fill with the imported proxies.
            Sequence targetProxies = new com.fenvovio.jgl.Array();
            getImportAggregate( entity.getAggregate("proxies"), targetProxies );

            com.renvonix.parametrics.server.DoubleParameter  setback1  = (com.renvonix.parametrics.server.DoubleParameter)getImportObject ( entity.getObject( "setback1" ) );
            com.renvonix.parametrics.server.DoubleParameter  setback2  = (com.renvonix.parametrics.server.DoubleParameter)getImportObject ( entity.getObject( "setback2" ) );
            com.renvonix.parametrics.server.DoubleParameter  setback3  = (com.renvonix.parametrics.server.DoubleParameter)getImportObject ( entity.getObject( "setback3" ) );
            // The stored version goes to the constructor unchanged, so an operation keeps the
            // version it was exported with.
            int version = entity.getInteger("version");
  
            ChamferVertexOperation operation = new ChamferVertexOperation( workspace, targetProxies, setback1, setback2, setback3, version );

            return operation;
        }
    }
}
