/*
 * Converts a PersonOrganizationRole to and from a person_and_organization_role entity, carrying
 * only the role name in its name attribute.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203PersonOrganizationRoleSponsor : ConversionSponsor
	{
		public AP203PersonOrganizationRoleSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(PersonOrganizationRole)), "person_and_organization_role")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			PersonOrganizationRole role = (PersonOrganizationRole)source;
			entity.putString(role.getRoleName(), "name");
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			string name = entity.getString("name");
			// The role is rebuilt from the name alone.
			return new PersonOrganizationRole(name);
		}
	}
}
