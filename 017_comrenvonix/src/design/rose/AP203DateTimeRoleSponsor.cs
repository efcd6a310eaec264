/*
 * Converts a DateTimeRole to and from a date_time_role entity, carrying only the role name in its
 * name attribute.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203DateTimeRoleSponsor : ConversionSponsor
	{
		public AP203DateTimeRoleSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(DateTimeRole)), "date_time_role")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			DateTimeRole dateTimeRole = (DateTimeRole)source;
			entity.putString(dateTimeRole.getRoleName(), "name");
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			string name = entity.getString("name");
			// The role is rebuilt from the name alone. No other attribute of the entity is read.
			return new DateTimeRole(name);
		}
	}
}
