/*
 * Converts a ChamferDDOperation between its model form and a ROSE entity on top of the
 * multiple-edge operation sponsor. Export lets the base write the shared fields first, then adds
 * the right setback, angle and tangent-propagation flag. getSetbackOverride supplies the left
 * setback as the operation's setback value. On import the setback and target proxies arrive as
 * arguments, and newImportMultipleEdgeOperation reads the extra attributes and picks the
 * constructor that matches what was stored.
 */
using System;


using com.fenvovio.jgl;

using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.rose {

    public sealed class ChamferDDOperationSponsor : MultipleEdgeOperationSponsor {

        public ChamferDDOperationSponsor( STEPConverter converter ) : base( converter, java.lang.Class.FromType( typeof( ChamferDDOperation ) ), "ChamferDDOperation" ) {
        }

        public override sealed void exportObject( RoseObject entity, Object source) {
            base.exportObject( entity, source );

            ChamferDDOperation op = (ChamferDDOperation)source;

            entity.putObject ( getExportObject( op.getRightSetback() ), "rightSetback" );
            entity.putObject ( getExportObject( op.getAngle() ), "angle" );
            entity.putBoolean( op.getTangentPropagate(), "tangentPropagate" );
        }

        public override sealed DoubleParameter getSetbackOverride(Object source) {
            ChamferDDOperation op = (ChamferDDOperation)source;
            return (DoubleParameter)op.getLeftSetback();
        }

        public override sealed MultipleEdgeOperation newImportMultipleEdgeOperation( RoseObject entity, DoubleParameter setback, Sequence targetProxies ) {

            DoubleParameter     rightSetback     = (DoubleParameter)getImportObject ( entity.getObject ("rightSetback") );
            AngleParameter      angle            = (AngleParameter)getImportObject ( entity.getObject ("angle") );

            DesignWorkspaceSponsor wsSponsor = (DesignWorkspaceSponsor)getConversionSponsor( "DesignWorkspace" );

            bool tangentPropagate = entity.getBoolean ("tangentPropagate");

            MultipleEdgeOperation operation;

            // Angle takes precedence over right setback: if an entity stores both, the right
            // setback is read but not used, and with neither the chamfer is built from the one
            // setback alone.
            if( angle != null )
                operation = new ChamferDDOperation( wsSponsor.getCurrentImportWorkspace(), targetProxies, setback, angle, tangentPropagate );
            else if( rightSetback != null )
                operation = new ChamferDDOperation( wsSponsor.getCurrentImportWorkspace(), targetProxies, setback, rightSetback, tangentPropagate );
            else
                operation = new ChamferDDOperation( wsSponsor.getCurrentImportWorkspace(), targetProxies, setback, tangentPropagate );

            return operation;
        }
    }

}
