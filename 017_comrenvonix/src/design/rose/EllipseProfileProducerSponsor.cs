/*
 * Converts an EllipseProfileProducer, building on the offset-angle profile sponsor. Export first
 * lets the base sponsor write its part of the entity, then adds the two diameter parameters under
 * "diameter1" and "diameter2". Import is reached through the base class's
 * importOffsetAngleProfileProducer hook. It reads only the diameters and builds the producer with
 * every other constructor argument set to null.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;

namespace com.renvonix.design.rose
{
	public class EllipseProfileProducerSponsor : OffsetAngleProfileProducerSponsor
	{
		public EllipseProfileProducerSponsor(STEPConverter converter) 
            :base(converter, java.lang.Class.FromType(typeof(EllipseProfileProducer)), "EllipseProfileProducer" )
		{
		}

        public override void exportObject(RoseObject entity, object source) 
        {
            // The base export runs first, so this entity carries the parent sponsor's attributes
            // as well as the diameters.
            base.exportObject( entity, source );
            EllipseProfileProducer producer = (EllipseProfileProducer) source;
            
            //DoubleParameter; can me null
            System.Object diameter1 = producer.getDiameter1();
            // A null diameter is still passed through getExportObject and stored under its key.
            entity.putObject(getExportObject(diameter1), "diameter1");
            
            //DoubleParameter; can be null
            System.Object diameter2 = producer.getDiameter2();
            entity.putObject(getExportObject(diameter2), "diameter2");

        }

        public sealed override Object importOffsetAngleProfileProducer(RoseObject entity)
        {
            //DoubleParameter
            Object importedDiameter1 = getImportObject(entity.getObject("diameter1"));
            DoubleParameter diameter1 = (DoubleParameter) importedDiameter1;
            
            //DoubleParameter
            Object importedDiameter2 = getImportObject(entity.getObject("diameter2"));
            DoubleParameter diameter2 = (DoubleParameter)importedDiameter2;

            // Only the sixth and seventh constructor arguments come from this entity. The other
            // six are passed as null here.
            EllipseProfileProducer producer = new EllipseProfileProducer(
                                null,
                                null,
                                null,
                                null,
                                null,
                                diameter1,
                                diameter2,
                                null);
            return producer;
        }
	}
}
