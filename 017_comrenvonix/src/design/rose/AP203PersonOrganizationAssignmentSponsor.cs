/*
 * Converts a PersonOrganizationAssignment to and from a
 * cc_design_person_and_organization_assignment entity. The role and the person-organization pair
 * go through getExportObject and getImportObject, so the assignment entity only references them.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203PersonOrganizationAssignmentSponsor : ConversionSponsor
	{
		public AP203PersonOrganizationAssignmentSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(PersonOrganizationAssignment)), "cc_design_person_and_organization_assignment")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			PersonOrganizationAssignment personOrgAssignment = (PersonOrganizationAssignment)source;
			entity.putObject(this.getExportObject(personOrgAssignment.getRole()), "role");
			entity.putObject(this.getExportObject(personOrgAssignment.getPersonOrg()), "assigned_person_and_organization");
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			// The casts require that the referenced entities import as a PersonOrganizationRole
			// and a PersonOrganization, or an invalid cast exception is thrown before the
			// assignment is built.
			PersonOrganizationRole personRole = (PersonOrganizationRole)this.getImportObject(entity.getObject("role"));
			PersonOrganization personOrg = (PersonOrganization)this.getImportObject(entity.getObject("assigned_person_and_organization"));
			return new PersonOrganizationAssignment(personRole, personOrg);
		}
	}
}
