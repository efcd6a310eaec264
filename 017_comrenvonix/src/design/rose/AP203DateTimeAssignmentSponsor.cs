/*
 * Converts a DateTimeAssignment to and from a cc_design_date_and_time_assignment entity. The role
 * and the date-time are not written inline but go through getExportObject and getImportObject, so
 * the entity references them as separate objects.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203DateTimeAssignmentSponsor : ConversionSponsor
	{
		public AP203DateTimeAssignmentSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(DateTimeAssignment)), "cc_design_date_and_time_assignment")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			DateTimeAssignment assignment = (DateTimeAssignment)source;
			entity.putObject(this.getExportObject(assignment.getRole()), "role");
			entity.putObject(this.getExportObject(assignment.getDateTime()), "assigned_date_and_time");
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			// The casts require that the referenced entities import as a DateTimeRole and a
			// DateTime, or an invalid cast exception is thrown.
			DateTimeRole role = (DateTimeRole)this.getImportObject(entity.getObject("role"));
			DateTime dateTime = (DateTime)this.getImportObject(entity.getObject("assigned_date_and_time"));
			return new DateTimeAssignment(role, dateTime);
		}
	}
}
