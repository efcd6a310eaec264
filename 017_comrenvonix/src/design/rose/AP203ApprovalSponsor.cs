/*
 * Maps the design-side Approval to the STEP approval entity graph and back. Export fills the
 * approval entity's level and a new approval_status. It then creates an approval_date_time and,
 * for each approver, an approval_person_organization, and each of these points back at the
 * approval; the approver's date-time assignments are attached through the AP203CMConversionHelper.
 * Import reads the same graph back, but the links from an approval to its date-time and approvers
 * come from lookup maps in that helper. The helper's importAP203CMData fills those maps, and until
 * it has run both lookups find nothing.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.rose;
using com.renvonix.design.StepPDM;

using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Registers the entity name "approval" for the StepPDM Approval class through the base
	/// constructor.
	/// </summary>
	public sealed class AP203ApprovalSponsor:ConversionSponsor
	{

		//------------------------------------------------------------------------
		public AP203ApprovalSponsor(STEPConverter converter):
			base(converter,

				java.lang.Class.FromType(typeof(com.renvonix.design.StepPDM.Approval)),
				
				"approval")
		{
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			Approval approval = (Approval) source;
			
			entity.putString(approval.getLevel(), "level");
			
			RoseObject roseApprovalStatus = getConverter().getRoseDesign().newInstance("approval_status", null);
			roseApprovalStatus.putString(approval.getStatus(), "name");
			
			// The status is its own approval_status entity holding the text as its name, and
			// importObject reads it back through the same "status" and "name" attributes.
			entity.putObject(roseApprovalStatus, "status");
			
			RoseObject roseDateAndTime = getExportObject(approval.getDateTime());
			
			// The date_time_select union wraps the exported date-time under its _date_and_time
			// member. approval_date_time then ties it to this approval through dated_approval, so
			// the approval entity itself holds no reference to the date.
			RoseObject roseDateAndTimeSelect = getConverter().getRoseDesign().newInstance("date_time_select", null);
			roseDateAndTimeSelect.putObject(roseDateAndTime, "_date_and_time");
			RoseObject roseApprovalDateTime = getConverter().getRoseDesign().newInstance("approval_date_time", null);
			roseApprovalDateTime.putObject(entity, "dated_approval");
			roseApprovalDateTime.putObject(roseDateAndTimeSelect, "date_time");

			Sequence approvers = approval.getApprovers();
			
			for(ForwardIterator e = approvers.start(); ! e.atEnd(); )
			{
				Approver approver = (Approver) e.nextElement();
				
				// The pair's first element is cast to Role for its role name, and the second is
				// exported as the person and organization. A first element that is not a Role
				// throws InvalidCastException.
				com.fenvovio.jgl.Pair personOrgAssignment = approver.getPersonOrgAssignment();
				
				Object role = ((Role) personOrgAssignment.first).getRoleName();
				
				RoseObject roseApprovalRole = getConverter().getRoseDesign().newInstance("approval_role", null);
				roseApprovalRole.putString((string) role, "role");
				
				RoseObject roseOrganization = getExportObject(personOrgAssignment.second);
				
				RoseObject rosePersonOrgSelect = getConverter().getRoseDesign().newInstance("person_organization_select", null);
				rosePersonOrgSelect.putObject(roseOrganization, "_person_and_organization");
				// Like approval_date_time, this entity points at the approval through
				// authorized_approval, so the approval entity has no list of its approvers.
				RoseObject roseApprovalPersonOrg = getConverter().getRoseDesign().newInstance("approval_person_organization", null);
				roseApprovalPersonOrg.putObject(entity, "authorized_approval");
				roseApprovalPersonOrg.putObject(rosePersonOrgSelect, "person_organization");
				roseApprovalPersonOrg.putObject(roseApprovalRole, "role");
				
				Sequence dateTimeAssignments = approver.getDateTimeAssignments();
				
				// Each of this approver's date-time assignments gets this
				// approval_person_organization added to its items set, wrapped in a date_time_item
				// select under the _approval_person_organization member.
				getConverter().getAP203CMConversionHelper().exportCCDesignAssignments(dateTimeAssignments, "_approval_person_organization", "date_time_item", roseApprovalPersonOrg);
			}
		}
		//------------------------------------------------------------------------
		[JavaFlags(0x4)]
		public override System.Object importObject(RoseObject entity)
		{
			AP203ApprovalSponsor _this = this;
			
			// approval status
			string status = entity.getObject("status").getString("name");
			
			// level
			string level = entity.getString("level");
			
			// date and time
			com.renvonix.design.StepPDM.DateTime dateTime = _this.getApprovalDateTime(entity);
			
			// approvers
			Sequence approvers = _this.getApprovers(entity);
			
			// dateTime is null when no approval_date_time named this entity, and approvers is
			// empty in that case, never null.
			System.Object object_Renamed = new Approval(status, level, dateTime, approvers);
			
			return object_Renamed;
		}
		//------------------------------------------------------------------------
		private com.renvonix.design.StepPDM.DateTime getApprovalDateTime(RoseObject entity)
		{
			RoseObject approvalDateTimeObj = getConverter().getAP203CMConversionHelper().getApprovalDateTime(entity);
			if (approvalDateTimeObj != null)
			{
				RoseObject dateTimeObj = approvalDateTimeObj.getObject("date_time");
				// getAttribute() names the member the select currently holds, so the date-time is
				// read from whichever union member carries it.
				return (com.renvonix.design.StepPDM.DateTime) getImportObject(dateTimeObj.getObject(dateTimeObj.getAttribute()));
			}
			return null;
		}
		//------------------------------------------------------------------------
		private Sequence getApprovers(RoseObject entity)
		{
			RoseDesign roseDesign = getConverter().getRoseDesign();
			Sequence approvers = new com.fenvovio.jgl.Array();
			Sequence approverPersonOrgs = getConverter().getAP203CMConversionHelper().getApprovalPersonOrgs(entity);
			
			// When no approval_person_organization named this approval, the method returns an
			// empty sequence, not null.
			if (approverPersonOrgs == null)
				return approvers;
			
			for(ForwardIterator myEnum = approverPersonOrgs.start(); ! myEnum.atEnd(); )
			{
				RoseObject roseApproval = (RoseObject) myEnum.nextElement();
				RoseObject roseApprovalPersonOrg = roseApproval.getObject("person_organization");
				// Resolves the person_organization select through its set member, in the same way
				// as the date-time select above.
				PersonOrganization personOrganization = (PersonOrganization) getImportObject(roseApprovalPersonOrg.getObject(roseApprovalPersonOrg.getAttribute()));
				DateTimeAssignment dateTimeAssign = null;
				Sequence dateTimeAssigns = getConverter().getAP203CMConversionHelper().getDateTimeAssignments(roseApproval);
				String role = roseApproval.getObject("role").getString("role");
				// Builds the Pair in the same order exportObject reads it, with the role first and
				// the person and organization second. dateTimeAssigns is null when no cc_design
				// date-time assignment lists this approval_person_organization.
				approvers.add(new Approver(new com.fenvovio.jgl.Pair(new ApprovalRole(role), personOrganization), dateTimeAssigns));
			}
			
			return approvers;
		}
		//------------------------------------------------------------------------
	}
}
