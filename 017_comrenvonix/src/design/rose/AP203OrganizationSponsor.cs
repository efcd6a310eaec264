/*
 * Converts an Organization to and from an organization entity as three string attributes: id, name
 * and description.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203OrganizationSponsor : ConversionSponsor
	{
		public AP203OrganizationSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(Organization)), "organization")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			Organization organization = (Organization)source;
			entity.putString(organization.getID(), "id");
			entity.putString(organization.getName(), "name");
			entity.putString(organization.getDescription(), "description");
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			string id = entity.getString("id");
			string name = entity.getString("name");
			string description = entity.getString("description");
			// Arguments are passed in id, name, description order to match the constructor.
			// Swapping them would store the values in the wrong fields without any error.
			return new Organization(id, name, description);
		}
	}
}
