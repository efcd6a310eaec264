/*
 * Converts a PersonOrganization to and from a person_and_organization entity, which references the
 * person and the organization as separate objects through the converter instead of storing their
 * fields.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203PersonOrganizationSponsor : ConversionSponsor
	{
		public AP203PersonOrganizationSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(PersonOrganization)), "person_and_organization")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			PersonOrganization personOrg = (PersonOrganization)source;
			entity.putObject(this.getExportObject(personOrg.getPerson()), "the_person");
			entity.putObject(this.getExportObject(personOrg.getOrganization()), "the_organization");
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			RoseObject person = entity.getObject("the_person");
			RoseObject organization = entity.getObject("the_organization");
			// The referenced entities are imported before the pair is built. The casts require
			// them to come back as Person and Organization.
			Person importedPerson = (Person)this.getImportObject(person);
			Organization importedOrganization = (Organization)this.getImportObject(organization);
			return new PersonOrganization(importedPerson, importedOrganization);
		}
	}
}
