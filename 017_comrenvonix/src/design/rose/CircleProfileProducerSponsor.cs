/*
 * Adds the diameter to the offset-angle profile producer conversion. Export lets the base write
 * its attributes, then stores the diameter parameter by reference.
 * importOffsetAngleProfileProducer rebuilds a CircleProfileProducer from that diameter.
 */
using System;


using com.renvonix.rose;

using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose {
    
    public class CircleProfileProducerSponsor : OffsetAngleProfileProducerSponsor {

        public CircleProfileProducerSponsor( STEPConverter converter ) : base( converter, 
                                                                               java.lang.Class.FromType( typeof(CircleProfileProducer) ), 
                                                                               "CircleProfileProducer" ) {

        }

        public override void exportObject( RoseObject entity, Object source ) {
            base.exportObject( entity, source );
            CircleProfileProducer producer = (CircleProfileProducer)source;
            
            entity.putObject     ( getExportObject( producer.getDiameter() ), "diameter" );
        }

        public sealed override Object importOffsetAngleProfileProducer( RoseObject entity ) {

            com.renvonix.parametrics.server.DoubleParameter diameter = (com.renvonix.parametrics.server.DoubleParameter)getImportObject ( entity.getObject ("diameter") );

            // Only the diameter comes from this entity; the other constructor arguments are passed
            // as null here.
            return new CircleProfileProducer( null, null, null, null, null, diameter, null );
        }

    }

}
