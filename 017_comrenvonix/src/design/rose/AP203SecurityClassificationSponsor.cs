/*
 * Converts a SecurityClassification to and from a security_classification STEP entity. Export
 * writes name and purpose and stores the level as a separate security_classification_level
 * instance. It then wraps the approval in a cc_design_approval through the
 * configuration-management helper and adds person/organization and date-time assignments. Import
 * reads the fields back, takes the level name from the referenced level instance, and gathers
 * assignments and approvals through the helper.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.design.StepPDM;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose {    
    /**
     * The STEP SecurityClassification AP203Sponsor.
     *
     * @version 1.0 July 2002
     */
    public sealed class AP203SecurityClassificationSponsor : ConversionSponsor {
        
        /**
         * Creates a new SecurityClassificationSponsor
         */
        public AP203SecurityClassificationSponsor(STEPConverter converter)
            :
            base(converter, java.lang.Class.FromType(typeof(SecurityClassification)), "security_classification") {
        }
        
        /**
         * Exports the SecurityClassification as a RoseObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source) {
            SecurityClassification sc = (SecurityClassification)source;
            entity.putString(sc.getName(), "name");
            entity.putString(sc.getPurpose(), "purpose");
            // A new security_classification_level instance is created on every export and carries
            // the level text as its own name.
            RoseObject level = getConverter().getRoseDesign().newInstance("security_classification_level", null);
            level.putString(sc.getLevel(), "name");
            entity.putObject(level, "security_level");
            
            // The single approval is wrapped in a one-element sequence because exportCCDesignXX
            // takes a sequence of exported objects.
            Sequence approvals = new Array();
            Sequence theApprovals = new Array();
            theApprovals.add(sc.getApproval());
            for (ForwardIterator iter = theApprovals.start(); !iter.atEnd(); iter.advance()) {
                Approval approval = (Approval)iter.get();
                approvals.add(getExportObject(approval));
            }
            
            // The _security_classification branch is the select through which the approval
            // assignment refers back to this entity.
            getConverter().getAP203CMConversionHelper().exportCCDesignXX("cc_design_approval", "assigned_approval",
                                                                            approvals, "approved_item", "_security_classification", entity);
            
            Sequence personOrgAssignments = sc.getPersonOrgAssignments();
            getConverter().getAP203CMConversionHelper().exportCCDesignAssignments(personOrgAssignments, "_security_classification", "person_organization_item", entity);
            getConverter().getAP203CMConversionHelper().exportCCDesignAssignments(sc.getDateTimeAssignments(), "_security_classification", "date_time_item", entity);
        }
        
        /**
         * Imports the SecurityClassification as a ConvertableObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override object importObject(RoseObject entity) {
            String name = entity.getString("name");
            String purpose = entity.getString("purpose");
            // The level name is read through the security_level instance, matching how export
            // stores it.
            RoseObject level = entity.getObject("security_level");
            String levelName = level.getString("name");
            
            Sequence personOrgAssignments = getConverter().getAP203CMConversionHelper().getPersonOrgAssignments(entity);
            Sequence dateTimeAssignments = getConverter().getAP203CMConversionHelper().getDateTimeAssignments(entity);
            Sequence approvals = getConverter().getAP203CMConversionHelper().getApprovals(entity);
            
            // A null or empty approvals list gives no approval;
            // otherwise only the last approval is kept.
            Approval approval = (approvals == null || approvals.isEmpty()) ? null : (Approval)approvals.back();
            // The constructor takes date-time assignments before person/organization ones, the
            // reverse of the order in which the helper is queried above.
            Object obj = 
                new SecurityClassification(name, purpose, levelName, dateTimeAssignments, personOrgAssignments, approval);
            return obj;
        }
    }
}
