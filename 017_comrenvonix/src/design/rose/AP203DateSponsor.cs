/*
 * Converts a StepPDM Date to and from a STEP calendar_date entity, storing year, month and day as
 * separate integer components.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203DateSponsor : ConversionSponsor
	{
		public AP203DateSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(Date)), "calendar_date")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			Date date = (Date)source;
			entity.putInteger(date.getYear(), "year_component");
			entity.putInteger(date.getMonth(), "month_component");
			entity.putInteger(date.getDay(), "day_component");
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			int year = entity.getInteger("year_component");
			int month = entity.getInteger("month_component");
			int day = entity.getInteger("day_component");
			// The constructor takes day, month, year, which is the reverse of the order the
			// components are read in, so keep the argument order when editing.
			return new Date(day, month, year);
		}
	}
}
