/*
 * Converts a StepPDM DateTime to and from a date_and_time entity. The date and time parts are
 * exported and imported as separate referenced objects through the converter rather than written
 * inline.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203DateTimeSponsor : ConversionSponsor
	{
		public AP203DateTimeSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(DateTime)), "date_and_time")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			DateTime dateTime = (DateTime)source;
			entity.putObject(this.getExportObject(dateTime.getDate()), "date_component");
			entity.putObject(this.getExportObject(dateTime.getTime()), "time_component");
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			RoseObject dateComponent = entity.getObject("date_component");
			RoseObject timeComponent = entity.getObject("time_component");
			// The casts require that the referenced entities import as a Date and a Time, or an
			// invalid cast exception is thrown.
			Date date = (Date)this.getImportObject(dateComponent);
			Time time = (Time)this.getImportObject(timeComponent);
			return new DateTime(date, time);
		}
	}
}
